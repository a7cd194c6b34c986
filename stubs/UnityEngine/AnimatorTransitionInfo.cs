// Stand-in for the Unity engine's AnimatorTransitionInfo: the stand-in Animator changes state at once, so
// no transition is ever under way.
namespace UnityEngine
{
	public struct AnimatorTransitionInfo
	{
		public bool IsName(string name) { return false; }
		public float normalizedTime { get { return 0f; } }
	}
}
