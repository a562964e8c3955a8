// Stand-in for UnityEngine (the Unity engine's scripting API), not Unity itself:
// only the members this project calls, written from their callers.
// Besides Unity's API it offers the host one call, MonoBehaviour.AdvanceFrame, that runs a frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int Min(params int[] values)
		{
			if (values.Length == 0)
				return 0;
			int result = values[0];
			foreach (int v in values)
				result = Math.Min(result, v);
			return result;
		}
		public static float Floor(float f) { return (float)Math.Floor(f); }
		// Halves go to the even neighbour, as in Unity.
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// Only passed from one Transform to another, so it just carries Euler angles.
	public struct Quaternion
	{
		internal Vector3 m_Euler;
		internal Quaternion(Vector3 euler) { m_Euler = euler; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message == null ? "Null" : message.ToString());
		}

		// Unity reports errors of the engine itself (and exceptions of scripts) in its console.
		internal static void LogError(object message)
		{
			Console.Error.WriteLine(message == null ? "Null" : message.ToString());
		}
	}

	// ---------------------------------------------------------------------------------------------
	// Objects, GameObjects and components

	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}
		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value; }

		internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

		// A destroyed object compares equal to null and is false, as in Unity.
		public static implicit operator bool(Object o) { return IsAlive(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null);
			bool bNull = ReferenceEquals(b, null);
			if (aNull && bNull)
				return true;
			if (bNull)
				return !IsAlive(a);
			if (aNull)
				return !IsAlive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null)
				return false;
			return this == o;
		}
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString()
		{
			return IsAlive(this) ? name + " (" + GetType().FullName + ")" : "null";
		}

		// Carried out at the end of the frame step (after t seconds of game time), as in Unity.
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsAlive(obj))
				return;
			Scene.s_PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static Object Instantiate(Object original)
		{
			if (!IsAlive(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (ReferenceEquals(go, null) && original is Component)
				go = ((Component)original).m_GameObject;
			if (ReferenceEquals(go, null))
			{
				// A shallow copy, so reference fields such as arrays stay shared with the
				// original, unlike Unity, which copies the serialized fields of an instantiated
				// asset into the new object.
				Object copy = (Object)original.MemberwiseClone();
				copy.m_Name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			Cloner.Clone(go, map);
			return map[original];
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		// Objects of the scene (not assets) that are active, in an array of the asked type.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Scene.s_Objects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		// Assets (what Resources.Load gives) are not in the scene: Find does not see them.
		internal readonly bool m_IsAsset;
		string m_Tag = "Untagged";

		public GameObject(string name) : this(name, false, typeof(Transform)) { }

		internal GameObject(string name, bool isAsset, Type transformType)
		{
			this.name = name;
			m_IsAsset = isAsset;
			m_Transform = (Transform)Activator.CreateInstance(transformType, true);
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!isAsset)
				Scene.s_Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		/// <summary>
		/// Internal in this stub, while Unity's GameObject.activeInHierarchy is public, so scripts
		/// here cannot read it.
		/// </summary>
		internal bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				return !m_Destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (value == m_ActiveSelf)
				return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			Scene.ActivityChanged(this, was);
		}

		// A live object of that name that is active in the hierarchy; "a/b" asks for a child b of a.
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
				return null;
			foreach (GameObject go in Scene.s_Objects)
			{
				if (!go.activeInHierarchy)
					continue;
				Transform t = go.m_Transform;
				bool match = true;
				for (int i = parts.Length - 1; i >= 0 && match; i--)
				{
					if (t == null || t.m_GameObject.name != parts[i])
						match = false;
					else
						t = t.m_Parent;
				}
				if (match && (!rooted || t == null))
					return go;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in m_Components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		// Depth first, this object first; only components of active objects count, as in Unity.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			foreach (Component c in m_Components)
				if (c is T)
					return (T)(object)c;
			foreach (Transform child in m_Transform.m_Children)
			{
				T found = child.m_GameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				// A RectTransform takes the place of the Transform, as in Unity.
				if (type == typeof(RectTransform) && !(m_Transform is RectTransform))
					m_Transform.ReplaceWith(new RectTransform());
				return m_Transform;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (!m_IsAsset && activeInHierarchy)
				Scene.Wake(c);
			return c;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }

		internal override string GetName() { return m_GameObject == null ? "" : m_GameObject.name; }
		internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; }

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		[Obsolete("Use gameObject.activeSelf / SetActive")]
		public bool active
		{
			get { return m_GameObject.activeSelf; }
			set { m_GameObject.SetActive(value); }
		}

		// Unity 4 shorthand for the AudioSource on the same object.
		public AudioSource audio { get { return m_GameObject.GetComponent<AudioSource>(); } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Vector3 m_LocalEuler;
		internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

		// World values follow the parents by translation (and added Euler angles) only:
		// parents' rotation and scale do not carry over to their children's positions.
		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}
		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
		}
		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}
		public Vector3 localEulerAngles
		{
			get { return m_LocalEuler; }
			set { m_LocalEuler = NormalizeAngles(value); }
		}
		public Vector3 eulerAngles
		{
			get { return m_Parent == null ? m_LocalEuler : NormalizeAngles(m_Parent.eulerAngles + m_LocalEuler); }
			set { m_LocalEuler = NormalizeAngles(m_Parent == null ? value : value - m_Parent.eulerAngles); }
		}
		public Quaternion rotation
		{
			get { return new Quaternion(eulerAngles); }
			set { eulerAngles = value.m_Euler; }
		}

		static Vector3 NormalizeAngles(Vector3 v)
		{
			return new Vector3(NormalizeAngle(v.x), NormalizeAngle(v.y), NormalizeAngle(v.z));
		}
		static float NormalizeAngle(float a)
		{
			a %= 360f;
			return a < 0f ? a + 360f : a;
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value); }
		}

		// Keeps the world position, as Unity's SetParent(parent) does.
		public void SetParent(Transform p)
		{
			if (ReferenceEquals(p, m_Parent))
				return;
			Vector3 worldPos = position;
			Vector3 worldEuler = eulerAngles;
			bool was = m_GameObject.activeInHierarchy;
			Detach();
			if (!ReferenceEquals(p, null))
			{
				m_Parent = p;
				p.m_Children.Add(this);
			}
			position = worldPos;
			eulerAngles = worldEuler;
			Scene.ActivityChanged(m_GameObject, was);
		}

		// Leaves the parent without any message, keeping the world position.
		internal void Detach()
		{
			if (m_Parent == null)
				return;
			Vector3 worldPos = position;
			Vector3 worldEuler = eulerAngles;
			m_Parent.m_Children.Remove(this);
			m_Parent = null;
			m_LocalPosition = worldPos;
			m_LocalEuler = worldEuler;
		}

		internal void CopyLocalValuesTo(Transform t)
		{
			t.m_LocalPosition = m_LocalPosition;
			t.m_LocalEuler = m_LocalEuler;
			t.m_LocalScale = m_LocalScale;
			RectTransform from = this as RectTransform;
			RectTransform to = t as RectTransform;
			if (from != null && to != null)
				to.sizeDelta = from.sizeDelta;
		}

		internal void ReplaceWith(Transform t)
		{
			t.m_GameObject = m_GameObject;
			CopyLocalValuesTo(t);
			t.m_Parent = m_Parent;
			if (m_Parent != null)
				m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = t;
			foreach (Transform child in m_Children)
			{
				child.m_Parent = t;
				t.m_Children.Add(child);
			}
			m_Children.Clear();
			m_Parent = null;
			m_GameObject.m_Components[m_GameObject.m_Components.IndexOf(this)] = t;
			m_GameObject.m_Transform = t;
			m_Destroyed = true;
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count)
				throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		// A child of that name ("a/b": a grandchild b under child a), active or not; null if none.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Transform next = null;
				foreach (Transform child in t.m_Children)
				{
					if (child.m_GameObject.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		[Obsolete("Use Transform.Find")]
		public Transform FindChild(string name) { return Find(name); }

		// Walks the children by index, as Unity's enumerator does.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < m_Children.Count; i++)
				yield return m_Children[i];
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		// Anchors sit at the parent's centre: the anchored position is the local x and y.
		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		// Switching it calls OnEnable / OnDisable while the object is active, as in Unity.
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value == m_Enabled)
					return;
				m_Enabled = value;
				if (m_GameObject != null && !m_GameObject.m_IsAsset && m_GameObject.activeInHierarchy)
					Scene.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;

		public static void print(object message) { Debug.Log(message); }

		// Runs the routine to its first yield at once; later parts run in the frame steps.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (!m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutines.Start(this, routine);
		}

		// The host's frame step (not Unity API): advances the time, resumes due coroutines,
		// runs the end-of-frame ones, then carries out pending Destroys and a pending level load.
		// Start and Update are not sent here: the host sends them itself.
		public static void AdvanceFrame(float deltaTime = 0.02f)
		{
			Time.s_Frame++;
			Time.s_DeltaTime = deltaTime * Time.timeScale;
			Time.s_Time += Time.s_DeltaTime;
			Coroutines.RunDue();
			Coroutines.RunEndOfFrame();
			Scene.RunPendingDestroys();
			Scene.RunPendingLoad();
		}
	}

	// ---------------------------------------------------------------------------------------------
	// The scene: its objects, activation messages, Destroy and level loading

	internal static class Scene
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> s_PendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static string s_PendingLevel;

		// Calls a message method (any access, no parameters) on a script, as Unity does.
		internal static void Send(Component c, string message)
		{
			if (!(c is MonoBehaviour))
				return;
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null)
					continue;
				try
				{
					m.Invoke(c, null);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException);
				}
				return;
			}
		}

		// A component whose object is (or becomes) active: Awake once, then OnEnable if enabled.
		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Send(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
				Send(mb, "OnEnable");
		}

		// After an object's active state (or parent) changed: messages to what became active or inactive.
		internal static void ActivityChanged(GameObject go, bool wasActive)
		{
			if (go.m_IsAsset)
				return;
			bool now = go.activeInHierarchy;
			if (now == wasActive)
				return;
			Walk(go, true, now);
		}

		static void Walk(GameObject go, bool root, bool activated)
		{
			if (!root && !go.m_ActiveSelf)
				return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (activated)
					Wake(c);
				else if (c is MonoBehaviour)
				{
					if (((MonoBehaviour)c).m_Enabled)
						Send(c, "OnDisable");
					Coroutines.StopAll((MonoBehaviour)c);
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				Walk(child.m_GameObject, false, activated);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.IsAlive(obj))
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				bool wasActive = go.activeInHierarchy && !go.m_IsAsset;
				go.m_Transform.Detach();
				Kill(go, wasActive);
				return;
			}
			Component c = obj as Component;
			if (c == null)
			{
				obj.m_Destroyed = true;
				return;
			}
			if (c is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
				return;
			}
			if (c is MonoBehaviour)
			{
				if (((MonoBehaviour)c).m_Enabled && c.m_GameObject.activeInHierarchy && !c.m_GameObject.m_IsAsset)
					Send(c, "OnDisable");
				Coroutines.StopAll((MonoBehaviour)c);
			}
			c.m_GameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
		}

		static void Kill(GameObject go, bool wasActive)
		{
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				Kill(child.m_GameObject, wasActive && child.m_GameObject.m_ActiveSelf);
			// No OnDestroy is sent to the destroyed scripts, here or in DestroyNow, unlike Unity,
			// which calls OnDestroy on a script it destroys; only OnDisable reaches them, and only
			// when they were active and enabled.
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (wasActive && mb.m_Enabled)
						Send(mb, "OnDisable");
					Coroutines.StopAll(mb);
				}
				c.m_Destroyed = true;
			}
			s_Objects.Remove(go);
			go.m_Destroyed = true;
		}

		internal static void RunPendingDestroys()
		{
			var due = new List<Object>();
			for (int i = 0; i < s_PendingDestroys.Count; i++)
			{
				if (s_PendingDestroys[i].Value <= Time.time)
				{
					due.Add(s_PendingDestroys[i].Key);
					s_PendingDestroys.RemoveAt(i);
					i--;
				}
			}
			foreach (Object o in due)
				DestroyNow(o);
		}

		// Loading a level replaces the scene: every object of the scene is destroyed.
		internal static void RunPendingLoad()
		{
			if (s_PendingLevel == null)
				return;
			s_PendingLevel = null;
			// Only the old objects go and nothing of the named level is built, unlike Unity, which
			// then makes the new scene's objects and keeps those marked DontDestroyOnLoad; the
			// host makes the new scene's objects itself.
			foreach (GameObject go in s_Objects.ToArray())
				if (go.m_Transform.m_Parent == null)
					DestroyNow(go);
			s_PendingDestroys.Clear();
		}
	}

	// Instantiate: copies an object with its children and components.
	internal static class Cloner
	{
		internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			var made = new List<GameObject>();
			GameObject copy = CopyTree(original, null, map, made);
			copy.name = original.name + "(Clone)";
			// The copy is a root at the original's place in the world.
			copy.m_Transform.m_LocalPosition = original.m_Transform.position;
			copy.m_Transform.m_LocalEuler = original.m_Transform.eulerAngles;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			foreach (GameObject go in made)
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
						Scene.Wake(c);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			var go = new GameObject(original.name, false, original.m_Transform.GetType());
			made.Add(go);
			go.m_ActiveSelf = original.m_ActiveSelf;
			go.tag = original.tag;
			original.m_Transform.CopyLocalValuesTo(go.m_Transform);
			if (parent != null)
			{
				go.m_Transform.m_Parent = parent;
				parent.m_Children.Add(go.m_Transform);
			}
			map[original] = go;
			map[original.m_Transform] = go.m_Transform;
			foreach (Component c in original.m_Components)
			{
				if (c is Transform)
					continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go;
				if (c is Behaviour)
					((Behaviour)nc).m_Enabled = ((Behaviour)c).m_Enabled;
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in original.m_Transform.m_Children)
				CopyTree(child.m_GameObject, go.m_Transform, map, made);
			return go;
		}

		// The fields Unity serializes (public or [SerializeField], not readonly or [NonSerialized]);
		// references into the copied hierarchy point to the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				CopyFieldsOfType(t, from, to, map);
		}

		static void CopyFieldsOfType(Type t, object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					continue;
				object value;
				if (TryCopy(f.GetValue(from), f.FieldType, map, out value))
					f.SetValue(to, value);
			}
		}

		static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
		{
			copy = value;
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object mapped;
				if (value != null && map.TryGetValue((Object)value, out mapped))
					copy = mapped;
				return true;
			}
			if (type.IsValueType || type == typeof(string))
				return true;
			if (type.IsArray && type.GetArrayRank() == 1 && IsElementType(type.GetElementType()))
			{
				if (value == null)
					return true;
				Array src = (Array)value;
				Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					object e;
					TryCopy(src.GetValue(i), type.GetElementType(), map, out e);
					dst.SetValue(e, i);
				}
				copy = dst;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && IsElementType(type.GetGenericArguments()[0]))
			{
				if (value == null)
					return true;
				IList dst = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object e;
					TryCopy(item, type.GetGenericArguments()[0], map, out e);
					dst.Add(e);
				}
				copy = dst;
				return true;
			}
			// Other field types, such as the scripts' own [Serializable] classes and arrays or
			// Lists of them, keep the value the copy's constructor gave, unlike Unity, which
			// copies the contents of a serializable class field too.
			return false;
		}

		static bool IsElementType(Type t)
		{
			return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				&& (typeof(Object).IsAssignableFrom(t) || t.IsValueType || t == typeof(string));
		}
	}

	// ---------------------------------------------------------------------------------------------
	// Coroutines

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, Other }

		internal MonoBehaviour m_Owner;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal Wait m_Wait;
		internal int m_ResumeFrame;
		internal float m_ResumeTime;
		internal Coroutine m_WaitFor;
		internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

		internal Coroutine() { }
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> s_Running = new List<Coroutine>();
		static bool s_InDuePhase;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine();
			c.m_Owner = owner;
			c.m_Stack.Push(routine);
			s_Running.Add(c);
			Step(c);
			return c;
		}

		// Runs the coroutine to its next yield and records what it waits for.
		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				if (c.m_Stack.Count == 0)
				{
					Finish(c);
					return;
				}
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					// As in Unity, the exception is logged and the coroutine ends.
					Debug.LogError(e);
					Stop(c);
					return;
				}
				if (!more)
				{
					c.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					c.m_Stack.Push((IEnumerator)y);
					continue;
				}
				if (y is Coroutine)
				{
					Coroutine other = (Coroutine)y;
					if (other.m_Done)
						continue;
					c.m_Wait = Coroutine.Wait.Other;
					c.m_WaitFor = other;
					other.m_Waiters.Add(c);
					return;
				}
				c.m_ResumeFrame = Time.s_Frame + 1;
				if (y is WaitForSeconds)
				{
					c.m_Wait = Coroutine.Wait.Seconds;
					c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
				}
				else if (y is WaitForEndOfFrame)
				{
					c.m_Wait = Coroutine.Wait.EndOfFrame;
					// Yielded while this frame's coroutines run: the end of this same frame step.
					c.m_ResumeFrame = s_InDuePhase ? Time.s_Frame : Time.s_Frame + 1;
				}
				else
					c.m_Wait = Coroutine.Wait.NextFrame;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			Stop(c);
			foreach (Coroutine w in c.m_Waiters.ToArray())
			{
				if (!w.m_Done && w.m_WaitFor == c)
				{
					w.m_WaitFor = null;
					Step(w);
				}
			}
		}

		static void Stop(Coroutine c)
		{
			c.m_Done = true;
			s_Running.Remove(c);
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (ReferenceEquals(c.m_Owner, owner))
					Stop(c);
		}

		internal static void RunDue()
		{
			s_InDuePhase = true;
			try
			{
				foreach (Coroutine c in s_Running.ToArray())
				{
					if (c.m_Done)
						continue;
					if (!Object.IsAlive(c.m_Owner))
					{
						Stop(c);
						continue;
					}
					bool due;
					switch (c.m_Wait)
					{
						case Coroutine.Wait.NextFrame: due = Time.s_Frame >= c.m_ResumeFrame; break;
						case Coroutine.Wait.Seconds: due = Time.s_Frame >= c.m_ResumeFrame && Time.time >= c.m_ResumeTime; break;
						case Coroutine.Wait.Other: due = c.m_WaitFor == null || c.m_WaitFor.m_Done; break;
						default: due = false; break;
					}
					if (due)
					{
						c.m_WaitFor = null;
						Step(c);
					}
				}
			}
			finally
			{
				s_InDuePhase = false;
			}
		}

		internal static void RunEndOfFrame()
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (!c.m_Done && c.m_Wait == Coroutine.Wait.EndOfFrame && c.m_ResumeFrame <= Time.s_Frame)
					Step(c);
		}
	}

	// ---------------------------------------------------------------------------------------------
	// Engine services

	public static class Time
	{
		internal static float s_Time;
		internal static float s_DeltaTime;
		internal static int s_Frame;
		static float s_TimeScale = 1f;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value; }
		}
	}

	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		// max is exclusive; equal bounds give min.
		public static int Range(int min, int max)
		{
			if (max > min)
				return min + s_Random.Next(max - min);
			if (max < min)
				return max + 1 + s_Random.Next(min - max);
			return min;
		}

		// Both bounds inclusive.
		public static float Range(float min, float max)
		{
			float u = s_Random.Next(0x1000001) / (float)0x1000000;
			return min + (max - min) * u;
		}
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return s_Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { s_Prefs[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return s_Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static void SetString(string key, string value) { s_Prefs[key] = value; }

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return s_Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		// For the host: the scripts read "AISpeed" into Time.timeScale but never write it.
		public static void SetFloat(string key, float value) { s_Prefs[key] = value; }

		// For the host, to reset the state between runs.
		public static void DeleteAll() { s_Prefs.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, where Screen.width and Screen.height give the size
		/// of the actual screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only the keys the scripts name, numbered from 0 here, whereas Unity's KeyCode values
		/// follow character codes (A is 97, Escape is 27), so only the names match Unity's.
		/// </summary>
		A, B, C, D, F, G, H, L, P, Q, S, V, X, Z, Escape, F1, F2, Alpha1, Alpha2, Alpha3, Alpha4
	}

	// No keyboard here: no key is ever pressed.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public enum RuntimePlatform
	{
		IPhonePlayer, Android, LinuxPlayer
	}

	public static class Application
	{
		static string s_DataRoot;

		/// <summary>
		/// Always LinuxPlayer, whatever the host runs on, unlike Unity, which reports the platform
		/// the player actually runs on; code that branches on IPhonePlayer or Android takes its
		/// other branch here.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// Folders of this process under the temp folder, removed when the process ends.
		public static string persistentDataPath { get { return DataFolder("persistent"); } }
		public static string dataPath { get { return DataFolder("data"); } }

		static string DataFolder(string sub)
		{
			if (s_DataRoot == null)
			{
				s_DataRoot = Path.Combine(Path.GetTempPath(), "GlassRoad-" + Environment.ProcessId);
				string root = s_DataRoot;
				AppDomain.CurrentDomain.ProcessExit += (s, e) =>
				{
					try { Directory.Delete(root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
				};
			}
			string path = Path.Combine(s_DataRoot, sub);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string loadedLevelName { get; private set; } = "";

		/// <summary>
		/// Both do nothing here, unlike Unity, where OpenURL opens the address in the system's
		/// browser and Quit closes the player.
		/// </summary>
		public static void OpenURL(string url) { }
		public static void Quit() { }

		// The scene is replaced at the next frame step: every object of the scene is destroyed then.
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Scene.s_PendingLevel = name;
		}
	}

	// No asset files here: a GameObject asset is a blank placeholder named after the asset
	// (not in the scene until instantiated); other types a blank instance where constructible.
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			Object asset;
			if (s_Loaded.TryGetValue(key, out asset) && Object.IsAlive(asset))
				return asset;
			string assetName = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object))
				asset = new GameObject(assetName, true, typeof(Transform));
			else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !typeof(Component).IsAssignableFrom(systemTypeInstance)
				&& !systemTypeInstance.IsAbstract && systemTypeInstance.GetConstructor(Type.EmptyTypes) != null)
			{
				asset = (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = assetName;
			}
			else
				return null;
			s_Loaded[key] = asset;
			return asset;
		}

		/// <summary>
		/// Always an empty array, unlike Unity, which gives every asset of type T found under that
		/// Resources folder.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

		/// <summary>
		/// Does nothing and returns nothing, unlike Unity, which frees the assets no longer
		/// referenced and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	// ---------------------------------------------------------------------------------------------
	// Assets and components of the engine

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class TextAsset : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Always zero, unlike Unity, where it is the clip's duration in seconds; with it,
		/// isPlaying below stays true only until game time next moves on after Play.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		bool m_Playing;
		float m_PlayStart;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		// Playing from Play until the clip's length of game time has gone by.
		public bool isPlaying
		{
			get { return m_Playing && Time.time - m_PlayStart <= (Object.IsAlive(m_Clip) ? m_Clip.length : 0f); }
		}

		public void Play()
		{
			m_Playing = true;
			m_PlayStart = Time.time;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

		public bool GetBool(string name)
		{
			bool v;
			return m_Bools.TryGetValue(name, out v) && v;
		}
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
	}

	public class Camera : Behaviour
	{
		// The enabled camera of an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.s_Objects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy)
						continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled)
						return cam;
				}
				return null;
			}
		}

		// One world unit to a pixel, the camera at the screen's centre.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x, Screen.height / 2f + d.y, d.z);
		}
	}

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}
	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}
	public class SpriteRenderer : Renderer { }

	// ---------------------------------------------------------------------------------------------
	// Immediate-mode GUI: nothing is drawn and nothing is clicked.

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUILayout
	{
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
	}
}

namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
	}

	public class Image : MonoBehaviour { }

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class GridLayoutGroup : MonoBehaviour
	{
		public Vector2 cellSize = new Vector2(100f, 100f);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
