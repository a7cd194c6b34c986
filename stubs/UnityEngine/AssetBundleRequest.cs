// Stand-in for the Unity engine's AssetBundleRequest: AssetBundle.LoadAssetAsync's answer.
namespace UnityEngine
{
	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset { get { return isDone ? m_Asset : null; } }
	}
}
