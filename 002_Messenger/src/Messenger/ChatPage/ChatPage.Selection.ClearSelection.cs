/*
 * Defines the function objects that build and update the chat page's selection-clearing controls
 * in a Fabulous view. The factory classes create fresh Xamarin.Forms controls, and the attribute
 * classes pass the previous and current ViewElement with the live control to the matching
 * ViewBuilders update method. The keyed updater classes return null, the F# unit value, and do
 * nothing to their target. ClearSelectionCommandHandler keeps the dispatch function and sends a
 * message that turns selection off. ChatPageViewSequence carries the dispatch function, model,
 * sharing flag and colours, plus the state for resuming enumeration over ViewElement values.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        public static partial class Selection
        {
            internal sealed class DeleteIconLabelUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                /// <summary>
                /// The key, both elements and the target are ignored, and null is returned as unit.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    return null;
                }
            }

            internal sealed class ClearSelectionCommandHandler : FSharpFunc<Unit, Unit>
            {
                /// <summary>
                /// Set once by the constructor and read on every invocation, so each invocation
                /// sends its message through the same dispatch function.
                /// </summary>
                public FSharpFunc<global::Messenger.ChatPage.Model.Message, Unit> dispatch;

                internal ClearSelectionCommandHandler(FSharpFunc<global::Messenger.ChatPage.Model.Message, Unit> dispatch)
                {
                    this.dispatch = dispatch;
                }

                /// <summary>
                /// The unit argument carries no data and is ignored.
                /// </summary>
                public override Unit Invoke(Unit _arg5)
                {
                    // Sends SetSelectionEnabled with false and null through the stored dispatch
                    // function, and returns whatever that call returns.
                    return dispatch.Invoke(global::Messenger.ChatPage.Model.Message.NewSetSelectionEnabled(false, null));
                }
            }

            internal sealed class ClearSelectionTapRecognizer : FSharpFunc<Unit, global::Xamarin.Forms.TapGestureRecognizer>
            {
                /// <summary>
                /// Builds a new recognizer on every call, so no instance is shared between views.
                /// </summary>
                public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Unit unitVar)
                {
                    return new global::Xamarin.Forms.TapGestureRecognizer();
                }
            }

            internal sealed class ClearSelectionTapRecognizerAttributes : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
                {
                    // Passes the previous element option, the new element and the recognizer to
                    // ViewBuilders.UpdateTapGestureRecognizer, then returns null as unit.
                    ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                    return null;
                }
            }

            internal sealed class ClearSelectionTapRecognizerUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                /// <summary>
                /// Like the other keyed updaters here, it ignores all four arguments and returns
                /// null.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    return null;
                }
            }

            internal sealed class BoxViewFactory : FSharpFunc<Unit, global::Xamarin.Forms.BoxView>
            {
                /// <summary>
                /// Each call returns a separate BoxView.
                /// </summary>
                public override global::Xamarin.Forms.BoxView Invoke(Unit unitVar)
                {
                    return new global::Xamarin.Forms.BoxView();
                }
            }

            internal sealed class BoxViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.BoxView, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.BoxView target)
                {
                    // Passes the prior and current elements with the target BoxView to
                    // ViewBuilders.UpdateBoxView.
                    ViewBuilders.UpdateBoxView(prev, curr, target);
                    return null;
                }
            }

            internal sealed class ClearSelectionBoxUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    // Changes nothing on the target and returns unit.
                    return null;
                }
            }

            internal sealed class CancelLabelFactory : FSharpFunc<Unit, global::Xamarin.Forms.Label>
            {
                public override global::Xamarin.Forms.Label Invoke(Unit unitVar)
                {
                    // Each call creates a new Label for the cancel text.
                    return new global::Xamarin.Forms.Label();
                }
            }

            internal sealed class CancelLabelAttributes : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target)
                {
                    // Passes the prior and current elements with the target Label to
                    // ViewBuilders.UpdateLabel, then returns unit.
                    ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            internal sealed class CancelLabelUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    // Ignores its arguments and returns null.
                    return null;
                }
            }

            [System.Serializable]
            internal sealed partial class ChatPageViewSequence : GeneratedSequenceBase<ViewElement>
            {
                /// <summary>
                /// Dispatch function that the sequence passes on to the handlers it builds.
                /// </summary>
                public FSharpFunc<global::Messenger.ChatPage.Model.Message, Unit> dispatch;
                public global::Messenger.Models.ChatPage.Model model;
                /// <summary>
                /// Whether sharing is visible, stored so the sequence can read it while it builds
                /// elements.
                /// </summary>
                public bool isSharingVisible;
                public global::Xamarin.Forms.Color fgColor;
                public global::Xamarin.Forms.Color bgColor;
                /// <summary>
                /// Where enumeration resumes. GeneratedSequenceBase advances the sequence from this
                /// value.
                /// </summary>
                public int resumePoint;
                /// <summary>
                /// The element most recently produced, returned as the current item of the
                /// enumeration.
                /// </summary>
                public ViewElement current;

                /// <summary>
                /// Copies all seven arguments into fields unchanged, so callers choose the starting
                /// resume point and current element.
                /// </summary>
                public ChatPageViewSequence(FSharpFunc<global::Messenger.ChatPage.Model.Message, Unit> dispatch, global::Messenger.Models.ChatPage.Model model, bool isSharingVisible, global::Xamarin.Forms.Color fgColor, global::Xamarin.Forms.Color bgColor, int resumePoint, ViewElement current)
                {
                    this.dispatch = dispatch;
                    this.model = model;
                    this.isSharingVisible = isSharingVisible;
                    this.fgColor = fgColor;
                    this.bgColor = bgColor;
                    this.resumePoint = resumePoint;
                    this.current = current;
                }
            }
        }
    }
}
