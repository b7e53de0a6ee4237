// Stand-in for the engine (Unity): animation components that keep which clip plays and its time,
// advanced by the player loop; nothing is posed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }

		public bool enabled { get; set; }

		public float weight { get; set; }

		public float time { get; set; }

		public float speed { get; set; } = 1f;

		public float length { get { return clip.length; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		private readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }

		// The default clip has a state of its own name.
		private Dictionary<string, AnimationState> states
		{
			get
			{
				if (clip != null && !mStates.ContainsKey(clip.name))
				{
					mStates[clip.name] = new AnimationState { clip = clip };
				}
				return mStates;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values) if (s.enabled) return true;
				return false;
			}
		}

		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		// There are no layers here: either mode stops the other clips.
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state;
			if (!states.TryGetValue(animation, out state)) return false;
			foreach (AnimationState s in mStates.Values) s.enabled = false;
			state.enabled = true;
			state.weight = 1f;
			state.time = 0f;
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		// Sampling poses the objects; nothing here is posed.
		public void Sample() { }

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		// The player loop's step: a clip stops at its end (nothing here sets a looping wrap mode).
		internal void advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += deltaTime * s.speed;
				if (s.time >= s.length)
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public sealed class ParticleSystem : Component
	{
		public float emissionRate { get; set; } = 10f;
	}
}
