// Stand-in for the Unity engine: the scene registry and the lifecycle calls by method name (Awake, OnEnable, Start, Update, ..., OnDestroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Lifecycle
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();   // live objects, in creation order
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int s_Deferring;    // > 0 while a scene is built: Awake/OnEnable wait until it is done

		internal static void Register(GameObject go)
		{
			go.m_Live = true;
			s_Objects.Add(go);
		}

		internal static GameObject[] LiveObjects() { return s_Objects.ToArray(); }

		// Part of a prefab: out of the scene, no lifecycle.
		internal static void MakeAsset(GameObject root)
		{
			foreach (GameObject go in root.m_Transform.Subtree())
			{
				go.m_IsAsset = true;
				if (go.m_Live) { go.m_Live = false; s_Objects.Remove(go); }
			}
		}

		// --- methods by name ---

		// The most derived method of that name (any visibility) with no parameter, or with one when oneParameter.
		internal static MethodInfo FindMethod(Type type, string name, bool oneParameter)
		{
			var key = (type, name, oneParameter ? 1 : 0);
			if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == key.Item3);
			s_Methods[key] = found;
			return found;
		}

		// Calls a lifecycle method if the script has it; an exception is logged, like Unity, and the frame goes on.
		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, false);
			return m == null ? null : Invoke(m, mb, null);
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		// --- activation ---

		internal static void Activate(GameObject root)
		{
			if (s_Deferring > 0 || !root.m_Live) return;
			foreach (GameObject go in root.m_Transform.Subtree())
				foreach (Component c in go.m_Components.ToArray())
				{
					if (c is MonoBehaviour mb) ActivateBehaviour(mb);
					else if (c is Animator a && go.activeInHierarchy) a.Restart();
				}
		}

		internal static void ActivateComponent(Component c)
		{
			if (s_Deferring > 0 || !c.m_GameObject.m_Live) return;
			if (c is MonoBehaviour mb) ActivateBehaviour(mb);
			else if (c is Animator a) a.Restart();
		}

		static void ActivateBehaviour(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.m_GameObject.m_Live || !mb.m_GameObject.activeInHierarchy) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		// The subtree just became inactive: OnDisable, and its coroutines stop.
		internal static void Deactivate(GameObject root)
		{
			foreach (GameObject go in root.m_Transform.Subtree())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb)
					{
						Disable(mb);
						Coroutines.StopAll(mb);
					}
					else if (c is Animator a) a.m_Running = false;
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = false;
			Call(mb, "OnDisable");
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.m_GameObject.m_Live || mb.m_Destroyed) return;
			if (!mb.m_Enabled) Disable(mb);
			else if (s_Deferring == 0 && mb.m_GameObject.activeInHierarchy) ActivateBehaviour(mb);
		}

		// --- frame phases ---

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_Started && mb.m_GameObject.m_Live && mb.m_GameObject.activeInHierarchy; }

		// Start once, before the first Update, for every enabled script of an active object (also for those the Starts create).
		internal static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.m_Started || !mb.m_Awoken || !mb.m_Enabled || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) continue;
					mb.m_Started = true;
					any = true;
					if (Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
				}
			}
		}

		internal static void RunAll(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (Runs(mb)) Call(mb, method);
		}

		// One physics step: each body moves by its velocity.
		internal static void StepPhysics(float dt)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (c is Rigidbody rb) go.m_Transform.position += rb.velocity * dt;
					else if (c is Rigidbody2D rb2) go.m_Transform.position += (Vector3)(rb2.velocity * dt);
				}
			}
		}

		// Animators run on scaled time while their object is active and they are enabled.
		internal static void AdvanceAnimators(float dt)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is Animator a && a.enabled) a.Advance(dt);
		}

		// --- destroy ---

		internal static void QueueDestroy(Object obj) { s_PendingDestroy.Add(obj); }

		internal static void ProcessDestroys()
		{
			while (s_PendingDestroy.Count > 0)
			{
				Object[] batch = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object obj in batch) DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> subtree = go.m_Transform.Subtree();
				foreach (GameObject g in subtree)
					foreach (Component c in g.m_Components.ToArray())
						if (c is MonoBehaviour mb) EndBehaviour(mb);
				Transform p = go.m_Transform.m_Parent;
				if (p != null) p.m_Children.Remove(go.m_Transform);
				foreach (GameObject g in subtree)
				{
					foreach (Component c in g.m_Components) c.m_Destroyed = true;
					g.m_Destroyed = true;
					if (g.m_Live) { g.m_Live = false; s_Objects.Remove(g); }
				}
			}
			else
			{
				var comp = (Component)obj;
				if (comp is MonoBehaviour mb) EndBehaviour(mb);
				comp.m_GameObject.m_Components.Remove(comp);
				comp.m_Destroyed = true;
			}
		}

		static void EndBehaviour(MonoBehaviour mb)
		{
			if (mb.m_GameObject.m_Live)
			{
				Disable(mb);
				if (mb.m_Awoken) Call(mb, "OnDestroy");
			}
			Coroutines.StopAll(mb);
		}

		// Level load and Host.Reset: every root object (but the DontDestroyOnLoad ones, unless all) goes at once.
		internal static void DestroyScene(bool all)
		{
			foreach (GameObject go in LiveObjects())
				if (go.m_Transform.m_Parent == null && (all || !go.m_DontDestroyOnLoad)) DestroyNow(go);
			if (all)
			{
				foreach (GameObject go in s_Objects)   // made by an OnDestroy just now: dropped without callbacks
				{
					foreach (Component c in go.m_Components) c.m_Destroyed = true;
					go.m_Destroyed = true;
					go.m_Live = false;
				}
				s_PendingDestroy.Clear();
				s_Objects.Clear();
				Coroutines.Clear();
			}
		}

		// Runs a scene build with Awake/OnEnable held back until it returns, then wakes every active object.
		internal static void Build(Action build)
		{
			s_Deferring++;
			try { build(); }
			finally { s_Deferring--; }
			if (s_Deferring == 0)
				foreach (GameObject go in LiveObjects())
					if (go.m_Transform.m_Parent == null) Activate(go);
		}
	}
}
