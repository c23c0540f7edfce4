// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
// Only the members that the game's scripts use, working the way Unity does where the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// As in Unity, a destroyed object equals null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return (aNull || bNull) ? (aNull && bNull) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// Keeps the whole object, from its root, across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
			{
				T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// A prefab gives a fresh, active copy whose Awake has run.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Engine.Build(((GameObject)(Object)original).prefab);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			((GameObject)(Object)copy).transform.position = position;
			return copy;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool active = true;

		internal bool kept;

		internal Func<GameObject> prefab;

		private Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			this._transform = this.AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// A prefab: not in any scene, it builds a fresh copy each time it is instantiated.
		/// </summary>
		internal GameObject(string name, Func<GameObject> prefab)
		{
			this.name = name;
			this.prefab = prefab;
		}

		public Transform transform
		{
			get { return this._transform; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Sends OnEnable (Awake first, if it never ran) or OnDisable to the behaviours whose state changes.
		/// </summary>
		public void SetActive(bool value)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			Engine.Collect(this.transform, behaviours, true);
			List<bool> was = behaviours.ConvertAll(b => b.gameObject.activeInHierarchy);
			this.active = value;
			for (int i = 0; i < behaviours.Count; i++)
			{
				if (behaviours[i].gameObject.activeInHierarchy != was[i])
				{
					Engine.Toggle(behaviours[i], !was[i]);
				}
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public T GetComponent<T>()
		{
			foreach (Component component in this.components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Active objects only, this one included.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Engine.Collect(this.transform, found, false);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			component.name = this.name;
			this.components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.Attach(component as MonoBehaviour);
			}
			return component;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return this.owner; }
		}

		public Transform transform
		{
			get { return this.owner.transform; }
		}

		public T GetComponent<T>()
		{
			return this.owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.owner.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Awake, OnEnable, Start, Update, OnDisable, OnDestroy, OnMouse* and OnApplication* are sent by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// Positions add up along the parents; scale and rotation don't enter world positions.
	/// </summary>
	public class Transform : Component
	{
		private Transform _parent;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return this._parent; }
			set
			{
				Vector3 world = this.position;
				if (this._parent != null)
				{
					this._parent.children.Remove(this);
				}
				this._parent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				this.position = world;
			}
		}

		public Vector3 position
		{
			get { return (this._parent == null) ? this.localPosition : (this._parent.position + this.localPosition); }
			set { this.localPosition = (this._parent == null) ? value : (value - this._parent.position); }
		}

		public Transform root
		{
			get { return (this._parent == null) ? this : this._parent.root; }
		}

		/// <summary>
		/// Direct children only.
		/// </summary>
		public Transform FindChild(string name)
		{
			return this.children.Find(child => child.name == name);
		}
	}
}
