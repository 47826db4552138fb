/*
 * Stand-in for the game engine's object model (not the engine): objects, game objects, components
 * and behaviours, with the scene lifecycle that the scripts in src/ rely on. EngineHost plays the
 * engine's part and drives the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj) World.destroyQueue.Add((obj, Time.time + t));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child object this marks the root of its whole hierarchy persistent, whereas
			// Unity applies DontDestroyOnLoad only to root objects and warns for others.
			if (go) go.transform.root.gameObject.persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in World.objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
				{
					if (go is T g) return g;
					foreach (Component c in go.components)
						if (c is T t && !c.destroyed) return t;
				}
			return null;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)World.Clone(original, go => { go.transform.position = position; go.transform.rotation = rotation; });
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			World.objects.Add(this);
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (value)
			{
				active = true;
				World.Activate(this);
			}
			else
			{
				World.Deactivate(this);
				active = false;
			}
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				World.behaviours.Add(mb);
				// Outside a frame the new behaviour is left for the next Frame to wake, whereas
				// Unity calls Awake inside AddComponent.
				if (World.inFrame && activeInHierarchy) World.Awaken(mb);
			}
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(components.Where(c => !c.destroyed).OfType<T>());
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Collect(list, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options are ignored, a name with no receiver does nothing and inactive objects
			// still receive the call, unlike Unity, which logs an error under RequireReceiver and
			// skips inactive objects.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed) World.Call(mb, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Only an exact name matches, whereas Unity also accepts a slash-separated path.
			return World.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object carries gives null, unlike Unity, which throws for a tag that
			// is not defined.
			return World.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					World.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			World.invokes.Add(new World.Pending { owner = this, method = methodName, due = Time.time + time });
		}
		public bool IsInvoking(string methodName) { return World.invokes.Any(p => p.owner == this && p.method == methodName); }
		public bool IsInvoking() { return World.invokes.Any(p => p.owner == this); }
		public void CancelInvoke(string methodName) { World.invokes.RemoveAll(p => p.owner == (object)this && p.method == methodName); }
		public void CancelInvoke() { World.invokes.RemoveAll(p => p.owner == (object)this); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = World.Method(GetType(), methodName);
			return World.StartRoutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) { World.routines.RemoveAll(r => r.owner == (object)this && r.method == methodName); }
		public void StopCoroutine(Coroutine routine) { World.routines.Remove(routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ScriptableObject : Object { }

	/// <summary>The object registry and the per-frame work that the engine does for the scripts.</summary>
	internal static class World
	{
		internal class Pending { public MonoBehaviour owner; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
		internal static bool inFrame;
		internal static int sceneToLoad = -1;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Clear()
		{
			objects.Clear(); behaviours.Clear(); invokes.Clear(); routines.Clear(); destroyQueue.Clear();
			inFrame = false; sceneToLoad = -1;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null) break;
			}
			return methods[(type, name)] = found;
		}

		internal static void Call(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return;
			object result;
			try
			{
				result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine) StartRoutine(mb, routine, name);
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
		}

		static IEnumerable<MonoBehaviour> Below(GameObject go)
		{
			var list = new List<MonoBehaviour>();
			void Walk(GameObject g)
			{
				list.AddRange(g.components.OfType<MonoBehaviour>().Where(m => !m.destroyed));
				foreach (Transform child in g.transform.children.ToArray())
					if (child.gameObject.activeSelf) Walk(child.gameObject);
			}
			Walk(go);
			return list;
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in Below(go))
			{
				if (!mb.awoken)
				{
					if (inFrame) Awaken(mb);
				}
				else if (mb.enabled) Call(mb, "OnEnable", null);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in Below(go))
			{
				routines.RemoveAll(r => r.owner == (object)mb);
				if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var co = new Coroutine { owner = owner, method = method };
			co.stack.Push(routine);
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				if (!co.stack.Peek().MoveNext())
				{
					co.stack.Pop();
					continue;
				}
				object y = co.stack.Peek().Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Any other yield waits until Time.time has moved past now, so while time does not
				// advance the routine stays paused; Unity resumes a null yield on the next frame.
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				else co.resumeAt = Time.time + 1e-6f;
				co.waitFor = y as Coroutine;
				return;
			}
			co.done = true;
			routines.Remove(co);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return behaviours.ToArray().Where(m => m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy);
		}

		internal static void Frame()
		{
			inFrame = true;
			try
			{
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (mb.gameObject.activeInHierarchy) Awaken(mb);
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (mb.awoken && !mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
					{
						mb.started = true;
						Call(mb, "Start", null);
					}
				// FixedUpdate runs exactly once per frame, before Update, whereas Unity runs it
				// zero or more times a frame by its fixed timestep.
				foreach (MonoBehaviour mb in Running()) if (mb.isActiveAndEnabled) Call(mb, "FixedUpdate", null);
				foreach (MonoBehaviour mb in Running()) if (mb.isActiveAndEnabled) Call(mb, "Update", null);
				foreach (Pending p in invokes.ToArray())
					if (p.due <= Time.time && invokes.Remove(p) && !p.owner.destroyed) Call(p.owner, p.method, null);
				foreach (Coroutine co in routines.ToArray())
					if (!co.owner.destroyed && routines.Contains(co) && (co.waitFor == null ? co.resumeAt <= Time.time : co.waitFor.done)) Step(co);
				foreach (MonoBehaviour mb in Running()) if (mb.isActiveAndEnabled) Call(mb, "LateUpdate", null);
				// OnGUI is called once per frame, whereas Unity calls it once per GUI event, often
				// several times a frame.
				foreach (MonoBehaviour mb in Running()) if (mb.isActiveAndEnabled) Call(mb, "OnGUI", null);
				foreach (var d in destroyQueue.ToArray())
					if (d.due <= Time.time && destroyQueue.Remove(d)) DestroyNow(d.obj);
				if (sceneToLoad >= 0) LoadScene();
			}
			finally
			{
				inFrame = false;
				Input.EndFrame();
			}
		}

		static void LoadScene()
		{
			// No scene content is loaded: persistent roots stay, other roots are destroyed and
			// only the build index changes.
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.persistent) DestroyNow(go);
			SceneManagement.SceneManager.buildIndex = sceneToLoad;
			sceneToLoad = -1;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) Deactivate(go);
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, false);
				go.transform.SetParent(null, true);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c) DestroyComponent(c, true);
		}

		static void DestroyComponent(Component c, bool disable)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (disable && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
				if (mb.awoken) Call(mb, "OnDestroy", null);
				behaviours.Remove(mb);
				invokes.RemoveAll(p => p.owner == (object)mb);
				routines.RemoveAll(r => r.owner == (object)mb);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static Object Clone(Object original, Action<GameObject> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			place?.Invoke(copy);
			foreach (Object o in map.Values)
				if (o is Component c) Remap(c, map);
			foreach (MonoBehaviour mb in Below(copy))
				if (inFrame && copy.activeInHierarchy) Awaken(mb);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, layer = source.layer };
			if (!source.activeSelf) go.SetActive(false);
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				// Every declared field of the script's own classes is copied as is, private ones
				// included, so lists and arrays stay shared with the original; Unity copies only
				// serialized fields and gives each clone its own collections.
				for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				go.components.Add(n);
				if (n is MonoBehaviour mb) behaviours.Add(mb);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
		}
	}
}
