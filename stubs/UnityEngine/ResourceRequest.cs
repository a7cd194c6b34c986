// Stand-in for the Unity engine's ResourceRequest: Resources.LoadAsync's answer; done at the next frame's coroutines.
namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset { get { return isDone ? m_Asset : null; } }
	}
}
