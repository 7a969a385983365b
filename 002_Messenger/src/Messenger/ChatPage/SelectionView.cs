using System;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    using Fabulous;
    using Messenger.Models.ChatPage;
    using Microsoft.FSharp.Core;
    using static Fabulous.XamarinForms.View;

    [RequireQualifiedAccess]
    static class SelectionView
    {
        internal static ViewElement view(ChatMessageCommon msg)
        {
            // Only a Selected holding true shows the filled check; false or None (null) shows the
            // empty circle.
            var portion = msg.Selected is { Value: true }
                ? Icons.checkCircuitFilled
                : Icons.emptyCircleCheckbox;

            var (icon, fontFamily) = portion;
            
            var iconView = Label
            (
                hAlign: TextAlignment.Center,
                vAlign: TextAlignment.Center,
                fontSize: Fonts.size(24),
                lineBreakMode: LineBreakMode.TailTruncation,
                textColor: msg.Selected is { Value: true } ? Colors.sea_green : Colors.secondaryButtonTextColor,
                fontFamily: fontFamily,
                text: icon
            );

            // Opacity 0 for a None Selected hides the marker while the view still takes its layout
            // space.
            return ContentView
            (
                opacity: msg.Selected != null ? 1 : 0,
                horizontalOptions: LayoutOptions.Start,
                verticalOptions: LayoutOptions.Center,
                padding: new Thickness(0, 8, 4, 0),
                content: iconView
            );
        }
    }
}
