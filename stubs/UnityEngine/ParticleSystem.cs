// Stand-in for the Unity engine's ParticleSystem: whether it (and the systems under it) plays or is paused;
// emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_Playing, m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this })
			{
				p.m_Playing = true;
				p.m_Paused = false;
			}
		}

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this })
				if (p.m_Playing) p.m_Paused = true;
		}
	}
}
