/*
 * Helpers for Texture2D: size as an Int2, a visit of every pixel, and pixel reads and writes in
 * Color32 bytes converted from and to Unity's float Color.
 */
using System;
using UnityEngine;

namespace Calvator 
{
    public static class BitmapUtils
    {
        #region "Basic Stuff"
        public static Int2 Dimensions( this Texture2D b )
        {
            return new Int2( b.width, b.height );
        }
        
        public static void ForAll( this Texture2D b, Action<Int2> a )
        {
            // Rows are the outer loop, so for each j every i is visited before j grows.
            for( Int32 j = 0; j < b.height; j++ )
                for( Int32 i = 0; i < b.width; i++ )
                    a( new Int2( i, j ) );
        }

        public static Color32 Get( this Texture2D b, Int32 i, Int32 j )
        {
            Color c = b.GetPixel( i, j );
            // The cast truncates, so 0.999 * 255 = 254.7 becomes 254; a value read back after Set
            // can come out one lower.
            return new Color32( ( byte )( c.r * 255.0f ), 
                                ( byte )( c.g * 255.0f ), 
                                ( byte )( c.b * 255.0f ), 
                                ( byte )( c.a * 255.0f ) );
        }

        public static Color32 Get( this Texture2D b, Int2 i )
        {
            Color c = b.GetPixel( i.I, i.J );
            return new Color32( ( byte )( c.r * 255.0f ), 
                                ( byte )( c.g * 255.0f ), 
                                ( byte )( c.b * 255.0f ), 
                                ( byte )( c.a * 255.0f ) );
        }

        public static void Set( this Texture2D b, Int32 i, Int32 j, Color32 c )
        {
            // SetPixel only stages the change; the texture shows it after Apply is called, which
            // these helpers don't do.
            Color a = new Color( c.r / 255.0f, c.g / 255.0f, c.b / 255.0f, c.a / 255.0f );
            b.SetPixel( i, j, a );
        }

        public static void Set( this Texture2D b, Int2 i, Color32 c )
        {
            Color a = new Color( c.r / 255.0f, c.g / 255.0f, c.b / 255.0f, c.a / 255.0f );
            b.SetPixel( i.I, i.J, a );
        }
        #endregion
    }
}
