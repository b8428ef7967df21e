/*
 * Loads the menu and then level 2 in the constructor, so each test starts in-game. The tests check
 * the pause menu: freezing time and sound, applying and saving options, returning to the start
 * menu, and the zoom key's effect on the camera's field of view. View is looked up by path on
 * every read.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
	public PauseTests() { Run("level 1", "frames 1", "level 2", "frames 1"); }

	static Camera View { get { return Get<Camera>("/First Person Horror/Main Camera"); } }

	[Fact]
	public void PauseStopsTimeAndResumeUndoesIt()
	{
		var look = Get<MouseLook>("First Person Horror");
		var camLook = Get<MouseLook>("/First Person Horror/Main Camera");
		GameObject reticle = Find("Reticle");
		// While paused, time scale and listener volume are both 0, the cursor shows, the reticle
		// hides and both MouseLook components are disabled.
		Run("press Pause", "frames 2", "release Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Cursor.visible);
		Assert.True(Get<PauseMenu>("First Person Horror").menu);
		Assert.False(reticle.activeSelf);
		Assert.False(look.enabled);
		Assert.False(camLook.enabled);
		Run("gui Resume", "frames 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Cursor.visible);
		Assert.True(reticle.activeSelf);
		Assert.True(look.enabled);
		Assert.True(camLook.enabled);
	}

	[Fact]
	public void AcceptedSensitivitiesGoIntoMouseLookDividedByFour()
	{
		Run("press Pause", "frames 1", "release Pause", "gui Options", "frames 1",
			"set \"First Person Horror\" PauseMenu.sensitivityX 10", "set \"First Person Horror\" PauseMenu.sensitivityY 3", "gui Accept", "frames 1");
		// Accepted values are divided by 4 before reaching MouseLook: 10 gives 2.5 and 3 gives
		// 0.75. The prefs keep the undivided 10.
		Assert.Equal(2.5f, Get<MouseLook>("First Person Horror").sensitivityX);
		Assert.Equal(0.75f, Get<MouseLook>("/First Person Horror/Main Camera").sensitivityY);
		Assert.Equal(10, PlayerPrefs.GetInt("sensitivityX"));
	}

	[Fact]
	public void PauseDefaultRestoresTheDefaultsAndTheTopQuality()
	{
		Run("press Pause", "frames 1", "release Pause", "gui Options", "frames 1",
			"set \"First Person Horror\" PauseMenu.FOV 42", "gui Accept", "frames 1");
		Assert.Equal(42, View.fieldOfView);
		Run("gui Default", "frames 1");
		Assert.Equal(55, View.fieldOfView);
		Assert.Equal(55, PlayerPrefs.GetInt("FOV"));
		Assert.Equal(4, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void StartMenuDestroysEveryObjectAndLoadsTheMenu()
	{
		// Leaving through Start Menu resets time scale to 1, and Steam is destroyed along with the
		// player, unlike on the death path.
		Run("press Pause", "frames 1", "release Pause", "gui \"Start Menu\"", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("Steam"));
		Assert.Null(Find("First Person Horror"));
		Assert.NotNull(Find("Play"));
	}

	[Fact]
	public void HoldingZoomHalvesTheViewOverASecondAndReleasingRestoresIt()
	{
		// Holding Zoom for 30 frames brings the view to between 40 and 42. By 61 frames it reaches
		// 27.5, half of 55. Releasing for 61 frames returns it to 55.
		Run("press Zoom", "frames 30");
		Assert.InRange(View.fieldOfView, 40, 42);
		Run("frames 31");
		Assert.Equal(27.5f, View.fieldOfView, 2);
		Run("release Zoom", "frames 61");
		Assert.Equal(55, View.fieldOfView, 2);
	}
}
