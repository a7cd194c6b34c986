// Stand-in for the Unity engine's SystemInfo: plain values of the machine the game runs on.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string operatingSystem { get; set; } = "Android OS 7.0 / API-24";
		public static string deviceModel { get; set; } = "StandIn Device";
		public static string deviceUniqueIdentifier { get; set; } = "00000000000000000000000000000000";
		public static string deviceName { get; set; } = "StandIn";
		public static int systemMemorySize { get; set; } = 2048;
		public static int graphicsMemorySize { get; set; } = 512;
		public static int processorCount { get { return System.Environment.ProcessorCount; } }
		public static bool supportsRenderTextures { get { return true; } }
	}
}
