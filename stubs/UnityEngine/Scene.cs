// Engine stand-in: the frame loop in Unity's order (Awake/OnEnable on activation, Start, pointer
// events, triggers, Update, coroutines, OnGUI, then the frame's Destroys), and the Host class that a
// console host or a test uses to load a scene, set the screen and touches, and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	internal static class Scene
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Component> awake = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static bool loading;
		internal static int pendingScene = -1;
		internal static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float time;
		}

		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		/// <summary>The scene's objects themselves, for reading where nothing is added or removed.</summary>
		internal static List<GameObject> All { get { return objects; } }
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static bool IsAwake(Component c) { return awake.Contains(c); }

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name) { m = mi; break; }
			methods[(type, name)] = m;
			return m;
		}

		/// <summary>Calls a script's method by name if it has one; false when it has none.</summary>
		internal static bool Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			object result;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			return true;
		}

		static void Wake(Component c)
		{
			if (awake.Contains(c) || c.destroyed) return;
			awake.Add(c);
			Call(c, "Awake");
			if (c is Behaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable");
		}

		internal static void Added(Component c)
		{
			if (!loading && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void Subtree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children.ToArray()) Subtree(child.gameObject, into);
		}

		/// <summary>Runs make with Awake and OnEnable held back, as Unity does while it loads a scene or copies a prefab.</summary>
		internal static T Held<T>(Func<T> make)
		{
			bool was = loading;
			loading = true;
			try { return make(); }
			finally { loading = was; }
		}

		internal static void ActivationChanged(GameObject root, bool nowActive)
		{
			if (loading) return;
			List<GameObject> all = new List<GameObject>();
			Subtree(root, all);
			foreach (GameObject go in all)
			{
				if (go.activeInHierarchy != nowActive) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (nowActive) { if (!awake.Contains(c)) { Wake(c); continue; } }
					if (c is Behaviour b && b.enabled && awake.Contains(c)) Call(c, nowActive ? "OnEnable" : "OnDisable");
				}
			}
		}

		static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			r.frame = frame + 1;
			// Every yielded value other than WaitForSeconds resumes the next frame; Unity runs a
			// yielded IEnumerator as a nested coroutine and waits for it instead.
			r.time = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			return true;
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!(obj is null) && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> all = new List<GameObject>();
				Subtree(go, all);
				foreach (GameObject g in all)
				{
					foreach (Component c in g.components.ToArray())
					{
						if (g.activeInHierarchy && c is Behaviour b && b.enabled && awake.Contains(c)) Call(c, "OnDisable");
						// No OnDestroy is called here, unlike Unity.
						c.destroyed = true;
					}
				}
				foreach (GameObject g in all) { g.destroyed = true; objects.Remove(g); }
				if (!(go.transform.parentTransform is null)) go.transform.parentTransform.children.Remove(go.transform);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c.gameObject.activeInHierarchy && c is Behaviour b && b.enabled && awake.Contains(c)) Call(c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static IEnumerable<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is Behaviour b) list.Add(b);
			return list;
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Step(float dt)
		{
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (Behaviour b in Live())
				if (Runs(b) && awake.Contains(b) && started.Add(b)) Call(b, "Start");
			EventSystem.Dispatch();
			Physics.Triggers();
			// Only Start, Update and OnGUI are called in the frame; Unity also calls FixedUpdate
			// and LateUpdate, which no script gets here.
			foreach (Behaviour b in Live())
				if (Runs(b) && started.Contains(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (frame >= r.frame && Time.time >= r.time - 1e-4f && !Advance(r)) routines.Remove(r);
			}
			GUI.labels.Clear();
			// OnGUI runs once a frame here, while Unity may call it several times a frame, once
			// per GUI event.
			foreach (Behaviour b in Live())
				if (Runs(b) && started.Contains(b)) Call(b, "OnGUI");
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				Load(index);
			}
		}

		internal static void Clear()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear();
			awake.Clear();
			started.Clear();
			destroyQueue.Clear();
			routines.Clear();
			Physics.Clear();
			EventSystem.Clear();
		}

		/// <summary>Clears the scene and builds it again with the builder registered for the index.</summary>
		internal static void Load(int index)
		{
			pendingScene = -1;
			Clear();
			Held(() => { builders[index](); return 0; });
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null) WakeTree(go);
		}

		/// <summary>Awake and OnEnable for what is shown of a tree made while waking was held back.</summary>
		internal static void WakeTree(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			Subtree(root, all);
			foreach (GameObject go in all)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Wake(c);
		}

		internal static void Unregister(GameObject go) { objects.Remove(go); }
	}

	/// <summary>What the console host and the tests use to play Unity's part.</summary>
	public static class Host
	{
		/// <summary>Forgets the scene, the preferences, the time and the input.</summary>
		public static void Reset()
		{
			Scene.Clear();
			Scene.builders.Clear();
			Scene.pendingScene = -1;
			Scene.frame = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Handheld.vibrations = 0;
			GUI.labels.Clear();
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void Step(float deltaTime) { Scene.Step(deltaTime); }
		public static void RegisterScene(int index, Action build) { Scene.builders[index] = build; }
		public static void LoadScene(int index) { Scene.Load(index); }

		/// <summary>The first object of the scene with this name, shown or not.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.Objects())
				if (go.name == name) return go;
			return null;
		}
	}
}
