using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example host for each test, with its own player prefs and a fixed random seed, and
/// drives it with the host's own commands.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		Host.output = log.Add;
		Application.logMessageReceived += Logged;
		Host.Start(prefs);
		UnityEngine.Random.InitState(1);
	}

	void Logged(string message, string stackTrace, LogType type) { log.Add(message); }

	public void Dispose()
	{
		Application.logMessageReceived -= Logged;
		File.Delete(prefs);
	}

	protected static void Run(params string[] lines) { foreach (string line in lines) Host.Run(line); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static IEnumerable<GameObject> All(string name)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(go => go.name == name);
	}
	protected static PickUpCharacter Player { get { return Get<PickUpCharacter>("First Person Horror"); } }

	protected static void MoveTo(Vector3 at, string name = "First Person Horror")
	{
		Run(string.Format(CultureInfo.InvariantCulture, "set \"{0}\" Transform.position {1},{2},{3}", name, at.x, at.y, at.z));
	}

	/// <summary>Puts the player so that its eye is two units in front of the object, and looks at it.</summary>
	protected static void WalkUpTo(string name)
	{
		MoveTo(Find(name).transform.position - new Vector3(0, 0.8f, 2));
		Run("look \"" + name + "\"");
	}

	protected static void Take(string name) { Run("look \"" + name + "\"", "press Interact", "frames 70", "release Interact"); }

	/// <summary>Takes the key from its hiding place and opens the exit door with it.</summary>
	protected static void Escape()
	{
		WalkUpTo("RealKey");
		Take("RealKey");
		MoveTo(Scenes.spawn);
		Run("look \"Exit Door\"", "press Interact", "frames 1", "release Interact");
	}

	/// <summary>Runs frames until Walter's roll, seeding it so that the roll comes out as wanted.</summary>
	protected static void DieAndRoll(bool execution)
	{
		if (!Player.dead) Run("touch NEWWALTERFINAL");
		while (Player.walterWaitTime < 9.7f) Run("frames 1");
		int seed = Seed(() => (UnityEngine.Random.Range(1, 5) == 1) == execution);
		for (int i = 0; i < 20; i++) { UnityEngine.Random.InitState(seed); Run("frames 1"); }
	}

	/// <summary>The first seed whose rolls satisfy the condition.</summary>
	protected static int Seed(System.Func<bool> rolls)
	{
		int seed = 0;
		do { UnityEngine.Random.InitState(++seed); } while (!rolls());
		UnityEngine.Random.InitState(seed);
		return seed;
	}
}
