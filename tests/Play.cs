using System;
using System.Collections.Generic;
using System.IO;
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
	protected static PickUpCharacter Player { get { return Get<PickUpCharacter>("First Person Horror"); } }
}
