// Stand-in for the WebP plug-in's Texture2DExt: encodes and decodes WebP through the system's
// libwebp (libwebp.so.7). Unity textures hold the bottom row first, WebP files the top row first.
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace WebP
{
	public static class Texture2DExt
	{
		/// <summary>Lets a caller shrink the decoded size; not used by the decoder here.</summary>
		public delegate void ScalingFunction( ref int a_width, ref int a_height );

		const string kLib = "libwebp.so.7";

		[DllImport( kLib )] static extern int WebPGetInfo( byte[] a_data, UIntPtr a_size, out int a_width, out int a_height );
		[DllImport( kLib )] static extern IntPtr WebPDecodeRGBA( byte[] a_data, UIntPtr a_size, out int a_width, out int a_height );
		[DllImport( kLib )] static extern UIntPtr WebPEncodeRGBA( byte[] a_rgba, int a_width, int a_height, int a_stride, float a_quality, out IntPtr a_output );
		[DllImport( kLib )] static extern void WebPFree( IntPtr a_ptr );

		/// <summary>The image size from the file header; 0 x 0 when it is not WebP.</summary>
		public static void GetWebPDimensions( byte[] a_data, out int a_width, out int a_height )
		{
			a_width = 0;
			a_height = 0;
			if( a_data == null ) return;
			try
			{
				if( WebPGetInfo( a_data, (UIntPtr)a_data.Length, out a_width, out a_height ) == 0 )
				{
					a_width = 0;
					a_height = 0;
				}
			}
			catch( DllNotFoundException e )
			{
				Debug.LogError( "WebP: " + e.Message );
			}
		}

		/// <summary>The pixels as RGBA bytes, top row first, and their size. The mipmap flag, scaling
		/// function and last flag do not change the result here.</summary>
		public static byte[] LoadRGBAFromWebP( byte[] a_data, ref int a_width, ref int a_height, bool a_mipmaps, out Error a_error, ScalingFunction a_scaling, bool a_flag )
		{
			int w, h;
			byte[] rgba = Decode( a_data, out w, out h );
			a_error = rgba == null ? Error.BadData : Error.Success;
			if( rgba != null )
			{
				a_width = w;
				a_height = h;
			}
			return rgba;
		}

		public static Texture2D CreateTexture2DFromWebP( byte[] a_data, bool a_mipmaps, bool a_linear, out Error a_error )
		{
			int w, h;
			byte[] rgba = Decode( a_data, out w, out h );
			if( rgba == null )
			{
				a_error = Error.BadData;
				return null;
			}
			Texture2D tex = new Texture2D( w, h, TextureFormat.RGBA32, a_mipmaps, a_linear );
			Color32[] pixels = new Color32[w * h];
			for( int y = 0; y < h; y++ )
			{
				int src = ( h - 1 - y ) * w * 4;
				for( int x = 0; x < w; x++, src += 4 )
				{
					pixels[y * w + x] = new Color32( rgba[src], rgba[src + 1], rgba[src + 2], rgba[src + 3] );
				}
			}
			tex.SetPixels32( pixels );
			tex.Apply();
			a_error = Error.Success;
			return tex;
		}

		/// <summary>The texture as a lossy WebP file of quality 0..100; null with BadData on failure.</summary>
		public static byte[] EncodeToWebP( Texture2D a_tex, float a_quality, out Error a_error )
		{
			a_error = Error.BadData;
			if( a_tex == null || a_tex.width <= 0 || a_tex.height <= 0 ) return null;
			int w = a_tex.width;
			int h = a_tex.height;
			Color32[] pixels = a_tex.GetPixels32();
			byte[] rgba = new byte[w * h * 4];
			for( int y = 0; y < h; y++ )
			{
				int dst = ( h - 1 - y ) * w * 4;
				for( int x = 0; x < w; x++, dst += 4 )
				{
					Color32 c = pixels[y * w + x];
					rgba[dst] = c.r;
					rgba[dst + 1] = c.g;
					rgba[dst + 2] = c.b;
					rgba[dst + 3] = c.a;
				}
			}
			try
			{
				IntPtr output;
				int size = (int)WebPEncodeRGBA( rgba, w, h, w * 4, a_quality, out output );
				if( size == 0 || output == IntPtr.Zero ) return null;
				byte[] file = new byte[size];
				Marshal.Copy( output, file, 0, size );
				WebPFree( output );
				a_error = Error.Success;
				return file;
			}
			catch( DllNotFoundException e )
			{
				Debug.LogError( "WebP: " + e.Message );
				return null;
			}
		}

		static byte[] Decode( byte[] a_data, out int a_width, out int a_height )
		{
			a_width = 0;
			a_height = 0;
			if( a_data == null || a_data.Length == 0 ) return null;
			try
			{
				IntPtr ptr = WebPDecodeRGBA( a_data, (UIntPtr)a_data.Length, out a_width, out a_height );
				if( ptr == IntPtr.Zero ) return null;
				byte[] rgba = new byte[a_width * a_height * 4];
				Marshal.Copy( ptr, rgba, 0, rgba.Length );
				WebPFree( ptr );
				return rgba;
			}
			catch( DllNotFoundException e )
			{
				Debug.LogError( "WebP: " + e.Message );
				return null;
			}
		}
	}
}
