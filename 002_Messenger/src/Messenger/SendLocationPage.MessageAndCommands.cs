/*
 * Holds the location sheet's two messages as shared instances and the function objects its
 * Fabulous view is built from. The tap command dispatches the send-current message, and the font
 * converter maps a size through Fonts.size. For each of TapGestureRecognizer, Label and
 * ContentView there is a creator that makes a fresh control and an updater that passes the
 * previous and current ViewElement with the control to the matching ViewBuilders update. The tap
 * and label mergers take an attached-property key; the tap one does nothing with it.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    /// <summary>
    /// The location sheet of the chat: its messages and the icon closures its Commands use. The
    /// tap on the send icon asks to send the current position.
    /// </summary>
    public static partial class SendLocationPage
    {
        /// <summary>
        /// A closed set of two cases, told apart by their runtime type.
        /// </summary>
        public abstract class Message
        {
            public sealed class SendCurrentLocation : Message { }
            public sealed class Close : Message { }

            /// <summary>
            /// One shared instance per case, so each tap dispatches the same object rather than a
            /// new one.
            /// </summary>
            public static Message SendCurrent { get; } = new SendCurrentLocation();
            public static Message CloseMessage { get; } = new Close();
        }

        public static partial class Commands
        {
            internal sealed partial class TapCommand
            {
                /// <summary>
                /// The Unit argument is ignored, and the result is whatever dispatch returns for
                /// the message.
                /// </summary>
                public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.SendCurrent);
            }

            internal sealed class FontSizeConverter : FSharpFunc<double, InputTypes.FontSize.Value>
            {
                public override InputTypes.FontSize.Value Invoke(double size) => Fonts.size(size);
            }

            internal sealed class TapRecognizerCreator : FSharpFunc<Unit, TapGestureRecognizer>
            {
                public override TapGestureRecognizer Invoke(Unit unitVar) => new TapGestureRecognizer();
            }

            internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
            {
                /// <summary>
                /// Unit is returned as null.
                /// </summary>
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) { ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; }
            }

            internal sealed class TapRecognizerMerger : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                /// <summary>
                /// Ignores all of its arguments, so no attached properties are applied to the
                /// recognizer.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
            }

            internal sealed class LabelCreator : FSharpFunc<Unit, Label>
            {
                public override Label Invoke(Unit unitVar) => new Label();
            }

            internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
            }

            internal sealed class LabelMerger : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                /// <summary>
                /// The key names the attached property that is applied from curr onto the label.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target); return null; }
            }

            /// <summary>Nothing to do once the icon's view exists.</summary>
            internal sealed class CreatedHandler : FSharpFunc<object, Unit>
            {
                /// <summary>
                /// Ignores the view and returns Unit as null.
                /// </summary>
                public override Unit Invoke(object view) => null;
            }

            internal sealed class ContentViewCreator : FSharpFunc<Unit, ContentView>
            {
                public override ContentView Invoke(Unit unitVar) => new ContentView();
            }

            internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
            {
                /// <summary>
                /// ViewBuilders applies the difference between prev and curr to the existing
                /// control, so the control is reused rather than rebuilt.
                /// </summary>
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target) { ViewBuilders.UpdateContentView(prev, curr, target); return null; }
            }
        }
    }
}
