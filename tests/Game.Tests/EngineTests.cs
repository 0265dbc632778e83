using System.Linq;
using UnityEngine;
using Xunit;

public class EngineTests
{
	static GameObject Box(string name, Vector3 at, Vector3 size, bool trigger = false)
	{
		var go = new GameObject(name);
		go.transform.position = at;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.center = new Vector3(0f, size.y / 2f, 0f);
		box.isTrigger = trigger;
		return go;
	}

	[Fact]
	public void PlayAndComicIntro_PanelsSlideInAndOutUntilDestroyed()
	{
		Host.Reset();
		var menu = new GameObject("Menu");
		ClicksController clicks = menu.AddComponent<ClicksController>();
		clicks.enabled = false;
		clicks.Width_ = 512f;
		var hist = new GameObject("historieta");
		vinyetas comic = hist.AddComponent<vinyetas>();
		comic.MenuObj = menu;
		comic.Historyeta = new GameObject("Historyeta");
		comic.Historyeta.transform.parent = hist.transform;
		comic.prefab1 = Host.MakePrefab(new GameObject("vinyeta"));
		comic.prefab1.AddComponent<VinyetaSimple>();
		comic.prefab1.AddComponent<tk2dSprite>().collection = new[] { "vinyeta0", "vinyeta1", "vinyeta2" };
		comic.prefabcyvarex = Host.MakePrefab(new GameObject("logo"));
		comic.tempsEntra = 1;
		comic.tempsParat = 2;
		comic.moureInicials();
		Assert.Equal(new[] { "vinyeta0", "vinyeta1", "vinyeta2" }, comic.Historyeta.transform.Cast<Transform>().Select(p => ((tk2dSprite)p.Cast<Transform>().First().GetComponent("tk2dSprite")).spriteName));
		Host.Run(1.1f);
		Assert.Equal(-2000f, comic.Historyeta.transform.Cast<Transform>().First().position.x, 1);
		Assert.NotNull(GameObject.Find("logoCyvarex"));
		Host.Run(11f);
		Assert.Empty(comic.Historyeta.transform);
	}

	[Fact]
	public void CharacterJump_RisesLandsAndRunsAgain()
	{
		Host.Reset();
		Box("Floor", new Vector3(0f, -1f, 0f), new Vector3(10f, 1f, 10f));
		GameObject board = Box("Board", Vector3.zero, Vector3.one);
		board.AddComponent<Rigidbody>();
		var rider = new GameObject("Rider");
		rider.AddComponent<Animation>();
		rider.AddComponent<Pers>().obj = board;
		Host.Run(0.1f);
		Input.SetKey(KeyCode.UpArrow, true);
		Host.Frame();
		Input.SetKey(KeyCode.UpArrow, false);
		Assert.Equal("jump_pose", rider.animation.clip);
		Host.Run(0.4f);
		Assert.True(board.transform.position.y > 1f);
		Host.Run(1f);
		Assert.Equal(0f, board.transform.position.y, 2);
		Assert.Equal("run", rider.animation.clip);
	}

	[Fact]
	public void SliderRun_MovesForwardAndTurnsAtTheCurve()
	{
		Host.Reset();
		var game = new GameObject("Slider");
		Slider slider = game.AddComponent<Slider>();
		slider.lacamera = new GameObject("Camera").AddComponent<Camera>();
		slider.CamaraGui = new GameObject("Gui").AddComponent<Camera>();
		slider.obj = Box("Board", Vector3.zero, Vector3.one);
		slider.obj.AddComponent<Rigidbody>().useGravity = false;
		slider.obj.AddComponent<Drop>().game = game;
		GameObject curve = Box("curva", new Vector3(0f, 0f, 3f), new Vector3(4f, 2f, 0.5f), true);
		curve.transform.Rotate(0f, 90f, 0f);
		game.SendMessage("runStart");
		Host.Run(0.5f);
		Assert.Equal(1.5f, slider.obj.transform.position.z, 1);
		Host.Run(1f);
		Assert.Equal(1.5708f, slider.rads, 3);
	}
}
