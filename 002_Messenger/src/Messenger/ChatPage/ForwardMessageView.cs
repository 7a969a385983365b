/*
 * Builds a faded one-line label naming the sender of a forwarded message, with a localized
 * placeholder when the name is missing.
 */
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    using Fabulous;
    using Microsoft.FSharp.Core;
    using Localization;
    using static Fabulous.XamarinForms.View;
    
    [RequireQualifiedAccess]
    public static class ForwardMessageView
    {
        public static ViewElement view(FSharpOption<string> name, FSharpOption<Thickness> optMargin)
        {
            // A None name puts the MessageViews_NoInf resource into the MessageViews_From template
            // in its place.
            var text = string.Format(Resources.MessageViews_From, OptionModule.DefaultValue(Resources.MessageViews_NoInf, name));

            // A None optMargin gives a margin of 16 on every side, and long names are cut off at
            // the end rather than wrapped.
            return Label
            (
                opacity: 0.3,
                margin: OptionModule.DefaultValue(new Thickness(16), optMargin),
                fontFamily: Fonts.mainRegular,
                fontSize: Fonts.size(14),
                lineBreakMode: LineBreakMode.TailTruncation,
                hAlign: TextAlignment.Start,
                maxLines: 1,
                text: text,
                textColor: Colors.usernameMention
            );
        }
    }
}
