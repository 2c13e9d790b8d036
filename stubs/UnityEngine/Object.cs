// Plain stand-in for the Unity engine's objects: GameObjects, their components and transforms, and
// Instantiate. Only what the project's scripts, the example and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Builds GameObject hierarchies whose components and transforms find each other; Instantiate
	/// clones one through Copy, then remaps copied references.
	/// </summary>
	public class Object
	{
		public string name;

		// Clones a GameObject with its children and components, pointing references inside the
		// original's hierarchy at their clones, as Unity does.
		public static T Instantiate<T> (T original, Transform parent) where T : Object
		{
			Dictionary<Object, Object> clones = new Dictionary<Object, Object> ();
			// Unlike Unity, passing a component throws here, and the root clone keeps its name
			// without the "(Clone)" suffix.
			GameObject clone = Copy (original as GameObject, clones);
			foreach (KeyValuePair<Object, Object> pair in clones)
			{
				if (!(pair.Key is Component) || pair.Key is Transform)
					continue;

				for (Type type = pair.Key.GetType (); type != typeof (Component); type = type.BaseType)
				{
					// Every field is copied, private non-serialized ones too, whereas Unity copies
					// only serialized fields.
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue (pair.Key);
						Object target = value as Object;
						field.SetValue (pair.Value, target != null && clones.ContainsKey (target) ? clones [target] : value);
					}
				}
			}
			clone.transform.SetParent (parent);
			return clone as T;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> clones)
		{
			GameObject clone = new GameObject (original.name);
			clone.SetActive (original.activeSelf);
			clone.transform.localPosition = original.transform.localPosition;
			clones [original] = clone;
			clones [original.transform] = clone.transform;
			foreach (Component component in original.components)
			{
				Component copy = (Component) Activator.CreateInstance (component.GetType ());
				copy.gameObject = clone;
				clone.components.Add (copy);
				clones [component] = copy;
			}
			for (int i = 0; i < original.transform.childCount; i++)
			{
				Copy (original.transform.GetChild (i).gameObject, clones).transform.SetParent (clone.transform);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			EngineLoop.objects.Add (this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		// Fills null strings, lists, arrays and serializable classes as Unity's serializer does,
		// then runs Awake.
		public T AddComponent<T> () where T : Component
		{
			T component = (T) Activator.CreateInstance (typeof (T));
			component.gameObject = this;
			foreach (FieldInfo field in typeof (T).GetFields ())
			{
				Type type = field.FieldType;
				if (field.GetValue (component) != null || !type.IsArray && !type.IsDefined (typeof (SerializableAttribute), false))
					continue;

				field.SetValue (component, type == typeof (string) ? "" : type.IsArray ? Array.CreateInstance (type.GetElementType (), 0) : Activator.CreateInstance (type));
			}
			components.Add (component);
			MethodInfo awake = typeof (T).GetMethod ("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null)
			{
				awake.Invoke (component, null);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			// The Transform never enters this list, so GetComponent<Transform> gives null, unlike
			// Unity.
			foreach (Component component in components)
			{
				if (component is T)
					return (T) component;
			}
			return null;
		}

		public T GetComponentInChildren<T> (bool includeInactive) where T : Component
		{
			T found = includeInactive || activeInHierarchy ? GetComponent<T> () : null;
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> (includeInactive);
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () where T : Component
		{
			T found = null;
			for (Transform t = transform; found == null && t != null; t = t.parent)
			{
				found = t.GetComponent<T> ();
			}
			return found;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			EngineLoop.Start (routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform value)
		{
			if (parent != null)
			{
				parent.children.Remove (this);
			}
			// Local position stays unchanged, unlike Unity's SetParent, which keeps world position
			// by default.
			parent = value;
			if (value != null)
			{
				value.children.Add (this);
			}
		}
	}
}
