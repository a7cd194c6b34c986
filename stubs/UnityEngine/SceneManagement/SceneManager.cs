// Stand-in for the Unity engine's SceneManager: scene loads handed to StandInHost.SceneLoader.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { StandInWorld.RequestScene(sceneName, mode == LoadSceneMode.Additive); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex.ToString(), LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return StandInWorld.RequestScene(sceneName, mode == LoadSceneMode.Additive); }
	}
}
