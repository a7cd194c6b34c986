using System;
using UnityEngine;

namespace Calvator
{
    /// <summary>
    /// Conversions between textures and pixmaps. Pixel (0,0) is the texture's bottom-left.
    /// </summary>
    public static class Pixmap
    {
        public static Pixmap<Color32> ToPixmap( Texture2D b )
        {
            Pixmap<Color32> p = new Pixmap<Color32>( b.width, b.height );
            b.ForAll( i => p[i.I, i.J] = b.Get( i ) );
            return p;
        }

        /// <summary>
        /// A pixmap of floats (0 to 1 per channel) for resampling.
        /// </summary>
        public static Pixmap<Float4> ToDPixmap( Texture2D b )
        {
            BitmapMagic.Init( );
            Pixmap<Float4> p = new Pixmap<Float4>( b.width, b.height );
            b.ForAll( i => p[i.I, i.J] = ToFloat4( b.Get( i ) ) );
            return p;
        }

        /// <summary>
        /// Like ToDPixmap, but stored with the axes swapped (x is the texture's row): resample it with
        /// the factors swapped too. ToBitmap swaps them back.
        /// </summary>
        public static Pixmap<Float4> ToDPixmapSsd( Texture2D b )
        {
            BitmapMagic.Init( );
            Pixmap<Float4> p = new Pixmap<Float4>( b.height, b.width );
            p.Swapped = true;
            b.ForAll( i => p[i.J, i.I] = ToFloat4( b.Get( i ) ) );
            return p;
        }

        public static Texture2D ToBitmap( Pixmap<Color32> p )
        {
            Texture2D b = new Texture2D( p.Width, p.Height );
            b.ForAll( i => b.Set( i, p[i.I, i.J] ) );
            b.Apply( );
            return b;
        }

        public static Texture2D ToBitmap( Pixmap<Float4> p )
        {
            Int32 w = p.Swapped ? p.Height : p.Width;
            Int32 h = p.Swapped ? p.Width : p.Height;
            Texture2D b = new Texture2D( w, h );
            b.ForAll( i => b.Set( i, ToColor32( p.Swapped ? p[i.J, i.I] : p[i.I, i.J] ) ) );
            b.Apply( );
            return b;
        }

        static Float4 ToFloat4( Color32 c )
        {
            return new Float4( c.r / 255.0f, c.g / 255.0f, c.b / 255.0f, c.a / 255.0f );
        }

        static Color32 ToColor32( Float4 f )
        {
            return new Color32( ToByte( f.X ), ToByte( f.Y ), ToByte( f.Z ), ToByte( f.W ) );
        }

        static Byte ToByte( Single v )
        {
            return ( Byte )Mathf.Clamp( Mathf.RoundToInt( v * 255.0f ), 0, 255 );
        }
    }
}
