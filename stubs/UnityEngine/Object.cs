// A stand-in for the Unity engine: objects, game objects, components and the list of live objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None, HideInHierarchy, HideInInspector, DontSave, NotEditable, HideAndDontSave }

	public class Object
	{
		internal bool destroyed;
		public HideFlags hideFlags;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name, unlike Unity, whose ToString adds the type in parentheses after the
		/// name.
		/// </summary>
		public override string ToString() { return name; }

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Only components on game objects in the live list are searched, so asking for GameObject
		/// itself finds nothing here, unlike Unity, which returns the active game objects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in GameObject.live)
				foreach (Component component in gameObject.components)
					if (type.IsInstanceOfType(component)) found.Add(component);
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.Root().kept = true;
		}

		public static Object Instantiate(Object original)
		{
			// Only a game object can be copied here, and a component gives an
			// InvalidCastException, unlike Unity, which clones the component's whole game object
			// and returns the copy of that component.
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = GameObject.Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SendToAll("Awake");
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal static GameObject constructing;
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool isLive)
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			if (isLive) live.Add(this);
		}

		Component Attach(Type type)
		{
			constructing = this;
			Component component = (Component)Activator.CreateInstance(type, true);
			constructing = null;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Attach(typeof(T));
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component)) return component;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
				if (component is T) found.Add((T)component);
			foreach (Transform child in transform)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// Matches the whole name only, unlike Unity, where a name containing slashes is read as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in live)
				if (gameObject.name == name) return gameObject;
			return null;
		}

		internal GameObject Root()
		{
			Transform root = transform;
			while (root.parent != null) root = root.parent;
			return root.gameObject;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
			{
				if (component is Transform) continue;
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal void SendToAll(string message)
		{
			foreach (Component component in components.ToArray()) Engine.Send(component, message);
			foreach (Transform child in transform) child.gameObject.SendToAll(message);
		}

		internal void Destroy()
		{
			destroyed = true;
			foreach (Component component in components) component.destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Component() { gameObject = GameObject.constructing; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal int guiDepth;

		internal override Component Clone()
		{
			MonoBehaviour clone = (MonoBehaviour)base.Clone();
			clone.started = false;
			return clone;
		}
	}
}
