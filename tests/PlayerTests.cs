/*
 * Tests the player level: the fade-in and the pause screen, walking and turning, the cold's effect
 * on speed, sounds and frost, warming at fires, death, and the saved-plus-dead count that ends the
 * level. Tests steer by setting warmthUnits, positions or GlobalVars directly and advance time in
 * short waits. They then read Time.timeScale, transforms, the printed lines and the last frame's
 * drawn lines from Engine.Screen.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }

	[Fact]
	public void TheGameFadesInThenPausesAndAClickOrPOrEscapeResumes()
	{
		// At 1.9 s the game still runs. By 2.1 s the fade-in has ended and the game is paused with
		// timeScale 0.
		Play.Start(1, "wait 1.9");
		Assert.Equal(1, Time.timeScale);
		Play.Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("paused", Play.Output);
		Play.Do("point Pause", "click", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Pause"));
		// P pauses again and brings back the Pause object; Escape resumes.
		Play.Do("press P", "release P", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("Pause"));
		Play.Do("press Escape", "release Escape", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void QuitRestoresTimeAndLoadsTheMenuAtItsEnd()
	{
		// Quit is clicked while paused at 2.5 s. The menu loads at its last stop with the credits
		// button active, and timeScale is back at 1.
		Play.Start(1, "wait 2.5", "point Quit", "click", "wait 0.1");
		Assert.Contains("level 0", Play.Output);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-4400, Play.Get<GUITexture>("menu").pixelInset.x);
		Assert.True(GameObject.Find("credits button").active);
	}

	[Fact]
	public void WalkingMovesTurnsAndTheCameraFollows()
	{
		PlayerCharacter player = Play.Game();
		// Turning for 0.9 s reaches about 155°, roughly 172° per second.
		Play.Do("axis Horizontal 1", "wait 0.9", "axis Horizontal 0", "wait 0.02");
		Assert.InRange(player.transform.eulerAngles.y, 154, 156);
		Vector3 start = player.transform.position;
		Play.Do("axis Vertical 1", "wait 2", "axis Vertical 0", "wait 0.02");
		// Two seconds forward covers about 3 m, so walking speed is 1.5 m/s, and the height stays
		// at 0.9.
		Assert.InRange(Vector3.Distance(start, player.transform.position), 2.95f, 3.05f);
		Assert.InRange(player.transform.position.y, 0.89f, 0.91f);
		Assert.Contains("Player plays Walk", Play.Output);
		Assert.Contains("sound footsteps", Play.Output);
		// Until the mouse moves, the main camera sits exactly at CameraPoint.
		Assert.Equal(GameObject.Find("CameraPoint").transform.position, Camera.main.transform.position);
		// With the pointer at x 790 the camera turns 7 to 11° away from CameraPoint's facing.
		Play.Do("mouse 790 300", "wait 0.02");
		Assert.InRange(Vector3.Angle(Camera.main.transform.forward, GameObject.Find("CameraPoint").transform.forward), 7, 11);
	}

	[Theory]
	[InlineData(5, 2.25f, "WalkCold")]
	[InlineData(0.9f, 0.75f, "WalkFreezing")]
	public void TheColdSlowsWalking(float warmth, float metres, string animation)
	{
		PlayerCharacter player = Play.Game();
		player.m_WarmthMeter.warmthUnits = warmth;
		Vector3 start = player.transform.position;
		Play.Do("axis Vertical 1", "wait 2", "axis Vertical 0", "wait 0.02");
		// Against the normal 3 m in two seconds, warmth 5 gives 2.25 m, three quarters of the
		// speed. Warmth 0.9 gives 0.75 m, a quarter of it.
		Assert.InRange(Vector3.Distance(start, player.transform.position), metres - 0.05f, metres + 0.05f);
		Assert.Contains("Player plays " + animation, Play.Output);
	}

	[Fact]
	public void CtrlAltShowsTheDebugTextWhereShiftGivesFifteenTimesTheSpeed()
	{
		PlayerCharacter player = Play.Game("press LeftShift", "release LeftShift", "wait 0.1", "press LeftControl", "press LeftAlt", "wait 0.1");
		Assert.Contains(Engine.Screen(), line => line.StartsWith("text WarmthUnits:"));
		Assert.Contains(Engine.Screen(), line => line.StartsWith("text IsWarmingUp:False"));
		Vector3 start = player.transform.position;
		Play.Do("press LeftShift", "release LeftShift", "axis Vertical 1", "wait 0.2");
		// With debug on, a Shift press makes walking 15 times as fast: 1.5 m/s × 15 × 0.2 s = 4.5
		// m, inside 4 to 4.6.
		Assert.InRange(Vector3.Distance(start, player.transform.position), 4, 4.6f);
		// Releasing and pressing Ctrl+Alt again hides all text lines.
		Play.Do("release LeftControl", "release LeftAlt", "press LeftControl", "press LeftAlt", "wait 0.1");
		Assert.DoesNotContain(Engine.Screen(), line => line.StartsWith("text"));
	}

	[Fact]
	public void ColdBitesAtSevenAndOneAndAtNoughtThePlayerDiesAndTheEndingLoads()
	{
		PlayerCharacter player = Play.Game("wait 2");
		// Falling past 7 brings the first ice sound and frost 2 within 0.3 s. Falling past 1
		// brings the second ice sound and frost 3.
		player.m_WarmthMeter.warmthUnits = 7.01f;
		Play.Do("wait 0.3");
		Assert.Contains("sound ice 1", Play.Output);
		Assert.Contains(Engine.Screen(), line => line.StartsWith("draw frost 2"));
		player.m_WarmthMeter.warmthUnits = 1.01f;
		Play.Do("wait 0.3");
		Assert.Contains("sound ice 2", Play.Output);
		Assert.Contains(Engine.Screen(), line => line.StartsWith("draw frost 3"));
		player.m_WarmthMeter.warmthUnits = 0.001f;
		Play.Do("wait 0.3");
		Assert.Contains("sound death ", Play.Output);
		Assert.Contains("Player plays DeathInBetween", Play.Output);
		Assert.Equal(1, GlobalVars.numDead);
		// The ending does not load in the first 19.3 s after death. It has loaded by 21.3 s.
		Play.Do("wait 19");
		Assert.DoesNotContain("level 2", Play.Output);
		Play.Do("wait 2");
		Assert.Contains("level 2", Play.Output);
	}

	[Fact]
	public void ColdStopsThePlayerForAFrame()
	{
		PlayerCharacter player = Play.Game("axis Vertical 1", "wait 0.1");
		// Crossing 7 during a walk stops the player for the next 0.02 s frame, so she moves under
		// a millimetre.
		player.m_WarmthMeter.warmthUnits = 7.0001f;
		Vector3 before = player.transform.position;
		Play.Do("wait 0.02");
		Assert.InRange(Vector3.Distance(before, player.transform.position), 0.0f, 0.001f);
	}

	[Fact]
	public void WarmthRisesInsideALitFireAndStopsWhenLeavingOrWhenItGoesOut()
	{
		PlayerCharacter player = Play.Game();
		player.m_WarmthMeter.warmthUnits = 2;
		// Standing 0.5 m from the lit fire, warmth climbs from 2 to between 4 and 5.2 in 0.3 s.
		Play.Near("Home Fire", 0.5f);
		Play.Do("wait 0.3");
		Assert.InRange(player.m_WarmthMeter.warmthUnits, 4, 5.2f);
		Play.Near("Home Fire", 3);
		Play.Do("wait 0.1");
		Assert.False(player.m_WarmthMeter.warm);
		Play.Near("Home Fire", 0.5f);
		// Near's own 0.02 s step back beside the fire is enough to make her warm again.
		Assert.True(player.m_WarmthMeter.warm);
		// Almost no fuel burns the fire out within 0.1 s. The Home Fire object is destroyed and
		// her warmth stops.
		Play.Get<Fire>("Home Fire").fuel = 0.001f;
		Play.Do("wait 0.1");
		Assert.False(player.m_WarmthMeter.warm);
		Assert.Null(GameObject.Find("Home Fire"));
	}

	[Fact]
	public void SheKeepsWarmingWhileSheWalksOverAnItemLyingInALitFire()
	{
		PlayerCharacter player = Play.Game();
		Play.Near("Home Fire", 1);
		// The player is 1 m from the fire and the torch 1 m ahead, so the torch lies at the fire.
		Play.Bring("torch", 1);
		Play.Do("axis Vertical 1", "wait 0.67");
		// Walking onto the torch lifts her to about 1.2 while she keeps warming. Once she is off
		// it she settles back to 0.9, still warm.
		Assert.InRange(player.transform.position.y, 1.19f, 1.21f);
		Assert.True(player.m_WarmthMeter.warm);
		Play.Do("wait 0.4", "axis Vertical 0", "wait 0.5");
		Assert.InRange(player.transform.position.y, 0.89f, 0.91f);
		Assert.True(player.m_WarmthMeter.warm);
	}

	[Fact]
	public void WhenSavedPlusDeadReachEightTheGameFadesOutToTheEnding()
	{
		Play.Game("wait 2");
		// Saved starts at 1, so 6 dead make 7 and nothing fades. At 7 dead the total reaches 8:
		// the blank fade is drawn within 10 s and the ending loads within 20.5 s.
		GlobalVars.numDead = 6;
		Play.Do("wait 1");
		Assert.DoesNotContain(Engine.Screen(), line => line.StartsWith("draw blank"));
		GlobalVars.numDead = 7;
		Play.Do("wait 10");
		Assert.Contains(Engine.Screen(), line => line.StartsWith("draw blank"));
		Play.Do("wait 10.5");
		Assert.Contains("level 2", Play.Output);
	}
}
