// Stand-in for the Unity engine's WaitForSeconds: a coroutine yield that waits on the frame clock (Time.time).
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
}
