/*
 * Drives the basement enemy, Walter, through patrol, chase, waiting at a door, the bottle
 * distraction, the lunge, the execution ending and the hallucination trigger. Each test sends host
 * commands through the base class's Run and checks component state after a counted number of
 * frames. The constructor reloads level 2 under rising seeds until Walter's agent has a finite
 * remaining distance, so every test starts with a patrol destination already set. Walter is found
 * by name on each read, so the property follows whichever level is loaded.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	/// <summary>
	/// GameObject.Find runs again on every read, so after the constructor reloads level 2 this
	/// returns the new Walter, not one from an earlier load.
	/// </summary>
	static WalterBasement Walter { get { return Get<WalterBasement>("Walter"); } }

	/// <summary>Loads the level with a seed whose first patrol roll sends Walter to one of the three points.</summary>
	public EnemyTests()
	{
		Run("level 1", "frames 1");
		// The loop has no upper bound and ends only when a seed leaves Walter with a finite path.
		// Seeds start at 1.
		for (int seed = 1; ; seed++)
		{
			// Seeding before the load means that the rolls made while the level loads and runs its
			// first frame all come from this seed.
			UnityEngine.Random.InitState(seed);
			Run("level 2", "frames 1");
			// A remaining distance of infinity is treated as no patrol target yet. Breaking out
			// keeps the state produced by the seed that worked.
			if (Walter.agent.remainingDistance != Mathf.Infinity) break;
		}
	}

	[Fact]
	public void WalterPatrolsChasesANearPlayerAndGivesUpThirtySecondsAfter()
	{
		// patrolPoint is expected to be 4, 5 or 6, and subtracting 4 turns it into an array index.
		// For example, 5 gives index 1, which is patrolPoint5. Any other value throws an
		// IndexOutOfRangeException.
		Transform point = new[] { Walter.patrolPoint4, Walter.patrolPoint5, Walter.patrolPoint6 }[Walter.patrolPoint - 4];
		Assert.Equal(point.position, Walter.agent.destination);
		Vector3 start = Walter.transform.position;
		Run("frames 60");
		Assert.Equal(2, Walter.agent.speed);
		// 60 frames at agent speed 2 move Walter about 2 units. The single digit of precision
		// allows roughly ±0.05.
		Assert.Equal(2, Vector3.Distance(start, Walter.transform.position), 1);
		Run("touch Walter", "frames 1");
		Assert.True(Walter.isChase);
		Assert.Equal(5, Walter.agent.speed);
		Assert.Equal(Find("First Person Horror").transform.position, Walter.agent.destination);
		Assert.True(Walter.audio1.isPlaying);
		Assert.True(Get<AudioSource>("Radio").mute);
		// Leaving contact does not end the chase at once. 1620 frames later he is still chasing
		// while his audio fades, and after 190 more frames (1810 in all) the chase ends and speed,
		// audio and volume are reset.
		Run("untouch Walter", "frames 1620");
		Assert.True(Walter.isChase);
		Assert.True(Walter.audio1.volume < 1);
		Run("frames 190");
		Assert.False(Walter.isChase);
		Assert.Equal(2, Walter.agent.speed);
		Assert.False(Walter.audio1.isPlaying);
		Assert.Equal(1, Walter.audio1.volume);
	}

	[Fact]
	public void WalterWaitsWhileTheKitchenDoorIsPartlyOpen()
	{
		// At a local yaw of 90 the door counts as partly open: Walter's speed drops to 0 and he
		// stays put. A yaw of 140 lets him move again.
		Run("set Door_02 Transform.localEulerAngles 0,90,0", "frames 1");
		Vector3 start = Walter.transform.position;
		Run("frames 60");
		Assert.Equal(0, Walter.agent.speed);
		Assert.Equal(start, Walter.transform.position);
		Run("set Door_02 Transform.localEulerAngles 0,140,0", "frames 60");
		Assert.NotEqual(start, Walter.transform.position);
	}

	[Fact]
	public void ABrokenBottleDrawsWalterUntilHeReachesItAndThenHePatrolsAgain()
	{
		Transform bottle = Find("Bottle").transform;
		var move = Get<Movement>("First Person Horror");
		// Touching Bottle together with Radio must leave move.bottle false. Only the plain touch
		// below breaks the bottle.
		Run("touch Bottle Radio", "frames 1");
		Assert.False(move.bottle);
		Run("touch Bottle", "frames 2");
		Assert.Equal(5, Walter.agent.speed);
		Assert.Equal(bottle.position, Walter.agent.destination);
		// The 3600-frame cap makes a Walter who never arrives fail the asserts below rather than
		// hang the test. The loop stops on the first frame that move.bottle clears.
		for (int i = 0; i < 3600 && move.bottle; i++) Run("frames 1");
		Assert.False(move.bottle);
		// 0.4 units is the tolerance this test uses for "reached the bottle".
		Assert.True(Vector3.Distance(bottle.position, Walter.transform.position) <= 0.4f);
		Run("frames 30");
		Assert.Equal(2, Walter.agent.speed);
		Assert.NotEqual(bottle.position, Walter.agent.destination);
	}

	[Fact]
	public void AFrozenPlayerIsLungedAt()
	{
		Transform eye = Find("/First Person Horror/Main Camera").transform;
		float before = Vector3.Distance(eye.position, Walter.transform.position);
		// With noMove frozen, touching Walter makes him stop his agent within 30 frames, set the
		// runwalk animator value to 3 and close more than 5 units on the camera. His lunge sound
		// plays exactly once.
		Run("set \"First Person Horror\" Movement.noMove true", "touch Walter", "frames 30");
		Assert.Equal(0, Walter.agent.speed);
		Assert.Equal(3, Walter.animator.GetFloat("runwalk"));
		Assert.True(Vector3.Distance(eye.position, Walter.transform.position) < before - 5);
		Assert.Equal(1, Walter.audio8.timesPlayed);
	}

	[Fact]
	public void AfterTheExecutionWalterWalksToTheEndAndTheRareDeathEndsTheGame()
	{
		// DieAndRoll kills the player if needed, waits until walterWaitTime reaches 9.7 and then
		// reseeds on each of 20 frames. The seed is the first one whose Range(1, 5) gives 1, which
		// forces the execution branch.
		DieAndRoll(true);
		Assert.Equal(4, Walter.agent.speed);
		Assert.Equal(Walter.endPatrolPoint.position, Walter.agent.destination);
		GUITexture black = Find("Execution").GetComponent<RareDeath>().blackScreen;
		Run("frames 60");
		Assert.InRange(black.color.a, 0.85f, 0.95f);
		// The Rare Death contact lifts convertCube2 to y 10 and slows the agent to 1.5.
		Run("touch \"Rare Death\" Walter", "frames 1");
		Assert.Equal(10, Walter.convertCube2.transform.position.y);
		Assert.Equal(1.5f, Walter.agent.speed);
		Run("frames 60");
		Assert.Equal(1, Walter.rareAudio.timesPlayed);
		Run("frames 1120");
		// After 1120 more frames the screen is fully black while level 2 is still loaded. The
		// menu, level 1, follows within 300 frames, and Steam survives the load.
		Assert.Equal(Color.black, black.color);
		Assert.Equal(2, Application.loadedLevel);
		Run("frames 300");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("Steam"));
	}

	[Fact]
	public void AVisibleTriggerSometimesShowsAHallucinationForAMoment()
	{
		Run("visible \"Hallucination Trigger\" true");
		// Seed reinitialises to the first seed whose Range(0, 4) is 0, so the next such draw also
		// gives 0. That is the one-in-four outcome in which the hallucination appears.
		Seed(() => UnityEngine.Random.Range(0, 4) == 0);
		Run("touch \"Hallucination Trigger\"", "frames 1");
		// All scans every GameObject by exact name, so it finds instantiated copies under their
		// "(Clone)" suffix.
		Assert.Single(All("Hallucination(Clone)"));
		Assert.Equal(1, Get<AudioSource>("Hallucination Trigger").timesPlayed);
		// After 18 frames the clone is gone and the trigger object itself has been destroyed, so
		// Find returns null.
		Run("frames 18");
		Assert.Empty(All("Hallucination(Clone)"));
		Assert.Null(Find("Hallucination Trigger"));
	}

	[Fact]
	public void LeavingTheTriggerEarlyCleansTheHallucinationUp()
	{
		Run("visible \"Hallucination Trigger\" true");
		Seed(() => UnityEngine.Random.Range(0, 4) == 0);
		// Leaving after 5 frames, before the 18-frame display ends, must still remove both the
		// clone and the trigger.
		Run("touch \"Hallucination Trigger\"", "frames 5", "untouch \"Hallucination Trigger\"", "frames 1");
		Assert.Empty(All("Hallucination(Clone)"));
		Assert.Null(Find("Hallucination Trigger"));
	}

	[Fact]
	public void NoHallucinationWhileWalterChasesOrUnseen()
	{
		// With isChase set on NEWWALTERFINAL the trigger still records hasChecked, so its roll is
		// used up without a spawn.
		Run("visible \"Hallucination Trigger\" true", "set NEWWALTERFINAL WalterTest.isChase true");
		Seed(() => UnityEngine.Random.Range(0, 4) == 0);
		Run("touch \"Hallucination Trigger\"", "frames 1");
		Assert.Empty(All("Hallucination(Clone)"));
		Assert.True(Get<Hallucinations>("Hallucination Trigger").hasChecked);
		// A fresh level 2 leaves the trigger at its default visibility, which covers the unseen
		// case.
		Run("level 2", "frames 1");
		Seed(() => UnityEngine.Random.Range(0, 4) == 0);
		Run("touch \"Hallucination Trigger\"", "frames 1");
		Assert.Empty(All("Hallucination(Clone)"));
	}
}
