/*
 * Builds Fabulous view elements for the share extension: a tappable send bar showing how many
 * items are selected, a button that closes the extension, and two factories that return F#
 * function objects. The views hold no state of their own. Each tap only passes a Message to the
 * dispatch function the caller supplies, and each factory call returns a new instance.
 */
using System.Collections.Generic;
using System.Globalization;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Localization;
using Messenger.Core;
using Messenger.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OctaneSysEnv = Octane.Xamarin.Forms.VideoPlayer.SystemEnvironment;
using View = Fabulous.XamarinForms.View;

namespace Messenger.ShareExtension {
    public static partial class App
    {
        /// <summary>
        /// Returns a green rounded frame. A tap anywhere on it goes through its gesture recognizer
        /// rather than a Button and dispatches Message.sendButtonTapped.
        /// </summary>
        internal static ViewElement SharePageView(FSharpFunc<Message, Unit> dispatch, int selectedCount)
        {
            string textSendLabel = Resources.SharePage_Send;
            // The invariant culture keeps the badge text independent of the device's culture
            // settings, so a count of 3 becomes "3".
            string textCountLabel = selectedCount.ToString(CultureInfo.InvariantCulture);

            // sendLabel, countFrame and countLabel are local functions declared after this return,
            // which C# permits. They read the two label strings captured above.
            return
                View.Frame(
                    background_color: Colors.sea_green,
                    corner_radius: 8,
                    has_shadow: false,
                    horizontal_options: LayoutOptions.FillAndExpand,
                    margin: new Thickness(0, 8),
                    padding: new Thickness(),
                    vertical_options: LayoutOptions.FillAndExpand,
                    content:
                        View.StackLayout(
                            horizontal_options: LayoutOptions.Center,
                            orientation: StackOrientation.Horizontal,
                            vertical_options: LayoutOptions.Center,
                            children: ListModule.OfSeq(new List<ViewElement>
                            {
                                sendLabel(),
                                countFrame()
                            })
                        ),
                    gesture_recognizers:
                    ListModule.OfSeq(new List<ViewElement> {
                        View.TapGestureRecognizer(command: () => dispatch.Invoke(Message.sendButtonTapped))
                    })
                );

            ViewElement sendLabel() =>
                View.Label(
                    font_size: Fonts.size(17),
                    font_attributes: FontAttributes.Bold,
                    text_alignment: TextAlignment.Center,
                    text: textSendLabel,
                    text_color: Theme.themedWhiteOrBlackColor,
                    vertical_text_alignment: TextAlignment.Center
                );

            // A 24 by 24 frame with corner radius 12, half the side, draws a circular badge. Its
            // colours are the reverse of the outer frame's, so the count shows sea green on the
            // themed colour.
            ViewElement countFrame() =>
                View.Frame(
                    background_color: Theme.themedWhiteOrBlackColor,
                    corner_radius: 12,
                    has_shadow: false,
                    height_request: 24.0,
                    width_request: 24.0,
                    horizontal_options: LayoutOptions.Center,
                    padding: new Thickness(),
                    vertical_options: LayoutOptions.Center,
                    content: countLabel()
                );

            ViewElement countLabel() =>
                View.Label(
                    text: textCountLabel,
                    font_size: Fonts.size(15),
                    text_alignment: TextAlignment.Center,
                    text_color: Colors.sea_green,
                    vertical_text_alignment: TextAlignment.Center
                );
        }

        /// <summary>
        /// Exposes ScalarAttacher&lt;T&gt; as a curried F# function that takes an int, an optional
        /// previous element, the current element and a T value, and returns unit.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateScalarAttacher<T>()
        {
            return new ScalarAttacher<T>();
        }

        /// <summary>
        /// Pressing the button dispatches Message.closeExtensionTapped. Its text comes from the
        /// chat page's report resource.
        /// </summary>
        internal static ViewElement ReportButtonView(FSharpFunc<Message, Unit> dispatch)
        {
            string buttonText = Resources.ChatPage_ReportOk;

            return
                View.Button(
                    background_color: Theme.themedWhiteOrTransparentColor,
                    margin: new Thickness(0, 8),
                    command: () => dispatch.Invoke(Message.closeExtensionTapped),
                    button_corner_radius: 8,
                    text: buttonText,
                    text_color: Colors.sea_green
                );
        }

        /// <summary>
        /// Packs the given thickness and colour into a PaddedColorDecorator typed as a function
        /// from one ViewElement to another.
        /// </summary>
        internal static FSharpFunc<ViewElement, ViewElement> CreatePaddedColor(Thickness thickness, Color color)
        {
            return new PaddedColorDecorator(thickness, color);
        }
    }
}
