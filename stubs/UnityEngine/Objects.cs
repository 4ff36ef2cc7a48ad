// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and the
// transform hierarchy. The loop that drives them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object equals null and tests false.
		static bool dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return dead(a) ? dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal virtual Object Copy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Player.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			// Here the target's root is kept, so a child brings its whole tree along. Unity keeps
			// only root objects and warns for a child.
			go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here; Unity applies it to the clone.
			return Player.Instantiate((GameObject)original, position);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Player.Live())
			{
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Player.Register(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// SetActive only sets the flag here and sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T found) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			foreach (RequireComponent need in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Exists(need.type.IsInstanceOfType)) Attach((Component)Activator.CreateInstance(need.type));
			}
			Player.AwakeNew(this);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			if (!Player.Send(this, methodName, new object[0]) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, object value)
		{
			if (!Player.Send(this, methodName, new object[] { value }))
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		// A name with "/" is a path: the first part anywhere in the scene, the rest below it.
		public static GameObject Find(string name)
		{
			string[] path = name.Split(new[] { '/' }, 2);
			foreach (GameObject go in Player.Live())
			{
				if (go.name != path[0]) continue;
				if (path.Length == 1) return go;
				Transform child = go.transform.Find(path[1]);
				if (child != null && child.gameObject.activeInHierarchy) return child.gameObject;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Player.Live())
			{
				if (go.tag == tag) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }

		/// <summary>
		/// Here it returns nothing and takes only an IEnumerator. Unity's StartCoroutine returns a
		/// Coroutine that can be yielded or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// No rotation enters the hierarchy: a child's position follows its parent's position and scale.
	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 d = value - _parent.position, s = _parent.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		// As in Unity, a new parent keeps the world position.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 keep = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = keep;
			}
		}

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
	}
}
