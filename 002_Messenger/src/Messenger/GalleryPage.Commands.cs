/*
 * Builds Fabulous view descriptions for a tappable icon: a Label whose only gesture recognizer
 * carries a command, plus the send icon that wires that command to a message dispatcher. Each
 * ViewElement.Create call takes three closures: a factory that creates the Xamarin.Forms control,
 * an updater that applies changes between the previous and current elements, and a per-attribute
 * updater that does nothing. icon assembles both elements, and send supplies its text, font family
 * and handler.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Label = Xamarin.Forms.Label;

namespace Messenger
{
    public static partial class GalleryPage
    {
        [RequireQualifiedAccess]
        public static partial class Commands
        {
            /// <summary>
            /// Shows i_0 as the label text in font family i_1, so a glyph from an icon font can be
            /// displayed. Tapping the label runs fn.
            /// </summary>
            internal static ViewElement icon(string i_0, string i_1, FSharpFunc<Unit, Unit> fn)
            {
                var fontSize = Fonts.size(26d);

                // Capacity 1 matches the single command attribute added below.
                var tapAttributes = new AttributesBuilder(1);
                tapAttributes.Add(ViewAttributes.CommandAttribKey, fn);
                // The recognizer is its own ViewElement, so Fabulous creates and updates it
                // separately from the label that holds it.
                var tapRecognizer = ViewElement.Create<TapGestureRecognizer>(
                    new TapRecognizerFactory(),
                    new TapRecognizerUpdater(),
                    new TapRecognizerNoOpUpdater(),
                    tapAttributes);

                // Capacity 7 matches the seven attributes added below.
                var labelAttributes = new AttributesBuilder(7);
                // A one-element array, so this recognizer is the label's only gesture.
                labelAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { tapRecognizer });
                labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
                labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.CenterAndExpand);
                labelAttributes.Add(ViewAttributes.FontFamilyAttribKey, i_1);
                labelAttributes.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                labelAttributes.Add(ViewAttributes.TextAttribKey, i_0);
                labelAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);

                return ViewElement.Create<Label>(
                    new LabelFactory(),
                    new LabelUpdater(),
                    new LabelNoOpUpdater(),
                    labelAttributes);
            }

            /// <summary>
            /// The first tuple item becomes the label text and the second the font family.
            /// </summary>
            public static ViewElement send(FSharpFunc<Message, Unit> dispatch) =>
                icon(Icons.selveliaSendCircuit2.Item1, Icons.selveliaSendCircuit2.Item2, new SendCommandHandler(dispatch));

            internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
            {
                public override TapGestureRecognizer Invoke(Unit unitVar) => new TapGestureRecognizer();
            }

            internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
                {
                    // Copies changed attributes, including the command, from curr onto the
                    // existing recognizer and compares them against prev when one exists.
                    ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                    // F# represents the Unit value as null, so returning null completes the call.
                    return null;
                }
            }

            /// <summary>
            /// Ignores every argument, so no per-attribute work is done for the recognizer.
            /// </summary>
            internal sealed class TapRecognizerNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
            }

            internal sealed class LabelFactory : FSharpFunc<Unit, Label>
            {
                public override Label Invoke(Unit unitVar) => new Label();
            }

            internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
                {
                    // Applies text, font, colour, layout and gesture changes from curr to the
                    // existing Label, compared against prev when present.
                    ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            internal sealed class LabelNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
            }

            internal sealed partial class SendCommandHandler : FSharpFunc<Unit, Unit>
            {
                /// <summary>
                /// Holds the dispatch function that send passed in.
                /// </summary>
                public FSharpFunc<Message, Unit> dispatch;

                internal SendCommandHandler(FSharpFunc<Message, Unit> dispatch)
                {
                    this.dispatch = dispatch;
                }
            }
        }
    }
}
