// Stand-in for the Unity engine's image codec: reads PNG (8-bit grey, grey+alpha, RGB, RGBA and palette,
// not interlaced) into pixels and writes pixels as RGBA PNG. Rows are bottom-up, as the engine keeps them.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	internal static class PngCodec
	{
		static readonly byte[] s_Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
		static uint[] s_Crc;

		internal static bool IsPng(byte[] data)
		{
			if (data == null || data.Length < 8) return false;
			for (int i = 0; i < 8; i++) if (data[i] != s_Signature[i]) return false;
			return true;
		}

		static int ReadInt(byte[] d, int at) { return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3]; }

		/** The pixels of a PNG, or null when it is not one that this reads. */
		internal static Color32[] Decode(byte[] data, out int width, out int height)
		{
			width = height = 0;
			if (!IsPng(data)) return null;
			int bitDepth = 0, colorType = 0, interlace = 0;
			byte[] palette = null, alpha = null;
			MemoryStream idat = new MemoryStream();
			for (int at = 8; at + 8 <= data.Length;)
			{
				int len = ReadInt(data, at);
				string type = System.Text.Encoding.ASCII.GetString(data, at + 4, 4);
				int body = at + 8;
				if (len < 0 || body + len > data.Length) return null;
				if (type == "IHDR")
				{
					width = ReadInt(data, body);
					height = ReadInt(data, body + 4);
					bitDepth = data[body + 8];
					colorType = data[body + 9];
					interlace = data[body + 12];
				}
				else if (type == "PLTE") { palette = new byte[len]; Array.Copy(data, body, palette, 0, len); }
				else if (type == "tRNS") { alpha = new byte[len]; Array.Copy(data, body, alpha, 0, len); }
				else if (type == "IDAT") idat.Write(data, body, len);
				else if (type == "IEND") break;
				at = body + len + 4;
			}
			// A bit depth other than 8 or an interlaced image gives null here, while Unity's
			// LoadImage decodes such PNGs.
			if (bitDepth != 8 || interlace != 0 || width <= 0 || height <= 0) return null;
			int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 3 ? 1 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
			if (channels == 0 || (colorType == 3 && palette == null)) return null;
			int stride = width * channels;
			byte[] raw = new byte[(stride + 1) * height];
			idat.Position = 0;
			using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
			{
				int read = 0, n;
				while (read < raw.Length && (n = z.Read(raw, read, raw.Length - read)) > 0) read += n;
				if (read < raw.Length) return null;
			}
			byte[] prev = new byte[stride], cur = new byte[stride];
			Color32[] pixels = new Color32[width * height];
			for (int y = 0; y < height; y++)
			{
				int filter = raw[y * (stride + 1)];
				Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
				for (int i = 0; i < stride; i++)
				{
					int a = i >= channels ? cur[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
					int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth(a, b, c) : 0;
					cur[i] = (byte)(cur[i] + add);
				}
				int row = (height - 1 - y) * width;
				for (int x = 0; x < width; x++)
				{
					int p = x * channels;
					Color32 px;
					switch (colorType)
					{
						case 0: px = new Color32(cur[p], cur[p], cur[p], 255); break;
						case 2: px = new Color32(cur[p], cur[p + 1], cur[p + 2], 255); break;
						case 3:
							int idx = cur[p] * 3;
							px = idx + 2 < palette.Length ? new Color32(palette[idx], palette[idx + 1], palette[idx + 2], alpha != null && cur[p] < alpha.Length ? alpha[cur[p]] : (byte)255) : new Color32(0, 0, 0, 255);
							break;
						case 4: px = new Color32(cur[p], cur[p], cur[p], cur[p + 1]); break;
						default: px = new Color32(cur[p], cur[p + 1], cur[p + 2], cur[p + 3]); break;
					}
					pixels[row + x] = px;
				}
				byte[] t = prev; prev = cur; cur = t;
			}
			return pixels;
		}

		static int Paeth(int a, int b, int c)
		{
			int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
			return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
		}

		internal static byte[] Encode(Color32[] pixels, int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] line = new byte[width * 4 + 1];
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						Color32 c = pixels[y * width + x];
						line[1 + x * 4] = c.r; line[2 + x * 4] = c.g; line[3 + x * 4] = c.b; line[4 + x * 4] = c.a;
					}
					z.Write(line, 0, line.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(s_Signature, 0, 8);
			byte[] ihdr = new byte[13];
			WriteInt(ihdr, 0, width);
			WriteInt(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(byte[] d, int at, int v) { d[at] = (byte)(v >> 24); d[at + 1] = (byte)(v >> 16); d[at + 2] = (byte)(v >> 8); d[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] body)
		{
			byte[] head = new byte[8];
			WriteInt(head, 0, body.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(body, 0, body.Length);
			uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
			crc = Crc(crc, body, 0, body.Length) ^ 0xFFFFFFFFu;
			byte[] tail = new byte[4];
			WriteInt(tail, 0, (int)crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte[] d, int at, int len)
		{
			if (s_Crc == null)
			{
				uint[] table = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					table[n] = c;
				}
				s_Crc = table;
			}
			for (int i = at; i < at + len; i++) crc = s_Crc[(crc ^ d[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}
}
