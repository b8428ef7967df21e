/*
 * Drives the game's scripts from text. Main routes Unity's log into Log, starts a fresh game
 * through Start, and then passes each input line to Run until the input ends or the engine quits.
 * Run splits a line with Words and dispatches on its first word, either to Engine input, frame and
 * scene calls or to Set and Show, which edit and print components by reflection. Log prints a line
 * that repeats the one before only as a count, and every Run begins by flushing that count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Steamworks;
using UnityEngine;

/// <summary>
/// The example host: plays Unity's part for the game's scripts. It builds the scenes, runs frames
/// at 60 a second and reads one command a line from standard input.
/// </summary>
public static class Host
{
	public static Action<string> output = Console.WriteLine;

	static string lastLog;
	static int repeats;

	static void Main(string[] args)
	{
		Application.logMessageReceived += Log;
		// Without PLAYERPREFS the prefs go to playerprefs.txt; without a numeric SEED, Random is
		// left unseeded.
		Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
		if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out int seed)) UnityEngine.Random.InitState(seed);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
		// Flushes a repeat count still pending from the last command.
		Log(null, null, LogType.Log);
		if (Engine.quit) output("quit");
	}

	/// <summary>Prints a log line; one that repeats the line before is counted instead, like the console's collapse.</summary>
	static void Log(string message, string stackTrace, LogType type)
	{
		// A null message is the flush signal. With a count pending it falls through, prints the
		// count and clears lastLog, so the same text afterwards is printed again. Example: A, A, A
		// and then a flush print A, then a note that it repeated 2 more times.
		if (message == null && repeats == 0) return;
		// Warnings and errors carry their type and the first line of their stack trace.
		if (type != LogType.Log) message = type + ": " + message + " (" + (stackTrace ?? "").Trim().Split('\n')[0] + ")";
		if (message == lastLog) { repeats++; return; }
		if (repeats > 0) output("  (the line above repeated " + repeats + " more times)");
		repeats = 0;
		lastLog = message;
		if (message != null) output(message);
	}

	/// <summary>Starts a new game at scene 0, with the player prefs in the given file.</summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset();
		SteamServer.Reset();
		PlayerPrefs.path = prefsFile;
		Engine.sceneNames = Scenes.names;
		// Runs on every level load, building the scene in code and logging its number and name.
		Engine.buildScene = level => { Scenes.Build(level); Log("scene " + level + " loaded (" + Scenes.names[level] + ")", null, LogType.Log); };
		Engine.Load(0);
	}

	static GameObject Named(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}

	static GameObject Player { get { return Named("First Person Horror"); } }

	/// <summary>Runs one command line.</summary>
	public static void Run(string line)
	{
		// Flushing first puts the previous command's repeat count ahead of this command's output.
		Log(null, null, LogType.Log);
		List<string> words = Words(line);
		if (words.Count == 0 || words[0].StartsWith("#")) return;
		// A one-word command gets a null arg, and commands that need it throw; int.Parse(null),
		// for example, throws ArgumentNullException, which is an ArgumentException.
		string arg = words.Count > 1 ? words[1] : null;
		try
		{
			switch (words[0])
			{
				case "frames":
					// Each frame is a 1/60 s step, and a quit stops the remaining frames.
					for (int i = int.Parse(arg); i > 0 && !Engine.quit; i--) Engine.Step(1 / 60f);
					break;
				case "press": Engine.Press(arg); break;
				case "release": Engine.Release(arg); break;
				case "axis": Engine.SetAxis(arg, float.Parse(words[2], CultureInfo.InvariantCulture)); break;
				case "click": Engine.Click(Named(arg)); break;
				case "hover": Engine.Hover(Named(arg)); break;
				case "leave": Engine.Leave(Named(arg)); break;
				case "gui": Engine.ClickGui(arg); break;
				case "look":
					Transform cam = Camera.main.transform;
					cam.rotation = Quaternion.LookRotation(Named(arg).transform.position - cam.position);
					break;
				// With a second name, that object does the touching; otherwise the player does.
				case "touch": Engine.Touch(words.Count > 2 ? Named(words[2]) : Player, Named(arg)); break;
				case "untouch": Engine.Untouch(words.Count > 2 ? Named(words[2]) : Player, Named(arg)); break;
				case "visible": Engine.SetVisible(Named(arg), bool.Parse(words[2])); break;
				case "state": Named(arg).GetComponent<Animator>().state = words[2]; break;
				case "set": Set(Named(arg), words[2], words[3]); break;
				case "show": output(Show(Named(arg))); break;
				case "prefs":
					foreach (var pref in PlayerPrefs.All()) output(pref.Key + " = " + pref.Value);
					break;
				case "level": Engine.Load(int.Parse(arg)); break;
				default: output("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException || e is IndexOutOfRangeException)
		{
			// Other exception types escape Run and end Main. A missing words[2] or words[3] throws
			// ArgumentOutOfRangeException, which is an ArgumentException and is reported here.
			output("error: " + e.Message);
		}
	}

	static List<string> Words(string line)
	{
		var words = new List<string>();
		var word = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			// A quote toggles quoting and also starts a word, so "" yields an empty word and a"b
			// c" yields the single word ab c.
			if (c == '"') { quoted = !quoted; any = true; }
			else if (char.IsWhiteSpace(c) && !quoted) { if (any) words.Add(word.ToString()); word.Clear(); any = false; }
			else { word.Append(c); any = true; }
		}
		if (any) words.Add(word.ToString());
		return words;
	}

	/// <summary>Sets Component.member on the object, as a slider or a scene edit would.</summary>
	static void Set(GameObject go, string path, string text)
	{
		string[] parts = path.Split('.');
		// A path without a dot makes parts[1] throw IndexOutOfRangeException.
		Component component = go.GetComponent(parts[0]);
		if (component == null) throw new ArgumentException(go.name + " has no " + parts[0]);
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
		FieldInfo field = component.GetType().GetField(parts[1], flags);
		PropertyInfo property = component.GetType().GetProperty(parts[1], flags);
		// A public field wins over a property of the same name.
		Type type = field?.FieldType ?? property?.PropertyType ?? throw new ArgumentException(parts[0] + " has no " + parts[1]);
		object value = Parse(type, text);
		if (field != null) field.SetValue(component, value);
		else property.SetValue(component, value);
	}

	static object Parse(Type type, string text)
	{
		if (type == typeof(bool) || type == typeof(string)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		// Types other than bool and string are read as comma-separated invariant numbers; too few
		// numbers for a Vector3 throw IndexOutOfRangeException.
		float[] n = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
		if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
		// Other types take the first number, converted: "2.6" for an int becomes 3, as Convert
		// rounds to nearest.
		return Convert.ChangeType(n[0], type, CultureInfo.InvariantCulture);
	}

	/// <summary>The object's place and its components' public fields.</summary>
	public static string Show(GameObject go)
	{
		var text = new StringBuilder(go.name + " (" + go.tag + ") at " + go.transform.position + ", turned " + go.transform.eulerAngles + (go.activeSelf ? "" : ", inactive"));
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			text.Append("\n  " + c.GetType().Name + ":");
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				text.Append(" " + f.Name + "=" + Describe(f.GetValue(c)));
			if (c is Behaviour b) text.Append(" enabled=" + b.enabled);
		}
		return text.ToString();
	}

	static string Describe(object value)
	{
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		// At most three decimals: 0.1f shows as 0.1, and 7f as 7.
		if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
		// Collections show only their count, such as [10].
		if (value is System.Collections.ICollection list) return "[" + list.Count + "]";
		if (value is JointLimits limits) return limits.min + ".." + limits.max;
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
