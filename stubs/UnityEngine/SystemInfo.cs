// Stand-in for the Unity engine's SystemInfo: plain values of the machine the game runs on.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string operatingSystem { get; set; } = "Android OS 7.0 / API-24";
		public static string deviceModel { get; set; } = "StandIn Device";
	}
}
