// Stand-in for the Unity engine: AndroidJavaObject and AndroidJavaClass; a class's calls go to the stand-in registered for its Java class name.
using System.Collections.Generic;

namespace UnityEngine
{
	// A stand-in for a Java object overrides the calls it answers.
	public class AndroidJavaObject
	{
		public virtual void Call(string methodName, params object[] args) { }
		public virtual T CallStatic<T>(string methodName, params object[] args) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, AndroidJavaObject> s_Registry = new Dictionary<string, AndroidJavaObject>();
		readonly AndroidJavaObject m_Target;

		// Stand-in only: every AndroidJavaClass(className) made afterwards forwards its calls to target.
		public static void Register(string className, AndroidJavaObject target) { s_Registry[className] = target; }

		public AndroidJavaClass(string className) { m_Target = s_Registry[className]; }

		public override T CallStatic<T>(string methodName, params object[] args) { return m_Target.CallStatic<T>(methodName, args); }
	}
}
