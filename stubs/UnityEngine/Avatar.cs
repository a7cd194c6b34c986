// Stand-in for the Unity engine's Avatar: a rig description an Animator refers to.
namespace UnityEngine
{
	public class Avatar : Object
	{
		public bool isValid { get { return true; } }
		public bool isHuman { get; set; }
	}
}
