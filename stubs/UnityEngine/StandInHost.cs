// Stand-in for the Unity engine's host: the player loop that a host program (player/) or a test drives,
// the folders the engine would know, the scene loader hook and the host-name map of the web requests.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class StandInHost
	{
		/** Called with the scene's name when Application.LoadLevel loads one. */
		public static Action<string> SceneLoader;

		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "StandInHost", "persistent");
		public static string TemporaryCachePath = Path.Combine(Path.GetTempPath(), "StandInHost", "cache");
		public static string ResourcesPath = FindResources();

		/** Host name -> "127.0.0.1:PORT" for WWW; "*" maps every host that is not loopback. */
		public static Dictionary<string, string> HostMap = new Dictionary<string, string>();

		/** Objects that Resources.Load gives for a path ("A/B") before it looks in ResourcesPath: the host's
		 *  prefabs (a GameObject, also loadable as one of its components). Reset empties it. */
		public static Dictionary<string, Object> Prefabs = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		/** One frame: a scene load asked for, Start for new behaviours, Update, animations, coroutines, LateUpdate,
		 *  OnGUI (which draws nothing), end-of-frame coroutines, pending destroys. */
		public static void Step(float a_fDeltaTime = 1f / 60f) { StandInWorld.Step(a_fDeltaTime); }

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) Step();
		}

		/** Steps until cond is true (waiting 1 ms of real time a frame so that web requests can finish); false after maxFrames. */
		public static bool RunUntil(Func<bool> cond, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (cond()) return true;
				Step();
				System.Threading.Thread.Sleep(1);
			}
			return cond();
		}

		/** What a user types on the on-screen keyboard: each TouchScreenKeyboard opened takes the next text. */
		public static Queue<string> Typing = new Queue<string>();

		/** Set once the game called Application.Quit (after OnApplicationQuit went out). */
		public static bool QuitRequested;

		/** The application goes to the background (true) or comes back: OnApplicationPause and OnApplicationFocus go out. */
		public static void Pause(bool paused)
		{
			StandInWorld.SendToAll("OnApplicationPause", paused);
			StandInWorld.SendToAll("OnApplicationFocus", !paused);
		}

		/** Destroys every object and clears time, the prefs and resources caches, input, the prefabs and the scene state. */
		public static void Reset()
		{
			StandInWorld.Reset();
			Prefabs.Clear();
			Typing.Clear();
			QuitRequested = false;
		}

		static string FindResources()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "src", "Resources");
					if (Directory.Exists(p)) return p;
				}
			return Path.Combine(Directory.GetCurrentDirectory(), "src", "Resources");
		}
	}
}
