// Stand-in for the Unity engine: cameras, lights, renderers, GUI, sound and animation kept as state only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, farClipPlane = 1000;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return ((Camera[])Object.FindObjectsOfType(typeof(Camera))).FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
		}

		// Only the centre of the view is used: a ray from the camera along its forward axis.
		public Ray ViewportPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
		/// <summary>
		/// The x and y of the viewport point are ignored, so the result is always a point on the
		/// forward axis at distance z, unlike Unity.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 position) { return transform.position + transform.forward * position.z; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour { }
	public class Halo : Behaviour { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public int passCount { get; private set; }

		public Material() { passCount = 1; }
		/// <summary>Built from shader source; it has one pass per Pass block.</summary>
		public Material(string shader) { passCount = Regex.Matches(shader, @"\bPass\s*\{").Count; }
		public bool SetPass(int pass) { GL.pass = pass; return pass < passCount; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>Set by the host; going from visible to not sends OnBecameInvisible.</summary>
		public bool isVisible;
		Material material_;
		public Material material { get { return material_ ?? (material_ = new Material()); } set { material_ = value; } }
		internal override void CopiedFrom(Component original) { material_ = null; }
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Records each quad drawn, with the shader pass it was drawn with.</summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static readonly List<KeyValuePair<int, Vector3[]>> quads = new List<KeyValuePair<int, Vector3[]>>();
		internal static int pass;
		static List<Vector3> vertices = new List<Vector3>();

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { vertices.Clear(); }
		public static void TexCoord(Vector3 v) { }
		public static void Vertex3(float x, float y, float z) { vertices.Add(new Vector3(x, y, z)); }
		public static void End()
		{
			for (int i = 0; i + 3 < vertices.Count; i += 4) quads.Add(new KeyValuePair<int, Vector3[]>(pass, vertices.Skip(i).Take(4).ToArray()));
			vertices.Clear();
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	/// <summary>Immediate-mode GUI: a button is pressed on the frame after the host clicks its text.</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return Engine.guiClick == text; }
		/// <summary>
		/// The value passed in is returned unchanged, as Unity does when the user does not drag the
		/// slider.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static void Label(Rect position, string text) { }
	}

	public static class GUILayout
	{
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool mute, isPlaying, isPaused;
		public AudioClip clip;
		/// <summary>How often it played, and the last clip, for the host and tests to read.</summary>
		public int timesPlayed;
		public AudioClip lastPlayed;

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; isPaused = false; Played(clip); }
		public void PlayOneShot(AudioClip sound) { Played(sound); }
		public void PlayOneShot(AudioClip sound, float volumeScale) { Played(sound); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPaused = true; }
		public void UnPause() { isPaused = false; }
		void Played(AudioClip sound) { timesPlayed++; lastPlayed = sound; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public bool IsName(string stateName) { return name == stateName; }
	}

	/// <summary>Keeps its parameters; the current state is set by the host.</summary>
	public class Animator : Behaviour
	{
		Dictionary<int, object> parameters = new Dictionary<int, object>();
		public string state = "";

		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name) hash = (hash ^ c) * 16777619;
			return (int)hash;
		}

		public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(StringToHash(name), out object v) && (bool)v; }
		public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
		public void SetFloat(int id, float value) { parameters[id] = value; }
		/// <summary>
		/// Damping is ignored and the value is set at once, whereas Unity moves toward it over
		/// dampTime.
		/// </summary>
		public void SetFloat(int id, float value, float dampTime, float deltaTime) { SetFloat(id, value); }
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { return parameters.TryGetValue(id, out object v) ? (float)v : 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { name = state }; }
		internal override void CopiedFrom(Component original) { parameters = new Dictionary<int, object>(parameters); }
	}

	public class Animation : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values, unlike Unity, which reports the actual window size.
		/// </summary>
		public static int width = 1920, height = 1080;
		public static bool fullScreen = true, lockCursor;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		public static float fogDensity = 0.01f;
	}

	public static class QualitySettings
	{
		/// <summary>The project's five quality levels, lowest first.</summary>
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful" };
		internal static int level = 3;
		public static int GetQualityLevel() { return level; }
		// Out-of-range levels are clamped into the list.
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(names.Length - 1, index)); }
	}
}

namespace UnityEngine.UI
{
	public class Scrollbar : MonoBehaviour
	{
		public float value = 1;
	}
}
