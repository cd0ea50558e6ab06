// Plain stand-in of the Unity engine: legacy Animation and the Animator, as clips, states and
// transitions that the host sets up, with Unity's meaning for the members that the scripts call.
// Nothing is drawn. Not Unity itself.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
		internal float time;
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> clips = new List<AnimationState>();
		AnimationState current;

		/// <summary>The host's side: a clip of that name and length; the first one is the default.</summary>
		public void AddClip(string name, float length) => clips.Add(new AnimationState { name = name, length = length });

		public AnimationState this[string name] => clips.Find(c => c.name == name);

		public bool Play() => Play(clips[0].name);

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			current = state;
			current.time = 0;
			return true;
		}

		public bool isPlaying => current != null && current.time < current.length;

		/// <summary>The host's side: the name of the clip played last.</summary>
		public string clipName => current?.name;

		internal void Advance(float seconds)
		{
			if (current != null)
				current.time += seconds * current.speed;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public bool IsName(string name) => this.name == name;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
		readonly List<(string from, string to, string parameter, int value)> transitions = new List<(string, string, string, int)>();
		string state;
		float time;

		/// <summary>The host's side: a state of that length; the first one is the entry state.</summary>
		public void AddState(string name, float length)
		{
			lengths[name] = length;
			state = state ?? name;
		}

		/// <summary>The host's side: from one state to another when the int parameter equals the value, or, with no parameter, when the state's length has run.</summary>
		public void AddTransition(string from, string to, string parameter = null, int value = 0) => transitions.Add((from, to, parameter, value));

		public void SetInteger(string name, int value) => integers[name] = value;

		public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };

		/// <summary>A disabled Animator stands still.</summary>
		internal void Advance(float seconds)
		{
			if (!enabled || state == null)
				return;
			time += seconds;
			foreach ((string from, string to, string parameter, int value) in transitions)
				if (from == state && (parameter == null ? time >= lengths[state] : GetInteger(parameter) == value))
				{
					state = to;
					time = 0;
					return;
				}
		}
	}
}
