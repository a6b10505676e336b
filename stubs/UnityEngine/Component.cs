// Stand-in for the Unity engine: Component and Behaviour (a component on a GameObject; Behaviour adds enabled).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }

		internal override string GetName() { return m_GameObject.GetName(); }
		internal override void SetName(string value) { m_GameObject.SetName(value); }

		// The Unity 4 shortcuts the scripts use.
		public Rigidbody rigidbody { get { return m_GameObject.GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return m_GameObject.GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName, null); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		// On a MonoBehaviour of an active object, true runs OnEnable and false runs OnDisable; a disabled one gets no Update.
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb) Lifecycle.EnabledChanged(mb);
			}
		}
	}
}
