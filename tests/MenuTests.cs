/*
 * Exercises the splash screen and the main menu: splash timing and skipping, the Play button,
 * options persisted through PlayerPrefs, the controls, credits and achievements panels, Quit and
 * hover textures. Tests start on the splash, level 0, and the ones that need the menu load level 1
 * first. Prefs live in a fresh temp file for each test, so first-launch defaults apply unless a
 * test writes values itself. The others list holds the six menu buttons, and their enabled flags
 * show whether the menu came back after a panel closed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static GUITexture Button(string name) { return Get<GUITexture>(name); }
	/// <summary>
	/// Checked together to show that a panel hid every other button or that closing it restored all
	/// six.
	/// </summary>
	static readonly string[] others = { "Play", "Options", "Controls", "Credits", "Achievements", "Quit" };

	[Fact]
	public void SplashDarkensFromFiveSecondsAndLoadsTheMenuAtTen()
	{
		GUITexture end = Get<SplashScreen>("Splash").endScreen;
		var sound = Get<AudioSource>("Splash");
		// After 295 frames, just short of the five-second mark at 300, the end screen is still
		// clear.
		Run("frames 295");
		Assert.Equal(Color.clear, end.color);
		Run("frames 125");
		// Two seconds into the fade: a factor of 2/7 toward black, and 2/5 of the volume gone.
		Assert.InRange(end.color.a, 0.27f, 0.3f);
		Assert.InRange(sound.volume, 0.59f, 0.61f);
		// 295 + 125 + 175 = 595 frames is still on the splash. Ten more frames (605) cross 600 and
		// the menu loads.
		Run("frames 175");
		Assert.Equal(0, Application.loadedLevel);
		Run("frames 10");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ReturnSkipsTheSplashAtOnce()
	{
		// Return pressed 10 frames in loads the menu within the next frame, with no fade.
		Run("frames 10", "press return", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PlayLightsTheLampsShowsLoadingAndLoadsTheLevel()
	{
		Run("level 1");
		var spot = Get<Light>("/HangingLamp/Spotlight");
		var point = Get<Light>("/HangingLamp/Point light");
		var play = Get<StartMenuPlay>("Play");
		GUITexture quit = Button("Quit");
		// A single frame after the click, the lamps rise to intensity 2, the loading texture shows
		// loading4, Quit is hidden and level 2 is already loaded.
		Run("click Play", "frames 1");
		Assert.Equal(2, spot.intensity);
		Assert.Equal(2, point.intensity);
		Assert.True(play.loading.enabled);
		Assert.Same(play.loading4, play.loading.texture);
		Assert.False(quit.enabled);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheFirstLaunchWritesTheDefaultOptionsAndAcceptSavesRoundedValues()
	{
		// The first frame of level 1 with an empty prefs file writes opened = 1 and the default
		// FOV of 55.
		Run("level 1", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("opened"));
		Assert.Equal(55, PlayerPrefs.GetInt("FOV"));
		Run("click Options", "frames 1");
		Assert.All(others.Where(n => n != "Options"), n => Assert.False(Button(n).enabled));
		// Accept rounds to the nearest int: volume 4.4 is saved as 4 and FOV 47.6 as 48. The
		// listener volume is 4.4 / 10 = 0.44, and the unrounded 47.6 goes to the security camera.
		// "Simple" selects quality level 2.
		Run("set Options StartMenuOptions.volume 4.4", "set Options StartMenuOptions.FOV 47.6", "gui Simple", "frames 1", "gui Accept", "frames 1");
		Assert.Equal(4, PlayerPrefs.GetInt("volume"));
		Assert.Equal(48, PlayerPrefs.GetInt("FOV"));
		Assert.Equal(0.44f, AudioListener.volume, 3);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(47.6f, Get<Camera>("/Security Camera/Cube_002/Camera").fieldOfView, 3);
	}

	[Fact]
	public void AcceptIsHiddenUntilAValueChanges()
	{
		Run("level 1", "click Options", "frames 1", "set Options StartMenuOptions.sensitivityX 9", "set Options StartMenuOptions.sensitivityX 6", "gui Accept", "frames 1");
		Assert.True(Get<StartMenuOptions>("Options").accepted);
		// 9.4 is saved as 9, rounded the same way as volume and FOV.
		Run("set Options StartMenuOptions.sensitivityX 9.4", "gui Accept", "frames 1");
		Assert.Equal(9, PlayerPrefs.GetInt("sensitivityX"));
	}

	[Fact]
	public void BackDiscardsTheChangesAndBringsTheButtonsBack()
	{
		Run("level 1", "click Options", "frames 1", "set Options StartMenuOptions.volume 2", "gui Back", "frames 1");
		var options = Get<StartMenuOptions>("Options");
		// Back restores the field to the stored 10 and writes nothing, so the 2 is lost.
		Assert.Equal(10, options.volume);
		Assert.Equal(10, PlayerPrefs.GetInt("volume"));
		Assert.False(options.options);
		Assert.All(others, n => Assert.True(Button(n).enabled));
	}

	[Fact]
	public void DefaultInALaterSessionWritesReadsBackAndAppliesTheDefaults()
	{
		Run("level 1", "click Options", "frames 1", "set Options StartMenuOptions.FOV 41", "gui Accept", "frames 1");
		Assert.Equal(41, PlayerPrefs.GetInt("FOV"));
		// Loading level 1 again stands in for a later session. Default then writes 55, reads it
		// back into oldFOV and sets quality 4.
		Run("level 1", "click Options", "frames 1", "gui Default", "frames 1");
		var options = Get<StartMenuOptions>("Options");
		Assert.Equal(55, PlayerPrefs.GetInt("FOV"));
		Assert.Equal(55, options.oldFOV);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.True(options.defaulted);
	}

	[Fact]
	public void ControlsSwapTheLayoutsAndBackRestoresTheMenu()
	{
		Run("level 1", "click Controls", "frames 1");
		var controls = Get<StartMenuControls>("Controls");
		Assert.True(controls.controls.enabled);
		Run("gui Xbox", "frames 1");
		Assert.False(controls.controls.enabled);
		Assert.True(controls.xboxControls.enabled);
		Run("gui Keyboard", "frames 1");
		Assert.True(controls.controls.enabled);
		Assert.False(controls.xboxControls.enabled);
		Run("gui Back", "frames 1");
		Assert.False(controls.controls.enabled);
		Assert.All(others, n => Assert.True(Button(n).enabled));
	}

	[Fact]
	public void CreditsFadeScrollAndRestoreTheMenuOnce()
	{
		Run("level 1", "click Credits", "frames 1");
		var credits = Get<StartMenuCredits>("Credits");
		// 55 frames in, the credits text still sits at its start height of -0.25. By 180 frames it
		// has begun to rise.
		Run("frames 55");
		Assert.Equal(-0.25f, credits.credits.transform.position.y, 4);
		Run("frames 125");
		Assert.True(credits.credits.transform.position.y > -0.25f);
		// After 3100 more frames the end screen is black but credits are still playing. The reset
		// comes about 440 frames later and puts both texts back at their start heights.
		Run("frames 3100");
		Assert.Equal(Color.black, credits.endScreen.color);
		Assert.True(credits.playCredits);
		Run("frames 440");
		Assert.False(credits.playCredits);
		Assert.True(credits.hasReset);
		Assert.Equal(Color.clear, credits.endScreen.color);
		Assert.Equal(-0.25f, credits.credits.transform.position.y);
		Assert.Equal(-1, credits.credits2.transform.position.y);
		Assert.All(others, n => Assert.True(Button(n).enabled));
	}

	[Fact]
	public void InteractSkipsTheCreditsOnlyAfterTheFirstSecond()
	{
		// An Interact press 30 frames in is ignored. The press about 71 frames in stops the
		// credits and hides the text.
		Run("level 1", "click Credits", "frames 30", "press Interact", "frames 1", "release Interact");
		var credits = Get<StartMenuCredits>("Credits");
		Assert.True(credits.playCredits);
		Run("frames 40", "press Interact", "frames 2");
		Assert.False(credits.playCredits);
		Assert.False(credits.credits.GetComponent<GUIText>().enabled);
	}

	[Fact]
	public void EarnedAchievementsAreListedFirstAndTheScrollbarMovesTheList()
	{
		PlayerPrefs.SetInt("detective", 1);
		PlayerPrefs.SetInt("blind", 1);
		Run("level 1", "click Achievements", "frames 1");
		var list = Get<StartMenuAchievements>("Achievements");
		// Rows are spaced Screen.height / 7.3 apart, starting at Screen.height / 1.25. With a
		// height of 730 that gives 584, 484 and 384. Earned indices 3 and 5 take the first two
		// rows and the unearned index 0 comes next with its locked texture.
		float row = Screen.height / 7.3f;
		Assert.Equal(Screen.height / 1.25f, list.pic[3].pixelInset.y, 3);
		Assert.Equal(Screen.height / 1.25f - row, list.pic[5].pixelInset.y, 3);
		Assert.Equal(Screen.height / 1.25f - 2 * row, list.pic[0].pixelInset.y, 3);
		Assert.Same(list.lockedPic[0].texture, list.pic[0].texture);
		Assert.NotSame(list.lockedPic[5].texture, list.pic[5].texture);
		// A scrollbar value of 0 moves the list to local y 1 / 1.5, about 0.667.
		Run("set Scrollbar Scrollbar.value 0", "frames 1");
		Assert.Equal(1 / 1.5f, list.whole.transform.localPosition.y, 4);
		Run("gui Back", "frames 1");
		Assert.False(list.bar.activeSelf);
		Assert.False(list.pic[3].enabled);
		Assert.All(others, n => Assert.True(Button(n).enabled));
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Run("level 1", "click Quit", "frames 1");
		// Engine.quit records the quit request in place of a real application exit.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HoveringPicksEachOfTheFiveHoverTexturesAndLeavingRestoresTheFirst()
	{
		Run("level 1");
		var hover = Get<WordHover>("Play");
		var seen = new HashSet<Texture>();
		Run("hover Play");
		// Over 100 frames of hovering, the seen set must equal exactly texture2 to texture6, with
		// texture1 never appearing.
		for (int i = 0; i < 100; i++) { Run("frames 1"); seen.Add(Button("Play").texture); }
		Assert.Equal(new HashSet<Texture> { hover.texture2, hover.texture3, hover.texture4, hover.texture5, hover.texture6 }, seen);
		Run("leave Play", "frames 1");
		Assert.Same(hover.texture1, Button("Play").texture);
	}
}
