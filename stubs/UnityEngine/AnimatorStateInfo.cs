// Stand-in for the Unity engine's AnimatorStateInfo: the state an Animator layer is in and how far it has played.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int m_Hash;
		internal int m_FullHash;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal float m_Speed;

		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Hash || h == m_FullHash; }
		public bool IsTag(string tag) { return false; }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public float speed { get { return m_Speed; } }
		public int fullPathHash { get { return m_FullHash; } }
		public int shortNameHash { get { return m_Hash; } }
	}
}
