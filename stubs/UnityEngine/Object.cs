// Stand-in for the Unity engine (its 4.x API), not the engine: only the members that the game's
// scripts in src/ and the host in example/ call, written from those calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False when null or destroyed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>A deep copy at the root: the object, its children and its components' fields,
		/// with references inside the copied tree pointed at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here, and a component passed in throws an invalid
			// cast; Unity clones the component's whole object and returns the copied component.
			GameObject copy = Copy((GameObject)original, copies);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
				if (made is Component && !(made is Transform))
					foreach (FieldInfo f in Fields(made.GetType())) {
						Object value = f.GetValue(made) as Object, mapped;
						if (value != null && copies.TryGetValue(value, out mapped)) f.SetValue(made, mapped);
					}
			Engine.Awaken(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.active = original.active;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				var made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				copies[c] = made;
				// Every instance field declared below Component is copied, private and
				// unserialized ones too, whereas Unity copies only serialized fields into the
				// clone.
				foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(made, f.GetValue(c));
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copies).transform.SetParent(copy.transform);
			return copy;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { Engine.doomed.Add((GameObject)o); }

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Awaken(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Awaken(this);
			return c;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class MonoBehaviour : Component { }
}
