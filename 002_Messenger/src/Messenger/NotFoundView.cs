/*
 * Builds Fabulous view elements for empty screens: a fixed "nothing found" layout with an icon
 * glyph and a localized caption, and a configurable empty-list layout with an image, an optional
 * title and optional extra views. Both are vertically stacked, centred layouts with keys so
 * Fabulous can match them across renders. The nothing property calls View on every access, so each
 * read builds a new element tree.
 */
using System.Collections.Generic;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Fabulous.XamarinForms;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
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
            /// The icon label takes Icons.selveliaSearch's first tuple item as its text and the
            /// second as its font family. On Android the top margin is 36 instead of 72 and the
            /// whole stack is lifted by 30 instead of 150 through a TranslationY attribute added
            /// after construction.
            /// </summary>
            static ViewElement View() =>
                StackLayout(
                    children: new System.Collections.Generic.List<ViewElement>{
                        Label(
                                text: Icons.selveliaSearch.Item1,
                                fontFamily: Icons.selveliaSearch.Item2,
                                fontSize: Fonts.size(size: 64),
                                textColor: Color.Black,
                                opacity: 0.3, margin: new Thickness(0, Messenger.Runtime.isAndroid ? 36 : 72, 0, 0), horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center)
                            .WithKey("nothing_view_icon"),
                        Label(
                                text: Localization.Resources.NotFoundPage_Nothing,
                                fontSize: Fonts.size(size: 12),
                                textColor: Color.Black,
                                opacity: 0.3, horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center)
                            .WithKey("nothing_view_text")
                    }, horizontalOptions:LayoutOptions.Center, verticalOptions:LayoutOptions.Center,
                    orientation: StackOrientation.Vertical)
                    .WithAttribute(ViewAttributes.TranslationYAttribKey, Messenger.Runtime.isAndroid ? -30d : -150d)
                    .WithKey("nothing_view");

            /// <summary>
            /// The search icon with "nothing found".
            /// </summary>
            public static ViewElement nothing => View();

            /// <summary>
            /// An empty list: the picture (image file; imageKey keys it), the title under it when
            /// given, then the extra views (e.g. a button), centred.
            /// </summary>
            public static ViewElement emptyView(string image, string imageKey, FSharpOption<string> title, FSharpOption<FSharpList<ViewElement>> extra)
            {
                // Capacity 3 matches the three attributes added below: key, image source and
                // horizontal centring.
                AttributesBuilder imageAttribs = new AttributesBuilder(3);
                imageAttribs.Add(ViewElement.KeyAttribKey, imageKey);
                imageAttribs.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(image));
                imageAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                // The image element is assembled by hand with ViewElement.Create, given a
                // constructor for a new Image plus the update functions Fabulous calls when
                // diffing against a previous element.
                List<ViewElement> children = new List<ViewElement> {
                    ViewElement.Create(FuncConvert.FromFunc(() => new Image()),
                        FuncConvert.FromAction((FSharpValueOption<ViewElement> prev, ViewElement curr, Image target) => ViewBuilders.UpdateImage(prev, curr, target)),
                        FuncConvert.FromAction((int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => ViewBuilders.UpdateImageAttachedProperties(key, prev, curr, target)),
                        imageAttribs)
                };
                // F# None reaches C# as null, so a null check means None and any Some title
                // becomes a size-17 label with 24 horizontal and 12 vertical margin.
                if (title != null)
                    children.Add(Label(text: title.Value, fontSize: Fonts.size(17), textColor: Color.Black, horizontalTextAlignment: TextAlignment.Center, margin: new Thickness(24, 12)));
                // Extra views go after the image and title, in list order.
                if (extra != null)
                    children.AddRange(extra.Value);
                // The layout key derives from imageKey, so "inbox" gives "inbox_empty_view".
                return StackLayout(children: children, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center, key: imageKey + "_empty_view");
            }
        }
    }
}
