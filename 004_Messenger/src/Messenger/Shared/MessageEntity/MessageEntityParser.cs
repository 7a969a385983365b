/*
 * Supplies span and domain helpers for entity parsing: an inclusive-range slice, char.IsWhiteSpace
 * as an F# function value, and access to the shared lazy TLD set.
 */
using System;
using System.Collections.Generic;
using Messenger.Shared.StartupCode;
using Microsoft.FSharp.Core;

namespace Messenger.Shared.MessageEntity
{
	[RequireQualifiedAccess]
	internal static class ReadOnlySpan
	{
		internal static System.ReadOnlySpan<T> getSlice<T>(int startIndex, int endIndex, System.ReadOnlySpan<T> span)
		{
			// Both bounds are inclusive, so startIndex 2 and endIndex 4 give 3 items; an
			// out-of-range span throws.
			return span.Slice(startIndex, endIndex - startIndex + 1);
		}

		[Serializable]
		internal sealed class WhiteSpacePredicate : FSharpFunc<char, bool>
		{
			internal WhiteSpacePredicate()
			{
			}

			public override bool Invoke(char arg00)
			{
				return char.IsWhiteSpace(arg00);
			}
		}
	}

	[RequireQualifiedAccess]
	public static partial class TLD
	{
		internal static Lazy<HashSet<string>> tldSet
		{
			get
			{
				return LinkData.TldSet;
			}
		}

		[Serializable]
		internal sealed partial class TldSetFactory : FSharpFunc<Unit, HashSet<string>>
		{
			internal TldSetFactory()
			{
			}
		}
	}
}
