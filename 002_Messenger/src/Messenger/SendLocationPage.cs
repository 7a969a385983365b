/*
 * Builds Fabulous view elements for tappable icons on the send-location page. IconViewFactory is
 * applied in stages: padding and colour first, then a (text, font family) pair, which yields an
 * IconView closure. Invoking that closure with a command returns a ContentView element. The
 * element wraps a centred Label and carries a TapGestureRecognizer bound to that command.
 * TapCommand holds a Message dispatcher, and its function type matches the command argument that
 * IconView takes.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class SendLocationPage
    {
        public static partial class Commands
        {
            internal sealed partial class ContentViewMerger : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                /// <summary>
                /// Merge callback for the ContentView element. It receives the element key, the
                /// previous element if there was one, the current element and the target control.
                /// Returning null yields the F# unit value.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Closure over one icon's padding, colour, glyph text and font family. It stays a
            /// function until a tap command is supplied.
            /// </summary>
            internal sealed class IconView : FSharpFunc<FSharpFunc<Unit, Unit>, ViewElement>
            {
                public Thickness padding;
                public Color color;
                public string Text;
                public string FontFamily;

                internal IconView(Thickness padding, Color color, string text, string fontFamily)
                {
                    this.padding = padding;
                    this.color = color;
                    this.Text = text;
                    this.FontFamily = fontFamily;
                }

                /// <summary>
                /// Builds the tree from the inside out: first the tap recognizer bound to fn, then
                /// the Label, then the ContentView that holds both.
                /// </summary>
                public override ViewElement Invoke(FSharpFunc<Unit, Unit> fn)
                {
                    // The font size is fixed at 30. It is wrapped in Some so that it goes through
                    // the same optional-attribute path as a caller-supplied size.
                    FSharpOption<double> settingTextFontSize = FSharpOption<double>.Some(30d);

                    AttributesBuilder tapAttribs = new AttributesBuilder(1);
                    tapAttribs.Add(ViewAttributes.CommandAttribKey, fn);
                    FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(
                        ViewElement.Create<TapGestureRecognizer>(new TapRecognizerCreator(), new TapRecognizerUpdater(), new TapRecognizerMerger(), tapAttribs),
                        FSharpList<ViewElement>.Empty);

                    // Mapping keeps an absent size absent, which F# represents as null. That null
                    // is what the checks below test.
                    FSharpOption<InputTypes.FontSize.Value> fontSize =
                        OptionModule.Map<double, InputTypes.FontSize.Value>(new FontSizeConverter(), settingTextFontSize);

                    // The builder capacity must equal the number of Adds. With a size present, 2 +
                    // 4 = 6 covers horizontal, vertical, font family, font size, text and colour.
                    // Without one, the result is 5 and the font-size Add is skipped.
                    int labelAttribCount = (fontSize == null ? 1 : 2) + 4;
                    AttributesBuilder labelAttribs = new AttributesBuilder(labelAttribCount);
                    labelAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                    labelAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                    labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, FontFamily);
                    if (fontSize != null)
                    {
                        labelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize.Value);
                    }
                    labelAttribs.Add(ViewAttributes.TextAttribKey, Text);
                    labelAttribs.Add(ViewAttributes.TextColorAttribKey, color);
                    ViewElement label = ViewElement.Create<Label>(new LabelCreator(), new LabelUpdater(), new LabelMerger(), labelAttribs);

                    FSharpFunc<object, Unit> created = new CreatedHandler();
                    // Capacity 6 matches the six Adds that follow.
                    AttributesBuilder contentAttribs = new AttributesBuilder(6);
                    contentAttribs.Add(ViewElement.CreatedAttribKey, created);
                    // The one-element recognizer list is converted to an array before being stored
                    // as the attribute value.
                    contentAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
                    contentAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
                    contentAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.CenterAndExpand);
                    contentAttribs.Add(ViewAttributes.PaddingAttribKey, padding);
                    contentAttribs.Add(ViewAttributes.ContentAttribKey, label);

                    return ViewElement.Create<ContentView>(new ContentViewCreator(), new ContentViewUpdater(), new ContentViewMerger(), contentAttribs);
                }
            }

            /// <summary>
            /// Second stage of the curried constructor, applied after padding and colour are fixed.
            /// Each icon tuple then produces its own IconView sharing that styling.
            /// </summary>
            internal sealed class IconViewFactory : FSharpFunc<Tuple<string, string>, FSharpFunc<FSharpFunc<Unit, Unit>, ViewElement>>
            {
                public Thickness padding;
                public Color color;

                internal IconViewFactory(Thickness padding, Color color)
                {
                    this.padding = padding;
                    this.color = color;
                }

                public override FSharpFunc<FSharpFunc<Unit, Unit>, ViewElement> Invoke(Tuple<string, string> icon)
                {
                    // Item1 becomes the label text and Item2 the font family, in the order the
                    // IconView constructor expects.
                    return new IconView(padding, color, icon.Item1, icon.Item2);
                }
            }

            internal sealed partial class TapCommand : FSharpFunc<Unit, Unit>
            {
                /// <summary>
                /// Dispatcher for page messages. Its type is FSharpFunc&lt;Unit, Unit&gt;, the same
                /// as the command argument IconView.Invoke accepts.
                /// </summary>
                public FSharpFunc<SendLocationPage.Message, Unit> dispatch;

                internal TapCommand(FSharpFunc<SendLocationPage.Message, Unit> dispatch)
                {
                    this.dispatch = dispatch;
                }
            }
        }
    }
}
