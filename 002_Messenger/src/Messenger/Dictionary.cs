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

        public static FSharpValueOption<V> tryFindV<K, V>(K key, IDictionary<K, V> dictionary) =>
            dictionary.TryGetValue(key, out V value) ? FSharpValueOption<V>.NewValueSome(value) : FSharpValueOption<V>.ValueNone;

        /// <summary>
        /// A dictionary of (key, value) pairs; a repeated key keeps its last value.
        /// </summary>
        public static Dictionary<K, V> ofSeq<K, V>(IEnumerable<System.Tuple<K, V>> pairs)
        {
            Dictionary<K, V> dictionary = new Dictionary<K, V>();
            foreach (System.Tuple<K, V> pair in pairs)
                dictionary[pair.Item1] = pair.Item2;
            return dictionary;
        }
    }
}
