// Stand-in for Unity's legacy Animation: named clips and their states (speed, wrap mode, time);
// Play/Stop/IsPlaying follow the last call and the clip's length (a Loop clip keeps playing).
// The default clip plays by itself when the object first runs, as playAutomatically does.
// A clip's events send their function to the object's scripts when the playing time passes them.
// Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public float frameRate = 30f;
		public WrapMode wrapMode = WrapMode.Default;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationState
	{
		internal Animation owner;
		public AnimationClip clip;
		public string name;
		public float speed = 1f;
		public float time;
		public bool enabled;
		public WrapMode wrapMode = WrapMode.Default;

		public float length
		{
			get { return clip.length; }
		}

		internal bool Ends()
		{
			WrapMode w = wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
			return w != WrapMode.Loop && w != WrapMode.ClampForever;
		}
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		bool ran;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;

		internal override void Copied()
		{
			List<AnimationState> old = states;
			states = new List<AnimationState>();
			ran = false;
			foreach (AnimationState s in old)
			{
				AnimationState n = Add(s.clip, s.name);
				n.speed = s.speed;
				n.wrapMode = s.wrapMode;
			}
		}

		public AnimationClip clip
		{
			get { return defaultClip; }
			set
			{
				defaultClip = value;
				if (value != null && this[value.name] == null)
				{
					Add(value, value.name);
				}
			}
		}

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		AnimationState Add(AnimationClip c, string name)
		{
			states.RemoveAll(s => s.name == name);
			AnimationState state = new AnimationState { owner = this, clip = c, name = name };
			states.Add(state);
			return state;
		}

		public void AddClip(AnimationClip c, string newName)
		{
			Add(c, newName);
		}

		// A part of the clip, from one frame to another, under a new name.
		public void AddClip(AnimationClip c, string newName, int firstFrame, int lastFrame)
		{
			AnimationClip part = new AnimationClip { name = newName, frameRate = c.frameRate, wrapMode = c.wrapMode };
			// Only the length, frame rate and wrap mode carry over, so the part has no events. For
			// example, frames 15 to 45 at 30 fps give a part 1 second long.
			part.length = (lastFrame - firstFrame) / c.frameRate;
			Add(part, newName);
		}

		public void RemoveClip(AnimationClip c)
		{
			states.RemoveAll(s => s.clip == c);
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s == null ? null : s.clip;
		}

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			ran = true;
			// Play stops every other state of this Animation, not just the ones in the same layer
			// that Unity's default play mode stops.
			foreach (AnimationState s in states)
			{
				s.enabled = false;
			}
			state.enabled = true;
			state.time = 0f;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		internal static void Step(float dt)
		{
			foreach (Animation a in Engine.Active<Animation>())
			{
				if (!a.enabled)
				{
					continue;
				}
				if (!a.ran)
				{
					a.ran = true;
					if (a.playAutomatically && a.defaultClip != null)
					{
						a.Play(a.defaultClip.name);
					}
				}
				foreach (AnimationState s in a.states.ToArray())
				{
					if (!s.enabled)
					{
						continue;
					}
					float before = s.time;
					s.time += dt * s.speed;
					// A Loop clip's time is never wrapped back here, so each of its events fires
					// once, on the first pass only. Unity fires them again on every loop.
					foreach (AnimationEvent e in s.clip.events)
					{
						if ((before < e.time || before == 0f) && e.time <= s.time)
						{
							a.gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
						}
					}
					if (s.Ends() && s.time >= s.length)
					{
						s.enabled = false;
						s.time = 0f;
					}
				}
			}
		}
	}
}
