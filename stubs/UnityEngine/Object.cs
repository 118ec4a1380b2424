// Stand-in for the Unity engine API (namespace UnityEngine): Object, GameObject, Component,
// Behaviour and MonoBehaviour, with Unity's lifetime rules (a destroyed object equals null).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		[NonSerialized] internal readonly int id = ++lastId;
		[NonSerialized] internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return id;
		}

		/// <summary>
		/// Gives the name alone here, whereas Unity's ToString adds the object's type in
		/// parentheses after the name.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component c)
				return Engine.Clone(c.gameObject).components[c.gameObject.components.IndexOf(c)];
			// Any Object that is neither a component nor a GameObject fails this cast in this
			// stub, while Unity's Instantiate also clones other objects such as materials.
			return Engine.Clone((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.DestroyLater(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj)) Engine.DestroyNow(obj);
		}

		/// <summary>The active components of the type in the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go) go.transform.Root().gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset;
		[NonSerialized] internal bool persistent;
		[NonSerialized] internal int bornFrame;
		bool active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			Attach(new Transform());
			if (register) Engine.Register(this);
		}

		/// <summary>As in Unity, a destroyed object throws when it is used.</summary>
		internal void Alive()
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
		}

		public Transform transform
		{
			get
			{
				Alive();
				return (Transform)components[0];
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = ((Transform)components[0]).parentTransform;
				return active && (parent == null || parent.owner.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			Alive();
			// Only the flag changes here, and no OnEnable or OnDisable runs on the object's
			// behaviours, unlike Unity.
			active = value;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			Alive();
			T c = new T();
			Attach(c);
			Engine.Added(this, c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			Alive();
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public Component GetComponent(string type)
		{
			Alive();
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		internal IEnumerable<T> GetComponents<T>() where T : Component
		{
			foreach (Component c in components.ToArray())
				if (c is T t) yield return t;
		}

		public void SendMessage(string methodName)
		{
			Alive();
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				received |= Engine.Call(b, methodName);
			if (!received) Engine.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject
		{
			get
			{
				if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
				return owner;
			}
		}

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }

		public AudioSource audio { get { return owner.audio; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public Camera camera { get { return owner.camera; } }

		/// <summary>Called on a clone after its fields were copied, for state that must not be shared.</summary>
		internal virtual void Cloned()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
