/*
 * Builds the chat page's top-level children as a lazily enumerated sequence of Fabulous view
 * elements, along with small function objects that create and update the Xamarin.Forms controls
 * behind them. PageViewGenerator runs a numbered state machine. It yields the main grid first.
 * When mentions are expanded, it then yields every element of an inner mention sequence. When a
 * file save is visible, it ends with a dimming shade followed by a centered progress frame. Each
 * element carries absolute-layout flags and bounds. The factory, updater and attached-updater
 * classes come in sets that ViewElement.Create takes to build a control, apply its attributes and
 * apply per-child layout properties.
 */
namespace Messenger.ChatPage
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Fabulous;
    using Fabulous.XamarinForms;
    using static Fabulous.XamarinForms.InputTypes;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Messenger.Xamarin.TextEditor;
    using global::Xamarin.Forms;
    using View = global::Xamarin.Forms.View;

    public static partial class ChatPage
    {
        internal sealed partial class PageViewGenerator : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Each call advances one step. It returns 1 after storing an element in current, which
            /// callers read through LastGenerated, and returns 0 once the sequence is over. For
            /// example, with mentions collapsed and a save visible, the calls yield grid, shade and
            /// frame, and then return 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                switch (StateIndex)
                {
                    // The grid has already been yielded, so this state decides whether the mention
                    // elements come next or the sequence skips straight to the saving check.
                    case 1:
                        if (model.expandMentions)
                        {
                            // The inner enumerator is kept in a field so state 3 can resume it on
                            // later calls and Close can dispose it if enumeration stops early.
                            @enum = CreateMentionOverlay().GetEnumerator();
                            StateIndex = 2;
                            return YieldNextMentionView();
                        }
                        return YieldSavingShade();
                    case 2:
                        return FinishMentionViews();
                    case 3:
                        return YieldNextMentionView();
                    // The shade was just yielded, and the frame always follows it so the two
                    // appear as a pair.
                    case 4:
                        StateIndex = 5;
                        current = CreateSavingFrame();
                        return 1;
                    // These are terminal states, so repeated calls after the end keep returning 0
                    // without yielding anything.
                    case 5:
                    case 6:
                        StateIndex = 6;
                        current = null;
                        return 0;
                    // Any other state, including the starting one, yields the root grid and moves
                    // to state 1.
                    default:
                        StateIndex = 1;
                        current = CreateLayoutGrid();
                        return 1;
                }
            }

            /// <summary>
            /// Releases the inner mention enumerator when one is open and forces the terminal
            /// state. An exception from Dispose is held and rethrown only after the loop exits, so
            /// the generator still ends in state 6.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (StateIndex != 6)
                {
                    try
                    {
                        if (StateIndex == 2 || StateIndex == 3)
                        {
                            // Setting the terminal state before Dispose means a throwing Dispose
                            // is not retried on the next loop pass.
                            StateIndex = 6;
                            @enum?.Dispose();
                        }
                        StateIndex = 6;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// This is true only while an inner mention enumerator is held, which is the only case
            /// where Close has something to release.
            /// </summary>
            public override bool CheckClose => StateIndex == 2 || StateIndex == 3;

            [DebuggerNonUserCode]
            public override ViewElement LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                // Builds a new generator from the same captured model, dispatch and view inputs,
                // so separate enumerations do not share a position.
                return new PageViewGenerator(model, dispatch, messagesView, titleText, status, title, null, 0, null);
            }

            /// <summary>
            /// State 3 marks a position inside the mention sequence. When the sequence is
            /// exhausted, control falls through to the saving check within the same call.
            /// </summary>
            private int YieldNextMentionView()
            {
                if (@enum.MoveNext())
                {
                    StateIndex = 3;
                    current = @enum.Current;
                    return 1;
                }
                return FinishMentionViews();
            }

            /// <summary>
            /// The enumerator is disposed and cleared before the saving check, so a later Close
            /// finds nothing left to dispose.
            /// </summary>
            private int FinishMentionViews()
            {
                StateIndex = 6;
                @enum?.Dispose();
                @enum = null;
                return YieldSavingShade();
            }

            /// <summary>
            /// When no save is in progress, this ends the whole sequence right away.
            /// </summary>
            private int YieldSavingShade()
            {
                if (model.progressSaveFile.isVisible)
                {
                    StateIndex = 4;
                    current = CreateSavingShade();
                    return 1;
                }
                StateIndex = 6;
                current = null;
                return 0;
            }

            /// <summary>
            /// Uses all-proportional flags with bounds (0, 0, 1, 1), so the view covers the full
            /// width and height of its absolute layout.
            /// </summary>
            private static ViewElement FillAbsoluteLayout(ViewElement view)
            {
                return view
                    .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
                    .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 0.0, 1.0, 1.0));
            }

            private ViewElement CreateLayoutGrid()
            {
                // The child sequence is read into an array at once because the grid's children
                // attribute takes an array.
                ViewElement[] children = SeqModule.ToArray<ViewElement>(
                    new ChildViewSequence(model, dispatch, messagesView, titleText, status, title, 0, null));

                var attributes = new AttributesBuilder(5);
                attributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(8.0, 0.0, 8.0, 8.0));
                // The first column takes the remaining width and the second is fixed at 50 units.
                attributes.Add(ViewAttributes.ColumnDefinitionsAttribKey, new[] { Dimension.Star, Dimension.NewAbsolute(50.0) });
                // The rows are sized to content, to the remaining space, fixed at 78 units, and to
                // content again.
                attributes.Add(ViewAttributes.RowDefinitionsAttribKey, new[] { Dimension.Auto, Dimension.Star, Dimension.NewAbsolute(78.0), Dimension.Auto });
                attributes.Add(ViewAttributes.RowSpacingAttribKey, 0.0);
                attributes.Add(ViewAttributes.ChildrenAttribKey, children);

                return FillAbsoluteLayout(
                    ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedUpdater(), attributes));
            }

            private IEnumerable<ViewElement> CreateMentionOverlay()
            {
                FSharpOption<TextEditorView> editor = model.inputRef.TryValue;
                FSharpOption<StackLayout> panel = model.messagePanelRef.TryValue;
                // If either view reference is not yet bound to a live control, no overlay is
                // produced and only the grid and saving views can appear.
                if (editor == null || panel == null)
                {
                    return SeqModule.Empty<ViewElement>();
                }

                // Tapping the transparent overlay sends the command built from dispatch.
                FSharpFunc<Unit, Unit> command = new ChatCommandHandler(dispatch);
                var tapAttributes = new AttributesBuilder(1);
                tapAttributes.Add(ViewAttributes.CommandAttribKey, command);
                ViewElement tapRecognizer = ViewElement.Create<TapGestureRecognizer>(
                    new GestureRecognizerFactory(), new GestureRecognizerUpdater(), new GestureRecognizerAttachedUpdater(), tapAttributes);

                var boxAttributes = new AttributesBuilder(2);
                boxAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { tapRecognizer });
                boxAttributes.Add(ViewAttributes.ColorAttribKey, Color.Transparent);
                // The overlay is a clear box that fills the whole layout, so it catches taps on
                // everything beneath it.
                ViewElement overlay = FillAbsoluteLayout(
                    ViewElement.Create<BoxView>(new OverlayBoxViewFactory(), new OverlayBoxViewUpdater(), new OverlayBoxViewAttachedUpdater(), boxAttributes));

                // Delay defers building ContentSequence until enumeration passes the overlay, so
                // the panel and editor are used only at that point.
                return SeqModule.Append(
                    SeqModule.Singleton(overlay),
                    SeqModule.Delay<ViewElement>(new ContentSequence(model, dispatch, panel.Value, editor.Value)));
            }

            private ViewElement CreateSavingShade()
            {
                // Black at 0.5 opacity dims whatever was yielded before it.
                var attributes = new AttributesBuilder(2);
                attributes.Add(ViewAttributes.OpacityAttribKey, 0.5);
                attributes.Add(ViewAttributes.ColorAttribKey, Color.Black);
                return FillAbsoluteLayout(
                    ViewElement.Create<BoxView>(new ShadeBoxViewFactory(), new ShadeBoxViewUpdater(), new ShadeBoxViewAttachedUpdater(), attributes));
            }

            private ViewElement CreateSavingFrame()
            {
                var labelAttributes = new AttributesBuilder(2);
                labelAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0.0, 0.0, 0.0, 14.0));
                labelAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.ChatPage_Saving);
                ViewElement savingLabel = ViewElement.Create<Label>(
                    new SavingLabelFactory(), new SavingLabelUpdater(), new SavingLabelAttachedUpdater(), labelAttributes);

                // Binding the model's view reference lets other code reach the real ProgressBar
                // and update its progress after it is built. The attribute only starts it at 0.0.
                ViewRef<ProgressBar> progressBarRef = model.progressSaveFile.progressBar;
                var progressAttributes = new AttributesBuilder(4);
                progressAttributes.Add(ViewElement.RefAttribKey, progressBarRef.Unbox);
                progressAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0.0, 0.0, 0.0, 4.0));
                progressAttributes.Add(ViewAttributes.ProgressAttribKey, 0.0);
                progressAttributes.Add(ViewAttributes.ProgressColorAttribKey, Colors.marigold);
                ViewElement progressBar = ViewElement.Create<ProgressBar>(
                    new ProgressBarFactory(), new ProgressBarUpdater(), new ProgressBarAttachedUpdater(), progressAttributes);

                var stackAttributes = new AttributesBuilder(2);
                stackAttributes.Add(ViewAttributes.ChildrenAttribKey, new[] { savingLabel, progressBar });
                stackAttributes.Add(ViewAttributes.SpacingAttribKey, 0.0);
                ViewElement stack = ViewElement.Create<StackLayout>(
                    new StackLayoutFactory(), new StackLayoutUpdater(), new StackLayoutAttachedUpdater(), stackAttributes);

                var frameAttributes = new AttributesBuilder(4);
                frameAttributes.Add(ViewAttributes.BackgroundColorAttribKey, Color.White);
                frameAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(8.0));
                frameAttributes.Add(ViewAttributes.ContentAttribKey, stack);
                frameAttributes.Add(ViewAttributes.FrameCornerRadiusAttribKey, 10.0);

                // Position is proportional and centered at (0.5, 0.5), and width is 80% of the
                // layout. Height is not proportional, so AutoSize sizes it to the label and
                // progress bar.
                return ViewElement.Create<Frame>(new FrameFactory(), new FrameUpdater(), new FrameAttachedUpdater(), frameAttributes)
                    .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional)
                    .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.5, 0.5, 0.8, AbsoluteLayout.AutoSize));
            }
        }

        /// <summary>
        /// Each factory ignores its unit argument and returns a new control when a view element
        /// needs one built.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
        {
            internal AbsoluteLayoutFactory()
            {
            }

            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            internal AbsoluteLayoutUpdater()
            {
            }

            /// <summary>
            /// Returning null is how these function objects produce F# unit.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                ViewBuilders.UpdateLayoutOfT<View>(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AbsoluteLayoutAttachedUpdater()
            {
            }

            /// <summary>
            /// The key identifies which attached property to apply. Both the old and new elements
            /// are passed so only changes need applying.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class TapGestureFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureFactory()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        [Serializable]
        internal sealed class TapGestureUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class TapGestureAttachedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal TapGestureAttachedNoOp()
            {
            }

            /// <summary>
            /// It applies no attached properties and ignores every argument.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class FontSizeConverter : FSharpFunc<double, FontSize.Value>
        {
            internal FontSizeConverter()
            {
            }

            /// <summary>
            /// Wraps a plain number as an explicit font size value.
            /// </summary>
            public override FontSize.Value Invoke(double value)
            {
                return FontSize.Value.NewSize(value);
            }
        }

        [Serializable]
        internal sealed class LabelFactory : FSharpFunc<Unit, Label>
        {
            internal LabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        [Serializable]
        internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed partial class AttachedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AttachedNoOp()
            {
            }
        }
    }
}
