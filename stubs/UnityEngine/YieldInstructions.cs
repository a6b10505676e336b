// Stand-in for the Unity engine: the things a coroutine may yield (WaitForSeconds in scaled time, WaitForEndOfFrame, Coroutine).
using System.Collections;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	// A running coroutine (see Coroutines.cs); yielding it waits until it ends.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool finished;
		internal object waitFor;        // the yielded value it waits on
		internal int waitFrame;         // frame in which it yielded
		internal double resumeAt;       // WaitForSeconds: Time.time to resume at
		internal Coroutine waiter;      // the coroutine waiting for this one to end
	}
}
