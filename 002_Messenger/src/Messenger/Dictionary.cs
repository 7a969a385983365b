using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// Dictionary helpers in the F# style: tryFind answers None (null) for a missing key.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Dictionary
    {
        public static FSharpOption<V> tryFind<K, V>(K key, IDictionary<K, V> dictionary) =>
            dictionary.TryGetValue(key, out V value) ? FSharpOption<V>.Some(value) : null;
    }
}
