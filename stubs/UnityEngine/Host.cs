// Stand-in for the Unity player loop: scenes, the life cycle (Awake, Start, Update), coroutines on virtual time,
// Instantiate, DestroyImmediate and LoadLevel. Host is the stand-in's own control panel for the program that
// plays the scenes (the console player, the tests); the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every frame advances virtual time by this fixed step, so Time.deltaTime is constant
		/// here, unlike Unity, where it follows the real frame time.
		/// </summary>
		public const float deltaTime = 0.02f;
		// Scene builders by name: each makes the objects that the scene file held.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		public static double time;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static Action onFrame;
		internal static string pendingLevel;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;
		static bool building;

		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) Destroy(g);
			coroutines.Clear();
			time = frameCount = 0;
			pendingLevel = null;
			quit = false;
		}

		// Runs a builder as a scene file is read: no script wakes until it has returned.
		public static void Build(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject g in roots.ToArray()) Wake(g);
		}

		public static void Load(string level)
		{
			foreach (GameObject g in roots.ToArray()) if (!g.keep) Destroy(g);
			Application.loadedLevelName = level;
			Build(scenes[level]);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / deltaTime); n > 0 && !quit; n--) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			time += deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!Live(b) || b.started) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) if (Live(b) && b.started) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				// Only destruction of the owner ends a coroutine here; Unity also stops a script's
				// coroutines when its GameObject is deactivated.
				if (c.owner.destroyed) c.done = true;
				else if (!c.done && c.wait == null && frameCount >= c.frame && time >= c.until) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			if (onFrame != null) onFrame();
			Input.EndFrame();
			if (pendingLevel == null) return;
			string level = pendingLevel;
			pendingLevel = null;
			Load(level);
		}

		// Every object, in hierarchy order.
		public static IEnumerable<GameObject> All() { return roots.ToArray().SelectMany(Tree); }

		public static IEnumerable<GameObject> Tree(GameObject g)
		{
			return new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));
		}

		static bool Live(MonoBehaviour b) { return b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static void Wake(GameObject g)
		{
			if (building || g.destroyed || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.awoken || b.destroyed) continue;
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (Transform t in g.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m != null) Invoke(b, m, null);
		}

		// As Unity does, an exception in a script is logged and the player goes on.
		internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); }
			if (!more)
			{
				c.done = true;
				foreach (Coroutine w in coroutines.ToArray()) if (w.wait == c && !w.done && !w.owner.destroyed) { w.wait = null; Step(w); }
				return;
			}
			object y = c.routine.Current;
			c.wait = y is Coroutine child && !child.done ? child : null;
			c.frame = frameCount + 1;
			c.until = y is WaitForSeconds w2 ? time + w2.seconds - 1e-6 : 0;
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = Copy(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				// Only public fields are copied, so a private field marked SerializeField keeps
				// its default in the clone, unlike Unity's Instantiate, which copies it.
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object v = f.GetValue(pair.Key);
					if (Serialized(f.FieldType)) f.SetValue(pair.Value, Remap(v, map));
				}
			}
			Wake(root);
			return root;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, activeSelf = src.activeSelf };
			g.transform.parent = parent;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localScale = src.transform.localScale;
			g.transform.rotation = src.transform.rotation;
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				g.Attach(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children) Copy(t.gameObject, g.transform, map);
			return g;
		}

		// What Unity serializes, and so copies: values, strings, object references and one-dimensional arrays of them.
		static bool Serialized(Type t)
		{
			// Unlike Unity, a List<T> field or a field of a Serializable class is not counted, so
			// the clone keeps the value its new instance was built with instead of a copy.
			if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (!(v is Array a)) return v;
			var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
			return copy;
		}

		internal static void Destroy(Object o)
		{
			if (o == null || o.destroyed) return;
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as MonoBehaviour);
				return;
			}
			var g = (GameObject)o;
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			else roots.Remove(g);
			foreach (GameObject d in Tree(g))
			{
				d.destroyed = true;
				foreach (Component dc in d.components) dc.destroyed = true;
			}
			behaviours.RemoveAll(b => b.destroyed);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal Coroutine wait;
		internal int frame;
		internal double until;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.deltaTime; } }
	}

	public static class Application
	{
		static string dataPath;
		public static string loadedLevelName;

		// Takes effect at the end of the frame, as in Unity.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit() { Host.quit = true; }

		// A per-user folder; the host may point it elsewhere.
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "torrotia");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			// Unity offers no setter for this property.
			set { dataPath = value; }
		}
	}

	public static class Resources
	{
		// Unity frees unused assets here; the stand-in holds none apart from the live objects.
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
	}
}
