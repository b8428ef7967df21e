/*
 * Covers the player's interactions in level 2. Each test runs 610 frames after loading, which is
 * past the first 600, when nothing is offered yet. The tests cover pick-ups, the bobby pin and
 * cell lock, newspapers, notes, the map, the key and exit, death and the execution roll, laptop
 * cameras, achievement badges, lockers, cabinets, crouching, mouse look and the flashlight's
 * charge. They rely on the base helpers: Take looks at an object and holds Interact for 70 frames,
 * WalkUpTo places the player, Escape uses the key on the exit, and DieAndRoll forces the death
 * roll.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	public PlayerTests() { Run("level 1", "frames 1", "level 2", "frames 610"); }

	/// <summary>
	/// Found by its full path under the camera rig on every read.
	/// </summary>
	static Light Flashlight { get { return Get<Light>("/First Person Horror/Main Camera/handsanimations/Armature/Spotlight"); } }


	[Fact]
	public void PickingUpLocksMovementAndLookForTheHandAnimation()
	{
		// One frame of looking at the battery is enough to show the E prompt.
		Run("look Battery", "frames 1");
		Assert.True(Player.eButton.enabled);
		// 30 frames into holding Interact, the pick-up locks movement, the motor, both look
		// components and the crouch camera, and the battery is not counted yet. It is counted once
		// 70 frames have passed, the length Take waits.
		Run("press Interact", "frames 30");
		Assert.False(Get<Movement>("First Person Horror").enabled);
		Assert.False(Get<CharacterMotor>("First Person Horror").enabled);
		Assert.True(Get<MouseLook>("First Person Horror").noLook);
		Assert.True(Get<MouseLook>("/First Person Horror/Main Camera").noLook);
		Assert.False(Get<CrouchCamera>("/First Person Horror/Main Camera").enabled);
		Assert.Equal(0, Player.batteryCount);
		Run("frames 40");
		Assert.Equal(1, Player.batteryCount);
		Assert.True(Player.batteryNum.enabled);
		Assert.Equal("1", Player.batteryNum.text);
		Assert.True(Get<Movement>("First Person Horror").enabled);
		Assert.False(Get<MouseLook>("First Person Horror").noLook);
		Assert.Null(Find("Battery"));
	}

	[Fact]
	public void ASecondInteractDuringThePickUpTakesTheBatteryOnce()
	{
		// The second press comes 10 frames after the first. The battery must be counted once, with
		// no MissingReferenceException in the log that Play captures from logMessageReceived.
		Run("look Battery", "press Interact", "frames 1", "release Interact", "frames 10", "press Interact", "frames 1", "release Interact", "frames 70");
		Assert.Equal(1, Player.batteryCount);
		Assert.DoesNotContain(log, line => line.StartsWith("MissingReferenceException"));
	}

	[Fact]
	public void NothingIsOfferedBeforeTheFirstTenSeconds()
	{
		// 590 frames into a fresh level 2 is still before the 600 at which the prompt can appear.
		Run("level 2", "frames 590", "look Battery", "frames 1");
		Assert.False(Player.eButton.enabled);
	}

	[Fact]
	public void TheBobbyPinPicksTheCellLockAfterFiveSecondsHeld()
	{
		Take("bobbypin");
		Assert.True(Player.haveBobby);
		// 290 frames of holding do not open the lock. By 310 frames the hinge opens to ±120 and
		// the lock's tag is cleared.
		Run("look lock", "press Interact", "frames 290");
		Assert.Equal(0, Player.jailDoor.GetComponent<HingeJoint>().limits.max);
		Run("frames 20", "release Interact");
		JointLimits limits = Player.jailDoor.GetComponent<HingeJoint>().limits;
		Assert.Equal(-120, limits.min);
		Assert.Equal(120, limits.max);
		Assert.Equal("Untagged", Find("lock").tag);
		Assert.False(Player.bobbyPinPicture.enabled);
	}

	[Fact]
	public void WithoutTheBobbyPinTheLockShowsTheCellDoorText()
	{
		Run("look lock", "press Interact", "frames 2");
		Assert.True(Player.cellDoorText.enabled);
		Assert.Equal(0, Player.jailDoor.GetComponent<HingeJoint>().limits.max);
	}

	[Fact]
	public void EachNewspaperIsCountedOnce()
	{
		// Looking at Newspaper 1 a second time does not add to the count. After all three, the
		// count equals the length of the array.
		Run("look \"Newspaper 1\"", "frames 5", "look \"Newspaper 2\"", "frames 1", "look \"Newspaper 1\"", "frames 1");
		Assert.Equal(2, Player.newspaperCount);
		Run("look \"Newspaper 3\"", "frames 1");
		Assert.Equal(3, Player.newspaperCount);
		Assert.Equal(3, Player.newspapers.Length);
	}

	[Fact]
	public void TheRadioTogglesAndIsMuted()
	{
		Run("look Radio", "press Interact", "frames 1");
		Assert.True(Player.isoMute);
		Assert.True(Get<AudioSource>("Radio").mute);
	}

	[Fact]
	public void ANoteStaysUntilInteractAfterHalfASecondAndThenCounts()
	{
		Take("Note3");
		Assert.True(Player.note3.enabled);
		// An Interact two frames after the note opens is ignored, so the note stays up. One 30
		// frames later closes it and counts it.
		Run("press Interact", "frames 1", "release Interact", "frames 1");
		Assert.True(Player.lookNote3);
		Run("frames 30", "press Interact", "frames 1", "release Interact");
		Assert.False(Player.lookNote3);
		Assert.False(Player.note3.enabled);
		Assert.Equal(1, Player.noteCount);
	}

	[Fact]
	public void NoteSixFlipsToItsBackBeforeItCounts()
	{
		// On Note6 the first Interact after 31 frames flips to backNote. Only the second, after
		// another 31 frames, closes and counts it.
		Take("Note6");
		Assert.True(Player.flipText.enabled);
		Run("frames 31", "press Interact", "frames 1", "release Interact");
		Assert.Same(Player.backNote, Player.note6.texture);
		Assert.True(Player.lookNote6);
		Run("frames 31", "press Interact", "frames 1", "release Interact");
		Assert.False(Player.lookNote6);
		Assert.Equal(1, Player.noteCount);
	}

	[Fact]
	public void TheSecondNoteStartsTheMapHintWhichFadesAtATenthASecond()
	{
		Take("Note2");
		// 120 frames after the hint starts, its alpha is about 1 - 2 × 0.1 = 0.8.
		Run("frames 31", "press Interact", "frames 1", "release Interact", "frames 120");
		Assert.True(Player.objMapText.enabled);
		Assert.InRange(Player.objMapText.color.a, 0.79f, 0.81f);
	}

	[Fact]
	public void TheMapShowsWhileTabIsHeldOnceItIsTaken()
	{
		// Before the map is taken, holding Map shows nothing.
		Run("press Map", "frames 1");
		Assert.False(Player.map.enabled);
		Run("release Map");
		WalkUpTo("3dmap");
		Take("3dmap");
		Assert.True(Player.haveMap);
		Assert.True(Player.mapText.enabled);
		Run("press Map", "frames 1");
		Assert.True(Player.map.enabled);
		Assert.False(Player.mapText.enabled);
		// Releasing Map hides it and shows the basement hint.
		Run("release Map", "frames 1");
		Assert.False(Player.map.enabled);
		Assert.True(Player.basementText.enabled);
	}

	[Fact]
	public void WithTheKeyTheRadioRisesAndItsPitchSwings()
	{
		float start = Get<AudioSource>("Radio").volume;
		WalkUpTo("RealKey");
		Take("RealKey");
		Assert.Equal(1, Player.keyCount);
		Assert.True(Player.keyPicture.enabled);
		Run("frames 60");
		// Within 60 frames of taking the key, the radio volume rises by at least 0.15 and stays at
		// or below 0.86, and its pitch drops below 1.
		Assert.InRange(Get<AudioSource>("Radio").volume, start + 0.15f, 0.86f);
		Assert.True(Get<AudioSource>("Radio").pitch < 1);
		Assert.False(Get<AudioSource>("Radio Table").mute);
	}

	[Fact]
	public void TheKeyOpensTheExitDoorsAndTheRunEndsInTheMenu()
	{
		Escape();
		Assert.False(Player.timeActive);
		Assert.True(Player.door1.GetComponent<Door1>().openDoor);
		// The timer stopped when the door opened, so this is the value saved as the best time.
		float run = Player.timecount;
		Run("frames 480");
		Assert.Equal(90, Player.door1.transform.localEulerAngles.y, 1);
		Assert.Equal(270, Player.door2.transform.localEulerAngles.y, 1);
		Assert.Equal(run, PlayerPrefs.GetFloat("besttime"));
		// For example, run 75.37 gives minutes floor(1.26) = 1, seconds floor(15.37) = 15 and
		// tenths floor(753.7 % 10) = 3, which formats as "01:15:03".
		Assert.Equal(string.Format("{0:00}:{1:00}:{2:00}", Mathf.Floor(run / 60), Mathf.Floor(run % 60), Mathf.Floor(run * 10 % 10)), Player.endTime.text);
		Assert.StartsWith("*New Best Time*", Player.time.text);
		// 4400 frames later level 2 is still loaded. The menu loads within the next 50 frames, and
		// Steam survives.
		Run("frames 4400");
		Assert.Equal(2, Application.loadedLevel);
		Run("frames 50");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("Steam"));
	}

	[Fact]
	public void OnlyABetterTimeReplacesTheBestTime()
	{
		// The stored 5 is written before the reload and must still be 5 after the escape, with
		// betterTime false and the time text unchanged.
		PlayerPrefs.SetFloat("besttime", 5);
		Run("level 2", "frames 610");
		Escape();
		Run("frames 500");
		Assert.Equal(5, PlayerPrefs.GetFloat("besttime"));
		Assert.False(Player.betterTime);
		Assert.Equal("time", Player.time.text);
	}

	[Fact]
	public void WithoutTheKeyTheExitDoorOnlyShowsItsText()
	{
		Run("look \"Exit Door\"", "press Interact", "frames 1");
		Assert.True(Player.doorText2.enabled);
		Assert.True(Player.timeActive);
	}

	[Fact]
	public void WalterKillsAndOneTimeInFourTheExecutionFollows()
	{
		GameObject player = Find("First Person Horror");
		// Only log lines added after this point are checked for exceptions.
		int logged = log.Count;
		Run("touch NEWWALTERFINAL", "frames 1");
		Assert.True(Player.dead);
		Assert.False(Player.reticle.enabled);
		Run("frames 70");
		Assert.Equal(Color.black, Player.endScreen.color);
		Assert.Equal(1, Player.deathAudio.timesPlayed);
		// The player is already dead here, so DieAndRoll skips its touch and only waits and forces
		// the roll.
		DieAndRoll(true);
		// The execution deactivates the player object, enables Execution and turns off the main
		// camera, while the death sound still counts a single play.
		Assert.False(player.activeSelf);
		Assert.True(Find("Execution").activeSelf);
		Assert.False(player.GetComponent<PickUpCharacter>().mainCamera.enabled);
		Assert.Equal(1, player.GetComponent<PickUpCharacter>().deathAudio.timesPlayed);
		Assert.DoesNotContain(log.Skip(logged), line => line.Contains("Exception"));
	}

	[Fact]
	public void OtherwiseDeathReturnsToTheMenuSparingSteam()
	{
		// A roll other than 1 sends the game to the menu, level 1, with Steam kept.
		DieAndRoll(false);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("Steam"));
	}

	[Fact]
	public void TheLaptopShowsOneCameraAtATimeFromCameraOne()
	{
		var laptop = Get<CameraChange>("/Computers/Laptop");
		Run("look Laptop", "frames 1");
		Assert.True(laptop.inRange);
		Run("press Interact", "frames 1", "release Interact", "frames 1");
		Assert.True(laptop.inCamera);
		Assert.True(laptop.camera1.enabled);
		Assert.True(laptop.cameraTexture1.enabled);
		// Alpha0 selects camera 10. Only the matching camera and spotlight stay enabled.
		Run("press Alpha0", "frames 1", "release Alpha0");
		Assert.True(laptop.camera10.enabled);
		Assert.False(laptop.camera1.enabled);
		Assert.True(Get<Light>("/security camera 10/Cube_002/Spotlight").enabled);
		Assert.False(Get<Light>("/security camera 1/Cube_002/Spotlight").enabled);
		Run("press Interact", "frames 1", "release Interact");
		Assert.False(laptop.inCamera);
		Assert.False(laptop.camera10.enabled);
	}

	[Fact]
	public void TheCameraChangeAxisStepsOncePerPushAndWrapsBothWays()
	{
		var laptop = Get<CameraChange>("/Computers/Laptop");
		// Alpha9 selects camera 9 first.
		Run("look Laptop", "press Interact", "frames 2", "release Interact", "press Alpha9", "frames 1", "release Alpha9");
		// Holding the axis at 1 for 3 frames steps once, from 9 to 0, and 0 shows camera 10.
		// Returning to 0 and then pushing -1 wraps back to 9.
		Run("axis \"Camera Change\" 1", "frames 3");
		Assert.Equal(0, laptop.num);
		Assert.True(laptop.camera10.enabled);
		Run("axis \"Camera Change\" 0", "frames 1", "axis \"Camera Change\" -1", "frames 1");
		Assert.Equal(9, laptop.num);
		Assert.True(laptop.camera9.enabled);
	}

	[Fact]
	public void DyingAtTheLaptopPlaysItsSoundOnce()
	{
		// Thirty frames of death at the laptop must play its sound once, not once per frame.
		Run("look Laptop", "touch NEWWALTERFINAL", "frames 30");
		Assert.Equal(1, Get<AudioSource>("/Computers/Laptop").timesPlayed);
	}

	[Fact]
	public void ABadgeSlidesInAndOutAndIsThenSaved()
	{
		var badges = Get<Achievements>("First Person Horror");
		// After 240 frames the security guard badge has slid in to a pixel inset y of
		// -Screen.height / 2.
		Run("look Laptop", "press Interact", "frames 2", "release Interact", "frames 240");
		Assert.Equal("securityguard", badges.achievementName);
		Assert.Equal(Screen.height / -2, badges.securityGuard.pixelInset.y, 1);
		// It is saved to prefs only once it has slid out, between 420 and 620 frames later. The
		// name then clears, and no further badge follows.
		Run("frames 420");
		Assert.Equal(0, PlayerPrefs.GetInt("securityguard"));
		Run("frames 200");
		Assert.Equal(1, PlayerPrefs.GetInt("securityguard"));
		Assert.Null(badges.achievementName);
		Run("frames 60");
		Assert.Null(badges.achievementName);
	}

	[Fact]
	public void OneBadgeAtATimeInTheirOrder()
	{
		var badges = Get<Achievements>("First Person Horror");
		// Both badges are earned together. victimnumber1 shows first, and securityguard takes its
		// place after the first is saved.
		Run("touch \"Victim1 Trigger\"", "look Laptop", "press Interact", "frames 2", "release Interact");
		Assert.Equal("victimnumber1", badges.achievementName);
		Run("frames 850");
		Assert.Equal(1, PlayerPrefs.GetInt("victimnumber1"));
		Assert.Equal("securityguard", badges.achievementName);
	}

	[Fact]
	public void LockersTurnAtSixtyFiveDegreesASecondBetweenShutAndOpen()
	{
		Transform locker = Find("Locker").transform;
		// 60 frames of opening turn the locker from 0 to 295, which is 65 degrees the other way
		// round. The next 60 frames leave it between 248.9 and 250.
		Run("look Locker", "press Interact", "frames 60", "release Interact");
		Assert.Equal(295, locker.localEulerAngles.y, 0);
		Run("frames 60");
		Assert.InRange(locker.localEulerAngles.y, 248.9f, 250);
		// Closing brings it back to near 0 and empties the lockers list.
		Run("press Interact", "frames 110", "release Interact");
		Assert.InRange(locker.localEulerAngles.y, 0, 2);
		Assert.Empty(Get<SingleInteractions>("First Person Horror").lockers);
		// Starting from 359.5, the same 60 frames give 294.5, so the turn is measured from where
		// the locker stands.
		Run("set Locker Transform.localEulerAngles 0,359.5,0", "press Interact", "frames 60", "release Interact");
		Assert.Equal(294.5f, locker.localEulerAngles.y, 0);
	}

	[Fact]
	public void CabinetsSlideBetweenTheirStops()
	{
		Transform cabinet = Find("Cabinet").transform;
		Run("look Cabinet", "press Interact", "frames 60", "release Interact");
		// One slide reaches about 1.5, and the next returns the cabinet to about 0.28.
		Assert.InRange(cabinet.localPosition.y, 1.5f, 1.53f);
		Run("look Cabinet", "press Interact", "frames 60", "release Interact");
		Assert.InRange(cabinet.localPosition.y, 0.27f, 0.3f);
	}

	[Fact]
	public void DeskLampsToggleBothLightsAndVentsAreKnockedLoose()
	{
		// One Interact turns off both lamp lights. On the vent cover it drops the kinematic flag
		// and clears the tag.
		Run("look DeskLamp", "press Interact", "frames 1", "release Interact");
		Assert.False(Get<Light>("DeskLamp/DeskLamp Light").enabled);
		Assert.False(Get<Light>("DeskLamp/desklampbulby").enabled);
		Run("look \"Vent Cover\"", "press Interact", "frames 1", "release Interact");
		Assert.False(Get<Rigidbody>("Vent Cover").isKinematic);
		Assert.Equal("Untagged", Find("Vent Cover").tag);
	}

	[Fact]
	public void PausingPausesTheLockerSounds()
	{
		// The first Pause pauses the locker's audio, and the second resumes it.
		Run("look Locker", "press Interact", "frames 1", "release Interact", "press Pause", "frames 1", "release Pause");
		Assert.True(Get<AudioSource>("Locker").isPaused);
		Run("press Pause", "frames 1", "release Pause", "frames 1");
		Assert.False(Get<AudioSource>("Locker").isPaused);
	}

	[Fact]
	public void CrouchingOrAVentGiveTheLowShapeAndNoMoveStandsUp()
	{
		var capsule = Get<CapsuleCollider>("First Person Horror");
		var controller = Get<CharacterController>("First Person Horror");
		// Crouching sets the capsule height to 1.4 and lowers the controller centre to -0.3. The
		// vent trigger also gives height 1.4, noMove forces height 2, and the StandUp trigger
		// clears inVent.
		Run("press Crouch", "frames 1");
		Assert.Equal(1.4f, capsule.height);
		Assert.Equal(-0.3f, controller.center.y);
		Run("release Crouch", "frames 1");
		Assert.Equal(2, controller.height);
		Run("touch \"Vent Trigger\"", "frames 1");
		Assert.Equal(1.4f, controller.height);
		Run("set \"First Person Horror\" Movement.noMove true", "frames 1");
		Assert.Equal(2, controller.height);
		Run("set \"First Person Horror\" Movement.noMove false", "touch \"StandUp Trigger\"", "frames 1");
		Assert.Equal(2, controller.height);
		Assert.False(Get<Crouch>("First Person Horror").inVent);
	}

	[Fact]
	public void MouseLookTurnsByTheSensitivitiesUnlessHeldAndTheFlashlightToggles()
	{
		Transform player = Find("First Person Horror").transform;
		// An axis value of 2 held for 10 frames turns the player 30 degrees, which is 1.5 degrees
		// per axis unit each frame. With noLook set, the same input turns nothing.
		Run("axis \"Mouse X\" 2", "frames 10", "axis \"Mouse X\" 0");
		Assert.Equal(30, player.eulerAngles.y, 2);
		Run("set \"First Person Horror\" MouseLook.noLook true", "axis \"Mouse X\" 2", "frames 10");
		Assert.Equal(30, player.eulerAngles.y, 2);
		var light = Flashlight;
		var toggle = light.GetComponent<FlashlightToggle>();
		// F toggles the light and its text in opposite directions.
		Run("press F", "frames 1", "release F");
		Assert.False(light.enabled);
		Assert.True(toggle.flashlightText.enabled);
		Run("press F", "frames 1", "release F");
		Assert.True(light.enabled);
		Assert.False(toggle.flashlightText.enabled);
	}

	[Fact]
	public void TheFlashlightFlickersAtTheEndOfItsChargeAndABatteryRefillsIt()
	{
		var light = Flashlight;
		var toggle = light.GetComponent<FlashlightToggle>();
		// There is no flicker after 15000 frames, but there is by 16200. Over the next 60 frames
		// the intensity takes only the values 0 and 1, and both appear.
		Run("frames 15000");
		Assert.False(toggle.flicker);
		Run("frames 1200");
		Assert.True(toggle.flicker);
		var seen = new System.Collections.Generic.HashSet<float>();
		for (int i = 0; i < 60; i++) { Run("frames 1"); seen.Add(light.intensity); }
		Assert.Equal(new[] { 0f, 1f }, seen.OrderBy(x => x));
		// After 1200 more frames, pressing F leaves the light off, stops the flicker and shows the
		// text.
		Run("frames 1200", "press F", "frames 1", "release F");
		Assert.False(light.enabled);
		Assert.False(toggle.flicker);
		Assert.True(toggle.flashlightText.enabled);
		Take("Battery");
		// Reload uses the battery taken just before: the count returns to 0 and the light comes
		// back steady at intensity 1.
		Run("press Reload", "frames 1", "release Reload");
		Assert.Equal(0, Player.batteryCount);
		Assert.True(light.enabled);
		Assert.False(toggle.flicker);
		Assert.Equal(1, light.intensity);
	}

	[Fact]
	public void ReloadWithoutABatteryLeavesTheFlashlightOff()
	{
		var light = Flashlight;
		// Reload with no battery in hand leaves the light off and the count at 0.
		Run("press F", "frames 1", "release F", "press Reload", "frames 1", "release Reload");
		Assert.False(light.enabled);
		Assert.Equal(0, Player.batteryCount);
	}
}
