// Stand-in for the Unity engine's legacy Animation: its clips by name and which one plays; a clip plays for
// its length on the frame clock (then stops, unless it loops). Moves nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour, IEnumerable, StandInWorld.ITick
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		AnimationClip m_Clip;

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null && GetState(value.name) == null) AddClip(value, value.name); } }
		public WrapMode wrapMode { get; set; }

		AnimationState GetState(string name)
		{
			foreach (AnimationState s in m_States) if (s.name == name) return s;
			return null;
		}

		public AnimationState this[string name] { get { return GetState(name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = GetState(newName);
			if (s != null) m_States.Remove(s);
			m_States.Add(new AnimationState(newName, clip) { wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
		}

		public bool Play() { return m_Clip != null && Play(m_Clip.name); }

		public bool Play(string animation)
		{
			AnimationState s = GetState(animation);
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			// Every other state is stopped, whatever its layer; Unity's Play(name) by default
			// stops only the animations on the same layer.
			foreach (AnimationState o in m_States) o.enabled = false;
			s.enabled = true;
			s.time = 0f;
			s.weight = 1f;
			return true;
		}

		public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = GetState(name); if (s != null) { s.enabled = false; s.time = 0f; } }

		public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = GetState(name); return s != null && s.enabled; }

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		void StandInWorld.ITick.Tick(float deltaTime)
		{
			foreach (AnimationState s in m_States)
			{
				if (!s.enabled) continue;
				s.time += deltaTime * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
				if (!loops && (s.time >= s.length || s.time < 0f)) { s.enabled = false; s.time = 0f; }
			}
		}
	}
}
