using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Shared.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using static Messenger.Constants;
using static Fabulous.XamarinForms.View;
using Rectangle = Xamarin.Forms.Rectangle;

namespace Messenger
{
    namespace SharedControls
    {
        /// <summary>
        /// A view that shows when nothing is found
        /// </summary>
        public class NotFoundView
        {
            /// <summary>
            /// The stack is centred, then its platform offsets combine: on Android the icon's 36
            /// top margin and the -30 translation put it 6 units below centre; elsewhere 72 and
            /// -150 put it 78 units above. TranslationY moves it only after layout, so its space is
            /// unchanged. Both labels share the same 0.3 opacity.
            /// </summary>
            static ViewElement View() =>
                StackLayout(
                    children: new System.Collections.Generic.List<ViewElement>{
                        Label(
                                text: Icons.selveliaSearch.Item1,
                                fontFamilyName: Icons.selveliaSearch.Item2,
                                fontSize: Fonts.size(size: 64),
                                textColor: Color.Black,
                                opacity: 0.3, margin: new Thickness(0, Messenger.Runtime.isAndroid ? 36 : 72, 0, 0), horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center)
                            .key("nothing_view_icon"),
                        Label(
                                text: Localization.Resources.NotFoundPage_Nothing,
                                fontSize: Fonts.size(size: 12),
                                textColor: Color.Black,
                                opacity: 0.3, horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center)
                            .key("nothing_view_text")
                    }, horizontalOptions:LayoutOptions.Center, verticalOptions:LayoutOptions.Center,
                    orientation: StackOrientation.Vertical,
                    translationY: Messenger.Runtime.isAndroid ? -30 : -150)
                    .key("nothing_view");
        }
    }
}
