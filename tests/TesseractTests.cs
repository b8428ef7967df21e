/*
 * Checks the black-hole detour through the tesseract and the rooms beside the level. Tests move
 * through the scenes with Play's commands: touching, looking at, showing and walking up to
 * objects. They then read public fields, hinge limits, render settings and sound play counts. The
 * constructor loads level 1 and then level 2, so each test begins in a fresh level. Tests in the
 * rooms call EnterRooms first. Walker looks the player's MovementTesseract up again on each read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TesseractTests : Play
{
	public TesseractTests() { Run("level 1", "frames 1", "level 2", "frames 5"); }

	static MovementTesseract Walker { get { return Get<MovementTesseract>("First Person Horror"); } }

	/// <summary>Loads the rooms beside the level, as the tesseract's exit does, and stands in them.</summary>
	static void EnterRooms()
	{
		Engine.Load(4, true);
		MoveTo(Scenes.rooms);
		Run("frames 1");
	}

	/// <summary>Turns the view toward the given object, for names that two scenes share.</summary>
	static void LookAt(GameObject target)
	{
		Transform cam = Camera.main.transform;
		// Aims by object reference, so it works where a name would match objects in two scenes.
		// The rotation is set directly, with no frame passing.
		cam.rotation = Quaternion.LookRotation(target.transform.position - cam.position);
	}

	[Fact]
	public void TheBlackHoleLeadsThroughTheTesseractAndBackToARedLevel()
	{
		GameObject level = Find("First Person Horror");
		Run("touch \"Black Hole\"", "frames 2");
		// The level is deactivated, not destroyed; Assert.Same below checks that the same instance
		// comes back.
		Assert.False(level.activeSelf);
		Assert.False(Find("Steam") != null);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		Assert.Equal(0.0196f, RenderSettings.ambientLight.r);
		MovementTesseract walker = Walker;
		Assert.NotNull(walker);
		Run("touch Teleport", "frames 1");
		// The exit takes place over frames: leaving is set after one frame, and the level is
		// active again only two frames later.
		Assert.True(walker.leaving);
		Run("frames 2");
		Assert.True(level.activeSelf);
		Assert.Same(level, Find("First Person Horror"));
		Assert.Null(Find("Teleport"));
		Assert.NotNull(Find("Rooms"));
		Assert.NotNull(Find("Steam"));
		Assert.False(Find("Execution") != null);
		Assert.Equal(0.234f, RenderSettings.ambientLight.r);
		Assert.Equal(0.075f, RenderSettings.fogDensity);
		Assert.True(level.GetComponent<Achievements>().gotBackToReality);
	}

	[Fact]
	public void TheLevelIsRestoredOnlyOnceAndTheSpentBlackHoleDoesNothing()
	{
		Run("touch \"Black Hole\"", "frames 2", "touch Teleport", "frames 3");
		Assert.True(Get<Glitch>("Black Hole").hasChanged);
		Run("frames 60");
		Assert.NotNull(Find("First Person Horror"));
		Assert.NotNull(Find("Radio"));
		// Untouching and touching again re-enters the spent trigger. The Radio survives and the
		// log shows "scene 3 loaded" once, so the second touch neither reloads the scene nor
		// clears the level.
		Run("untouch \"Black Hole\"", "frames 1", "touch \"Black Hole\"", "frames 3");
		Assert.NotNull(Find("Radio"));
		Assert.Single(log, line => line.StartsWith("scene 3 loaded"));
	}

	[Fact]
	public void TesseractMovementCapsSpeedsAndPlaysBreathingStepsJumpAndLanding()
	{
		Run("touch \"Black Hole\"", "frames 2");
		var motor = Get<CharacterMotor>("First Person Horror");
		Assert.Equal(7, motor.movement.maxForwardSpeed);
		// Holding Crouch for two frames drops both caps from 7 to 3. One frame after release both
		// are back at 7.
		Run("press Crouch", "axis Horizontal 1", "frames 2", "release Crouch", "axis Horizontal 0");
		Assert.Equal(3, motor.movement.maxForwardSpeed);
		Assert.Equal(3, motor.movement.maxSidewaysSpeed);
		Run("frames 1");
		Assert.Equal(7, motor.movement.maxForwardSpeed);
		Assert.Equal(7, motor.movement.maxSidewaysSpeed);
		int breaths = Walker.audio1.timesPlayed;
		// 120 frames of walking forward add exactly one breath and bring the step count to 3. The
		// breath count is compared as a difference because breathing may already have played.
		Run("axis Vertical 1", "frames 120", "axis Vertical 0");
		Assert.Equal(breaths + 1, Walker.audio1.timesPlayed);
		Assert.Equal(3, Walker.audio4.timesPlayed);
		Run("axis Horizontal 1", "axis Vertical 1", "frames 60", "axis Horizontal 0", "axis Vertical 0");
		Assert.True(Walker.audio4.timesPlayed > 3);
		// One frame of Jump plays the jump sound once and leaves the ground. After 60 frames the
		// motor is grounded and the landing sound has played once.
		Run("press Jump", "frames 1", "release Jump");
		Assert.Equal(1, Walker.audio6.timesPlayed);
		Assert.False(motor.grounded);
		Run("frames 60");
		Assert.True(motor.grounded);
		Assert.Equal(1, Walker.audio10.timesPlayed);
	}

	[Fact]
	public void LookingAtTheEntrancesInTurnCountsTheRooms()
	{
		EnterRooms();
		var loop = Get<b>("Rooms");
		// Looking at entering1 twice leaves the count at 1. Going on through entering2, 3, 4 and
		// back to 1 adds one per entrance, giving 5.
		Run("look entering1", "frames 2", "look entering1", "frames 2");
		Assert.Equal(1, loop.count);
		foreach (string entrance in new[] { "entering2", "entering3", "entering4", "entering1" }) Run("look " + entrance, "frames 1");
		Assert.Equal(5, loop.count);
	}

	[Fact]
	public void EachRoomCountSetsItsDoorsAndLights()
	{
		EnterRooms();
		var loop = Get<b>("Rooms");
		Run("look entering1", "frames 1");
		Assert.Equal(0, loop.d1obj.GetComponent<HingeJoint>().limits.min);
		Run("look shoecloset", "frames 1");
		Assert.Equal(-85, loop.d1obj.GetComponent<HingeJoint>().limits.min);
		Assert.Null(Find("lookaround"));
		Run("look entering2", "frames 1", "look entering3", "frames 1");
		Assert.Equal(Color.red, loop.light1.GetComponent<Light>().color);
		Assert.Equal(0.1f, loop.light1.GetComponent<Light>().intensity);
		Assert.Equal(85, loop.bd2obj.GetComponent<HingeJoint>().limits.max);
		Run("look pic", "frames 1", "look mirror", "frames 1", "look entering4", "frames 1");
		// Counts how many of "blood 1" to "blood 3" have exactly one clone. Expecting 3 means each
		// appears once and none twice.
		Assert.Equal(3, Enumerable.Range(1, 3).Count(i => All("blood " + i + "(Clone)").Count() == 1));
		Assert.Null(Find("diane idle"));
		Assert.Equal(1, Get<AudioSource>("Rooms").timesPlayed);
	}

	[Fact]
	public void TheThirteenthRoomOpensTheShoeClosetAndPlacesTheEnd()
	{
		EnterRooms();
		var loop = Get<b>("Rooms");
		// i % 4 + 1 cycles through the entrances: i = 0 gives entering1, i = 3 gives entering4,
		// and i = 12 gives entering1 again, for 13 looks in all.
		for (int i = 0; i < 13; i++) Run("look entering" + (i % 4 + 1), "frames 1");
		Assert.Equal(13, loop.count);
		Assert.True(loop.end);
		Assert.Equal(105, loop.shoeclosetleft.GetComponent<HingeJoint>().limits.min);
		Assert.Equal(106, loop.shoeclosetleft.GetComponent<HingeJoint>().limits.max);
		Assert.Equal(-105, loop.shoeclosetright.GetComponent<HingeJoint>().limits.max);
		Assert.Equal(new Vector3(13.20631f, 0.02821098f, 1.357813f), loop.dianeend.transform.position);
	}

	[Fact]
	public void TheAltarApparitionChargesWhenSeenScreamsOnceAndVanishes()
	{
		var diane = Get<AltarDiane>("Walters Wife 1 (2)");
		var scream = diane.GetComponent<AudioSource>();
		MoveTo(diane.transform.position - Vector3.up, "Walters Wife 1 (2)");
		// A single frame of looking sets toggle and the Charge parameter. The scream has played
		// once by frame 11, and the object is gone by frame 61.
		Run("look \"Walters Wife 1 (2)\"", "frames 1");
		Assert.True(diane.toggle);
		Assert.True(diane.animator.GetBool("Charge"));
		Run("frames 10");
		Assert.Equal(1, scream.timesPlayed);
		Run("frames 50");
		Assert.Null(Find("Walters Wife 1 (2)"));
	}

	[Fact]
	public void TheBasementApparitionChargesOnlyWhenRenderedSeenAndNear()
	{
		var diane = Get<BasementDiane>("Walters Wife 2");
		var scream = diane.GetComponent<AudioSource>();
		WalkUpTo("Walters Wife 2");
		Run("frames 5");
		// Being close for five frames is not enough: seen stays false until the figure is marked
		// visible, and only then does Charge turn on.
		Assert.False(diane.seen);
		Run("visible \"Walters Wife 2\" true", "frames 1");
		Assert.True(diane.animator.GetBool("Charge"));
		Run("frames 60");
		Assert.Null(Find("Walters Wife 2"));
		Assert.Equal(1, scream.timesPlayed);
	}

	[Fact]
	public void TheEndApparitionChargesOnceSightedWithinReach()
	{
		EnterRooms();
		Vector3 eye = Camera.main.transform.position;
		MoveTo(eye + new Vector3(20, -1, 1), "Diane End");
		Run("look \"Diane End\"", "frames 5");
		var diane = Get<DIaneEnd>("Diane End");
		var scream = diane.GetComponent<AudioSource>();
		Assert.Equal(0, diane.moveSpeed);
		// Visibility is turned on and off within two frames, and moveSpeed stays above zero
		// afterwards. Once started, the charge doesn't need the figure to stay in view.
		Run("visible \"Diane End\" true", "frames 1", "visible \"Diane End\" false", "frames 1");
		Assert.True(diane.moveSpeed > 0);
		Run("frames 60");
		Assert.Null(Find("Diane End"));
		Assert.Equal(1, scream.timesPlayed);
	}

	[Fact]
	public void ReadingTheFifthNoteLightsTheCrossAndSeeingHerPutsItOut()
	{
		var altar = Get<AltarSpooks>("Altar");
		GameObject fire = altar.particles[0];
		Assert.False(fire.activeSelf);
		// Reading Note5 lights the fire, sets the fire volume to 1, sets the far plane to 42 and
		// places the block door. Looking at the Cross then moves her to dianeloc, halves the far
		// plane from 42 to 21 and removes Block Door.
		Run("look Note5", "frames 1");
		Assert.True(fire.activeSelf);
		Assert.Equal(1, altar.firesound.volume);
		Assert.Equal(42, altar.maincam.farClipPlane);
		Assert.Equal(altar.blockdoorloc, altar.blockdoor.transform.position);
		Run("look Cross", "frames 1");
		Assert.Equal(altar.dianeloc, altar.diane.transform.position);
		Assert.Equal(21, altar.maincam.farClipPlane);
		Assert.Null(Find("Block Door"));
		// Walking up to her sets seendiane, puts the fire out and silences it.
		WalkUpTo("Walters Wife 1 (2)");
		Run("frames 1");
		Assert.True(altar.seendiane);
		Assert.False(fire.activeSelf);
		Assert.Equal(0, altar.firesound.volume);
	}

	[Fact]
	public void TheBathroomDoorHoldsUntilTheFigureIsSeen()
	{
		EnterRooms();
		var bathroom = Get<BathroomDoor>("Bathroom");
		Run("look \"Bathroom Collider\"", "frames 1");
		// The door's upper limit stays at 0 until dianebath has been in view. After that it is
		// 105, and looking at the collider again doesn't close it.
		Assert.Equal(0, bathroom.door.GetComponent<HingeJoint>().limits.max);
		LookAt(bathroom.dianebath);
		Run("frames 2");
		Assert.Equal(105, bathroom.door.GetComponent<HingeJoint>().limits.max);
		Run("look \"Bathroom Collider\"", "frames 1");
		Assert.Equal(105, bathroom.door.GetComponent<HingeJoint>().limits.max);
	}

	[Fact]
	public void TheNumbersChangeEachTimeTheyLeaveTheViewAfterBeingSeen()
	{
		EnterRooms();
		var spook = Get<NumberSpook>("Numberspook");
		// Hiding and showing before any look leaves texture1. After the look, one show-and-hide
		// gives texture2, and two more end on texture3.
		Run("visible Numberspook true", "visible Numberspook false");
		Assert.Same(spook.texture1, Get<Renderer>("Numberspook").material.mainTexture);
		Run("look Numberspook", "frames 1", "visible Numberspook true", "visible Numberspook false");
		Assert.Same(spook.texture2, Get<Renderer>("Numberspook").material.mainTexture);
		Run("visible Numberspook true", "visible Numberspook false", "visible Numberspook true", "visible Numberspook false");
		Assert.Same(spook.texture3, Get<Renderer>("Numberspook").material.mainTexture);
	}

	[Fact]
	public void ARagdollFallsWhenSeenAndGoesWhenItsFallIsPlaying()
	{
		EnterRooms();
		foreach (string name in new[] { "Walters Wife ragdoll", "Walters Wife ragdoll2" })
		{
			var animator = Get<Animator>(name);
			// The view is turned to entering1 for two frames after the sighting. Forcing the
			// animator into the fall state then removes the object within one frame.
			Run("look \"" + name + "\"", "frames 1", "look entering1", "frames 2");
			Assert.True(animator.GetBool("commence"));
			Assert.Equal(1, Get<AudioSource>(name).timesPlayed);
			Run("state \"" + name + "\" Walters_wifeAction_001", "frames 1");
			Assert.Null(Find(name));
		}
	}

	[Fact]
	public void TheSummonMirrorBringsThePaddedCellWhichTheMirrorSendsAway()
	{
		EnterRooms();
		var summon = Get<SummonRoom>("Summon Room");
		Vector3 place = summon.summonmirror.transform.position;
		Run("look \"summon mirror\"", "frames 1");
		// Looking at the summon mirror moves the padded cell to roomPos. Walking up to the cell
		// swaps the mirror texture and sends the summon mirror to roomVanishloc. Five frames later
		// the spook sound has played once and deletemirror stands where the summon mirror was.
		Assert.True(summon.summon);
		Assert.Equal(summon.roomPos, summon.paddedCell.transform.position);
		WalkUpTo("padded cell");
		Run("frames 1");
		Assert.Same(summon.mirrortexture, summon.mirror1.GetComponent<Renderer>().material.mainTexture);
		Assert.Equal(summon.roomVanishloc, summon.summonmirror.transform.position);
		Run("frames 5");
		Assert.Equal(1, summon.spooksource.timesPlayed);
		Assert.Equal(place, summon.deletemirror.transform.position);
		WalkUpTo("mirror");
		Run("frames 1");
		// Walking up to that mirror removes the padded cell and opens the d6obj hinge to 85.
		Assert.Null(Find("padded cell"));
		Assert.Equal(85, summon.d6obj.GetComponent<HingeJoint>().limits.max);
	}
}
