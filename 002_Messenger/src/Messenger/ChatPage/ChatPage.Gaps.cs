/*
 * Provides generic closure classes for building Fabulous view elements, and a dispatch-command
 * base for the selection bar. NewViewOf creates a control through its parameterless constructor,
 * ViewUpdaterOf forwards the previous and current elements to a builder's update function, and
 * NoAttachedUpdater ignores attached properties. DispatchCommand computes its message from the
 * model it captured when built and dispatches only when that message is not null, so the Selection
 * commands do nothing while no message is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    /// <summary>The compiler's three closures of one view element: its factory (a new T), its updater
    /// (the builder's Update of T) and its attached-properties updater (nothing of its own: the parent
    /// layout applies the grid cell and bounds).</summary>
    internal class NewViewOf<T> : FSharpFunc<Unit, T> where T : new()
    {
        /// <summary>
        /// Each Invoke makes a new control, so one factory instance can serve every element of its
        /// type.
        /// </summary>
        public override T Invoke(Unit unitVar) => new T();
    }

    internal class ViewUpdaterOf<T> : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, T, Unit>
    {
        /// <summary>
        /// The builder's update function, fixed by the subclass constructor.
        /// </summary>
        readonly Action<FSharpValueOption<ViewElement>, ViewElement, T> update;
        protected ViewUpdaterOf(Action<FSharpValueOption<ViewElement>, ViewElement, T> update) { this.update = update; }

        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
        {
            update(prev, curr, target);
            // Null is how F#'s unit value appears in .NET.
            return null;
        }
    }

    internal class NoAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
        /// <summary>
        /// Every argument is ignored and unit (null) is returned.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
    }

    /// <summary>
    /// Label, BoxView and tap-recognizer updaters, each bound to its builder's update function.
    /// </summary>
    internal class LabelUpdaterOf : ViewUpdaterOf<Label> { internal LabelUpdaterOf() : base(ViewBuilders.UpdateLabel) { } }
    internal class BoxViewUpdaterOf : ViewUpdaterOf<BoxView> { internal BoxViewUpdaterOf() : base(ViewBuilders.UpdateBoxView) { } }
    internal class TapUpdaterOf : ViewUpdaterOf<TapGestureRecognizer> { internal TapUpdaterOf() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }

    /// <summary>A command closure that sends one message, built from the model when tapped.</summary>
    internal class DispatchCommand : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Model.Message, Unit> dispatch;
        public global::Messenger.Models.ChatPage.Model model;
        /// <summary>
        /// Maps the model to a message, or to null when the tap should do nothing.
        /// </summary>
        readonly Func<global::Messenger.Models.ChatPage.Model, Model.Message> message;

        protected DispatchCommand(FSharpFunc<Model.Message, Unit> dispatch, global::Messenger.Models.ChatPage.Model model, Func<global::Messenger.Models.ChatPage.Model, Model.Message> message)
        {
            this.dispatch = dispatch;
            this.model = model;
            this.message = message;
        }

        public override Unit Invoke(Unit unitVar)
        {
            // Uses the model captured at construction, so a command built in one view pass acts on
            // that pass's selection unless the public field is set again.
            var msg = message(model);
            // A null message skips dispatch and returns unit (null).
            return msg == null ? null : dispatch.Invoke(msg);
        }
    }

    public static partial class ChatPage
    {
        public static partial class Selection
        {
            /// <summary>
            /// Factory, attribute-updater and attached-updater classes for the selection bar's
            /// labels, tap recognizers and boxes.
            /// </summary>
            internal sealed class SelectionIconLabelFactory : NewViewOf<Label> { }
            internal sealed class SelectionIconLabelAttributes : LabelUpdaterOf { }
            internal sealed class SelectionIconLabelUpdater : NoAttachedUpdater { }
            internal sealed class ShareTapRecognizer : NewViewOf<TapGestureRecognizer> { }
            internal sealed class ShareTapRecognizerAttributes : TapUpdaterOf { }
            internal sealed class ShareTapRecognizerUpdater : NoAttachedUpdater { }
            internal sealed class ShareBoxFactory : NewViewOf<BoxView> { }
            internal sealed class ShareBoxAttributes : BoxViewUpdaterOf { }
            internal sealed class ShareBoxUpdater : NoAttachedUpdater { }
            internal sealed class ShareIconLabelFactory : NewViewOf<Label> { }
            internal sealed class ShareIconLabelAttributes : LabelUpdaterOf { }
            internal sealed class ShareIconLabelUpdater : NoAttachedUpdater { }
            internal sealed class DeleteTapRecognizer : NewViewOf<TapGestureRecognizer> { }
            internal sealed class DeleteTapRecognizerAttributes : TapUpdaterOf { }
            internal sealed class DeleteTapRecognizerUpdater : NoAttachedUpdater { }
            internal sealed class DeleteBoxFactory : NewViewOf<BoxView> { }
            internal sealed class DeleteBoxAttributes : BoxViewUpdaterOf { }
            internal sealed class DeleteBoxUpdater : NoAttachedUpdater { }
            internal sealed class DeleteIconLabelFactory : NewViewOf<Label> { }
            internal sealed class DeleteIconLabelAttributes : LabelUpdaterOf { }
            internal sealed class SelectionTapRecognizer : NewViewOf<TapGestureRecognizer> { }
            internal sealed class SelectionTapRecognizerAttributes : TapUpdaterOf { }
            internal sealed class SelectionTapRecognizerUpdater : NoAttachedUpdater { }
            internal sealed class SelectionBackgroundBoxFactory : NewViewOf<BoxView> { }
            internal sealed class SelectionBackgroundBoxAttributes : BoxViewUpdaterOf { }
            internal sealed class SelectionBackgroundBoxUpdater : NoAttachedUpdater { }

            /// <summary>
            /// The raw stored messages behind the selection, in selection order, as an F# list.
            /// </summary>
            static FSharpList<Shared.SystemTypes.DialogMessage> SelectedRaw(global::Messenger.Models.ChatPage.Model m) =>
                ListModule.OfSeq(m.selectedMessages.Select(x => x.Raw));

            /// <summary>The forward button: forwards the selected messages.</summary>
            internal sealed class ToggleSharingCommand : DispatchCommand
            {
                /// <summary>
                /// ForwardSelected carries no messages; update reads the selected ones from its own
                /// model when the message arrives, and ignores it if none are selected.
                /// </summary>
                internal ToggleSharingCommand(FSharpFunc<Model.Message, Unit> dispatch, global::Messenger.Models.ChatPage.Model model)
                    : base(dispatch, model, m => m.selectedMessages.Count == 0 ? null : Model.Message.ForwardSelected) { }
            }

            /// <summary>The share button: shares the selected messages.</summary>
            internal sealed class ShareCommandHandler : DispatchCommand
            {
                /// <summary>
                /// The raw messages are taken from the captured model when tapped.
                /// </summary>
                internal ShareCommandHandler(FSharpFunc<Model.Message, Unit> dispatch, global::Messenger.Models.ChatPage.Model model)
                    : base(dispatch, model, m => m.selectedMessages.Count == 0 ? null : Model.Message.NewShare(SelectedRaw(m))) { }
            }

            /// <summary>The delete button: deletes the selected messages (for me).</summary>
            internal sealed class DeleteCommandHandler : DispatchCommand
            {
                /// <summary>
                /// Revoke false deletes only for this user; the ids are copied into an array at tap
                /// time, so a later change of selection doesn't alter the request.
                /// </summary>
                internal DeleteCommandHandler(FSharpFunc<Model.Message, Unit> dispatch, global::Messenger.Models.ChatPage.Model model)
                    : base(dispatch, model, m => m.selectedMessages.Count == 0 ? null : Model.Message.NewDeleteMultiple(m.selectedMessages.Select(x => x.Id).ToArray(), false)) { }
            }

            internal sealed partial class ChatPageViewSequence
            {
                /// <summary>
                /// A fresh enumerator restarts from state 0 with no current element, reusing the
                /// captured dispatch, model, sharing flag and colours.
                /// </summary>
                public override IEnumerator<ViewElement> GetFreshEnumerator() =>
                    new ChatPageViewSequence(dispatch, model, isSharingVisible, fgColor, bgColor, 0, null);
            }
        }
    }
}
