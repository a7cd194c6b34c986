using System;

namespace Calvator
{
    /// <summary>
    /// The per-pixel arithmetic that Pixmap&lt;T&gt; filters with, set once per pixel type: C13 blends two
    /// neighbours 1:3 (upsampling), C1331 blends four 1:3:3:1 (downsampling), Zero and MultAdd
    /// accumulate weighted pixels (resampling). Byte's blends are set here; the others by their user.
    /// </summary>
    public static class Magic<T>
    {
        public static Func<T, T, T> C13;
        public static Func<T, T, T, T, T> C1331;
        public static T Zero;
        public static Func<T, Single, T, T> MultAdd;

        static Magic( )
        {
            if( typeof( T ) == typeof( Byte ) )
            {
                // Rounded to the nearest value.
                Magic<Byte>.C13 = ( a, b ) => ( Byte )( ( a + 3 * b + 2 ) / 4 );
                Magic<Byte>.C1331 = ( a, b, c, d ) => ( Byte )( ( a + 3 * b + 3 * c + d + 4 ) / 8 );
            }
        }
    }
}
