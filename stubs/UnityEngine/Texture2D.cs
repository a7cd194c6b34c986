// Stand-in for the Unity engine's Texture2D: keeps its size and pixels (bottom row first); reads and
// writes PNG; EncodeToJPG gives PNG bytes too (no JPEG codec here).
using System;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color32[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color32[Math.Max(0, width * height)];
		}

		internal override Object CloneAsset()
		{
			Texture2D copy = (Texture2D)base.CloneAsset();
			copy.m_Pixels = (Color32[])m_Pixels.Clone();
			return copy;
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			x = Math.Max(0, Math.Min(x, m_Width - 1));
			y = Math.Max(0, Math.Min(y, m_Height - 1));
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}

		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }

		public void SetPixels32(Color32[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); }

		/** The pixels as RGBA bytes, bottom row first. */
		public byte[] GetRawTextureData()
		{
			byte[] data = new byte[m_Pixels.Length * 4];
			for (int i = 0; i < m_Pixels.Length; i++)
			{
				data[i * 4] = m_Pixels[i].r; data[i * 4 + 1] = m_Pixels[i].g; data[i * 4 + 2] = m_Pixels[i].b; data[i * 4 + 3] = m_Pixels[i].a;
			}
			return data;
		}

		public void Apply() { }

		/** Copies pixels of RenderTexture.active (blank: nothing is drawn) into this texture at (destX, destY). */
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++)
					SetPixel(destX + i, destY + j, rt != null ? rt.m_Color : Color.black);
		}

		/** Reads PNG data into this texture (size and pixels); false, and nothing changed, for data it cannot read. */
		public bool LoadImage(byte[] data)
		{
			int w, h;
			Color32[] pixels = PngCodec.Decode(data, out w, out h);
			if (pixels == null) return false;
			m_Width = w;
			m_Height = h;
			m_Pixels = pixels;
			return true;
		}

		public byte[] EncodeToPNG() { return PngCodec.Encode(m_Pixels, m_Width, m_Height); }
		public byte[] EncodeToJPG() { return EncodeToPNG(); }
	}
}
