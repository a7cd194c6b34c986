// Stand-in for the Unity engine's UploadHandlerRaw: sends the bytes it was given.
namespace UnityEngine.Networking
{
	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { this.data = data; }
	}
}
