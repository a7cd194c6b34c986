// Stand-in for the Unity engine's Application: the folders StandInHost names, scene loads handed to its
// SceneLoader, Quit (OnApplicationQuit, then StandInHost.QuitRequested) and plain settings.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get { return Folder(StandInHost.PersistentDataPath); } }
		public static string temporaryCachePath { get { return Folder(StandInHost.TemporaryCachePath); } }

		static string Folder(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}

		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/** The last URL the game asked to open; nothing is opened. */
		public static string openedURL;

		public static void OpenURL(string url) { openedURL = url; }

		public static void Quit()
		{
			StandInWorld.SendToAll("OnApplicationQuit", null);
			StandInHost.QuitRequested = true;
		}

		public static string loadedLevelName { get { return StandInWorld.s_SceneName; } }

		public static void LoadLevel(string name) { StandInWorld.RequestScene(name, false); }
		public static void LoadLevelAdditive(string name) { StandInWorld.RequestScene(name, true); }
		public static void LoadLevelAdditive(int index) { StandInWorld.RequestScene(index.ToString(), true); }
	}
}
