/*
 * xUnit tests that follow a run from the title, comic intro and countdown through steering, jumps,
 * touch gestures, pickups, energy drain, crashes and the finish. ClearRun starts a run and removes
 * every hole and obstacle from the built level, so only the prefabs a test places with Put can be
 * met. Put positions each copy relative to the hero's z at the moment of the call. DragRight and
 * Tap skip Play.Do and set Input themselves, stepping the game one Host.Frame at a time to see
 * what Gestos reports on each frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	static ControlHero Hero => Play.Get<ControlHero>("personatge");
	static ScenarioConstructor Level => Play.Get<ScenarioConstructor>("Level");
	static float Z => Play.At("personatge").z;
	static string Clip => Play.Find("person").animation.clip;
	static bool Sounds(string name) => Play.Get<AudioSource>(name).isPlaying;
	/// <summary>
	/// Counts whole lines that match exactly, ignoring a trailing "\r".
	/// </summary>
	static int Count(StringWriter log, string line) => log.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line);
	/// <summary>
	/// The sprite name on the first child of each comic panel currently under Historyeta.
	/// </summary>
	static string[] Panels => Play.Find("Historyeta").transform.Cast<Transform>().Select(p => ((tk2dSprite)p.Cast<Transform>().First().GetComponent("tk2dSprite")).spriteName).ToArray();

	static float Bar
	{
		get => Play.Find("barraVida").transform.localScale.x;
		// Replaces the whole scale, with y and z set to 1.
		set => Play.Find("barraVida").transform.localScale = new Vector3(value, 1f, 1f);
	}

	/// <summary>Starts a run with the level's holes and obstacles taken away.</summary>
	static StringWriter ClearRun()
	{
		StringWriter log = Play.Run();
		// Removes every child named forat or obstacle from each segment.
		foreach (Transform segment in Play.Find("Scenario").transform)
		{
			foreach (Transform part in segment.Cast<Transform>().Where(p => p.name == "forat" || p.name == "obstacle"))
			{
				Object.Destroy(part.gameObject);
			}
		}
		return log;
	}

	/// <summary>A copy of a level prefab, ahead of the hero by dz.</summary>
	static GameObject Put(GameObject prefab, float x, float y, float dz)
	{
		// Instantiate returns an Object, hence the cast.
		var copy = (GameObject)Object.Instantiate(prefab);
		copy.transform.position = new Vector3(x, y, Z + dz);
		return copy;
	}

	static void AssertLosingCard(float z)
	{
		Assert.Equal(0f, Play.At("cartelaFinal").x, 1);
		Assert.Equal("gameover", Play.Sprite("gestorWin"));
		Assert.Equal("000", Play.Text("TextEstrellesFin"));
		// The final score is the run's z halved, truncated and padded to four digits. For example,
		// z 37.4 gives 18, shown as "0018".
		Assert.Equal(((int)(z / 2)).ToString("0000"), Play.Text("TextFinal"));
	}

	[Fact]
	public void TitleMenu_SizesParksSlidesInPlaysMusicAndLoadsLevel()
	{
		StringWriter log = Play.Begin();
		var menu = Play.Get<ClicksController>("Menu");
		// Width_ and Height_ are expected to be 512 and 384. The second matches the camera's
		// orthographicSize in the scene.
		Assert.Equal(512f, menu.Width_);
		Assert.Equal(384f, menu.Height_);
		// instrusCont is parked at 3012 from the first frame, even though the scene builds it at
		// 0.
		Assert.Equal(3012f, Play.At("instrusCont").x);
		Play.Do("wait 2");
		Assert.Equal(-280f, Play.At("pivotIzq").x, 1);
		Assert.Equal(325f, Play.At("pivotDer").x, 1);
		Assert.Equal(1f, Play.Find("pivotCen").transform.localScale.x, 2);
		Assert.Equal(-384f, Play.At("pivotAbjCen").y, 1);
		// After two seconds pivotArrIzq has moved down from its built y of 556 to 289.
		Assert.Equal(289f, Play.At("pivotArrIzq").y, 1);
		Assert.True(Sounds("musica"));
		Assert.Equal(1f, Play.Get<AudioSource>("musica").volume);
		Assert.Contains("Scene loaded: trieskate", log.ToString());
		Assert.Contains("ExternalCall: menu", log.ToString());
	}

	[Fact]
	public void Instructions_CardsComeInFlippedAndGoBackToTheTitle()
	{
		Play.Begin();
		Play.Do("wait 2", "click boton_instrus", "wait 2");
		Assert.Equal(0f, Play.At("instrusCont").x, 1);
		Assert.Equal(-2000f, Play.At("pivotIzq").x, 1);
		// PivotIns2 is expected to end up turned to 359 degrees on z, compared to whole degrees.
		Assert.Equal(359f, Play.Find("PivotIns2").transform.eulerAngles.z, 0);
		Assert.Equal(-223f, Play.At("volverBtn").y, 1);
		Play.Do("click Volver_instrus", "wait 3");
		Assert.Equal(3012f, Play.At("instrusCont").x, 1);
		Assert.Equal(-280f, Play.At("pivotIzq").x, 1);
		Assert.Equal(234f, Play.At("pivotCen").y, 1);
		Assert.Equal(2012f, Play.At("MenuPause").x, 1);
	}

	[Fact]
	public void PlayAndComicIntro_PanelsPassWithLogoAndSkipButtonThenHandOn()
	{
		StringWriter log = Play.Begin();
		Play.Do("wait 2", "click boton_jugar", "wait 1.5");
		// A second and a half after play, the comic shows its first three panels, the first at x
		// -2000.
		Assert.Equal(new[] { "vinyeta0", "vinyeta1", "vinyeta2" }, Panels);
		Assert.Equal(-2000f, Play.Find("Historyeta").transform.Cast<Transform>().First().position.x, 1);
		Assert.NotNull(Play.Find("logoCyvarex"));
		Assert.Equal(512f, Play.At("pivotSkip").x, 1);
		Assert.Equal(-2000f, Play.At("pivotIzq").x, 1);
		Play.Do("wait 11");
		Assert.Empty(Panels);
		// After the rest of the intro, no panels are left and the next stage is logged.
		Assert.Contains("INICIMARXA TransitionScenes", log.ToString());
	}

	[Fact]
	public void SkipIntroCountdownStart_BarLandsCameraDropsCountsDownAndRuns()
	{
		StringWriter log = Play.Begin();
		Play.Do("wait 2", "click boton_jugar", "wait 1", "click skip_intro", "wait 1.6");
		Assert.Empty(Panels);
		// The skip removes the panels and the logo at once, brings the HUD to y 0 and turns the
		// life count on.
		Assert.Null(Play.Find("logoCyvarex"));
		Assert.Equal(0f, Play.At("inGame").y, 1);
		Assert.True(Play.Get<pointsGestor>("Menu").LifeController);
		Assert.Equal(634f, Play.At("PivotFons").y, 1);
		Play.Do("wait 0.9");
		Assert.Equal(-98.4f, Play.At("CameraGame").y, 1);
		// The countdown objects rise to y 4 in the order 2, 1, 0, one second apart. The hero stays
		// still until about 0.7 seconds after the last one.
		Assert.Equal(4f, Play.At("2_cuenta").y);
		Play.Do("wait 1");
		Assert.Equal(4f, Play.At("1_cuenta").y);
		Play.Do("wait 1");
		Assert.Equal(4f, Play.At("0_cuenta").y);
		Assert.Equal(0f, Hero.rigidbody.velocity.z);
		Assert.DoesNotContain("ExternalCall: partida", log.ToString());
		Play.Do("wait 0.7");
		Assert.Contains("ExternalCall: partida", log.ToString());
		Assert.True(Play.Get<ClickSimple>("pause_bt").clicable);
		// Once running, the pause button is clickable and the forward speed is 9.
		Assert.Equal(9f, Hero.rigidbody.velocity.z);
	}

	[Fact]
	public void RunAndSteer_ArrowsTurnBetweenLanesAndYearsCountDown()
	{
		ClearRun();
		Assert.Equal(9f, Hero.rigidbody.velocity.z);
		Play.Do("press Right 0.1");
		Assert.Equal("Gir_dreta", Clip);
		Play.Do("wait 0.5");
		Assert.Equal(2f, Play.At("personatge").x, 1);
		Play.Do("press Left 0.1");
		Assert.Equal(0, Hero.heroX);
		Assert.Equal("Gir_esquerra", Clip);
		// The years text counts down with distance. For example, at z 20 it must lie between 3217
		// and 3218.5.
		Assert.InRange(int.Parse(Play.Text("TextYears")), 3227 - Z / 2, 3228.5f - Z / 2);
	}

	[Fact]
	public void RunAndSteer_LanesStopAtTheEdgesOneStepPerQuarterSecond()
	{
		ClearRun();
		// A lane changes once per quarter second of holding, in steps of 2 within -2 to 2. So 0.6
		// seconds to the right stops at 2, and a further 0.2 seconds to the left goes one step
		// back to 0.
		Play.Do("press Right 0.6");
		Assert.Equal(2, Hero.heroX);
		Play.Do("wait 0.3", "press Left 0.2");
		Assert.Equal(0, Hero.heroX);
		Play.Do("wait 0.3", "press Right 0.1", "wait 0.3", "press Left 0.4");
		// Here 0.1 seconds to the right gives 2, and 0.4 seconds to the left gives two steps, to
		// -2.
		Assert.Equal(-2, Hero.heroX);
		Play.Do("press Left 0.6");
		Assert.Equal(-2, Hero.heroX);
		Assert.Equal(-2f, Play.At("personatge").x, 1);
	}

	[Fact]
	public void Jump_UpArrowJumpsAndLands()
	{
		StringWriter log = Play.Run();
		Play.Do("press Up 0.1");
		Assert.Equal("salt", Clip);
		Assert.Equal("salta", Play.Find("skate").animation.clip);
		// After 0.1 seconds the hero has already risen above -99.6. cansalt stays false until the
		// jump ends.
		Assert.True(Play.At("personatge").y > -99.6f);
		Assert.False(Hero.cansalt);
		Play.Do("wait 1.3");
		Assert.Contains("FIN SALTO", log.ToString());
		Assert.True(Hero.cansalt);
		// The jump ends about 1.4 seconds after it began, with the hero back on the floor at -100.
		Assert.Equal(-100f, Play.At("personatge").y, 1);
	}

	[Fact]
	public void Jump_NoSecondJumpWithinTheLock()
	{
		StringWriter log = Play.Run();
		// The second press, 0.6 seconds into the jump, is ignored.
		Play.Do("press Up 0.1", "wait 0.5", "press Up 0.1");
		Assert.Equal(1, Count(log, "SALTO!"));
		Assert.Equal(0, Count(log, "FIN SALTO"));
		Play.Do("wait 0.9", "press Up 0.1");
		Assert.Equal(2, Count(log, "SALTO!"));
	}

	[Fact]
	public void Jump_EndsOnlyOnceTheBodyIsBackWithinHalfAUnitOfPosY()
	{
		StringWriter log = Play.Run();
		var ledge = new GameObject("ledge");
		// The ledge's box spans y -100.2 to -99.2 and z from Z+4 to Z+18. The hero lands on it 0.8
		// above the floor, more than the half unit the test name gives, so the jump does not end
		// until the hero runs off the far end and drops to -100.
		ledge.transform.position = new Vector3(0f, -99.2f, Z + 11f);
		BoxCollider box = ledge.AddComponent<BoxCollider>();
		box.size = new Vector3(6f, 1f, 14f);
		box.center = new Vector3(0f, -0.5f, 0f);
		Play.Do("press Up 0.1", "wait 1.4");
		Assert.True(Play.At("personatge").y > -99.5f);
		Assert.DoesNotContain("FIN SALTO", log.ToString());
		Play.Do("wait 1.5");
		Assert.Contains("FIN SALTO", log.ToString());
		Assert.True(Hero.cansalt);
	}

	[Fact]
	public void TouchGestures_SwipesSteerAndJump()
	{
		StringWriter log = ClearRun();
		// Screen coordinates are used: 400 to 700 across is a right swipe, and y 300 to 600 upward
		// is a jump.
		Play.Do("swipe 400 384 700 384", "wait 0.1");
		Assert.Equal(2, Hero.heroX);
		Assert.Equal("Gir_dreta", Clip);
		Play.Do("wait 0.3", "swipe 512 300 512 600", "wait 0.1");
		Assert.Contains("SALTO!", log.ToString());
	}

	/// <summary>Drags right for move frames, holds still for hold frames, releases; counts frames reporting right.</summary>
	static int DragRight(int move, int hold)
	{
		var touch = Play.Get<Gestos>("TouchZone");
		int count = 0;
		Input.mouseButton = true;
		// Runs move + hold + 2 frames. The first moves x from 400 to 700 over the move frames, the
		// hold frames keep it at 700, and the last frame releases the button.
		for (int i = 0; i <= move + hold + 1; i++)
		{
			Input.mouseButton = i <= move + hold;
			Input.mousePosition = new Vector3(400f + 300f * System.Math.Min(i, move) / move, 384f, 0f);
			Host.Frame();
			count += touch.touch_derecha ? 1 : 0;
		}
		return count;
	}

	/// <summary>Presses for one frame at x and releases; the direction each of the two frames reports.</summary>
	static string Tap(float x)
	{
		var touch = Play.Get<Gestos>("TouchZone");
		string seen = "";
		foreach (bool down in new[] { true, false })
		{
			Input.mouseButton = down;
			Input.mousePosition = new Vector3(x, 384f, 0f);
			Host.Frame();
			seen += touch.touch_derecha ? "R" : touch.touch_izquierda ? "L" : touch.touch_arriba ? "U" : touch.touch_abajo ? "D" : "-";
		}
		return seen;
	}

	[Fact]
	public void TouchGestures_TapGivesOneDirectionHoldRepeatsItEveryFrame()
	{
		ClearRun();
		// A 24-frame drag with no hold reports right only once.
		Assert.Equal(1, DragRight(24, 0));
		Play.Do("wait 0.5");
		// Holding 48 frames after a 12-frame drag reports right on about 29 to 32 frames.
		Assert.InRange(DragRight(12, 48), 29, 32);
		// A one-frame tap after a hold reports once, from its own point, not the last exit point.
		Assert.Equal("-U", Tap(300f));
		// A quick swipe leaves no hold time behind: the next one still reports once, on release.
		Assert.Equal(1, DragRight(12, 0));
		Assert.Equal(1, DragRight(20, 0));
	}

	[Fact]
	public void Pickups_StarsCountPotRefillsBarTurboLogs()
	{
		StringWriter log = ClearRun();
		// The left turn puts the hero in the x -2 lane, where the pickups are placed.
		Play.Do("press Left 0.1");
		Bar = 0.3f;
		GameObject star = Put(Level.bonusEstrella, -2f, -99.3f, 3f);
		Put(Level.bonusEstrella, -2f, -99.3f, 5f);
		GameObject pot = Put(Level.bonusColacao, -2f, -99.3f, 8f);
		Play.Do("wait 1.6");
		Assert.Equal("002", Play.Text("TextEstrelles"));
		Assert.False(star.renderer.active);
		Assert.False(pot.renderer.active);
		Assert.True(Sounds("estrellaSo") && Sounds("energySo"));
		Assert.Equal(-2500f, Play.At("infrabarra").y);
		// infrabarra stays at -2500, so a bar refilled from 0.3 does not count as tired.
		Assert.Contains("Turbo", log.ToString());
		Play.Do("wait 1");
		// The pot raises the bar to about 0.74 to 0.79 within a second, and the drain starts again
		// on the next frame.
		Assert.InRange(Bar, 0.74f, 0.79f);
		float before = Bar;
		Host.Frame();
		Assert.True(Bar < before);
	}

	[Fact]
	public void Pickups_PotOnANearlyFullBarFillsOnlyToTheStartWidth()
	{
		ClearRun();
		Put(Level.bonusColacao, 0f, -99.3f, 2f);
		Play.Do("wait 1.5");
		// A pot taken on the nearly full starting bar leaves it no wider than 1.
		Assert.InRange(Bar, 0.98f, 1f);
	}

	[Fact]
	public void EnergyDrainTiredDeath_BarShrinksThenTiredCardAndLosingEndCard()
	{
		StringWriter log = ClearRun();
		float width = Bar;
		Host.Frame();
		// One frame takes 0.025/60 off the width. For example, 1.0 becomes about 0.999583.
		Assert.Equal(width - 0.025f / 60f, Bar, 5);
		Bar = 0.03f;
		Play.Do("wait 0.5");
		Assert.Equal("cansat", Clip);
		Assert.Equal("infrabarra_2", Play.Sprite("infrabarra_copy"));
		// At 0.03 the bar runs out within half a second: the tired clip plays, infrabarra moves to
		// 380 and shows infrabarra_2, and the hero then stays at the same z.
		Assert.Equal(380f, Play.At("infrabarra").y);
		Assert.True(Sounds("cansadoSo"));
		float z = Z;
		Play.Do("wait 3");
		Assert.Equal(z, Z);
		AssertLosingCard(z);
		Assert.Contains("GANADO False", log.ToString());
	}

	[Fact]
	public void EnergyDrainTiredDeath_FiresOnceEvenWhenScoringRestartsOnTheEmptyBar()
	{
		StringWriter log = ClearRun();
		Bar = 0.03f;
		Play.Do("wait 3.5", "send Menu ReiniciarTodo", "wait 4");
		// A restart sent during the death must not log the loss a second time, and the new run
		// must start with a body that is not kinematic.
		Assert.Equal(1, Count(log, "GANADO False"));
		Assert.True(Hero.iniciado);
		Assert.False(Hero.rigidbody.isKinematic);
	}

	[Fact]
	public void CrashAndHole_SkateHittingDeadPartCrashes()
	{
		ClearRun();
		// Only the skate board's box is left, so the contact must come through its DamageCollider.
		Object.Destroy(Play.Get<BoxCollider>("personatge"));
		// The obstacle is placed three units ahead on the floor, in the hero's lane.
		Put(Level.Obstacles1, 0f, -100f, 3f);
		Play.Do("wait 0.6");
		Assert.Equal("Choca", Clip);
		Assert.True(Sounds("chocarSo"));
		// After the crash, the pause button can no longer be clicked.
		Assert.False(Play.Get<ClickSimple>("pause_bt").clicable);
		float z = Z;
		Play.Do("wait 3");
		Assert.Equal(z, Z);
		AssertLosingCard(z);
	}

	[Fact]
	public void CrashAndHole_HoleShrinksAndSpinsHeroThenLosingCard()
	{
		StringWriter log = ClearRun();
		Play.Do("press Right 0.1");
		// The hole sits 2 units to the right of the segment's x, so with the segment at x 0 it
		// lies in the x 2 lane the hero has just turned into. It is 4 deep, starting at about
		// z+10, which the hero reaches in roughly 1.1 seconds at speed 9.
		Put(Level.prefab3, 0f, -100f, 10f);
		Play.Do("wait 1.2");
		Assert.True(Sounds("agujeroSo") && Sounds("chocarSo"));
		Assert.Equal(0f, Hero.rigidbody.velocity.z);
		Play.Do("wait 1.5");
		// The hero shrinks to a scale of 0.001 before the losing card comes in.
		Assert.Equal(0.001f, Play.Find("person").transform.localScale.x, 3);
		Play.Do("wait 0.5");
		AssertLosingCard(Z);
		Assert.Contains("GANADO False", log.ToString());
	}

	[Fact]
	public void Finish_ClosingPanelsShrinkAndWinningCard()
	{
		StringWriter log = ClearRun();
		Put(Level.bonusEstrella, 0f, -99.3f, 2f);
		// The star at z+2 is taken before the end ring at z+5, so the win card is expected to show
		// "001".
		Put(Level.anellaPuntsFin, 0f, -100f, 5f);
		Play.Do("wait 1");
		Assert.Contains("ExternalCall: fin", log.ToString());
		// The finish brings in the two closing panels, vinyeta3 and vinyeta4.
		Assert.Equal(new[] { "vinyeta3", "vinyeta4" }, Panels);
		Play.Do("wait 1.5");
		Assert.Equal(0.001f, Play.Find("person").transform.localScale.x, 3);
		Assert.Contains("GANADO True", log.ToString());
		Assert.Equal("001", Play.Text("TextEstrellesFin"));
		Assert.Equal(((int)(Z / 2)).ToString("0000"), Play.Text("TextFinal"));
		Assert.Equal("bienvenido", Play.Sprite("gestorWin"));
		Play.Do("wait 5");
		// Five seconds later the end-card stage is logged and the card sits at x 0.
		Assert.Contains("INICIMARXA CartelaFinJuego", log.ToString());
		Assert.Equal(0f, Play.At("cartelaFinal").x, 1);
	}
}
