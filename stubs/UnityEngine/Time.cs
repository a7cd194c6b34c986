// Stand-in for the Unity engine's Time: the frame clock that StandInHost.Step moves on.
namespace UnityEngine
{
	/// <summary>
	/// The clock moves only when BeginFrame runs; a positive captureFramerate fixes every frame's
	/// step.
	/// </summary>
	public static class Time
	{
		static float s_DeltaTime, s_Time;
		static int s_FrameCount;

		public static float deltaTime { get { return s_DeltaTime; } }
		public static float time { get { return s_Time; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static int captureFramerate { get; set; }

		internal static void BeginFrame(float dt)
		{
			if (captureFramerate > 0) dt = 1f / captureFramerate;
			s_FrameCount++;
			s_DeltaTime = dt;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_DeltaTime = s_Time = 0f;
			s_FrameCount = 0;
			captureFramerate = 0;
		}
	}
}
