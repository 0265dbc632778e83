/*
 * xUnit tests that drive the title menu, pause menu, end card, sound toggles and buttons through
 * the Play helper. Play.Run or Play.Begin starts the game and returns a StringWriter that collects
 * the log, and Play.Do runs commands such as "wait 1", "click name" and "send object message".
 * Assertions read positions, sprite names, texts, volumes and the body's velocity. Fresh empties
 * the log between steps, so a later check sees only what the last steps wrote.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The hero's body velocity. The tests use its z part as forward speed: 0 while paused and 9
	/// while running.
	/// </summary>
	static Vector3 Velocity => Play.Find("personatge").rigidbody.velocity;

	static float Z => Play.At("personatge").z;

	/// <summary>
	/// The life bar's width, read from its x scale.
	/// </summary>
	static float Bar => Play.Find("barraVida").transform.localScale.x;

	/// <summary>
	/// Starts the hero's death coroutine directly with "Choca", then waits 3.5 seconds so that the
	/// end card has time to come in.
	/// </summary>
	static void Die()
	{
		ControlHero hero = Play.Get<ControlHero>("personatge");
		hero.StartCoroutine(hero.HeroDead("Choca"));
		Play.Do("wait 3.5");
	}

	/// <summary>
	/// Returns the log and clears it, so each call yields only the output written since the
	/// previous call.
	/// </summary>
	static string Fresh(StringWriter output)
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	[Fact]
	public void PauseResumeRestart_PauseHoldsTheRunResumeKeepsItRestartStartsOver()
	{
		StringWriter output = Play.Run();
		Play.Do("wait 1", "click pause_bt", "wait 0.5");
		float z = Z, bar = Bar;
		Assert.Equal(0f, Velocity.z);
		// The last argument is the number of decimal places compared, so -102 is checked to one
		// decimal place.
		Assert.Equal(-102f, Play.At("MenuPause").x, 1);
		Play.Do("wait 1");
		Assert.Equal(z, Z, 2);
		Assert.Equal(bar, Bar, 5);
		Fresh(output);
		Play.Do("click reanudar_bm", "wait 3.5");
		// Resuming must not log a new "partida" call; only a restart does, as checked further
		// down.
		Assert.DoesNotContain("ExternalCall: partida", Fresh(output));
		Assert.Equal(9f, Velocity.z, 2);
		Assert.True(Z > z);
		Assert.True(Bar < bar);
		Play.Do("click pause_bt", "wait 0.5", "click reiniciar_bm", "wait 0.1");
		Assert.Equal(0f, Z, 1);
		Assert.Equal("000", Play.Text("TextEstrelles"));
		Play.Do("wait 3.5");
		Assert.Contains("ExternalCall: partida", Fresh(output));
		Assert.Equal(9f, Velocity.z, 2);
		// A few seconds after the restart the hero has already moved, but only a short way from z
		// 0.
		Assert.InRange(Z, 0.5f, 6f);
	}

	[Fact]
	public void InstructionsFromPause_BackReturnsToThePauseMenu()
	{
		Play.Run();
		Play.Do("click pause_bt", "wait 0.5", "click instrucciones_bm", "wait 3");
		// The instruction cards replace the pause menu, which moves off to 1512.
		Assert.Equal(1512f, Play.At("MenuPause").x, 1);
		Assert.Equal(0f, Play.At("instrusCont").x, 1);
		Play.Do("click Volver_instrus", "wait 3");
		Assert.Equal(-102f, Play.At("MenuPause").x, 1);
		Assert.Equal(3012f, Play.At("instrusCont").x, 1);
		// pivotDer stays at its built x of 2000, so going back from the instructions during a run
		// does not bring the title back.
		Assert.Equal(2000f, Play.At("pivotDer").x, 1);
	}

	[Fact]
	public void Exit_NoReturnsToThePauseMenuSiLoadsTheTitle()
	{
		StringWriter output = Play.Run();
		Play.Do("click pause_bt", "wait 0.5", "click salir_bm", "wait 3");
		// The exit question slides in to -102 while the pause menu moves out to 1512. No_bt swaps
		// them back.
		Assert.Equal(-102f, Play.At("PivotSalir").x, 1);
		Assert.Equal(1512f, Play.At("MenuPause").x, 1);
		Play.Do("click No_bt", "wait 3");
		Assert.Equal(1012f, Play.At("PivotSalir").x, 1);
		Assert.Equal(-102f, Play.At("MenuPause").x, 1);
		Play.Do("click salir_bm", "wait 1");
		Fresh(output);
		Play.Do("click Si_bt", "wait 2");
		string text = Fresh(output);
		Assert.Contains("Scene loaded: Start", text);
		Assert.Contains("ExternalCall: menu", text);
		// After the title reloads, pivotDer slides in to 325 as it does on a first start.
		Assert.Equal(325f, Play.At("pivotDer").x, 1);
	}

	[Fact]
	public void EndCardButtons_ReplayStartsOverAndMenuLoadsTheTitle()
	{
		StringWriter output = Play.Run();
		Play.Do("wait 1");
		Die();
		Assert.Equal(0f, Play.At("cartelaFinal").x, 1);
		// The end buttons rise from their built y of -1500 to 115 with the card.
		Assert.Equal(115f, Play.At("ButonMc").y, 1);
		Assert.Equal("gameover", Play.Sprite("gestorWin"));
		Play.Do("click VolverJugarFin_bm", "wait 0.1");
		Assert.Equal(0f, Z, 1);
		Assert.Equal("000", Play.Text("TextEstrelles"));
		Assert.Equal(-2500f, Play.At("infrabarra").y, 1);
		Fresh(output);
		Play.Do("wait 3.5");
		Assert.Contains("ExternalCall: partida", Fresh(output));
		Assert.Equal(9f, Velocity.z, 2);
		// Once the replay is running, the card moves out to 1512 and the buttons go back down to
		// -1500.
		Assert.Equal(1512f, Play.At("cartelaFinal").x, 1);
		Assert.Equal(-1500f, Play.At("ButonMc").y, 1);
		Die();
		Play.Do("click VolverMenuFin_bm", "wait 0.1");
		Assert.Contains("Scene loaded: Start", Fresh(output));
	}

	[Fact]
	public void Music_SilenceOnTheTitleThenMusicButtonResumesTheGameTrack()
	{
		Play.Begin();
		Play.Do("wait 0.5");
		Assert.Equal(1f, Play.Find("musica").audio.volume, 2);
		// Silencing on the title brings musica to 0 within about a second and shows the in-game
		// button in its on state.
		Play.Do("click Silence", "wait 1.2");
		Assert.Equal(0f, Play.Find("musica").audio.volume, 2);
		Assert.Equal("music_bt_on", Play.Sprite("music_bt"));
		Play.Do("click boton_jugar", "wait 1", "click skip_intro", "wait 5.2");
		Assert.Equal(0f, Play.Find("audioInGame").audio.volume, 2);
		Play.Do("click music_bt", "wait 1.2");
		// In game, the music button raises only the game track, while the title music stays at 0.
		Assert.Equal(1f, Play.Find("audioInGame").audio.volume, 2);
		Assert.Equal(0f, Play.Find("musica").audio.volume, 2);
		Assert.Equal("music_bt", Play.Sprite("music_bt"));
		Play.Do("click music_bt", "wait 1.2");
		Assert.Equal(0f, Play.Find("audioInGame").audio.volume, 2);
	}

	[Fact]
	public void SoundEffects_SoundButtonMutesEveryEffectAndBack()
	{
		Play.Begin();
		Play.Do("wait 0.5", "click sonido_bt");
		Assert.Equal(0f, Play.Find("clickSo").audio.volume);
		Play.Do("click boton_jugar", "wait 0.1");
		// A sound mute made on the title still holds for every effect once the game starts.
		Assert.All(new[] { "rolloverSo", "robotico", "clickSo", "estrellaSo" }, n => Assert.Equal(0f, Play.Find(n).audio.volume));
		Play.Do("click sonido_bt", "wait 0.1");
		// The second click restores the effects to full volume.
		Assert.All(new[] { "clickSo", "estrellaSo" }, n => Assert.Equal(1f, Play.Find(n).audio.volume));
	}

	[Fact]
	public void FullScreen_EachButtonFlipsItBothWays()
	{
		StringWriter output = Play.Begin();
		Play.Do("wait 0.5");
		foreach (string button in new[] { "pantalla_completa", "pantalla_completa", "pantalla_c_ingame", "pantalla_c_ingame" })
		{
			// Each click must invert whatever state the screen had before it and log the new
			// value.
			bool before = Screen.fullScreen;
			Play.Do("click " + button);
			Assert.Equal(!before, Screen.fullScreen);
			Assert.Contains("Screen.fullScreen: " + !before, Fresh(output));
		}
	}

	[Fact]
	public void StoreLinks_OpenTheStoreAddresses()
	{
		StringWriter output = Play.Begin();
		Play.Do("wait 0.5", "click AppStore", "click GooStore");
		// Keeps only the lines that start with "OpenURL: " and trims their ends, so a trailing
		// "\r" does not break the comparison.
		string[] urls = output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).Select(l => l.Trim()).ToArray();
		Assert.Equal(new[]
		{
			"OpenURL: http://www.promo-banners.example/galeria/banner/iphone/snowcross/xml",
			"OpenURL: http://www.promo-banners.example/galeria/banner/android/snowcross/xml",
		}, urls);
	}

	[Fact]
	public void Buttons_HoverAndToggleSpritesButADeactivatedButtonReportsNothing()
	{
		Play.Begin();
		Play.Do("wait 0.5", "click pause_bt");
		// Before a run starts, pause_bt does not react at all: its sprite stays the same, no sound
		// plays, and the pause menu stays at 2012.
		Assert.Equal("pause_bt", Play.Sprite("pause_bt"));
		Assert.False(Play.Find("rolloverSo").audio.isPlaying);
		Assert.False(Play.Find("clickSo").audio.isPlaying);
		Assert.Equal(2012f, Play.At("MenuPause").x, 1);
		Play.Do("send AppStore OnMouseEnter");
		// AppStore walks through its sprite states: hover gives _over, a press gives _on, hovering
		// again while on gives _on_over, and leaving returns to _on.
		Assert.Equal("AppStore_over", Play.Sprite("AppStore"));
		Assert.True(Play.Find("rolloverSo").audio.isPlaying);
		Play.Do("send AppStore OnMouseDown");
		Assert.Equal("AppStore_on", Play.Sprite("AppStore"));
		Assert.True(Play.Find("clickSo").audio.isPlaying);
		Play.Do("send AppStore OnMouseEnter");
		Assert.Equal("AppStore_on_over", Play.Sprite("AppStore"));
		Play.Do("send AppStore OnMouseExit");
		Assert.Equal("AppStore_on", Play.Sprite("AppStore"));
	}

	[Fact]
	public void Level_SegmentsPickupsAndScoreRings()
	{
		Play.Begin("Start", 1);
		Play.Do("wait 0.1");
		Transform[] segments = Play.Find("Scenario").transform.Cast<Transform>().ToArray();
		// The built level holds 244 segment copies, all at y -100. The first three have no
		// obstacle child, and a later one has at least one.
		Assert.Equal(244, segments.Length);
		Assert.All(segments, s => Assert.Equal(-100f, s.position.y));
		Assert.All(segments.Take(3), s => Assert.DoesNotContain(s.Cast<Transform>(), c => c.name == "obstacle"));
		Assert.Contains(segments.Skip(3), s => s.Cast<Transform>().Any(c => c.name == "obstacle"));
		Transform[] bonus = Play.Find("Bonus").transform.Cast<Transform>().ToArray();
		Assert.Equal(30, bonus.Count(b => b.name == "cyvarex(Clone)"));
		Assert.Equal(120, bonus.Count(b => b.name == "estrella(Clone)"));
		Transform[] rings = Play.Find("Anelles").transform.Cast<Transform>().ToArray();
		// Seven rings whose texts count down by 200, from 3213 to 2013. Only the last ring has the
		// FinJuego trigger.
		Assert.Equal(new[] { "3213", "3013", "2813", "2613", "2413", "2213", "2013" }, rings.Select(r => ((tk2dTextMesh)r.FindChild("TextMesh").GetComponent("tk2dTextMesh")).committedText));
		Assert.Equal(new[] { false, false, false, false, false, false, true }, rings.Select(r => r.FindChild("FinJuego") != null));
	}

	[Fact]
	public void RestartFromThePage_ResetsTheHeroClearsPauseAndScoresAgain()
	{
		Play.Run();
		// The restart is sent straight to Menu while the game is paused, without using a button.
		Play.Do("wait 1", "click pause_bt", "wait 0.5", "send Menu ReiniciarTodo", "wait 0.1");
		Assert.InRange(Z, 0f, 2f);
		Assert.Equal(9f, Velocity.z, 2);
		Assert.Equal("000", Play.Text("TextEstrelles"));
		// The pause background is moved out to -2800, and the HUD returns to y 0 after 2.5
		// seconds.
		Assert.Equal(-2800f, Play.At("pivotFonsPause").y, 1);
		Play.Do("wait 2.5");
		Assert.Equal(0f, Play.At("inGame").y, 1);
		float bar = Bar;
		Play.Do("wait 0.5");
		Assert.True(Bar < bar);
		Play.Do("click pause_bt", "wait 0.5");
		Assert.Equal(0f, Velocity.z);
		// After this restart, pausing still works: the hero stops and the pause menu comes back to
		// -102.
		Assert.Equal(-102f, Play.At("MenuPause").x, 1);
	}
}
