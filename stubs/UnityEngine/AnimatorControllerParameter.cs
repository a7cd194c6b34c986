// Stand-in for the Unity engine's AnimatorControllerParameter: a named parameter of an animator controller.
namespace UnityEngine
{
	public class AnimatorControllerParameter
	{
		public string name { get; set; }
		public int nameHash { get { return Animator.StringToHash(name); } }
		public AnimatorControllerParameterType type { get; set; }
	}

	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
}
