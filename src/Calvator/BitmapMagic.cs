/*
 * Adds resizing extension methods to Texture2D. Each converts the texture with Pixmap.ToPixmap,
 * ToDPixmap or ToDPixmapSsd, runs one Pixmap sampling step and returns the result of
 * Pixmap.ToBitmap. The static constructor fills the Magic<Color32> and Magic<Float4> delegates
 * before any of these methods or Init runs.
 */
using System;
using UnityEngine;

namespace Calvator 
{
    public static class BitmapMagic
    {
        public static Texture2D Upsample( this Texture2D b )
        {
            return Pixmap.ToBitmap( Pixmap.ToPixmap( b ).Upsample( ) );
        }

        /// <summary>
        /// The step is applied n times in a row; with n of zero or less the texture is only
        /// converted and converted back.
        /// </summary>
        public static Texture2D Upsample( this Texture2D b, Int32 n )
        {
            Pixmap<Color32> r = Pixmap.ToPixmap( b );
            
            for( Int32 i = 0; i < n; i++ )
                r = r.Upsample( );
            return Pixmap.ToBitmap( r );
        }

        public static Texture2D Downsample( this Texture2D b )
        {
            return Pixmap.ToBitmap( Pixmap.ToPixmap( b ).Downsample( ) );
        }

        public static Texture2D Downsample( this Texture2D b, Int32 n )
        {
            Pixmap<Color32> r = Pixmap.ToPixmap( b );
            
            for( Int32 i = 0; i < n; i++ )
                r = r.Downsample( );
            return Pixmap.ToBitmap( r );
        }

        public static Texture2D Resample( this Texture2D b, Single f )
        {
            return Pixmap.ToBitmap( Pixmap.ToDPixmap( b ).Resample( f ) );
        }
        
        public static Texture2D Resample( this Texture2D b, Single xf, Single yf )
        {
            return Pixmap.ToBitmap( Pixmap.ToDPixmap( b ).Resample( xf, yf ) );
        }

        public static Texture2D ResampleSsd( this Texture2D b, Single xf, Single yf )
        {
            // The factors reach Resample as (yf, xf), the reverse of the order the Resample
            // overload above passes.
            return Pixmap.ToBitmap( Pixmap.ToDPixmapSsd( b ).Resample( yf, xf ) );
        }

        public static Texture2D UpsampleX( this Texture2D b )
        {
            return Pixmap.ToBitmap( Pixmap.ToPixmap( b ).UpsampleX( ) );
        }
        
        public static Texture2D UpsampleY( this Texture2D b )
        {
            return Pixmap.ToBitmap( Pixmap.ToPixmap( b ).UpsampleY( ) );
        }

        public static Texture2D DownsampleX( this Texture2D b )
        {
            return Pixmap.ToBitmap( Pixmap.ToPixmap( b ).DownsampleX( ) );
        }
        
        public static Texture2D DownsampleY( this Texture2D b )
        {
            return Pixmap.ToBitmap( Pixmap.ToPixmap( b ).DownsampleY( ) );
        }
        
        static BitmapMagic( )
        {
            // The Color32 version applies Magic<Byte>.C13 to r, g, b and a separately, so channels
            // never mix.
            Magic<Color32>.C13 = ( a, b ) => 
                new Color32( Magic<Byte>.C13( a.r, b.r ),
                             Magic<Byte>.C13( a.g, b.g ),
                             Magic<Byte>.C13( a.b, b.b ),
                             Magic<Byte>.C13( a.a, b.a ) );
            // Built the same way: each channel of the four colours goes through Magic<Byte>.C1331
            // on its own.
            Magic<Color32>.C1331 = ( a, b, c, d ) =>
                new Color32( Magic<Byte>.C1331( a.r, b.r, c.r, d.r ),
                             Magic<Byte>.C1331( a.g, b.g, c.g, d.g ),
                             Magic<Byte>.C1331( a.b, b.b, c.b, d.b ),
                             Magic<Byte>.C1331( a.a, b.a, c.a, d.a ) );
            Magic<Float4>.Zero = new Float4( 0, 0, 0, 0 );
            // Uses Float4's own * and + operators, with Zero as the starting value for sums.
            Magic<Float4>.MultAdd = ( a, b, c ) => a * b + c;
        }
        
        /// <summary>
        /// Empty on purpose: calling any static member runs the static constructor, so this ensures
        /// the Magic delegates are set before other code reads them.
        /// </summary>
        public static void Init( )
        {
        }
    }
}
