// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform and MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if (o)
				Engine.toDestroy.Add(o);
		}

		/// <summary>
		/// Throws for anything but a GameObject, where Unity clones components too; the rotation is
		/// ignored, and Awake is sent to every clone's MonoBehaviours even on inactive objects,
		/// which Unity skips.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject) original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			foreach (GameObject go in clone.Collect(new List<GameObject>()))
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour)
						Engine.Awake((MonoBehaviour) c);
			return clone;
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			inScene = true;
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : inScene); }
		}

		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T) Add(new T());
		}

		public Component AddComponent(string typeName)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == typeName && t.IsSubclassOf(typeof(Component)));
			return Add((Component) Activator.CreateInstance(type));
		}

		Component Add(Component c)
		{
			c.go = this;
			components.Add(c);
			// Awake is sent even when the object is inactive, where Unity waits until the object
			// is activated.
			if (c is MonoBehaviour)
				Engine.Awake((MonoBehaviour) c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string typeName)
		{
			return components.FirstOrDefault(c => c.GetType().Name == typeName);
		}

		// Finds an active object by name, or by a path of names ending in it ("a/b").
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				Transform t = go.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.name == names[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0)
					return go;
			}
			return null;
		}

		// This object, then its children, depth first.
		public List<GameObject> Collect(List<GameObject> all)
		{
			all.Add(this);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Collect(all);
			return all;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.active = active;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components)
				clone.components.Add(c.CloneTo(clone));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed();
		}

		internal override void DestroyNow()
		{
			MarkDestroyed();
			transform.parent = null;
			Engine.roots.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Collider collider { get { return go.GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(string typeName)
		{
			return go.GetComponent(typeName);
		}

		internal Component CloneTo(GameObject clone)
		{
			Component c = (Component) MemberwiseClone();
			c.go = clone;
			if (c is MonoBehaviour)
				((MonoBehaviour) c).started = false;
			return c;
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				else
					Engine.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				else if (gameObject.inScene && !gameObject.destroyed)
					Engine.roots.Add(gameObject);
				position = world;
			}
		}

		public Vector3 position
		{
			// Adds only the parent's world position, ignoring its rotation and scale, which Unity
			// applies to localPosition.
			get { return parentTransform != null ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform != null ? value - parentTransform.position : value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Finds a child by name or path, active or not.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles += new Vector3(x, y, z);
		}
	}
}
