// Stand-in for the Unity engine: Transform (parent and children, local and world position and scale; no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		// Like Unity: the world position and scale stay; moving under an inactive parent runs OnDisable, out of it OnEnable.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (value == m_Parent) return;
				Vector3 worldPos = position, worldScale = lossyScale;
				bool wasActive = m_GameObject.activeInHierarchy;
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
					if (value.m_GameObject.m_IsAsset && !m_GameObject.m_IsAsset) Lifecycle.MakeAsset(m_GameObject);
				}
				position = worldPos;
				if (m_Parent != null) localScale = Divide(worldScale, m_Parent.lossyScale);
				bool isActive = m_GameObject.activeInHierarchy;
				if (!wasActive && isActive) Lifecycle.Activate(m_GameObject);
				else if (wasActive && !isActive) Lifecycle.Deactivate(m_GameObject);
			}
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

		public Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }

		// World position: the parents' positions and scales applied to localPosition.
		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, localPosition); }
			set { localPosition = m_Parent == null ? value : Divide(value - m_Parent.position, m_Parent.lossyScale); }
		}

		static Vector3 Divide(Vector3 v, Vector3 by) { return new Vector3(v.x / by.x, v.y / by.y, v.z / by.z); }

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index) { return m_Children[index]; }

		// A child by name or by path ("Container/Label"), inactive ones included.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.m_GameObject.GetName() == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return new List<Transform>(m_Children).GetEnumerator(); }

		// This object and all its descendants, parents first.
		internal List<GameObject> Subtree()
		{
			var list = new List<GameObject>();
			AddSubtree(list);
			return list;
		}

		void AddSubtree(List<GameObject> list)
		{
			list.Add(m_GameObject);
			foreach (Transform c in m_Children) c.AddSubtree(list);
		}
	}
}
