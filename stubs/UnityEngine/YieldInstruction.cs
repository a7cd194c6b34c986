// Stand-in for the Unity engine's YieldInstruction: the base of what a coroutine can yield.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
