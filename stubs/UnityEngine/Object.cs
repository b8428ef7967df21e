// Stand-in for the Unity engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string objectName = "";

		// Reading a destroyed object's name throws, as in Unity.
		public virtual string name { get { Alive(); return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		/// <summary>
		/// This compares references only, so a destroyed object is not Equals to null here, unlike
		/// Unity, whose Equals treats a destroyed object as equal to null, as == does.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().Name + ")"; }

		internal void Alive()
		{
			if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj) { if ((object)obj != null) Engine.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
			return (Object[])typed;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			// References inside the copied hierarchy point at the copies, as Unity does.
			foreach (Object o in map.Values)
			{
				if (!(o is Component) || o is Transform) continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Only fields that directly hold a UnityEngine.Object are remapped.
						// References inside arrays or lists keep pointing at the originals,
						// whereas Unity also remaps those in serialized arrays and lists.
						var value = f.GetValue(o) as Object;
						if ((object)value != null && map.TryGetValue(value, out Object mapped)) f.SetValue(o, mapped);
					}
			}
			Engine.Wake(copy, false);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// and shares reference-typed fields with the original. Unity copies only
				// serialized fields into a clone.
				var clone = (Component)c.MemberwiseClone();
				clone.owner = copy;
				clone.CopiedFrom(c);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf_ = true;
		internal bool keptOnLoad;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.owner = this;
			this.components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type type in components) if (type != typeof(RectTransform)) AddComponent(type);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } internal set { activeSelf_ = value; } }
		public bool activeInHierarchy { get { return activeSelf_ && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			activeSelf_ = value;
			// Deactivating sends nothing here, unlike Unity, which calls OnDisable on the enabled
			// behaviours.
			if (value && activeInHierarchy && !Engine.loading) Engine.Wake(this, true);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (!Engine.loading && activeInHierarchy && c is MonoBehaviour) Engine.Wake(this, false);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			bool rooted = name.StartsWith("/");
			if (rooted) path = path.Skip(1).ToArray();
			foreach (GameObject go in Engine.objects)
			{
				if (go.name != path[0] || !go.activeInHierarchy || (rooted && go.transform.parent is not null)) continue;
				Transform found = go.transform;
				for (int i = 1; i < path.Length && found != null; i++) found = found.Find(path[i]);
				if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { Alive(); return owner.name; } set { owner.name = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		// Lets a copied component drop state that must not be shared with its original.
		internal virtual void CopiedFrom(Component original) { }
	}

	public class Behaviour : Component
	{
		bool enabled_ = true;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				var mb = this as MonoBehaviour;
				// Setting this to false sends no OnDisable here, unlike Unity.
				if (value && mb != null && mb.awoken && owner.activeInHierarchy) Engine.Call(mb, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// A copy wakes and starts afresh.
		internal override void CopiedFrom(Component original) { awoken = started = false; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Nothing checks that the object is active here, whereas Unity refuses to start a
			// coroutine on an inactive game object and logs an error.
			var co = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}
	}

	public class Transform : Component
	{
		Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion localRotation_ = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get { return localRotation_; } set { localRotation_ = value.Normalized(); } }
		public Transform root { get { return parent_ is null ? this : parent_.root; } }

		public Transform parent
		{
			get { return parent_; }
			set
			{
				// Keeps the world position and rotation, as Unity does.
				Vector3 pos = position;
				Quaternion rot = rotation;
				// World position and rotation are kept, but localScale is left as it is, unlike
				// Unity, which also adjusts it to keep the world scale.
				parent_?.children.Remove(this);
				parent_ = value;
				parent_?.children.Add(this);
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position
		{
			// Parent scale is ignored here and in TransformPoint, unlike Unity, where the parent's
			// scale also multiplies the child's offset.
			get { return parent_ is null ? localPosition : parent_.position + parent_.rotation * localPosition; }
			set { localPosition = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position); }
		}
		public Quaternion rotation
		{
			get { return parent_ is null ? localRotation_ : parent_.rotation * localRotation_; }
			set { localRotation = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation_.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation_ * Quaternion.Euler(x, y, z); }
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

		public Transform Find(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.name == part);
				if (found == null) return null;
			}
			return found;
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal Coroutine waitingFor;
		internal bool done;
		int steppedFrame;

		// A coroutine resumes on a later frame than the one it last ran in.
		internal bool Ready { get { return Time.frameCount > steppedFrame && Time.time >= resumeAt && (waitingFor == null || waitingFor.done); } }

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				done = true;
				Debug.LogException(e);
				return;
			}
			// Only a Coroutine or a WaitForSeconds is waited on. Any other yielded value, an
			// IEnumerator included, resumes on the next frame, whereas Unity runs a yielded
			// IEnumerator as a nested coroutine.
			waitingFor = routine.Current as Coroutine;
			var wait = routine.Current as WaitForSeconds;
			resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
