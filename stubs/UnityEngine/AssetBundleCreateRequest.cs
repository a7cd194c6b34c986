// Stand-in for the Unity engine's AssetBundleCreateRequest: the answer of AssetBundle.LoadFromMemoryAsync.
namespace UnityEngine
{
	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;

		public AssetBundle assetBundle { get { return isDone ? m_Bundle : null; } }
	}
}
