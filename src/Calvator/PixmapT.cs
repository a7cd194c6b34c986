using System;

namespace Calvator
{
    /// <summary>
    /// A width x height grid of pixels of type T, filtered with the arithmetic of Magic&lt;T&gt;. Edges
    /// repeat their outermost pixel.
    /// </summary>
    public class Pixmap<T>
    {
        readonly T[] m_Pixels;

        public Int32 Width { get; private set; }
        public Int32 Height { get; private set; }
        /** Set when the axes are stored swapped (see Pixmap.ToDPixmapSsd). */
        public Boolean Swapped { get; set; }

        public Pixmap( Int32 width, Int32 height )
        {
            Width = width;
            Height = height;
            m_Pixels = new T[width * height];
        }

        public T this[Int32 x, Int32 y]
        {
            get { return m_Pixels[Clamp( y, Height ) * Width + Clamp( x, Width )]; }
            set { m_Pixels[y * Width + x] = value; }
        }

        public Pixmap<T> Upsample( ) { return UpsampleX( ).UpsampleY( ); }
        public Pixmap<T> Downsample( ) { return DownsampleX( ).DownsampleY( ); }

        /// <summary>
        /// Twice as wide: each pixel becomes two, each 3/4 itself and 1/4 its neighbour on that side.
        /// </summary>
        public Pixmap<T> UpsampleX( )
        {
            Pixmap<T> r = Same( Width * 2, Height );
            for( Int32 y = 0; y < Height; y++ )
                for( Int32 x = 0; x < Width; x++ )
                {
                    r[2 * x, y] = Magic<T>.C13( this[x - 1, y], this[x, y] );
                    r[2 * x + 1, y] = Magic<T>.C13( this[x + 1, y], this[x, y] );
                }
            return r;
        }

        public Pixmap<T> UpsampleY( )
        {
            Pixmap<T> r = Same( Width, Height * 2 );
            for( Int32 y = 0; y < Height; y++ )
                for( Int32 x = 0; x < Width; x++ )
                {
                    r[x, 2 * y] = Magic<T>.C13( this[x, y - 1], this[x, y] );
                    r[x, 2 * y + 1] = Magic<T>.C13( this[x, y + 1], this[x, y] );
                }
            return r;
        }

        /// <summary>
        /// Half as wide (rounded up): each pixel blends four source pixels 1:3:3:1.
        /// </summary>
        public Pixmap<T> DownsampleX( )
        {
            Pixmap<T> r = Same( ( Width + 1 ) / 2, Height );
            for( Int32 y = 0; y < r.Height; y++ )
                for( Int32 x = 0; x < r.Width; x++ )
                    r[x, y] = Magic<T>.C1331( this[2 * x - 1, y], this[2 * x, y], this[2 * x + 1, y], this[2 * x + 2, y] );
            return r;
        }

        public Pixmap<T> DownsampleY( )
        {
            Pixmap<T> r = Same( Width, ( Height + 1 ) / 2 );
            for( Int32 y = 0; y < r.Height; y++ )
                for( Int32 x = 0; x < r.Width; x++ )
                    r[x, y] = Magic<T>.C1331( this[x, 2 * y - 1], this[x, 2 * y], this[x, 2 * y + 1], this[x, 2 * y + 2] );
            return r;
        }

        public Pixmap<T> Resample( Single f ) { return Resample( f, f ); }

        /// <summary>
        /// Scales by xf across and yf down (the size is rounded, at least 1), each output pixel the
        /// area-weighted mean of the source pixels it covers.
        /// </summary>
        public Pixmap<T> Resample( Single xf, Single yf )
        {
            return ResampleX( xf ).ResampleY( yf );
        }

        Pixmap<T> ResampleX( Single f )
        {
            Pixmap<T> r = Same( Math.Max( 1, ( Int32 )Math.Round( Width * f ) ), Height );
            Single scale = ( Single )Width / r.Width;
            for( Int32 y = 0; y < Height; y++ )
                for( Int32 x = 0; x < r.Width; x++ )
                    r[x, y] = Box( x * scale, ( x + 1 ) * scale, s => this[s, y] );
            return r;
        }

        Pixmap<T> ResampleY( Single f )
        {
            Pixmap<T> r = Same( Width, Math.Max( 1, ( Int32 )Math.Round( Height * f ) ) );
            Single scale = ( Single )Height / r.Height;
            for( Int32 y = 0; y < r.Height; y++ )
                for( Int32 x = 0; x < Width; x++ )
                    r[x, y] = Box( y * scale, ( y + 1 ) * scale, s => this[x, s] );
            return r;
        }

        /** The mean of the source pixels between from and to, each weighted by how much of it lies inside. */
        static T Box( Single from, Single to, Func<Int32, T> source )
        {
            T sum = Magic<T>.Zero;
            Single total = to - from;
            for( Int32 s = ( Int32 )Math.Floor( from ); s < to; s++ )
            {
                Single w = Math.Min( to, s + 1 ) - Math.Max( from, s );
                if( w > 0 )
                    sum = Magic<T>.MultAdd( source( s ), w / total, sum );
            }
            return sum;
        }

        Pixmap<T> Same( Int32 width, Int32 height )
        {
            Pixmap<T> r = new Pixmap<T>( width, height );
            r.Swapped = Swapped;
            return r;
        }

        static Int32 Clamp( Int32 v, Int32 n )
        {
            return v < 0 ? 0 : ( v >= n ? n - 1 : v );
        }
    }
}
