// Stand-in for the Unity engine: the things a coroutine may yield (WaitForSeconds in scaled time, WaitForEndOfFrame, Coroutine).
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// A running coroutine (see Coroutines.cs); yielding it waits until it ends.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool finished;
		internal object waitFor;        // the yielded value it waits on
		internal int waitFrame;         // frame in which it yielded
		internal double resumeAt;       // WaitForSeconds: Time.time to resume at
		internal Coroutine waiter;      // the coroutine waiting for this one to end
		internal Coroutine() { }
	}
}
