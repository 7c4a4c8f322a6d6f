// Stand-in for the Unity engine's host side: the scene list in build order, the frame loop that
// calls the scripts, and the input that a player (example/) feeds it for each frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> invokes = new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>>();
		static readonly HashSet<GameObject> visible = new HashSet<GameObject>();
		internal static readonly HashSet<string> drawn = new HashSet<string>();
		internal static object pendingLoad;
		static float time;

		public static string sceneName;
		public static bool quit;

		// Input for the next frame; cleared after it.
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode? keyDown;
		public static bool? applicationPause;

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Loads a scene by name or build index at once: the old scene's objects are destroyed.
		public static void LoadScene(object scene)
		{
			int idx = scene is int ? (int) scene : scenes.FindIndex(s => s.Key == (string) scene);
			if (idx < 0 || idx >= scenes.Count)
			{
				Console.WriteLine("error: scene " + scene + " is not in the build");
				return;
			}
			foreach (GameObject root in roots.ToArray())
				root.MarkDestroyed();
			roots.Clear();
			invokes.Clear();
			visible.Clear();
			drawn.Clear();
			sceneName = scenes[idx].Key;
			scenes[idx].Value();
			Console.WriteLine("scene: " + sceneName);
		}

		// Every object of the scene, active or not, parents before children.
		public static List<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray())
				root.Collect(all);
			return all;
		}

		internal static void Invoke(MonoBehaviour behaviour, string method, float delay)
		{
			invokes.Add(new KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>(time + delay, new KeyValuePair<MonoBehaviour, string>(behaviour, method)));
		}

		// One frame, in Unity's order.
		public static void Frame()
		{
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in AllObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							behaviours.Add((MonoBehaviour) c);

			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (string message in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour b in behaviours)
					if (b.gameObject.activeInHierarchy)
						Send(b, message);

			foreach (var due in invokes.FindAll(i => i.Key <= time + 0.001f))
			{
				invokes.Remove(due);
				if (due.Value.Key)
					Send(due.Value.Key, due.Value.Value);
			}

			if (mouseDown || mouseUp)
			{
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out hit))
					SendAll(hit.collider.gameObject, mouseDown ? "OnMouseDown" : "OnMouseUp");
			}

			foreach (GameObject go in AllObjects())
			{
				if (!go.activeInHierarchy)
					visible.Remove(go);
				else if (visible.Add(go))
					SendAll(go, "OnBecameVisible");
			}

			if (applicationPause != null)
				foreach (MonoBehaviour b in behaviours)
					Send(b, "OnApplicationPause", applicationPause.Value);

			foreach (Object o in toDestroy.ToArray())
				o.DestroyNow();
			toDestroy.Clear();

			mouseDown = mouseUp = false;
			keyDown = null;
			applicationPause = null;

			if (pendingLoad != null)
			{
				object scene = pendingLoad;
				pendingLoad = null;
				LoadScene(scene);
			}
		}

		static void SendAll(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					Send((MonoBehaviour) c, message);
		}

		// Calls a script's message method by name, as Unity does; an exception is logged, not thrown.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length)
				return;
			try
			{
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error: " + b.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		// Takes an object out of the scene, as a prefab that is only instantiated.
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			go.inScene = false;
			return go;
		}

		internal static void Awake(MonoBehaviour b)
		{
			Send(b, "Awake");
		}
	}
}
