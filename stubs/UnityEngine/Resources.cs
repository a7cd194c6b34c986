// Stand-in for the Unity engine's Resources: loads from the folder StandInHost.ResourcesPath ("A/B" is the
// file A/B.<any extension>, unless StandInHost.Prefabs holds that path): images (.png, .jpg) as Texture2D, other files as TextAsset; where nothing
// of the asked type is there, art is a blank placeholder (StandInHost.BlankArt) and data is null. A loaded asset is kept, so loading it again gives the same object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		static bool IsImage(string file)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			return ext == ".png" || ext == ".jpg" || ext == ".jpeg";
		}

		static Object LoadFile(string file)
		{
			Object asset;
			if (s_Loaded.TryGetValue(file, out asset) && asset != null) return asset;
			byte[] bytes = File.ReadAllBytes(file);
			string name = Path.GetFileNameWithoutExtension(file);
			if (IsImage(file))
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				tex.name = name;
				asset = tex;
			}
			else asset = new TextAsset(name, bytes);
			s_Loaded[file] = asset;
			return asset;
		}

		static IEnumerable<string> Candidates(string path)
		{
			if (path == null) yield break;
			string full = Path.Combine(StandInHost.ResourcesPath, path.Replace('\\', '/').TrimStart('/'));
			string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
			if (!Directory.Exists(dir)) yield break;
			foreach (string f in Directory.GetFiles(dir))
				if (!f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) && string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase))
					yield return f;
		}

		static bool Fits(string file, Type type)
		{
			if (type == null || type == typeof(Object)) return true;
			return IsImage(file) ? type.IsAssignableFrom(typeof(Texture2D)) : type.IsAssignableFrom(typeof(TextAsset));
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object prefab;
			if (path != null && StandInHost.Prefabs.TryGetValue(path, out prefab) && prefab != null)
			{
				if (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(prefab)) return prefab;
				if (prefab is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance)) return ((GameObject)prefab).GetComponent(systemTypeInstance);
				return null;
			}
			foreach (string f in Candidates(path))
				if (Fits(f, systemTypeInstance)) return LoadFile(f);
			return StandInHost.BlankArt(path, systemTypeInstance);
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string dir = Path.Combine(StandInHost.ResourcesPath, (path ?? "").Replace('\\', '/').TrimStart('/'));
			if (Directory.Exists(dir))
			{
				string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string f in files)
					if (!f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) && Fits(f, systemTypeInstance)) list.Add(LoadFile(f));
			}
			else
			{
				Object one = Load(path, systemTypeInstance);
				if (one != null) list.Add(one);
			}
			return list.ToArray();
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
			return result;
		}

		/** Loads on the next frame. */
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest req = new ResourceRequest();
			int frame = Time.frameCount;
			req.m_IsDone = () =>
			{
				// Done when the coroutines of a later frame run, so the coroutine that waits on it sees it first.
				if (StandInWorld.s_CoroutineFrame <= frame) return false;
				req.m_Asset = Load(path, type);
				return true;
			};
			return req;
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_Done = true }; }

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Loaded))
				if (kv.Value == assetToUnload) s_Loaded.Remove(kv.Key);
		}

		internal static void ClearCache() { s_Loaded.Clear(); }
	}
}
