// Stand-in for the Unity engine's UploadHandler: the body a UnityWebRequest sends.
namespace UnityEngine.Networking
{
	public class UploadHandler
	{
		public byte[] data { get; protected set; }
	}
}
