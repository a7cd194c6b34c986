// Stand-in for the Unity engine's DownloadHandlerBuffer: keeps the downloaded bytes in memory.
namespace UnityEngine.Networking
{
	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
	}
}
