// Stand-in for Unity's input, screen and picking (Input, Screen, Camera, Ray, RaycastHit, Physics, BoxCollider,
// Rigidbody) and for AndroidJavaClass, whose call is only logged: there is no JVM here. The host sets the input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;

		public static void Press(KeyCode key) { keysDown.Add(key); }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 is ever down in this stub; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = mouseUp = false;
		}
	}

	public static class Screen
	{
		public static int width = 480, height = 854;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Camera : Behaviour
	{
		// The screen point is the world point here: the UI is laid out in screen units.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component { }

	public static class Physics
	{
		// Hits the topmost (last drawn) active object whose box holds the ray's point.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			foreach (GameObject g in Host.All())
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position;
				if (Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2) hitInfo.transform = g.transform;
			}
			return hitInfo.transform != null;
		}
	}

	public class AndroidJavaClass : IDisposable
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + className + "." + methodName + " called (no JVM here)"); }

		public void Dispose() { }
	}
}
