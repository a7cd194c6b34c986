// Stand-in for the Unity engine's LoadSceneMode: a single load replaces the scene, an additive one adds to it.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }
}
