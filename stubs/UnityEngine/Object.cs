// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object (names, destroyed == null, Instantiate, Destroy, Find).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public string name
		{
			get { CheckAlive(); return GetName(); }
			set { CheckAlive(); SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value ?? ""; }

		void CheckAlive()
		{
			if (m_Destroyed)
				throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other)
		{
			if (other == null) return IsNull(this);
			return other is Object o && this == o;
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		// Clones the whole hierarchy of a GameObject or a Component (see Cloner).
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

		// Destroyed at the end of the frame (Host.Frame), with OnDisable and OnDestroy.
		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			Lifecycle.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(GameObject target) { target.transform.root.gameObject.m_DontDestroyOnLoad = true; }

		// The first component of that type on an active object (disabled components count).
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in Lifecycle.LiveObjects())
				if (go.activeInHierarchy) found.AddRange(go.m_Components.OfType<T>());
			return found.ToArray();
		}
	}
}
