// Stand-in for the Unity engine, not the engine: the objects, components and hierarchy that the
// game's scripts call, written from those calls. Engine.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			return Engine.Build(((Prefab)original).build);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy((GameObject)obj);
		}

		/// <summary>
		/// The components of that type on active objects, in the order the objects were made.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					found.AddRange(go.components.FindAll(type.IsInstanceOfType));
				}
			}
			return found.ToArray();
		}
	}

	/// <summary>
	/// What Resources.Load hands out: Instantiate builds a fresh object from it each time.
	/// </summary>
	class Prefab : Object
	{
		public Func<GameObject> build;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return self; }
		}

		public bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Switching an object on or off switches its children in hierarchy with it.
		/// </summary>
		public void SetActive(bool value)
		{
			if (self == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy)
			{
				Engine.Switch(this, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, live, started;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine up to its first yield now and the rest as the frames go by.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Advance(new Engine.Routine { owner = this, steps = routine });
		}
	}

	/// <summary>
	/// World position, with children moving with their parent; no rotation maths.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		Transform up;

		public Vector3 position
		{
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles += new Vector3(x, y, z);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
