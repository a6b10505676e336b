// Stand-in for the Unity engine: GameObject, a named node with components, an active flag and a Transform.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;            // part of a prefab registered with Host.Prefab: never runs lifecycle
		internal bool m_DontDestroyOnLoad;
		internal bool m_Live;               // in the scene (not an asset, not destroyed)

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			SetName(name);
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Lifecycle.Register(this);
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

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (activeInHierarchy) Lifecycle.ActivateComponent(c);
			return c;
		}

		public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// This object and its descendants, depth first; inactive ones only with includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var result = new List<T>();
			foreach (GameObject go in m_Transform.Subtree())
				if (includeInactive || go.activeInHierarchy) result.AddRange(go.m_Components.OfType<T>());
			return result.ToArray();
		}

		// Calls the method of that name (any visibility) on every MonoBehaviour of this object, with value when it takes one.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				Type t = mb.GetType();
				MethodInfo m = Lifecycle.FindMethod(t, methodName, value != null) ?? Lifecycle.FindMethod(t, methodName, value == null);
				if (m != null) Lifecycle.Invoke(m, mb, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}

		// An active object by name, or by path ("Parent/Child").
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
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
				if (ok) return go;
			}
			return null;
		}
	}
}
