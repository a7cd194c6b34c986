// Stand-in for the Unity engine's AnimatorTransitionInfo: the stand-in Animator changes state at once, so
// no transition is ever under way.
namespace UnityEngine
{
	public struct AnimatorTransitionInfo
	{
		public bool IsName(string name) { return false; }
		public bool IsUserName(string name) { return false; }
		public float normalizedTime { get { return 0f; } }
		public float duration { get { return 0f; } }
		public int nameHash { get { return 0; } }
		public int fullPathHash { get { return 0; } }
		public bool anyState { get { return false; } }
	}
}
