/*
 * Xunit tests that start the Slider scene (or the default one) through Play, drive it with
 * scripted sends, key presses and waits, and step single frames with Host.Frame. They then check
 * positions, animation clips, component fields and end-card texts. Each test calls Play.Begin
 * before any other Play call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SliderTests
{
	[Fact]
	public void SliderRun_ArrowsCurveAndContactResetToTheOrigin()
	{
		Play.Begin("Slider");
		Slider slider = Play.Get<Slider>("Slider");
		Play.Do("send Slider runStart", "wait 0.5");
		Assert.False(slider.CamaraGui.enabled);
		Assert.Equal(1.5f, Play.At("Board").z, 1);
		// After the run starts, the camera must trail the board in z by between 3.5 and 3.6.
		Assert.InRange(Play.At("Board").z - Play.At("SliderCamera").z, 3.5f, 3.6f);
		Play.Do("press Right 0.05", "wait 0.5");
		Assert.Equal(1, slider.xpos);
		// A single short press sets xpos to 1 at once, but after half a second the board x is only
		// 0.5 to 0.6, so the board is still moving toward its new place.
		Assert.InRange(Play.At("Board").x, 0.5f, 0.6f);
		Play.Do("wait 1");
		Assert.Equal(90, slider.angleTotal);
		// 1.5708 is 90 degrees in radians (90 × π / 180), checked to three places.
		Assert.Equal(1.5708f, slider.rads, 3);
		Rigidbody board = Play.Get<Rigidbody>("Board");
		// Steps at most 300 frames and stops early once the board turns kinematic. If that never
		// happens, the next assert fails.
		for (int i = 0; i < 300 && !board.isKinematic; i++)
		{
			Host.Frame();
		}
		Assert.True(board.isKinematic);
		Assert.Equal("idle", Play.Find("Rider").animation.clip);
		Play.Do("wait 1.5");
		Assert.False(board.isKinematic);
		// 1.5 seconds after the contact the board is released, the angle is back to 0, x is 0 and
		// z is under 0.1.
		Assert.Equal(0, slider.angleTotal);
		Assert.Equal(0f, Play.At("Board").x, 2);
		Assert.True(Play.At("Board").z < 0.1f);
		Assert.Equal("run", Play.Find("Rider").animation.clip);
	}

	[Fact]
	public void CharacterJump_JumpPoseLockedOneSecondThenRunsAgain()
	{
		Play.Begin("Slider");
		Play.Do("wait 0.2", "press Up 0.05");
		Assert.Equal("jump_pose", Play.Find("Rider").animation.clip);
		Play.Do("wait 0.3", "press Up 0.05");
		// A second Up press during the jump leaves the board above 1.5 with the Rider blocked and
		// z velocity at 2.
		Assert.True(Play.At("Board").y > 1.5f);
		Assert.True(Play.Get<Pers>("Rider").blocked);
		Assert.Equal(2f, Play.Get<Rigidbody>("Board").velocity.z, 2);
		Play.Do("wait 0.7");
		// About one second after the first press the clip is back to run.
		Assert.Equal("run", Play.Find("Rider").animation.clip);
		Play.Do("wait 1");
		Assert.Equal(0f, Play.At("Board").y, 2);
	}

	[Fact]
	public void StepRight_EachPressEasesObjOneStepOverASecond()
	{
		Play.Begin("Slider");
		Play.Do("press Right 0.05");
		Assert.Equal(1, Play.Get<Control>("Control").pos);
		// Right after the press pos is already 1, but Ficha x is only partway there.
		Assert.InRange(Play.At("Ficha").x, 0.01f, 0.5f);
		Play.Do("wait 1");
		Assert.Equal(1f, Play.At("Ficha").x, 3);
	}

	[Fact]
	public void PanelGlide_CoversAShareOfTheGapEachFrameAndStops()
	{
		var output = Play.Begin("Slider");
		Play.Do("send Panel gestorMoure");
		Host.Frame();
		// One frame after the send the panel sits at (4,2,0). A second later it is within 0.02 of
		// (8,4,0).
		Assert.Equal(new Vector3(4f, 2f, 0f), Play.At("Panel"));
		Play.Do("wait 1");
		Assert.True((new Vector3(8f, 4f, 0f) - Play.At("Panel")).magnitude < 0.02f);
		Assert.False((bool)Play.Get<MouPanels>("Panel").controlador);
		Assert.Contains("PROUUUU", output.ToString());
		// Back toward a lower pointB: it glides on to it, not one step.
		Play.Get<MouPanels>("Panel").pointB = new Vector3(-8f, -4f, 0f);
		Play.Do("send Panel gestorMoure", "wait 1");
		Assert.True((new Vector3(-8f, -4f, 0f) - Play.At("Panel")).magnitude < 0.02f);
		Assert.False((bool)Play.Get<MouPanels>("Panel").controlador);
	}

	[Fact]
	public void ObstacleLine_HundredObstaclesTenApartAtPosY()
	{
		Play.Begin("Slider");
		Play.Do("wait 0.1");
		Vector3[] line = Play.Find("ObstaclesObj").transform.Cast<Transform>().Select(t => t.position).ToArray();
		Assert.Equal(100, line.Length);
		Assert.All(line, p => Assert.Equal(-100f, p.y));
		// Child z values must be exactly 0, 10, … 990, in child order.
		Assert.Equal(Enumerable.Range(0, 100).Select(i => i * 10f), line.Select(p => p.z));
	}

	[Fact]
	public void ObstaclePush_TouchingObstaclesMoveEachOtherThreeOn()
	{
		Play.Begin();
		Play.Do("wait 0.1");
		ScenarioConstructor level = Play.Get<ScenarioConstructor>("Level");
		GameObject[] pair = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			pair[i] = (GameObject)Object.Instantiate(level.Obstacles1);
			pair[i].name = "obstacle";
			// The second obstacle sits 0.5 behind the first, so the two touch. One frame later
			// each is 3 further on: 10 goes to 13 and 10.5 goes to 13.5.
			pair[i].transform.position = new Vector3(20f, 0f, 10f + i * 0.5f);
		}
		Host.Frame();
		Assert.Equal(13f, pair[0].transform.position.z, 3);
		Assert.Equal(13.5f, pair[1].transform.position.z, 3);
	}

	[Fact]
	public void Spin_RotatesByItsSpeedEveryFrame()
	{
		Play.Begin();
		Play.Do("wait 0.1");
		Transform star = Play.Find("Bonus").transform.Cast<Transform>().First();
		float before = star.eulerAngles.y;
		Host.Frame();
		// One frame adds 3 degrees to the y angle.
		Assert.Equal(before + 3f, star.eulerAngles.y, 2);
	}

	[Fact]
	public void Finish_EndCardPadsStarsAndDistanceAndCapsDistanceAt1200()
	{
		Play.Begin();
		gestorFinalPoints card = Play.Get<gestorFinalPoints>("PivotFin3");
		// Stars pad to three digits and distance to four, so 5 becomes "005" and 7 becomes "0007".
		// The flag picks the sprite.
		card.puntuarTime(true, 5, 7);
		Assert.Equal(("005", "0007", "bienvenido"), (Play.Text("TextEstrellesFin"), Play.Text("TextFinal"), Play.Sprite("gestorWin")));
		card.puntuarTime(false, 42, 350);
		Assert.Equal(("042", "0350", "gameover"), (Play.Text("TextEstrellesFin"), Play.Text("TextFinal"), Play.Sprite("gestorWin")));
		// A distance of 1215 shows as 1200.
		card.puntuarTime(true, 120, 1215);
		Assert.Equal(("120", "1200"), (Play.Text("TextEstrellesFin"), Play.Text("TextFinal")));
	}
}
