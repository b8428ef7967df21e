// Stand-in for the Unity engine: the frame loop that the host drives, messages, loading, input and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host-facing side of the stand-in: the host builds scenes, feeds input and advances frames
	/// here, as Unity's player loop would.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		internal static string guiClick;
		static string pendingGuiClick;
		static List<KeyValuePair<int, bool>> pendingLoads = new List<KeyValuePair<int, bool>>();
		static List<GameObject[]> touching = new List<GameObject[]>(), entering = new List<GameObject[]>(), leaving = new List<GameObject[]>();
		static List<GameObject> clicked = new List<GameObject>(), hovered = new List<GameObject>(), exited = new List<GameObject>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		/// <summary>Builds scene n; set by the host.</summary>
		public static Action<int> buildScene;
		/// <summary>The scenes' names by index, for loads by name.</summary>
		public static string[] sceneNames = new string[0];
		public static bool quit;

		/// <summary>Empties the world and resets time, input and settings.</summary>
		public static void Reset()
		{
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); pendingLoads.Clear();
			touching.Clear(); entering.Clear(); leaving.Clear(); clicked.Clear(); hovered.Clear(); exited.Clear();
			Input.Reset();
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			quit = false; guiClick = pendingGuiClick = null;
			Application.loadedLevel = 0;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1); RenderSettings.fogDensity = 0.01f;
			QualitySettings.level = 3; AudioListener.volume = 1; Screen.fullScreen = true; Screen.lockCursor = false; Cursor.visible = true;
			GL.quads.Clear();
		}

		/// <summary>Takes an object and its children out of the scene, as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			objects.Remove(go);
			return go;
		}

		public static void Press(string name) { Input.Press(name); }
		public static void Release(string name) { Input.Release(name); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		/// <summary>OnMouseDown on the next frame.</summary>
		public static void Click(GameObject go) { clicked.Add(go); }
		/// <summary>OnMouseOver every frame until Leave, which sends OnMouseExit.</summary>
		public static void Hover(GameObject go) { hovered.Add(go); }
		public static void Leave(GameObject go) { hovered.Remove(go); exited.Add(go); }
		/// <summary>GUI.Button with this text returns true on the next frame.</summary>
		public static void ClickGui(string label) { pendingGuiClick = label; }
		/// <summary>Trigger enter on the next frame, then stay every frame until Untouch.</summary>
		public static void Touch(GameObject a, GameObject b) { entering.Add(new[] { a, b }); }
		public static void Untouch(GameObject a, GameObject b)
		{
			touching.RemoveAll(p => p[0] == a && p[1] == b);
			leaving.Add(new[] { a, b });
		}
		public static void SetVisible(GameObject go, bool visible)
		{
			Renderer r = go.GetComponent<Renderer>();
			bool was = r.isVisible;
			r.isVisible = visible;
			if (was && !visible) Send(go, "OnBecameInvisible", null);
		}

		/// <summary>Advances one frame of the given length in seconds.</summary>
		public static void Step(float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			guiClick = pendingGuiClick;
			pendingGuiClick = null;

			// Start comes before the frame's physics and input, as in Unity.
			foreach (MonoBehaviour mb in Running())
				if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
			foreach (NavMeshAgent agent in FindObjectsOfType<NavMeshAgent>()) if (agent.enabled) agent.Advance();
			Contacts();
			foreach (GameObject go in clicked.ToArray()) Send(go, "OnMouseDown", null);
			foreach (GameObject go in hovered.ToArray()) Send(go, "OnMouseOver", null);
			foreach (GameObject go in exited.ToArray()) Send(go, "OnMouseExit", null);
			clicked.Clear(); exited.Clear();

			foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "Update", null);
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (!co.done && co.Ready) co.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Camera cam in FindObjectsOfType<Camera>())
				if (cam.enabled) foreach (MonoBehaviour mb in cam.GetComponents<MonoBehaviour>()) if (mb.enabled) Call(mb, "OnPostRender", null);
			// OnGUI runs once a frame in this stub. Unity calls it once per GUI event, so it runs
			// at least a layout pass and a repaint pass each frame.
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnGUI", null);
			guiClick = null;
			EndOfFrame();
		}

		static void Contacts()
		{
			foreach (GameObject[] pair in entering) { touching.Add(pair); Both(pair, "OnTriggerEnter"); }
			foreach (GameObject[] pair in touching.ToArray())
			{
				if (!pair[0] || !pair[1]) touching.Remove(pair);
				else if (!entering.Contains(pair)) Both(pair, "OnTriggerStay");
			}
			foreach (GameObject[] pair in leaving) Both(pair, "OnTriggerExit");
			entering.Clear(); leaving.Clear();
		}

		// No trigger messages pass through a disabled collider.
		static void Both(GameObject[] pair, string message)
		{
			if (!pair[0] || !pair[1] || pair.Any(go => go.GetComponent<Collider>()?.enabled == false)) return;
			Send(pair[0], message, pair[1].GetComponent<Collider>());
			Send(pair[1], message, pair[0].GetComponent<Collider>());
		}

		static T[] FindObjectsOfType<T>() where T : Object { return (T[])Object.FindObjectsOfType(typeof(T)); }

		// Each behaviour is checked as the frame comes to it, as Unity does.
		static IEnumerable<MonoBehaviour> Running()
		{
			return FindObjectsOfType<MonoBehaviour>().Where(mb => mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy);
		}

		static void EndOfFrame()
		{
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			var loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (var load in loads) Load(load.Key, load.Value);
		}

		static void DestroyNow(Object o)
		{
			if (!(o is GameObject go))
			{
				var c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		internal static void RequestLoad(int level, bool additive) { pendingLoads.Add(new KeyValuePair<int, bool>(level, additive)); }

		/// <summary>Loads a scene now: a plain load first destroys every object not kept by DontDestroyOnLoad.</summary>
		public static void Load(int level, bool additive = false)
		{
			if (!additive)
			{
				foreach (GameObject go in objects.ToArray()) if (!go.transform.root.gameObject.keptOnLoad) DestroyNow(go);
				Application.loadedLevel = level;
			}
			loading = true;
			try { buildScene(level); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent is null) Wake(go, false);
			foreach (GameObject go in objects.ToArray()) Send(go, "OnLevelWasLoaded", level);
		}

		/// <summary>Awake and OnEnable for the behaviours of an active object and its children; reactivated ones get OnEnable.</summary>
		internal static void Wake(GameObject go, bool reactivated)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); if (mb.enabled) Call(mb, "OnEnable", null); }
				else if (mb.enabled && reactivated) Call(mb, "OnEnable", null);
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject, reactivated);
		}

		internal static void Send(GameObject go, string message, object arg)
		{
			if (!go || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Call(mb, message, arg);
		}

		/// <summary>Calls a message by name, private ones too; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour mb, string message, object arg)
		{
			if (mb.destroyed) return;
			var key = new KeyValuePair<Type, string>(mb.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				messages[key] = method;
			}
			if (method == null) return;
			try
			{
				object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	public enum KeyCode
	{
		Return, LeftControl, E, F,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		JoystickButton0, JoystickButton7,
	}

	/// <summary>Buttons, keys and axes as the host sets them; names are matched without case.</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(),
			pressed = new HashSet<string>(), released = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pressed.Clear(); released.Clear(); axes.Clear(); }
		internal static void Press(string name) { name = name.ToLowerInvariant(); held.Add(name); pressed.Add(name); }
		internal static void Release(string name) { name = name.ToLowerInvariant(); held.Remove(name); released.Add(name); }
		internal static void NextFrame()
		{
			down = pressed; up = released;
			pressed = new HashSet<string>(); released = new HashSet<string>();
		}

		/// <summary>
		/// A name that was never set up still gets an answer here: false from the button and key
		/// reads, and 0 from GetAxis. Unity throws an ArgumentException for a button, key or axis
		/// it does not know.
		/// </summary>
		public static bool GetButton(string name) { name = name.ToLowerInvariant(); return held.Contains(name) || down.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name.ToLowerInvariant()); }
		public static bool GetButtonUp(string name) { return up.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(string name) { return GetButton(name); }
		public static bool GetKey(KeyCode key) { return GetButton(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
		/// <summary>
		/// The host's value comes back exactly as set, with no smoothing between frames, unlike
		/// Unity's GetAxis on key-driven axes.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static event Action<string, string, LogType> logMessageReceived;

		public static void LoadLevel(int index) { Engine.RequestLoad(index, false); }
		public static void LoadLevelAdditive(int index) { Engine.RequestLoad(index, true); }
		public static void LoadLevelAdditive(string name) { LoadLevelAdditive(Array.IndexOf(Engine.sceneNames, name)); }
		public static void Quit() { Engine.quit = true; }

		internal static void Log(string message, string stackTrace, LogType type) { logMessageReceived?.Invoke(message, stackTrace, type); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message + "", "", LogType.Log); }
		public static void LogWarning(object message) { Application.Log(message + "", "", LogType.Warning); }
		public static void LogException(Exception e) { Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception); }
	}
}
