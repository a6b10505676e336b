// Stand-in for the Unity engine: MonoBehaviour, the base of the scripts (lifecycle state and coroutines; the lifecycle itself is in Lifecycle.cs).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_OnEnableCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		// The named method (any visibility) with no parameter or with one, given value.
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Lifecycle.FindMethod(GetType(), methodName, value != null);
			return Coroutines.Start(this, (IEnumerator)m.Invoke(this, value != null ? new[] { value } : null));
		}

		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => c.routine == routine); }
	}
}
