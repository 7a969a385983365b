/*
 * Builds an F# callback taking unit that carries a message dispatcher and a target page, for the
 * start page.
 */
using static Localization.Resources;

namespace Messenger.StartPage
{
	public static partial class Phone
	{
		internal static global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> CreatePageAction(global::Microsoft.FSharp.Core.FSharpFunc<Models.Message, Microsoft.FSharp.Core.Unit> dispatch, Models.PageType page)
		{
			// Each call creates a new PageAction holding dispatch and page, so the caller later
			// passes only unit.
			return new Phone.PageAction(dispatch, page);
		}
	}
}
