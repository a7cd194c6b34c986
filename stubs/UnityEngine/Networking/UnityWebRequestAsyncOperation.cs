// Stand-in for the Unity engine's UnityWebRequestAsyncOperation: done when its request is.
namespace UnityEngine.Networking
{
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}
}
