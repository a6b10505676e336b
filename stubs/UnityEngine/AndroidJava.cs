// Stand-in for the Unity engine: AndroidJavaObject and AndroidJavaClass; a class's calls go to the stand-in registered for its Java class name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A stand-in for a Java object overrides the calls it answers; the others print and return the default.
	public class AndroidJavaObject : IDisposable
	{
		protected AndroidJavaObject() { }

		public virtual void Call(string methodName, params object[] args) { Missing(methodName); }
		public virtual T Call<T>(string methodName, params object[] args) { Missing(methodName); return default(T); }
		public virtual T CallStatic<T>(string methodName, params object[] args) { Missing(methodName); return default(T); }

		void Missing(string methodName) { Console.WriteLine("AndroidJavaObject: no stand-in answers " + GetType().Name + "." + methodName); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, AndroidJavaObject> s_Registry = new Dictionary<string, AndroidJavaObject>();
		readonly string m_ClassName;
		readonly AndroidJavaObject m_Target;

		// Stand-in only: every AndroidJavaClass(className) made afterwards forwards its calls to target.
		public static void Register(string className, AndroidJavaObject target) { s_Registry[className] = target; }

		public AndroidJavaClass(string className)
		{
			m_ClassName = className;
			s_Registry.TryGetValue(className, out m_Target);
		}

		public override void Call(string methodName, params object[] args)
		{
			if (m_Target != null) m_Target.Call(methodName, args);
			else NotRegistered(methodName);
		}

		public override T Call<T>(string methodName, params object[] args)
		{
			if (m_Target != null) return m_Target.Call<T>(methodName, args);
			NotRegistered(methodName);
			return default(T);
		}

		public override T CallStatic<T>(string methodName, params object[] args)
		{
			if (m_Target != null) return m_Target.CallStatic<T>(methodName, args);
			NotRegistered(methodName);
			return default(T);
		}

		void NotRegistered(string methodName) { Console.WriteLine("AndroidJavaClass: no stand-in registered for " + m_ClassName + " (" + methodName + ")"); }
	}
}
