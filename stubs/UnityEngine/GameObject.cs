// Stand-in for the Unity engine: GameObject, a named node with components, an active flag and a Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;            // part of a prefab registered with Host.Prefab: never runs lifecycle
		internal bool m_DontDestroyOnLoad;
		internal bool m_Live;               // in the scene (not an asset, not destroyed)

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			SetName(name);
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Lifecycle.Register(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				return p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		// Activating runs Awake (once) and OnEnable in the subtree that becomes active; deactivating runs OnDisable and stops its coroutines.
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			bool after = activeInHierarchy;
			if (!before && after) Lifecycle.Activate(this);
			else if (before && !after) Lifecycle.Deactivate(this);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return m_Transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (activeInHierarchy) Lifecycle.ActivateComponent(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(string type) { return m_Components.FirstOrDefault(c => c.GetType().Name == type); }

		public Component[] GetComponents(Type type) { return m_Components.Where(type.IsInstanceOfType).ToArray(); }

		public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		// This object and its descendants, depth first; inactive ones only with includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var result = new List<T>();
			foreach (GameObject go in m_Transform.Subtree())
				if (includeInactive || go.activeInHierarchy) result.AddRange(go.m_Components.OfType<T>());
			return result.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
				if (t.m_GameObject.activeInHierarchy)
					foreach (Component c in t.m_GameObject.m_Components)
						if (c is T found) return found;
			return default(T);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		// Calls the method of that name (any visibility) on every MonoBehaviour of this object.
		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }

		// An active object by name, or by path ("Parent/Child", "/Root/Child").
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Lifecycle.LiveObjects())
			{
				if (!go.activeInHierarchy || go.GetName() != parts[parts.Length - 1]) continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.m_Parent;
					ok = t != null && t.m_GameObject.GetName() == parts[i];
				}
				if (ok && (!rooted || t.m_Parent == null)) return go;
			}
			return null;
		}
	}
}
