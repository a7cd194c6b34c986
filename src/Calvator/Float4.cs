using System;

namespace Calvator
{
    /// <summary>
    /// Four floats, one per colour channel (r, g, b, a), used while resampling.
    /// </summary>
    public struct Float4
    {
        public Single X, Y, Z, W;

        public Float4( Single x, Single y, Single z, Single w )
        {
            X = x; Y = y; Z = z; W = w;
        }

        public static Float4 operator +( Float4 a, Float4 b )
        {
            return new Float4( a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W );
        }

        public static Float4 operator *( Float4 a, Single f )
        {
            return new Float4( a.X * f, a.Y * f, a.Z * f, a.W * f );
        }
    }
}
