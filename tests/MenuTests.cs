/*
 * Tests the menu (level 0), the slides (level 3) and the ending (level 2) with pointer and click
 * commands. It reads GUI texture insets, alpha values and texture names, and the "level N" line
 * printed when a level loads. The menu strip scrolls by changing the menu texture's pixel inset x,
 * and -4400 is its last stop. AtTheEnd clears GlobalVars.scrollMenu after Play.Start has set it,
 * so the menu opens at that stop, as it does when coming back from the game or the ending.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// For the menu the x of the inset is the strip's scroll; for the credits the y is theirs.
	/// </summary>
	static Rect Inset(string name) { return Play.Get<GUITexture>(name).pixelInset; }

	/// <summary>The menu as it opens when coming back: at the end of the strip.</summary>
	static void AtTheEnd(params string[] commands)
	{
		Play.Start(0);
		GlobalVars.scrollMenu = false;
		Play.Do(commands);
	}

	[Fact]
	public void OpeningScrollsThenEachClickJumpsToTheNextStopAndTheButtonsFadeIn()
	{
		Play.Start(0, "wait 1.5");
		// After 1.5 s of the opening scroll, x lies between -420 and -401.
		Assert.InRange(Inset("menu").x, -420, -401);
		Play.Do("point menu", "click", "wait 0.1");
		// A click jumps straight to the next stop, -1200.
		Assert.Equal(-1200, Inset("menu").x);
		Play.Do("click", "wait 0.5");
		Assert.Equal(-1200, Inset("menu").x); // a second click within a second does nothing
		// Each click comes more than a second after the previous one, so both count. They reach
		// the last stop, -4400, where the start button is active.
		Play.Do("wait 0.6", "click", "wait 0.1", "wait 1.1", "click", "wait 0.1");
		Assert.Equal(-4400, Inset("menu").x);
		Assert.True(GameObject.Find("start").active);
		Play.Do("wait 1");
		// A second later the PCdown button has faded halfway in.
		Assert.InRange(Play.Get<GUITexture>("PCdown").color.a, 0.4f, 0.6f);
	}

	[Fact]
	public void PlayFadesTheIntroUpAndDownAndStartsANewGame()
	{
		AtTheEnd("wait 2", "point start", "click", "wait 3");
		// The counts are set after Play is clicked, so the final asserts show that loading the new
		// game resets them to 1 saved and 0 dead.
		GlobalVars.numSaved = 5;
		GlobalVars.numDead = 2;
		Assert.Contains("sound start click", Play.Output);
		Assert.InRange(Play.Get<GUITexture>("PCdown").color.a, 0, 0.2f);
		Assert.InRange(Play.Get<GUITexture>("intro").color.a, 0.3f, 0.6f);
		Play.Do("wait 3");
		// Five seconds after the click the camera's music is partway through its fade.
		Assert.InRange(Camera.main.audio.volume, 0.01f, 0.99f);
		Play.Do("wait 2");
		Assert.Contains("level 1", Play.Output);
		Assert.Equal(1, GlobalVars.numSaved);
		Assert.Equal(0, GlobalVars.numDead);
	}

	[Fact]
	public void CreditsOpenScrollAndGoBackButNotOncePlayWasClicked()
	{
		AtTheEnd("wait 2", "point credits button", "click", "wait 0.1");
		Assert.Contains("sound credits button click", Play.Output);
		// The credits button removes the menu. The credits then scroll up to an inset y of about
		// -2165 in two seconds, and a click closes them.
		Assert.Null(GameObject.Find("menu"));
		Play.Do("wait 2");
		Assert.InRange(Inset("credits").y, -2180, -2150);
		Play.Do("point credits", "click", "wait 0.1");
		Assert.Null(GameObject.Find("credits"));
		// Once Play has been clicked, the credits button no longer opens the credits and the menu
		// stays.
		Play.Do("point start", "click", "wait 0.1", "point credits button", "click", "wait 0.1");
		Assert.Null(GameObject.Find("credits"));
		Assert.NotNull(GameObject.Find("menu"));
	}

	[Fact]
	public void HoveringAButtonShowsItsHoverTexture()
	{
		AtTheEnd("wait 0.1", "point start", "wait 0.1");
		Assert.Equal("start hover", Play.Get<GUITexture>("start").texture.name);
		// Moving the pointer away to a corner restores the button's normal texture.
		Play.Do("mouse 10 590", "wait 0.1");
		Assert.Equal("start", Play.Get<GUITexture>("start").texture.name);
	}

	[Fact]
	public void CameraMenuMovesAndTurnsTheCameraAndStartsTheEnding()
	{
		Play.Start(3);
		MenuControls controls = new GameObject("camera menu").AddComponent<MenuControls>();
		// The scene's main camera is used if there is one. Otherwise a bare camera is created for
		// the controls.
		controls.main = Camera.main ?? new GameObject("camera").AddComponent<Camera>();
		Play.Do("wait 0.02");
		// After one frame the camera stands at its menu spot facing +z. viewCredits moves it and
		// turns it to face -z.
		Assert.Equal(new Vector3(0, -3.81f, 26.2f), controls.main.transform.position);
		Assert.InRange(controls.main.transform.forward.z, 0.99f, 1.01f);
		controls.viewCredits();
		Assert.Equal(new Vector3(-22, -0.3f, -846.5f), controls.main.transform.position);
		Assert.InRange(controls.main.transform.forward.z, -1.01f, -0.99f);
		controls.startGame();
		Play.Do("wait 0.02");
		Assert.Contains("level 2", Play.Output);
	}

	[Fact]
	public void SlidesFadeInStayFadeOutInTurnThenTheGameLoads()
	{
		Play.Start(3, "wait 2");
		// Slide 1 is fully in at 2 s and half out at 6 s, while slide 2 has not begun. Slide 2 is
		// half in at 8 s, and the game loads by 15 s.
		Assert.InRange(Play.Get<GUITexture>("slide 1").color.a, 0.95f, 1);
		Play.Do("wait 4");
		Assert.InRange(Play.Get<GUITexture>("slide 1").color.a, 0.4f, 0.6f);
		Assert.Equal(0, Play.Get<GUITexture>("slide 2").color.a);
		Play.Do("wait 2");
		Assert.InRange(Play.Get<GUITexture>("slide 2").color.a, 0.4f, 0.6f);
		Assert.DoesNotContain("level 1", Play.Output);
		Play.Do("wait 7");
		Assert.Contains("level 1", Play.Output);
	}

	[Fact]
	public void AClickOnASlideLoadsTheGameAtOnce()
	{
		// A click on a slide loads the game within 0.04 s.
		Play.Start(3, "point slide 1", "click", "wait 0.04");
		Assert.Contains("level 1", Play.Output);
	}

	[Fact]
	public void TheEndingShowsTheCoverBirdAndNameForTheNumberSavedThenReturnsToTheMenu()
	{
		Play.Start(2);
		// The saved count is set before the first wait so that every ending texture is chosen for
		// 3 saved.
		GlobalVars.numSaved = 3;
		GUITexture end = Play.Get<GUITexture>("end");
		Play.Do("wait 1");
		// At 1 s the blank cover is half in. The album cover is full at 3.5 s, the bird shows at
		// 7.5 s and its name at 11.5 s, and the background fades by 15.5 s.
		Assert.Equal("blank", end.texture.name);
		Assert.InRange(end.color.a, 0.45f, 0.55f);
		Play.Do("wait 2.5");
		Assert.Equal("album cover for 3 saved", end.texture.name);
		Assert.InRange(end.color.a, 0.95f, 1);
		Play.Do("wait 4");
		Assert.Equal("bird for 3 saved", end.texture.name);
		Play.Do("wait 4");
		Assert.Equal("bird's name for 3 saved", end.texture.name);
		Play.Do("wait 4");
		Assert.InRange(Play.Get<GUITexture>("bg").color.a, 0.2f, 0.8f);
		Play.Do("wait 2");
		// At 17.5 s the menu level has loaded at its last stop, -4400.
		Assert.Contains("level 0", Play.Output);
		Assert.Equal(-4400, Play.Get<GUITexture>("menu").pixelInset.x);
	}

	[Fact]
	public void AClickOnTheEndingReturnsToTheMenuAtOnce()
	{
		Play.Start(2, "point end", "click", "wait 0.04");
		Assert.Contains("level 0", Play.Output);
		// The click also clears scrollMenu, so the menu opens at its end.
		Assert.False(GlobalVars.scrollMenu);
	}
}
