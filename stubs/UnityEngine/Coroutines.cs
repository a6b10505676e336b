// Stand-in for the Unity engine: the coroutine scheduler run by Host.Frame (after Update, and at the end of the frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every running coroutine in one list; Start steps a routine to its first yield, then
	/// each frame RunAfterUpdate and RunEndOfFrame step those whose yield is due, and a finished
	/// child coroutine resumes its waiter at once through Finish.
	/// </summary>
	internal static class Coroutines
	{
		static readonly List<Coroutine> s_Running = new List<Coroutine>();

		// Runs the routine at once up to its first yield, like Unity.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.m_Destroyed || !owner.m_GameObject.m_Live || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.m_GameObject.GetName() + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			s_Running.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (c.owner == (object)owner && match(c)) Finish(c, false);
		}

		internal static void StopAll(MonoBehaviour owner) { Stop(owner, c => true); }

		internal static void Clear() { s_Running.Clear(); }

		static void Finish(Coroutine c, bool resumeWaiter)
		{
			c.finished = true;
			s_Running.Remove(c);
			Coroutine w = c.waiter;
			c.waiter = null;
			if (resumeWaiter && w != null && !w.finished)
			{
				w.waitFor = null;
				Step(w);
			}
		}

		static void Step(Coroutine c)
		{
			while (!c.finished)
			{
				bool more;
				try { more = c.routine.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(c, false);
					return;
				}
				if (!more) { Finish(c, true); return; }

				object y = c.routine.Current;
				c.waitFrame = Time.frameCount;
				if (y is IEnumerator nested && !(y is Coroutine))
					y = Start(c.owner, nested);
				if (y is Coroutine child)
				{
					if (child.finished) continue;
					child.waiter = c;
					c.waitFor = child;
					return;
				}
				if (y is WaitForSeconds w) c.resumeAt = Time.s_Time + w.m_Seconds;
				c.waitFor = y;
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.waitFrame >= Time.frameCount) return false;
			switch (c.waitFor)
			{
				case Coroutine _: return false;
				case WaitForEndOfFrame _: return false;
				case WaitForSeconds _: return Time.s_Time >= c.resumeAt - 1e-6;
				case WWW www: return www.isDone;
				default: return true;
			}
		}

		// After Update: those waiting on null, a frame, seconds or a WWW.
		internal static void RunAfterUpdate()
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (!c.finished && Ready(c)) Step(c);
		}

		internal static void RunEndOfFrame()
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (!c.finished && c.waitFor is WaitForEndOfFrame) Step(c);
		}
	}
}
