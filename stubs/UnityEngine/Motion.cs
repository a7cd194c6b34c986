// Stand-in for the Unity engine's Motion: the base of animation clips.
namespace UnityEngine
{
	public class Motion : Object
	{
	}
}
