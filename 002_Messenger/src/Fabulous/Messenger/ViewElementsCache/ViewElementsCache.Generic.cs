/*
 * Holds a thread-safe dictionary that pairs each key with a stored value and a ViewElement.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;

namespace Fabulous.Messenger.ViewElementsCache;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class ViewElementsCache<key, value>
{
    internal ConcurrentDictionary<key, Tuple<value, ViewElement>> cache;
}
