// Stand-in for the Unity engine's ParticleSystem: playing state and settings kept as set; emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component, StandInWorld.ITick
	{
		bool m_Playing, m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public float time { get; set; }
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public int particleCount { get { return 0; } }

		ParticleSystem[] Tree(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this }; }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { if (!p.m_Playing) p.time = 0f; p.m_Playing = true; p.m_Paused = false; } }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_Playing = false; p.m_Paused = false; p.time = 0f; } }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) if (p.m_Playing) p.m_Paused = true; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { time += t; }
		public void Simulate(float t, bool withChildren) { time += t; }
		public void Simulate(float t, bool withChildren, bool restart) { if (restart) time = 0f; time += t; }
		public void Emit(int count) { }
		public bool IsAlive() { return isPlaying; }
		public bool IsAlive(bool withChildren) { return isPlaying; }

		void StandInWorld.ITick.Tick(float deltaTime)
		{
			if (!isPlaying) return;
			time += deltaTime * playbackSpeed;
			if (!loop && time >= duration + startLifetime) { m_Playing = false; time = 0f; }
		}
	}
}
