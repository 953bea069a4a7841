// Plain stand-in for Unity's engine: the scene, the frame loop, time, input and the screen.
// Engine is the host's side: the example and the tests build a scene, set input and run frames.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<float, GameObject>> doomed = new List<KeyValuePair<float, GameObject>>();

		// Starts an empty scene at time zero.
		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			Time.timeSinceLevelLoad = 0;
			Input.Reset();
			Random.InitState(0);
		}

		// Takes a prefab and its children out of the scene; Instantiate puts clones in.
		public static void Prefab(GameObject root)
		{
			scene.Remove(root);
			foreach(Transform child in root.transform.children)
			{
				Prefab(child.gameObject);
			}
		}

		// One frame: Awake, Start, Update on enabled behaviours, then what Destroy asked for.
		public static void Step()
		{
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach(Component c in Components())
			{
				Awake(c);
			}
			// One list for Start and Update: what Start makes is not started, so not updated this frame.
			List<Component> all = Components();
			foreach(Component c in all)
			{
				if(!c.started && c)
				{
					c.started = true;
					Send(c, "Start");
				}
			}
			foreach(Component c in all)
			{
				if(c.started && c && (!(c is Behaviour b) || b.enabled))
				{
					Send(c, "Update");
				}
			}
			Input.EndFrame();
			int due;
			while((due = doomed.FindIndex(d => d.Key <= Time.timeSinceLevelLoad)) >= 0)
			{
				GameObject g = doomed[due].Value;
				doomed.RemoveAt(due);
				if(g)
				{
					g.transform.parent = null;
					Remove(g);
				}
			}
		}

		// The object and its children leave the scene, and their OnDestroy runs.
		static void Remove(GameObject g)
		{
			scene.Remove(g);
			g.destroyed = true;
			foreach(Component c in g.components)
			{
				c.destroyed = true;
				if(c.awake)
				{
					Send(c, "OnDestroy");
				}
			}
			foreach(Transform child in g.transform.children)
			{
				Remove(child.gameObject);
			}
		}

		internal static void Awake(Component c)
		{
			if(!c.awake)
			{
				c.awake = true;
				Send(c, "Awake");
			}
		}

		static List<Component> Components()
		{
			List<Component> all = new List<Component>();
			foreach(GameObject g in scene)
			{
				all.AddRange(g.components);
			}
			return all;
		}

		// Messages are found by name, private ones too.
		static void Send(Component c, string message)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
		public static float timeSinceLevelLoad;
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool held, down;

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		// Host side: what the player holds until it is set again or Reset releases it.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static void SetMouseButton(bool pressed)
		{
			down = pressed && !held;
			held = pressed;
		}

		internal static void EndFrame() { down = false; }

		public static void Reset()
		{
			axes.Clear();
			held = down = false;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}
}
