// Stand-in for the Unity engine's RuntimeAnimatorController: an animator's controller, its clips and (for the
// stand-in Animator's parameters list) the parameters it declares.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
		public AnimatorControllerParameter[] parameters { get; set; } = new AnimatorControllerParameter[0];
	}
}
