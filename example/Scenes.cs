/*
 * Registers three named scene builders with Host, and each builder assembles the GameObjects,
 * colliders, sprites, sounds and inspector fields that the game scripts and the tests look up.
 * Every object comes from Make, which parents it and sets its local position. The helpers Box,
 * Sprite, Text, Button, Sound, Cards and Pickup each add one kind of setup on top of that. Scripts
 * and tests find objects by name, so renaming an object here breaks them. Numbered prefab fields
 * on ScenarioConstructor and ObstaclesConstructor are filled by reflection, so each of those
 * public fields must exist.
 */
using UnityEngine;

/// <summary>
/// Builds in code the scenes the scripts look up by name, with the inspector values the scripts
/// need. Engine scenes are not written as files; nothing here is drawn.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The names given here are the ones the tests later see in log lines such as "Scene loaded:
	/// Start" and "Scene loaded: trieskate".
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Start", BuildStart);
		Host.RegisterScene("trieskate", BuildLevel);
		Host.RegisterScene("Slider", BuildSlider);
	}

	/// <summary>
	/// A null parent makes a root object. The position is local, so under a parent x, y and z are
	/// offsets from that parent. For example, Make("pivotDer", null, 2000f) is a root object at x
	/// 2000.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Only the centre's y is shifted, and the same object is returned so that calls can nest
	/// inside Make. For example, the floor below (height 1, centerY -0.5) spans local y -1 to 0, so
	/// its top face lies at the segment's own y. A trigger box produces OnTriggerEnter instead of
	/// OnCollisionEnter.
	/// </summary>
	static GameObject Box(GameObject go, float width, float height, float depth, float centerY, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		box.center = new Vector3(0f, centerY, 0f);
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// Stores the list of sprite names a script can switch between. Called with no names, it leaves
	/// an empty collection.
	/// </summary>
	static void Sprite(GameObject go, params string[] names) => go.AddComponent<tk2dSprite>().collection = names;

	/// <summary>
	/// The text object is not returned, so scripts reach it by its name under the parent.
	/// </summary>
	static void Text(string name, GameObject parent) => Make(name, parent).AddComponent<tk2dTextMesh>();

	/// <summary>
	/// The four sprite names follow the pattern name, name_over, name_on, name_on_over, and
	/// ClickSimple is told which one belongs to which state. Every button points at the same menu
	/// object through panelGO.
	/// </summary>
	static void Button(string name, GameObject parent, GameObject menu)
	{
		GameObject button = Make(name, parent);
		Sprite(button, name, name + "_over", name + "_on", name + "_on_over");
		ClickSimple click = button.AddComponent<ClickSimple>();
		click.panelGO = menu;
		click.spriteOutNombre = name;
		click.spriteOverNombre = name + "_over";
		click.spriteOutClickedNombre = name + "_on";
		click.spriteClickedNombre = name + "_on_over";
		click.rollsBool = true;
	}

	/// <summary>A sound's SoundGestor keeps its volume at t, which fades, Playejar, VolumNo and VolumSi set.</summary>
	static GameObject Sound(string name, GameObject parent, float volume)
	{
		GameObject sound = Make(name, parent);
		sound.AddComponent<AudioSource>();
		// The volume set here is the starting t. For example, audioInGame below starts at 0 and
		// stays silent until the music toggle raises it.
		SoundGestor gestor = sound.AddComponent<SoundGestor>();
		gestor.soundNormal = true;
		gestor.t = volume;
		return sound;
	}

	/// <summary>
	/// ClicksController and pointsGestor share the Menu object, which every Button in this scene
	/// receives as its panel.
	/// </summary>
	static void BuildStart()
	{
		var camera = Make("GUICamera", null, 0f, 0f, -500f).AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 384f;
		GameObject menu = Make("Menu");
		ClicksController clicks = menu.AddComponent<ClicksController>();
		pointsGestor points = menu.AddComponent<pointsGestor>();
		clicks.camara = camera;
		clicks.cam = Make("Camera3D");
		clicks.cam2 = Make("Camera3D_2");
		clicks.musica = Sound("musica", null, 1f);
		clicks.audioInGame = Sound("audioInGame", null, 0f);
		clicks.Sonidos = Make("Sonidos");
		// These effect sounds are stored in no field, so scripts and tests reach them only by name
		// under Sonidos.
		foreach (string effect in new[] { "rolloverSo", "estrellaSo", "chocarSo", "agujeroSo", "energySo", "cansadoSo" })
		{
			Sound(effect, clicks.Sonidos, 1f);
		}
		clicks.robotico = Sound("robotico", clicks.Sonidos, 1f);
		clicks.clickSound = Sound("clickSo", clicks.Sonidos, 1f);

		Make("PivotFons");
		Make("pivotFonsPause");
		// Both side pivots start 2000 units off screen. The title scripts slide them in, and the
		// tests expect pivotDer at 325 and pivotIzq at -280 after two seconds.
		Button("boton_instrus", Make("pivotDer", null, 2000f), menu);
		Button("boton_jugar", Make("pivotIzq", null, -2000f), menu);
		Make("pivotCen", null, 0f, 234f);
		GameObject apps = Make("pivotAbjCen");
		Button("AppStore", apps, menu);
		Button("GooStore", apps, menu);
		GameObject top = Make("pivotArrIzq", null, -400f, 556f);
		Button("pantalla_completa", top, menu);
		Button("Silence", top, menu);
		// Creates PivotIns1, PivotIns2 and PivotIns3 under instrusCont. The returned pivot is not
		// needed here.
		Cards("instrusCont", "PivotIns", "");
		Button("Volver_instrus", Make("volverBtn"), menu);
		Button("skip_intro", Make("pivotSkip"), menu);

		GameObject history = Make("historieta");
		vinyetas comic = history.AddComponent<vinyetas>();
		comic.MenuObj = menu;
		comic.Historyeta = Make("Historyeta", history);
		comic.prefab1 = Host.MakePrefab(Make("vinyeta"));
		comic.prefab1.AddComponent<VinyetaSimple>();
		// The five panel sprites are shared by the comic: the tests see vinyeta0 to vinyeta2 in
		// the intro and vinyeta3 and vinyeta4 at the finish.
		Sprite(comic.prefab1, "vinyeta0", "vinyeta1", "vinyeta2", "vinyeta3", "vinyeta4");
		comic.prefabcyvarex = Host.MakePrefab(Make("logo"));
		comic.tempsEntra = 1;
		comic.tempsParat = 2;

		GameObject inGame = Make("inGame");
		foreach (string name in new[] { "pause_bt", "music_bt", "sonido_bt", "pantalla_c_ingame" })
		{
			Button(name, inGame, menu);
		}
		Text("TextEstrelles", inGame);
		Text("TextYears", inGame);
		points.barraVida = Make("barraVida", inGame);
		foreach (string name in new[] { "reanudar_bm", "reiniciar_bm", "instrucciones_bm", "salir_bm" })
		{
			// The first pass builds MenuPause with PivotIns1IG to PivotIns3IG. Later passes find
			// PivotIns3IG and return it, so all four buttons end up under that same pivot.
			Button(name, Cards("MenuPause", "PivotIns", "IG"), menu);
		}
		Button("Si_bt", Cards("PivotSalir", "PivotIns", "Salir"), menu);
		// This relies on the line above having made PivotIns3Salir. If the lookup fails, Make
		// receives a null parent and No_bt becomes a root object.
		Button("No_bt", GameObject.Find("PivotIns3Salir"), menu);
		GameObject result = Cards("cartelaFinal", "PivotFin", "");
		// The returned object is PivotFin3, so its parent is the cartelaFinal holder, which is
		// moved 2000 units to the right.
		result.transform.parent.position = new Vector3(2000f, 0f, 0f);
		result.AddComponent<gestorFinalPoints>();
		Text("TextEstrellesFin", result);
		Text("TextFinal", result);
		// Holds the two end-card sprites: the tests expect gameover after a loss and bienvenido
		// after a win.
		Sprite(Make("gestorWin", result), "bienvenido", "gameover");
		GameObject endButtons = Make("ButonMc", null, 0f, -1500f);
		Button("VolverMenuFin_bm", endButtons, menu);
		Button("VolverJugarFin_bm", endButtons, menu);
		// Creates 0_cuenta, 1_cuenta and 2_cuenta at the origin for the countdown.
		for (int i = 0; i < 3; i++)
		{
			Make(i + "_cuenta");
		}
		// infrabarra starts far below at y -2500. The tests expect it at 380, showing
		// infrabarra_2, once the hero is tired.
		Sprite(Make("infrabarra_copy", Make("infrabarra", null, -305f, -2500f)), "infrabarra_1", "infrabarra_2");
	}

	/// <summary>A card holder with three pivots, named prefix1..3 plus suffix; returns the third, or the one already made.</summary>
	static GameObject Cards(string holder, string prefix, string suffix)
	{
		// Only the third pivot's name is checked. If it exists, nothing new is built and the call
		// only returns it.
		GameObject found = GameObject.Find(prefix + 3 + suffix);
		if (found != null)
		{
			return found;
		}
		GameObject card = Make(holder);
		for (int i = 1; i <= 3; i++)
		{
			found = Make(prefix + i + suffix, card);
		}
		// After the loop, found holds the last pivot made, the one numbered 3.
		return found;
	}

	static void BuildLevel()
	{
		// The box below spans local y 0 to 1, so the hero's y is its bottom. Starting at -99, one
		// unit above the level's segments at y -100, the hero falls onto them.
		GameObject hero = Make("personatge", null, 0f, -99f, 0f);
		hero.AddComponent<Rigidbody>().mass = 10f;
		Box(hero, 0.8f, 1f, 0.8f, 0.5f);
		ControlHero control = hero.AddComponent<ControlHero>();
		control.personatge = hero;
		control.person = Make("person", hero);
		control.person.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
		control.person.AddComponent<Animation>();
		// The skate box reports hits to the hero through DamageCollider.game.
		control.skate = Box(Make("skate", hero), 0.6f, 0.3f, 1f, 0.2f);
		control.skate.AddComponent<Animation>();
		control.skate.AddComponent<DamageCollider>().game = hero;
		control.camObj = Make("CameraGame", hero, 0.07f, 1.6f, -2.1f);
		control.camObj.tag = "MainCamera";
		control.cam = control.camObj.AddComponent<Camera>();
		// A thin trigger two units in front of the camera. Layer 8 matches the Raycast mask bit 1
		// << 8 = 256.
		GameObject touch = Box(Make("TouchZone", control.camObj, 0f, 0f, 2f), 1f, 1f, 0.01f, 0f, true);
		touch.layer = 8;
		touch.AddComponent<Gestos>();
		Sprite(touch);

		ScenarioConstructor level = Make("Level").AddComponent<ScenarioConstructor>();
		level.ScenariObj = Make("Scenario");
		level.ObstaclesObj = Make("Obstacles");
		level.AnellesObj = Make("Anelles");
		level.bonusObj = Make("Bonus");
		// Segment i fills field prefab1 to prefab8. Segment 3 gets a hole 2 units to the right,
		// and segment 5 a Turbo trigger 2 units to the left. If a named field were missing,
		// GetField would return null and SetValue would throw.
		for (int i = 1; i <= 8; i++)
		{
			GameObject segment = Make("tram" + i);
			Box(Make("floor", segment), 6f, 1f, 10f, -0.5f);
			if (i == 3)
			{
				Box(Make("forat", segment, 2f), 1.6f, 0.1f, 4f, -0.05f);
			}
			if (i == 5)
			{
				Box(Make("Turbo", segment, -2f), 1f, 1f, 1f, 0.5f, true);
			}
			typeof(ScenarioConstructor).GetField("prefab" + i).SetValue(level, Host.MakePrefab(segment));
		}
		for (int i = 1; i <= 12; i++)
		{
			// An obstacle has a body that ignores gravity and a slightly smaller Dead child box.
			GameObject obstacle = Box(Make("Obstacle" + i), 1.4f, 1f, 0.6f, 0.6f);
			obstacle.AddComponent<Rigidbody>().useGravity = false;
			obstacle.AddComponent<nyapaCollisions>();
			Box(Make("Dead", obstacle), 1.2f, 0.9f, 0.5f, 0.55f);
			typeof(ScenarioConstructor).GetField("Obstacles" + i).SetValue(level, Host.MakePrefab(obstacle));
		}
		for (int i = 1; i <= 4; i++)
		{
			typeof(ScenarioConstructor).GetField("anella" + i).SetValue(level, Host.MakePrefab(Make("anella" + i)));
		}
		// The two score rings each carry a TextMesh, and only the end ring gets a FinJuego
		// trigger. The tests rely on this to find the last ring.
		level.anellaPunts = Make("anellaPunts");
		Text("TextMesh", level.anellaPunts);
		level.anellaPuntsFin = Make("anellaPuntsFin");
		Text("TextMesh", level.anellaPuntsFin);
		Box(Make("FinJuego", level.anellaPuntsFin), 6f, 2f, 0.5f, 1f, true);
		Host.MakePrefab(level.anellaPunts);
		Host.MakePrefab(level.anellaPuntsFin);
		level.bonusColacao = Pickup("cyvarex");
		level.bonusEstrella = Pickup("estrella");
		level.bonusTurbo = Pickup("Turbo");
	}

	/// <summary>A spinning trigger; its clone is named "name(Clone)".</summary>
	static GameObject Pickup(string name)
	{
		// A 0.8 cube centred on the object. The Renderer lets the tests check that a pickup is
		// hidden once it is taken.
		GameObject pickup = Box(Make(name), 0.8f, 0.8f, 0.8f, 0f, true);
		pickup.AddComponent<Renderer>();
		pickup.AddComponent<rotateObj>().Yvel = 3;
		return Host.MakePrefab(pickup);
	}

	/// <summary>
	/// A separate scene built on the Slider script. The board carries the body, with the rider as
	/// its child.
	/// </summary>
	static void BuildSlider()
	{
		GameObject game = Make("Slider");
		Slider slider = game.AddComponent<Slider>();
		slider.obj = Box(Make("Board"), 1f, 0.5f, 1.5f, 0.25f);
		slider.obj.AddComponent<Rigidbody>();
		slider.obj.AddComponent<Drop>().game = game;
		slider.hero = Make("Rider", slider.obj);
		slider.hero.AddComponent<Animation>();
		slider.hero.AddComponent<Pers>().obj = slider.obj;
		slider.lacamera = Make("SliderCamera", null, 0f, 2f, -3.5f).AddComponent<Camera>();
		slider.CamaraGui = Make("GuiCamera").AddComponent<Camera>();
		// The floor, centred at z 50 and 120 deep, spans z -10 to 110, and its top face lies at y
		// 0.
		Box(Make("Floor", null, 0f, 0f, 50f), 40f, 1f, 120f, -0.5f);
		Box(Make("Wall", null, -6f, 0f, 50f), 1f, 2f, 120f, 1f);
		GameObject curve = Box(Make("curva", null, 0f, 0f, 6f), 4f, 2f, 0.5f, 1f, true);
		curve.transform.Rotate(0f, 90f, 0f);
		Box(Make("Caja", null, 5f, 0f, 6f), 1f, 1f, 1f, 0.5f);
		Make("Control").AddComponent<Control>().obj = Make("Ficha", null, 0f, 5f);
		MouPanels panel = Make("Panel").AddComponent<MouPanels>();
		panel.pointB = new Vector3(8f, 4f, 0f);
		panel.velocitat = 2;
		ObstaclesConstructor line = Make("ObstaclesLine").AddComponent<ObstaclesConstructor>();
		line.ObstaclesObj = Make("ObstaclesObj");
		for (int i = 1; i <= 10; i++)
		{
			// Fills ObstaclesConstructor.prefab1 to prefab10 with empty objects, by reflection as
			// in BuildLevel.
			typeof(ObstaclesConstructor).GetField("prefab" + i).SetValue(line, Host.MakePrefab(Make("obstacle" + i)));
		}
	}
}
