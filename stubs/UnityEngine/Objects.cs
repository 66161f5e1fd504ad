// Plain stand-in for the Unity engine API: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>A destroyed object is false and equal to null, as in the engine.</summary>
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>Clones the whole object with its children and components into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast means a component passed here throws, while Unity accepts a component,
			// clones its whole object and returns the matching component of the clone.
			GameObject clone = GameObject.Clone((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>Takes effect at the end of the frame, or after the delay.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal bool activeSelf = true;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			// The transform is not added to the components list, so GetComponent<Transform>()
			// gives null in this stub, while Unity returns the object's transform.
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

		/// <summary>The object's own components of that type, then its descendants'.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			// Inactive descendants are searched too, while Unity's GetComponentsInChildren<T>()
			// with no argument skips inactive objects.
			IEnumerable<T> found = components.Where(c => !c.destroyed).OfType<T>();
			foreach (Transform child in transform.children)
			{
				found = found.Concat(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Calls the named method, with or without the value, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				Engine.Call(behaviour, methodName, value);
			}
		}

		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		/// <summary>The first active object of the scene with that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			clone.transform.Attach(parent, original.transform);
			foreach (Component component in original.components)
			{
				Component copy = component.Clone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (Transform child in original.transform.children)
			{
				Clone(child.gameObject, clone.transform);
			}
			return clone;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ToList().ForEach(c => c.gameObject.MarkDestroyed());
			transform.parent?.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public AudioSource audio { get { return gameObject.audio; } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		/// <summary>Runs the routine up to its first yield now, and the rest on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
			return new Coroutine();
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		private Vector3 localPosition;

		private Transform mParent;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = Vector3.one;

		public Quaternion rotation { get; set; } = Quaternion.identity;

		/// <summary>The world position: the parent's plus this object's offset from it.</summary>
		public Vector3 position
		{
			// The world position here only adds the parents' offsets, while Unity also applies the
			// parents' rotation and scale; rotation likewise stays local here, while Unity's
			// rotation is the world rotation.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				mParent?.children.Remove(this);
				mParent = value;
				mParent?.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		internal void Attach(Transform parent, Transform original)
		{
			mParent = parent;
			parent?.children.Add(this);
			localPosition = original.localPosition;
			localScale = original.localScale;
			rotation = original.rotation;
		}
	}
}
