// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform).
// Not the engine: a plain replacement with only the members that the scripts and the console player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a GameObject can be cloned here: passing a component fails the cast, whereas Unity
		/// copies its GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }

		public static void DestroyImmediate(Object obj) { Host.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is Component c ? c.transform : ((GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform own;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			own = new Transform();
			Attach(own);
			Host.roots.Add(this);
		}

		public Transform transform { get { return own; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (own.parent == null || own.parent.gameObject.activeInHierarchy); } }

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Host.behaviours.Add(b);
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Host.Wake(this);
			return c;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Wake(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in Host.Tree(this)) g.activeSelf = state;
			Host.Wake(this);
		}

		// Calls the method of that name, of any access, on each script of this object; arg goes to a one-parameter method.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				var m = Host.Method(b.GetType(), methodName);
				if (m == null) continue;
				received = true;
				Host.Invoke(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// A name with slashes is matched as it stands, unlike Unity, which reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.All().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this); else Host.roots.Remove(gameObject);
				up = value;
				if (up != null) up.children.Add(this); else Host.roots.Add(gameObject);
			}
		}

		// The world position of this stand-in: the sum of the local positions up the parents.
		public Vector3 position { get { return up == null ? localPosition : up.position + localPosition; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Only direct children are matched by whole name; Unity's Transform.Find also follows a
		/// path with slashes.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
	}
}
