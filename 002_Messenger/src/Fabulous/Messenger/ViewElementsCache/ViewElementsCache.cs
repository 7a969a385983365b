/*
 * Caches a view element per key in a concurrent dictionary and rebuilds it only when the input
 * value for that key changes. On a first call for a key, `cached` creates the entry through
 * `ValueGenerator`, which runs the generator on the input. If the stored input differs from the
 * new one by structural equality, `cached` regenerates the view and overwrites the entry through
 * `ValueUpdater`.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Core.Operators.Unchecked;

namespace Fabulous.Messenger.ViewElementsCache
{
	[Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
	[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
	public static class ViewElementsCache
	{
		[Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1, 1 })]
		public static ViewElement cached<a, value>(a key, value b, FSharpFunc<value, ViewElement> generator, ViewElementsCache<a /* key */, value /* b */> cache)
		{
			// GetOrAdd may run the factory on more than one thread for the same key, so on a first
			// call the generator can be invoked more than once.
			Tuple<value, ViewElement> cachedValue = cache.cache.GetOrAdd(key, (Func<a, Tuple<value, ViewElement>>)new Func<a, Tuple<value, ViewElement>>(new ViewElementsCache.ValueGenerator<a /* key */, value /* b */>(b, generator).Invoke));
			value oldValue = cachedValue.Item1;
			// Example: with a stored entry of (3, view), b = 3 returns the stored view, while b =
			// 4 builds a new view and stores (4, newView).
			if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<value>(oldValue, b))
			{
				ViewElement res1 = generator.Invoke(b);

				Tuple<value, ViewElement> newViewValue = new Tuple<value, ViewElement>(b, res1);

				ConcurrentDictionary<a, Tuple<value, ViewElement>> arg0 = cache.cache;

				// The key ends up mapped to newViewValue whether it was still present or had been
				// removed.
				Tuple<value, ViewElement> arg00 = arg0.AddOrUpdate(key, newViewValue, (Func<a, Tuple<value, ViewElement>, Tuple<value, ViewElement>>)(new Func<a, Tuple<value, ViewElement>, Tuple<value, ViewElement>>(new ViewElementsCache.ValueUpdater<a /* key */, value /* b */>(newViewValue).Invoke)));
				return res1;
			}
			return cachedValue.Item2;
		}

		[Serializable]
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
		internal sealed class ValueGenerator<a, T1>
		{
			public T1 value;

			public FSharpFunc<T1, ViewElement> generator;

			public ValueGenerator(T1 value, FSharpFunc<T1, ViewElement> generator)
			{
				this.value = value;
				this.generator = generator;
			}

			internal Tuple<T1, ViewElement> Invoke(a _arg1) => new Tuple<T1, ViewElement>(value, generator.Invoke(value));
		}

		[Serializable]
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
		internal sealed class ValueUpdater<a, value>
		{
			public Tuple<value, ViewElement> Entry;

			public ValueUpdater(Tuple<value, ViewElement> entry)
			{
				this.Entry = entry;
			}

			/// <summary>
			/// Both arguments are ignored, so an update always replaces the old entry with Entry.
			/// </summary>
			internal Tuple<value, ViewElement> Invoke(a _arg2, Tuple<value, ViewElement> _arg1) => Entry;
		}
	}
}
