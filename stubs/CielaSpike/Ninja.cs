// Stand-in for Thread Ninja's Ninja: the two values a task coroutine yields to move between a
// background thread and the main (frame loop) thread.
namespace CielaSpike
{
	public static class Ninja
	{
		/// <summary>Yield this to go on running on a background thread.</summary>
		public static readonly object JumpBack = new object();

		/// <summary>Yield this to go on running on the main thread, in the frame loop.</summary>
		public static readonly object JumpToUnity = new object();
	}
}
