/*
 * Supplies, for any type T, a curried F# function taking an int, an optional view element, a view
 * element and a T, and returning unit.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Localization;
using Messenger.Core;
using Microsoft.FSharp.Core;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class CreateChannelPage
    {
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, FSharpFunc<Fabulous.ViewElement, FSharpFunc<T, Unit>>>> CreateView<T>()
        {
            // Each call constructs a fresh builder, so callers never share one instance.
            return new ChannelPageBuilder<T>();
        }
    }
}
