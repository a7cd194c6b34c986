// Stand-in for the Unity engine's WaitForEndOfFrame: a coroutine yield that goes on at the end of the frame.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
