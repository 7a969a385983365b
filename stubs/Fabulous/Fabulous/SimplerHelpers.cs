// Fabulous replacement: memoized view pieces (fix: built once; dependsOn: rebuilt only when the key changes).
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public static partial class SimplerHelpers
    {
        /// <summary>Stands in for the model inside dependsOn, so that only the key is used.</summary>
        public sealed partial class DoNotUseModelInsideDependsOn
        {
            internal static readonly DoNotUseModelInsideDependsOn Instance = new DoNotUseModelInsideDependsOn();
        }

        static readonly Dictionary<Type, object> fixedValues = new Dictionary<Type, object>();
        static readonly Dictionary<Type, Tuple<object, object>> lastByFunc = new Dictionary<Type, Tuple<object, object>>();

        public static T fix<T>(FSharpFunc<Unit, T> f)
        {
            lock (fixedValues)
            {
                if (!fixedValues.TryGetValue(f.GetType(), out var v))
                {
                    v = f.Invoke(null);
                    fixedValues[f.GetType()] = v;
                }
                return (T)v;
            }
        }

        public static R dependsOn<T, R>(T key, FSharpFunc<DoNotUseModelInsideDependsOn, FSharpFunc<T, R>> f)
        {
            var id = f.GetType();
            lock (lastByFunc)
            {
                if (lastByFunc.TryGetValue(id, out var last) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic((T)last.Item1, key))
                    return (R)last.Item2;
            }
            var res = FSharpFunc<DoNotUseModelInsideDependsOn, T>.InvokeFast(f, DoNotUseModelInsideDependsOn.Instance, key);
            lock (lastByFunc) lastByFunc[id] = Tuple.Create((object)key, (object)res);
            return res;
        }
    }
}
