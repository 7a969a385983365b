/*
 * Defines a shared attribute key, named "left", whose value is an optional boolean.
 */
namespace App.Layout
{
	static class CacheKeys
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		static internal readonly Fabulous.AttributeKey<Microsoft.FSharp.Core.FSharpOption<bool>> LeftAttribute;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		static internal int InitCounter;

		/// <summary>
		/// The static constructor builds the key once, before any member of the class is first
		/// used.
		/// </summary>
		static CacheKeys() => LeftAttribute = new Fabulous.AttributeKey<Microsoft.FSharp.Core.FSharpOption<bool>>("left");
	}
}
