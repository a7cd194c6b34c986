// Stand-in for the Unity engine's ResourceRequest: Resources.LoadAsync's answer; done on the next frame.
namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset { get { return isDone ? m_Asset : null; } }
	}
}
