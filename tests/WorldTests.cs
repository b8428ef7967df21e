/*
 * Checks level 2's random placements, breakable props, doors, lights, messages and timed events.
 * Tests load the level through Play's commands, then read positions, component flags, sound play
 * counts and PlayerPrefs. The constructor loads level 1 and then level 2, so each test starts from
 * a freshly loaded level. Tests that depend on chance seed UnityEngine.Random before each reload
 * so that every roll repeats. SpawnedIn keeps reseeding until a battery lands where it asks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	public WorldTests() { Run("level 1", "frames 1", "level 2", "frames 1"); }

	/// <summary>
	/// All six slots share one y; the six shuffled lamps must fill them between them.
	/// </summary>
	static readonly Vector3[] lampSlots =
	{
		new Vector3(-104.7184f, -2.297266f, 37.17676f), new Vector3(-32.94756f, -2.297266f, 5.150699f),
		new Vector3(110.9503f, -2.297266f, 146.9195f), new Vector3(-156.9509f, -2.297266f, 157.2386f),
		new Vector3(-66.43584f, -2.297266f, 38.08f), new Vector3(82.70346f, -2.297266f, 53.86279f),
	};

	[Fact]
	public void EachRollPutsTheSixLampsInTheSixSlots()
	{
		var seen = new HashSet<float>();
		for (int seed = 1; seed <= 5; seed++)
		{
			UnityEngine.Random.InitState(seed);
			Run("level 2", "frames 1");
			Vector3[] placed = new[] { 1, 3, 4, 5, 6, 9 }.Select(i => Find("HangingLamp" + i).transform.position).ToArray();
			// Assert.Single per slot means each slot holds exactly one shuffled lamp, so no two
			// lamps share a slot. HangingLamp2 must stay off the slot height.
			Assert.All(lampSlots, slot => Assert.Single(placed, p => p == slot));
			Assert.NotEqual(lampSlots[0].y, Find("HangingLamp2").transform.position.y);
			seen.Add(Get<RandomLamps>("Lamp Shuffler").number);
		}
		// Five seeds must give more than one RandomLamps number, so the roll follows the seed.
		Assert.True(seen.Count > 1);
	}

	[Fact]
	public void TheKeyAndTheMapLandOnTheirFixedPlaces()
	{
		Vector3 key = Find("RealKey").transform.position;
		Assert.Contains(Get<RandomLocation>("RealKey").intNumber, Enumerable.Range(1, 8));
		Assert.Contains(key.z, new[] { 156.12f, 164.0667f, 335.5888f, 339.1149f, 417.5699f, -37.02353f, -59.12308f });
		// The key's y rotation must read 270 to three decimal places wherever it lands.
		Assert.Equal(270, Find("RealKey").transform.localEulerAngles.y, 3);
		Assert.Contains(Find("3dmap").transform.position.z, new[] { 22.316f, -37.291f, 11.696f, 40.371f });
	}

	/// <summary>Rolls new levels until a battery spawns in the named container.</summary>
	static Transform SpawnedIn(string container)
	{
		// The loop has no upper bound; it returns only when some seed places a battery in or next
		// to the container.
		for (int seed = 1; ; seed++)
		{
			UnityEngine.Random.InitState(seed);
			Run("level 2", "frames 1");
			// The spawner is disabled within one frame of the load.
			Assert.False(Get<SpawnBattery>(container).enabled);
			// A cabinet keeps its battery as a child; a locker lets go of it one unit to its side.
			foreach (Transform battery in All("Battery(Clone)").Select(g => g.transform))
				if (battery.parent == Find(container).transform || battery.parent == null && Vector3.Distance(battery.position, Find(container).transform.position) < 1.8f) return battery;
		}
	}

	[Fact]
	public void ABatteryInACabinetMovesWithItAndOneInALockerFallsFree()
	{
		Transform inCabinet = SpawnedIn("Cabinet");
		Assert.Same(Find("Cabinet").transform, inCabinet.parent);
		// Kept as a child, the cabinet's battery sits 0.85 units in front along the cabinet's
		// local z.
		Assert.Equal(new Vector3(0, 0, -0.85f), inCabinet.localPosition);
		Transform inLocker = SpawnedIn("Locker");
		Assert.Null(inLocker.parent);
		Assert.False(inLocker.GetComponent<Rigidbody>().isKinematic);
		Assert.True(inLocker.GetComponent<Rigidbody>().useGravity);
	}

	[Fact]
	public void ABottleBreaksOnceWithAPitchedSound()
	{
		// The bottle is untouched and touched again, yet only one sound and one broken bottle
		// result. The sound's pitch lies between 0.8 and 1.2.
		Run("touch Bottle", "frames 1", "untouch Bottle", "touch Bottle", "frames 1");
		var sound = Get<AudioSource>("Bottle");
		Assert.Equal(1, sound.timesPlayed);
		Assert.InRange(sound.pitch, 0.8f, 1.2f);
		Assert.Single(All("Broken Bottle(Clone)"));
		Assert.False(Get<BoxCollider>("Bottle").enabled);
		Assert.False(Get<MeshRenderer>("Bottle").enabled);
	}

	[Fact]
	public void BreakingALightPutsItOutOnceWithItsParticles()
	{
		Run("touch \"Break Light\"", "frames 1", "untouch \"Break Light\"", "touch \"Break Light\"", "frames 1");
		Assert.Equal(0, Get<Light>("Break Light").intensity);
		Assert.Null(Get<LensFlare>("Break Light"));
		// Halo is looked up by name because it is fetched through GetComponent with a string.
		Assert.Null(Find("Break Light").GetComponent("Halo"));
		Assert.Equal(1, Get<AudioSource>("Break Light").timesPlayed);
		Assert.All(new[] { "Smoke", "Flare", "Sparks" }, p => Assert.True(Get<ParticleSystem>("Coupole/" + p).isPlaying));
		Run("touch \"Break Light 2\"", "frames 1");
		Assert.Equal(0, Get<Light>("Break Light 2").intensity);
	}

	[Fact]
	public void AVentLidIsKnockedOffOnce()
	{
		float y = Find("Vent Lid").transform.position.y;
		Run("touch \"Vent Lid\"", "frames 2", "untouch \"Vent Lid\"", "touch \"Vent Lid\"", "frames 2");
		Assert.False(Get<Rigidbody>("Vent Lid").isKinematic);
		// The lid rises 0.1 once, to four decimal places; the second touch doesn't lift it again.
		Assert.Equal(y + 0.1f, Find("Vent Lid").transform.position.y, 4);
		Assert.Equal(1, Get<AudioSource>("Vent Lid").timesPlayed);
	}

	[Fact]
	public void ECellDoorSlidesOpenAndShutAFifthOfASecondApart()
	{
		Transform door = Find("Cell Door").transform;
		Run("touch \"Cell Door\"", "frames 15", "press E", "frames 1", "release E", "frames 120");
		// After opening, the door ends between 1.925 and 1.95 in z. A second press brings it back
		// to between 0.03 and 0.05, with one sound for each press.
		Assert.InRange(door.position.z, 1.925f, 1.95f);
		Run("press E", "frames 1", "release E", "frames 120");
		Assert.InRange(door.position.z, 0.03f, 0.05f);
		Assert.Equal(2, Get<AudioSource>("Cell Door").timesPlayed);
	}

	[Fact]
	public void HoldingEAtTheCellDoorTogglesItOnlyEveryFifthOfASecond()
	{
		// Holding E for 15 frames plays the sound once, so a held key doesn't toggle the door
		// every frame.
		Run("touch \"Cell Door\"", "press E", "frames 15");
		Assert.Equal(1, Get<AudioSource>("Cell Door").timesPlayed);
	}

	[Fact]
	public void DoorsCreakInTheirAngleBandsAndPlayTheOpeningSoundOncePerEntry()
	{
		AudioSource[] sounds = Find("Door_02").GetComponents<AudioSource>();
		Run("set Door_02 Transform.localEulerAngles 0,45,0", "frames 200");
		// Reaching 45 degrees creaks once, and going on to 90 adds no creak. Entering the trigger
		// twice plays the second source twice.
		Assert.Equal(1, sounds[0].timesPlayed);
		Run("set Door_02 Transform.localEulerAngles 0,90,0", "frames 200");
		Assert.Equal(1, sounds[0].timesPlayed);
		Run("touch Door_02", "frames 5", "untouch Door_02", "frames 1", "touch Door_02", "frames 1");
		Assert.Equal(2, sounds[1].timesPlayed);
	}

	[Fact]
	public void LookingAtAPipeTriggerBreaksThePipeOnceAndTheBrokenPipePushesTheCrate()
	{
		Run("frames 1", "look \"Pipe Break Trigger\"", "frames 3");
		Assert.Null(Find("Pipe"));
		Assert.Single(All("Broken Pipe(Clone)"));
		Vector3 push = Get<Rigidbody>("Crate").velocity;
		// The first broken pipe pushes the crate along +x, and the second raises that speed
		// further.
		Assert.True(push.x > 0);
		Run("look \"Pipe Break Trigger 2\"", "frames 3");
		Assert.Null(Find("Pipe 2"));
		Assert.Equal(2, All("Broken Pipe(Clone)").Count());
		Assert.True(Get<Rigidbody>("Crate").velocity.x > push.x);
	}

	[Fact]
	public void ThePlayerShovesALooseBodyAlongItsMovement()
	{
		MoveTo(Find("Crate").transform.position - new Vector3(1.2f, 0, 0));
		Run("axis Horizontal 1", "frames 10");
		// Walking right from 1.2 units left of the crate for 10 frames leaves it moving at exactly
		// 2 along x.
		Assert.Equal(new Vector3(2, 0, 0), Get<Rigidbody>("Crate").velocity);
	}

	[Fact]
	public void TheFlickeringLampTurnsBothLightsOnAndOffTogether()
	{
		var intensities = new HashSet<float>();
		for (int i = 0; i < 60; i++)
		{
			Run("frames 1");
			Assert.Equal(Get<Light>("Flicker Lamp").intensity, Get<Light>("Flicker Lamp/Flicker Lamp Point").intensity);
			intensities.Add(Get<Light>("Flicker Lamp").intensity);
		}
		// Both lights match on every frame. Over 60 frames exactly the intensities 0 and 2 appear.
		Assert.Equal(new HashSet<float> { 0, 2 }, intensities);
	}

	[Fact]
	public void EachVisitPlaysTheNextMessageAndWrapsAfterFive()
	{
		var messages = Get<dianeMessages>("Answering Machine");
		Run("touch \"Answering Machine\"", "frames 1");
		AudioSource second = Find("Answering Machine").GetComponents<AudioSource>()[1];
		Assert.Same(messages.message1, second.lastPlayed);
		Assert.Equal(1, PlayerPrefs.GetInt("message"));
		// With 5 stored, the next visit plays message1 and stores 1, so play wraps to the first
		// message after the fifth.
		PlayerPrefs.SetInt("message", 5);
		Run("level 2", "frames 1", "touch \"Answering Machine\"", "frames 1");
		Assert.Same(Get<dianeMessages>("Answering Machine").message1, Find("Answering Machine").GetComponents<AudioSource>()[1].lastPlayed);
		Assert.Equal(1, PlayerPrefs.GetInt("message"));
	}

	[Fact]
	public void TheEndOpensTheSkyAndTheBlackEndScreenCutsTheFarPlane()
	{
		var view = Get<Camera>("/First Person Horror/Main Camera");
		Run("frames 610");
		Escape();
		Run("frames 2");
		Assert.Equal(CameraClearFlags.Skybox, view.clearFlags);
		Assert.Equal(200, view.farClipPlane);
		Assert.Equal(0.04f, RenderSettings.fogDensity);
		Run("frames 1000");
		// After the end the far plane is 200. It drops to 0.11 once the black end screen has been
		// up for 1000 frames.
		Assert.Equal(0.11f, view.farClipPlane);
	}

	[Fact]
	public void AfterEachRenderAFullViewQuadIsDrawnOncePerPass()
	{
		GL.quads.Clear();
		Run("frames 3");
		Assert.Equal(3, GL.quads.Count);
		// The list is cleared first, so the count covers only these three frames, one quad per
		// frame. The corners run from (0,0) to (1,1) in order at depth 0.1.
		Assert.Equal(new[] { new Vector3(0, 0, 0.1f), new Vector3(1, 0, 0.1f), new Vector3(1, 1, 0.1f), new Vector3(0, 1, 0.1f) }, GL.quads[0].Value);
	}

	[Fact]
	public void TheControlsTextIsSetAndInitializationHappensAfterFourteenSeconds()
	{
		Assert.StartsWith("\nArrow Keys: Move", Get<GUIText>("Controls Text").text);
		var initialization = Get<Initialization>("Initialization");
		Run("frames 830");
		// The flag is still false at frame 830 and true by frame 845.
		Assert.False(initialization.happened);
		Run("frames 15");
		Assert.True(initialization.happened);
	}

	[Fact]
	public void AnimatorSetupSetsTheSpeedAndTheTurnRate()
	{
		var animator = Get<Animator>("Guard");
		new DoneAnimatorSetup(animator, Get<DoneHashIDs>("Guard")).Setup(3, 30);
		Assert.Equal(3, animator.GetFloat("Speed"));
		// Speed reads back as passed in, but the second argument does not: 30 goes in and
		// AngularSpeed reads 50.
		Assert.Equal(50, animator.GetFloat("AngularSpeed"), 4);
	}
}
