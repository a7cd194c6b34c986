// Stand-in for the Unity engine's UploadHandler: the body a UnityWebRequest sends and its content type.
namespace UnityEngine.Networking
{
	public class UploadHandler : System.IDisposable
	{
		public byte[] data { get; protected set; }
		public string contentType { get; set; }

		public void Dispose() { }
	}
}
