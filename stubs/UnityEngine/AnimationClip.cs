// Stand-in for the Unity engine's AnimationClip: a named clip with a length (seconds) and wrap mode; holds no curves.
namespace UnityEngine
{
	public sealed class AnimationClip : Motion
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}
}
