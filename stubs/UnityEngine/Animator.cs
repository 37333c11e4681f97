// Stand-in for Unity's Animator: named states that the host declares (the first is where it starts),
// transitions on parameters or when a state ends, animation events sent by name, and state info.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;
		/// <summary>
		/// Matches only the bare state name; Unity's IsName also accepts the layer-qualified path.
		/// </summary>
		public bool IsName(string name) => state == name;
	}

	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public class Animator : Behaviour
	{
		class Link { public string from, to, parameter; public int value; }

		Dictionary<string, float> lengths = new Dictionary<string, float>();
		List<Link> transitions = new List<Link>();
		List<(string state, float time, string method)> events = new List<(string, float, string)>();
		Dictionary<string, int> parameters = new Dictionary<string, int>();
		HashSet<string> triggers = new HashSet<string>();
		string state;
		float time;
		public AnimatorUpdateMode updateMode;

		internal override void OnClone()
		{
			parameters = new Dictionary<string, int>(parameters);
			triggers = new HashSet<string>(triggers);
		}

		// Host side: the controller.
		public Animator State(string name, float length = 1f)
		{
			lengths[name] = length;
			state ??= name;
			return this;
		}

		// From "*" is any state; no parameter means when the state ends; a set trigger or a bool true is met by 1.
		public Animator Transition(string from, string to, string parameter = null, int value = 1)
		{
			transitions.Add(new Link { from = from, to = to, parameter = parameter, value = value });
			return this;
		}

		public Animator Event(string state, float normalizedTime, string method)
		{
			events.Add((state, normalizedTime, method));
			return this;
		}

		float Length => lengths.TryGetValue(state ?? "", out float l) ? l : 1f;

		/// <summary>
		/// The layer argument is ignored; this stub has a single layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
			new AnimatorStateInfo { state = state, normalizedTime = time / Length };

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
		{
			state = stateName;
			time = normalizedTime * Length;
		}

		public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetTrigger(string name) => triggers.Add(name);

		internal void Step()
		{
			float before = time / Length;
			time += updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
			float after = time / Length;
			foreach (var e in events.Where(e => e.state == state && e.time > before && e.time <= after).ToList())
				Engine.SendMessage(gameObject, e.method);
			var t = transitions.FirstOrDefault(t => (t.from == state || (t.from == "*" && t.to != state)) &&
				(t.parameter == null ? after >= 1f : triggers.Contains(t.parameter) || parameters.TryGetValue(t.parameter, out int v) && v == t.value));
			if (t == null) return;
			if (t.parameter != null) triggers.Remove(t.parameter);
			state = t.to;
			time = 0;
		}
	}
}
