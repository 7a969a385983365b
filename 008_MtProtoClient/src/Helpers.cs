/*
 * Holds a shared zero-initialised F# reference cell and an element-wise equality check for array
 * segments; the check rejects differing counts at once, then walks both segments by index,
 * stopping at the first unequal pair.
 */
using System;
using Microsoft.FSharp.Core;

namespace MtProto.Client
{
    public static class Helpers
    {
        public static FSharpRef<long> counter { get; } = new FSharpRef<long>(0);

        public static bool compareSegments<T>(ArraySegment<T> c, ArraySegment<T> b)
        {
            // Two empty segments pass this check, skip the loop and compare equal.
            if (c.Count != b.Count)
                return false;

            var n = new FSharpRef<int>(0);
            while (Operators.op_Dereference(n) < c.Count)
            {
                var k = c[Operators.op_Dereference(n)];
                var l = b[Operators.op_Dereference(n)];
                if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(k, l))
                {
                    return false;
                }
                Operators.Increment(n);
            }
            return true;
        }
    }
}
