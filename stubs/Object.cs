// Plain stand-in for Unity's engine: objects, components, Instantiate and Destroy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here; Unity also accepts a component, which this
			// cast rejects with an InvalidCastException.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Clones the object with its children and components; references into its own hierarchy point
		// to the clone's counterparts. The clone is awake at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Copy((GameObject)original, null, map);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach(Object o in map.Values)
			{
				if(o is Component c)
				{
					for(System.Type type = c.GetType(); type != typeof(Object); type = type.BaseType)
					{
						foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							Remap(c, field, map);
						}
					}
				}
			}
			foreach(Object o in map.Values)
			{
				if(o is Component c)
				{
					Engine.Awake(c);
				}
			}
			return clone;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(original.name);
			clone.layer = original.layer;
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			map[original] = clone;
			foreach(Component c in original.components)
			{
				Component k = (Component)c.MemberwiseClone();
				k.awake = k.started = false;
				clone.components.Add(k);
				map[c] = k;
			}
			foreach(Transform child in original.transform.children)
			{
				Copy(child.gameObject, clone.transform, map);
			}
			return clone;
		}

		static void Remap(Component c, FieldInfo field, Dictionary<Object, Object> map)
		{
			object value = field.GetValue(c);
			if(value is Object o)
			{
				field.SetValue(c, Counterpart(o, map));
			}
			else if(value is Object[] list)
			{
				list = (Object[])list.Clone();
				for(int i = 0; i < list.Length; i++)
				{
					list[i] = Counterpart(list[i], map);
				}
				field.SetValue(c, list);
			}
		}

		// The clone's counterpart of what lies inside the original's hierarchy; anything else stays.
		static Object Counterpart(Object o, Dictionary<Object, Object> map)
		{
			Object k;
			if(o is Transform t)
			{
				return map.TryGetValue(t.gameObject, out k) ? ((GameObject)k).transform : t;
			}
			return !ReferenceEquals(o, null) && map.TryGetValue(o, out k) ? k : o;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// The cast makes this take only GameObjects, while Unity's Destroy can also remove a
			// single component.
			Engine.doomed.Add(new KeyValuePair<float, GameObject>(Time.timeSinceLevelLoad + t, (GameObject)obj));
		}

		// The components of this type on the scene's objects.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach(GameObject g in Engine.scene)
			{
				foreach(Component c in g.components)
				{
					if(c is T t)
					{
						found.Add(t);
					}
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Engine.Step here, while Unity runs Awake inside
			// AddComponent on an active object.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach(Component c in components)
			{
				if(c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			foreach(Component c in components)
			{
				if(c is T t)
				{
					found.Add(t);
				}
			}
			foreach(Transform child in transform.children)
			{
				child.gameObject.Collect(found);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute
	{
	}
}
