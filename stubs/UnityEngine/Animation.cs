// Stand-in for Unity's legacy Animation: named clips that the host adds, with a length, a wrap
// mode and events. Nothing moves; a playing state's time grows by deltaTime x speed, and an event
// sends its function name to the object when the time passes it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once,
		Loop
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public float length;
		public WrapMode wrapMode = WrapMode.Once;

		public void AddEvent(AnimationEvent animationEvent)
		{
			events.Add(animationEvent);
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;

		public string name;
		public float time;
		public float speed = 1f;

		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> states = new List<AnimationState>();

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.clip = clip;
			state.name = newName;
			states.Add(state);
		}

		public AnimationState this[string name]
		{
			get
			{
				for (int i = 0; i < states.Count; i++)
				{
					if (states[i].name == name)
					{
						return states[i];
					}
				}
				return null;
			}
		}

		public bool isPlaying
		{
			get
			{
				for (int i = 0; i < states.Count; i++)
				{
					if (states[i].playing)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.playing;
		}

		/// <summary>
		/// Stops the other clips; a clip that is already playing goes on from where it is.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			for (int i = 0; i < states.Count; i++)
			{
				if (states[i] != state)
				{
					Stop(states[i]);
				}
			}
			state.playing = true;
			return true;
		}

		public void Stop()
		{
			for (int i = 0; i < states.Count; i++)
			{
				Stop(states[i]);
			}
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				Stop(state);
			}
		}

		public void Rewind()
		{
			for (int i = 0; i < states.Count; i++)
			{
				states[i].time = 0f;
			}
		}

		private static void Stop(AnimationState state)
		{
			state.playing = false;
			state.time = 0f;
		}

		/// <summary>
		/// A Once clip stops and rewinds at its end; a Loop clip wraps. The events passed are sent
		/// after the clip's time is updated.
		/// </summary>
		internal void Advance(float deltaTime)
		{
			List<string> passed = new List<string>();
			AnimationState[] list = states.ToArray();
			for (int i = 0; i < list.Length; i++)
			{
				AnimationState state = list[i];
				if (!state.playing || state.speed <= 0f)
				{
					continue;
				}
				float from = state.time;
				float to = from + deltaTime * state.speed;
				float length = state.clip.length;
				if (state.clip.wrapMode == WrapMode.Loop && length > 0f)
				{
					while (to >= length)
					{
						Passed(state.clip, from, length, passed);
						from = 0f;
						to -= length;
					}
					Passed(state.clip, from, to, passed);
					state.time = to;
				}
				else if (to >= length)
				{
					Passed(state.clip, from, length, passed);
					Stop(state);
				}
				else
				{
					Passed(state.clip, from, to, passed);
					state.time = to;
				}
			}
			for (int i = 0; i < passed.Count; i++)
			{
				gameObject.SendMessage(passed[i]);
			}
		}

		private static void Passed(AnimationClip clip, float from, float to, List<string> passed)
		{
			for (int i = 0; i < clip.events.Count; i++)
			{
				if (clip.events[i].time > from && clip.events[i].time <= to)
				{
					passed.Add(clip.events[i].functionName);
				}
			}
		}
	}
}
