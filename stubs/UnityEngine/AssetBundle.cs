// Stand-in for the Unity engine's AssetBundle: a bundle in its plainest form, a zip archive whose entries
// are its assets (images as Texture2D, other files as TextAsset, named by file name without extension);
// other data gives an empty bundle. Art that a bundle does not hold loads as a blank placeholder (StandInHost.BlankArt).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		AssetBundle(byte[] data)
		{
			if (data == null || data.Length < 4 || data[0] != 'P' || data[1] != 'K') return;
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/")) continue;
						MemoryStream ms = new MemoryStream();
						using (Stream s = e.Open()) s.CopyTo(ms);
						byte[] bytes = ms.ToArray();
						string name = Path.GetFileNameWithoutExtension(e.Name);
						string ext = Path.GetExtension(e.Name).ToLowerInvariant();
						Object asset;
						if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
						{
							Texture2D t = new Texture2D(2, 2);
							t.LoadImage(bytes);
							t.name = name;
							asset = t;
						}
						else asset = new TextAsset(name, bytes);
						m_Assets[name] = asset;
					}
			}
			catch (InvalidDataException)
			{
			}
		}

		public Object mainAsset { get { foreach (Object o in m_Assets.Values) return o; return null; } }

		/** The bundle in that file; null when there is no such file. */
		public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle(File.ReadAllBytes(path)) : null; }

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

		public Object LoadAsset(string name, Type type)
		{
			Object o;
			if (name == null || !m_Assets.TryGetValue(Path.GetFileNameWithoutExtension(name), out o)) return StandInHost.BlankArt(name, type);
			return type.IsInstanceOfType(o) ? o : null;
		}

		public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			return new AssetBundleRequest { m_Asset = LoadAsset(name, type), m_Done = true };
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in m_Assets.Values) o.m_Destroyed = true;
			m_Destroyed = true;
		}
	}
}
