/*
 * Index loops over any Array. ForAll and SerialForAll run the same sequential loop, and the
 * generic versions fold the results of m over every index into one value.
 */
using System;
using UnityEngine;

namespace Calvator 
{
    public static class Extensions
    {
        public static void ForAll( this Array l, Action<Int32> a )
        {
            for( Int32 i = 0; i < l.Length; i++ )
                a( i );
        }
        
        public static void SerialForAll( this Array l, Action<Int32> a )
        {
            for( Int32 i = 0; i < l.Length; i++ )
                a( i );
        }
        
        public static T ForAll<T>( this Array l, Func<T> n, Func<Int32, T> m, Func<T, T, T> r )
        {
            // Starts from n() and returns it unchanged for an empty array; r gets the new item
            // first and the running total second, e.g. summing indices of length 3 gives 0, 1, 3.
            T v = n( );
            for( Int32 i = 0; i < l.Length; i++ )
                v = r( m( i ), v );
            return v;
        }

        public static T SerialForAll<T>( this Array l, Func<T> n, Func<Int32, T> m, Func<T, T, T> r )
        {
            T v = n( );
            for( Int32 i = 0; i < l.Length; i++ )
                v = r( m( i ), v );
            return v;
        }
    }
}
