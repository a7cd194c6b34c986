// Stand-in for the Unity engine's AssetBundleRequest: AssetBundle.LoadAssetAsync's answer.
namespace UnityEngine
{
	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset { get { return isDone ? m_Asset : null; } }
		public Object[] allAssets { get { return asset == null ? new Object[0] : new Object[] { asset }; } }
	}
}
