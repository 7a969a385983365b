/*
 * Supplies the view pieces of the chat page: updater classes that bind Fabulous builder functions
 * to Grid, StackLayout, Frame and ProgressBar, the captured state of the page layout generator,
 * the rows of the page grid and the mention-suggestion overlay. ChildViewSequence gives the title,
 * the messages and the input panel consecutive grid rows spanning two columns. ContentSequence
 * builds the suggestion list from the model and, on a tap, rewrites the draft and clears the
 * suggestions through dispatch. The Factory, Updater and AttachedUpdater triples give each view
 * element its creation, update and attached-property closures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.TextEditor;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    using Msg = Messenger.ChatPage.Model.Message;

    /// <summary>
    /// Each subclass fixes the builder's update function for its control type, so the per-element
    /// updater classes below need no arguments.
    /// </summary>
    internal class GridUpdaterOf : ViewUpdaterOf<Grid> { internal GridUpdaterOf() : base(ViewBuilders.UpdateGrid) { } }
    internal class StackLayoutUpdaterOf : ViewUpdaterOf<StackLayout> { internal StackLayoutUpdaterOf() : base(ViewBuilders.UpdateStackLayout) { } }
    internal class FrameUpdaterOf : ViewUpdaterOf<Frame> { internal FrameUpdaterOf() : base(ViewBuilders.UpdateFrame) { } }
    internal class ProgressBarUpdaterOf : ViewUpdaterOf<ProgressBar> { internal ProgressBarUpdaterOf() : base(ViewBuilders.UpdateProgressBar) { } }

    /// <summary>The page's full layout (ChatPage.PageView.cs's PageViewGenerator): its state and the views it takes.</summary>
    public static partial class ChatPage
    {
        internal sealed partial class PageViewGenerator
        {
            public PageModel model;
            public FSharpFunc<Msg, Unit> dispatch;
            public ViewElement messagesView;
            public ViewElement titleText;
            public ViewElement status;
            public ViewElement title;
            public IEnumerator<ViewElement> @enum;
            public int StateIndex;
            public ViewElement current;

            public PageViewGenerator(PageModel model, FSharpFunc<Msg, Unit> dispatch, ViewElement messagesView, ViewElement titleText, ViewElement status, ViewElement title,
                IEnumerator<ViewElement> @enum, int stateIndex, ViewElement current)
            {
                this.model = model;
                this.dispatch = dispatch;
                this.messagesView = messagesView;
                this.titleText = titleText;
                this.status = status;
                this.title = title;
                this.@enum = @enum;
                StateIndex = stateIndex;
                this.current = current;
            }
        }

        /// <summary>The grid's rows: the title (its text and status), the messages, and the input panel (the last two rows).</summary>
        internal sealed class ChildViewSequence : IEnumerable<ViewElement>
        {
            readonly ViewElement[] rows;
            internal ChildViewSequence(PageModel model, FSharpFunc<Msg, Unit> dispatch, ViewElement messagesView, ViewElement titleText, ViewElement status, ViewElement title, int pc, ViewElement current)
            {
                // The input panel takes row 2 and, through its row span of 2, row 3 as well.
                rows = new[] { title, messagesView, inputPanel(model, dispatch).WithAttribute(ViewAttributes.RowSpanAttribKey, 2) };
            }

            public IEnumerator<ViewElement> GetEnumerator() =>
                rows.Select((v, i) => v?.WithAttribute(ViewAttributes.RowAttribKey, i).WithAttribute(ViewAttributes.ColumnSpanAttribKey, 2)).Where(v => v != null).GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>A tap beside the mention list closes it.</summary>
        internal sealed class ChatCommandHandler : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Msg, Unit> dispatch;
            internal ChatCommandHandler(FSharpFunc<Msg, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// An empty array, not null, clears the list; ContentSequence treats null and empty
            /// alike.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Msg.NewSetMentionsSuggestions(new Messenger.Shared.Storage.Types.PeerData[0]));
        }

        /// <summary>The mention suggestions, above the message panel: a tap puts "@name " in place of the typed "@...".</summary>
        internal sealed class ContentSequence : FSharpFunc<Unit, IEnumerable<ViewElement>>
        {
            public PageModel model;
            public FSharpFunc<Msg, Unit> dispatch;
            public StackLayout panel;
            public TextEditorView editor;
            internal ContentSequence(PageModel model, FSharpFunc<Msg, Unit> dispatch, StackLayout panel, TextEditorView editor) { this.model = model; this.dispatch = dispatch; this.panel = panel; this.editor = editor; }

            public override IEnumerable<ViewElement> Invoke(Unit unitVar)
            {
                // Each suggestion shows the peer's username when it has one, otherwise its full
                // name; peers whose chosen text is null or empty are dropped.
                var names = (model.mentionSuggestions ?? new Messenger.Shared.Storage.Types.PeerData[0])
                    .Select(p => OptionModule.DefaultValue(p.Title.Fullname, p.Username)).Where(n => !string.IsNullOrEmpty(n)).ToArray();
                // No names: the sequence yields nothing, so no overlay element is added.
                if (names.Length == 0) yield break;
                var items = names.Select(name => Fabulous.XamarinForms.View.Label(text: name, padding: new Thickness(12, 8), gestureRecognizers: new[] {
                    Fabulous.XamarinForms.View.TapGestureRecognizer(() =>
                    {
                        // The editor's text is read at tap time, not when the list was built.
                        string text = editor.Text ?? string.Empty;
                        // Everything from the last '@' on is replaced: "hi @jo" with the name
                        // "john" becomes "hi @john ". With no '@', the mention is added after the
                        // whole text.
                        int at = text.LastIndexOf('@');
                        dispatch.Invoke(Msg.NewDraftInput((at < 0 ? text : text.Substring(0, at)) + "@" + name + " "));
                        // Cleared after the draft is set, so the overlay goes away once the
                        // mention is in.
                        dispatch.Invoke(Msg.NewSetMentionsSuggestions(new Messenger.Shared.Storage.Types.PeerData[0]));
                    }) })).ToArray();
                // Each row counts as 40 units high and the list ends at the message panel's top
                // edge, across the full width. Three names with the panel at Y 300 give Y 180 and
                // height 120; at Y 60 the top clamps to 0 and the list runs 60 units past the
                // panel's top.
                yield return Fabulous.XamarinForms.View.StackLayout(children: items, backgroundColor: Color.White, spacing: 0)
                    .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.WidthProportional)
                    .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0, Math.Max(0, panel.Y - 40 * items.Length), 1, 40 * items.Length));
            }
        }

        /// <summary>
        /// Factory, updater and attached-updater triples for the page's grid, overlays, saving
        /// label, progress bar, stack and frame; each attached updater here does nothing.
        /// </summary>
        internal sealed class GridFactory : NewViewOf<Grid> { }
        internal sealed class GridUpdater : GridUpdaterOf { }
        internal sealed class GridAttachedUpdater : NoAttachedUpdater { }
        internal sealed class GestureRecognizerFactory : NewViewOf<TapGestureRecognizer> { }
        internal sealed class GestureRecognizerUpdater : TapUpdaterOf { }
        internal sealed class GestureRecognizerAttachedUpdater : NoAttachedUpdater { }
        internal sealed class OverlayBoxViewFactory : NewViewOf<BoxView> { }
        internal sealed class OverlayBoxViewUpdater : BoxViewUpdaterOf { }
        internal sealed class OverlayBoxViewAttachedUpdater : NoAttachedUpdater { }
        internal sealed class ShadeBoxViewFactory : NewViewOf<BoxView> { }
        internal sealed class ShadeBoxViewUpdater : BoxViewUpdaterOf { }
        internal sealed class ShadeBoxViewAttachedUpdater : NoAttachedUpdater { }
        internal sealed class SavingLabelFactory : NewViewOf<Label> { }
        internal sealed class SavingLabelUpdater : LabelUpdaterOf { }
        internal sealed class SavingLabelAttachedUpdater : NoAttachedUpdater { }
        internal sealed class ProgressBarFactory : NewViewOf<ProgressBar> { }
        internal sealed class ProgressBarUpdater : ProgressBarUpdaterOf { }
        internal sealed class ProgressBarAttachedUpdater : NoAttachedUpdater { }
        internal sealed class StackLayoutFactory : NewViewOf<StackLayout> { }
        internal sealed class StackLayoutUpdater : StackLayoutUpdaterOf { }
        internal sealed class StackLayoutAttachedUpdater : NoAttachedUpdater { }
        internal sealed class FrameFactory : NewViewOf<Frame> { }
        internal sealed class FrameUpdater : FrameUpdaterOf { }
        internal sealed class FrameAttachedUpdater : NoAttachedUpdater { }

        internal sealed partial class AttachedNoOp
        {
            /// <summary>
            /// Ignores the key, both elements and the target, and returns unit (null).
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
        }
    }
}
