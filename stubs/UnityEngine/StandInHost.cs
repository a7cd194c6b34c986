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

		/** Destroys every object and clears time, the prefs and resources caches, input, the prefabs, the blank filler and the scene state. */
		public static void Reset()
		{
			StandInWorld.Reset();
			Prefabs.Clear();
			BlankFill = null;
			Typing.Clear();
			QuitRequested = false;
		}

		// ---- blank placeholders ----

		/** Called with each new blank of BlankArt and the path it stands for; the host gives it what the code looks up in
		 *  it (named children; an animator controller's parameters). */
		public static Action<Object, string> BlankFill;

		static readonly Dictionary<string, Object> s_BlankArt = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static GameObject s_BlankStore;

		/** The blank placeholder for art at path that is not shipped, of the type asked for (a component type: a
		 *  blank object holding it); an untyped load takes the kind that the path's extension names (.prefab, .controller,
		 *  .anim, .png, .mat). Data (TextAsset, or an untyped path that names no kind of art) is null. The same path
		 *  gives the same blank, as a loaded asset is kept. */
		public static Object BlankArt(string path, Type type)
		{
			Type kind = BlankKind(path, type);
			if (kind == null) return null;
			string key = path + "|" + kind.FullName;
			Object blank;
			if (s_BlankArt.TryGetValue(key, out blank) && blank) return blank;
			string name = Path.GetFileNameWithoutExtension(path ?? "");
			if (kind == typeof(GameObject) || typeof(Component).IsAssignableFrom(kind))
			{
				if (!s_BlankStore)
				{
					s_BlankStore = new GameObject("(blank art)");
					s_BlankStore.SetActive(false);
					Object.DontDestroyOnLoad(s_BlankStore);
				}
				GameObject go = new GameObject(name);
				go.m_Blank = true;
				go.transform.SetParent(s_BlankStore.transform, false);
				blank = kind == typeof(GameObject) ? go : kind == typeof(Transform) ? go.transform : go.AddComponent(kind);
			}
			else
			{
				if (kind == typeof(Texture2D)) blank = new Texture2D(2, 2);
				else if (kind == typeof(Material)) blank = new Material((Shader)null);
				else if (kind.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) blank = (Object)Activator.CreateInstance(kind, true);
				else return null;
				blank.name = name;
			}
			blank.m_Blank = true;
			s_BlankArt[key] = blank;
			if (BlankFill != null) BlankFill(blank, path);
			return blank;
		}

		/** Whether o is a blank placeholder or a copy of one (a component: its object). */
		public static bool IsBlank(Object o)
		{
			if (o is Component && ((Component)o).gameObject != null) o = ((Component)o).gameObject;
			return o != null && o.m_Blank;
		}

		/** Marks a placeholder that the host made as blank. */
		public static void BlankMark(Object o) { o.m_Blank = true; }

		static Type BlankKind(string path, Type type)
		{
			if (type == typeof(TextAsset) || (type != null && type.IsAssignableFrom(typeof(TextAsset)) && type != typeof(Object))) return null;
			if (type != null && type != typeof(Object))
			{
				if (type == typeof(Texture)) return typeof(Texture2D);
				if (type == typeof(Motion)) return typeof(AnimationClip);
				return type.IsAbstract || type.IsInterface || type.ContainsGenericParameters ? null : type;
			}
			switch (Path.GetExtension(path ?? "").ToLowerInvariant())
			{
				case ".prefab": return typeof(GameObject);
				case ".controller": return typeof(RuntimeAnimatorController);
				case ".anim": return typeof(AnimationClip);
				case ".png": case ".jpg": case ".tga": return typeof(Texture2D);
				case ".mat": return typeof(Material);
				default: return null;
			}
		}

		internal static void BlankReset() { s_BlankArt.Clear(); }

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
