// Stand-in for the Unity engine: Animator without animation assets; the scene stand-in gives each Animator the states it reaches.
//
// Scene API (stand-in only):
//   AddTimedState(string state, float seconds)
//       the state is reached `seconds` of game time after the Animator's object becomes active.
//   AddBoolState(string parameter, bool value, string state, float seconds)
//       the state is reached `seconds` after SetBool(parameter, value); setting the other value takes it back.
// The current state is the one reached last ("Entry" before any). Its clock runs with scaled time while the object
// is active and the Animator enabled, and starts again (states and parameters too) each time the object is activated.
// Example: AddTimedState("OnCompleteAnimation", 2f); AddBoolState("Fever", false, "Complete", 1f).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string m_Name;
		internal AnimatorStateInfo(string name) { m_Name = name; }

		public bool IsName(string name) { return name == m_Name; }
	}

	public sealed class Animator : Behaviour
	{
		class Rule
		{
			public string state, parameter;
			public bool value;
			public float seconds;
			public float reachedAt = -1f;   // clock time it is (or will be) reached; -1: not
		}

		readonly List<Rule> m_Rules = new List<Rule>();
		[System.NonSerialized] float m_Clock;
		[System.NonSerialized] internal bool m_Running;   // its object is active (a copy made by Instantiate starts afresh)

		public void AddTimedState(string state, float seconds) { m_Rules.Add(new Rule { state = state, seconds = seconds, reachedAt = seconds }); }

		public void AddBoolState(string parameter, bool value, string state, float seconds)
		{
			m_Rules.Add(new Rule { state = state, parameter = parameter, value = value, seconds = seconds });
		}

		public void SetBool(string name, bool value)
		{
			foreach (Rule r in m_Rules)
				if (r.parameter == name) r.reachedAt = r.value == value ? m_Clock + r.seconds : -1f;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			string state = "Entry";
			float latest = -1f;
			foreach (Rule r in m_Rules)
				if (r.reachedAt >= 0f && r.reachedAt <= m_Clock + 1e-4f && r.reachedAt >= latest) { latest = r.reachedAt; state = r.state; }
			return new AnimatorStateInfo(state);
		}

		// Its object became active: the clock, the states and the parameters start again.
		internal void Restart()
		{
			if (m_Running) return;
			m_Running = true;
			m_Clock = 0f;
			foreach (Rule r in m_Rules) r.reachedAt = r.parameter == null ? r.seconds : -1f;
		}

		internal void Advance(float deltaTime) { m_Clock += deltaTime; }
	}
}
