/*
 * Builds the parts of a forward-target row and its input handlers as F# function objects for the
 * Fabulous view tree. PeerRowSequence is a resumable sequence that yields three elements in order:
 * the avatar in column 0, the title in column 1, and a selection tick in column 2. The field `pc`
 * records which element comes next. Each Xamarin.Forms control type here has a factory, a property
 * updater and a keyed updater, in the shape ViewElement.Create takes, as the tick label shows. The
 * handlers turn user actions into Message values passed to `dispatch`, and DelayedModelWork links
 * the forwarded-from peer lookup to a forwarding handler inside an async workflow.
 */
using System;
using System.Collections.Generic;
using MtProto.Api.Scheme.Common;
using Fabulous;
using Fabulous.XamarinForms;
using Xamarin.Forms;
using Messenger.Shared;
using Messenger.Shared.Storage;

namespace Messenger
{
    public static partial class ForwardPage
    {
        internal sealed partial class DelayedModelWork : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Runs when the delayed work is invoked, so the self id and the peer lookup reflect
            /// that moment rather than when the closure was built. The lookup result and a
            /// PeerForwardHandler holding the model and self id are passed to PeerBindStep, and
            /// MakeAsync wraps that step as the returned async value.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Read once here and captured by PeerForwardHandler, so the handler uses this
                // value even if the configuration changes before it runs.
                var this_SelfId = Messenger.Shared.Config.Current.SelfId;
                var inputPeer = Messenger.Shared.Storage.Peer.toInputPeerAsync(this.model.forwardedFromPeer);
                Microsoft.FSharp.Core.FSharpFunc<InputPeer, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> peerToUpdate = new Messenger.ForwardPage.PeerForwardHandler(this.model, this_SelfId);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Messenger.ForwardPage.PeerBindStep(inputPeer, peerToUpdate));
            }
        }
        /// <summary>
        /// Wraps UserStatusManager.toString as an F# function value, so a UserStatus-to-string
        /// formatter can be passed wherever a function argument is expected.
        /// </summary>
        [System.Serializable()]
        internal sealed class UserStatusFormatter : Microsoft.FSharp.Core.FSharpFunc<UserStatus, string>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal UserStatusFormatter() { }
            public override string Invoke(UserStatus status)
            {
                return UserStatusManager.toString(status);
            }
        }
        /// <summary>
        /// Creates a blank Label; text, fonts and colours are applied afterwards by the paired
        /// updater, not here.
        /// </summary>
        [System.Serializable()]
        internal sealed class LabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal LabelFactory() { }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// `prev` is ValueNone when the control is first created; UpdateLabel applies `curr`'s
        /// attributes against it. Returning null is how the F# unit value appears in C#.
        /// </summary>
        [System.Serializable()]
        internal sealed class LabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal LabelUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Ignores all of its arguments. Attached values such as the Column set on row children go
        /// to the parent's keyed updater, for example GridAttachedUpdater, not to this one.
        /// </summary>
        [System.Serializable()]
        internal sealed class NoOpKeyedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal NoOpKeyedUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Same shape as LabelFactory; used as the factory for the tick label that PeerRowSequence
        /// creates.
        /// </summary>
        [System.Serializable()]
        internal sealed class TickLabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal TickLabelFactory() { }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// Applies the tick label's attributes through UpdateLabel on first creation and on every
        /// later diff.
        /// </summary>
        [System.Serializable()]
        internal sealed class TickLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal TickLabelUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater passed to ViewElement.Create for the tick label; it does nothing, so the
        /// tick's Column attribute has to be applied by its container.
        /// </summary>
        [System.Serializable()]
        internal sealed class TickNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal TickNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// The three row elements come out through repeated GenerateNext calls instead of being
        /// built all at once. `pc` states: 0 = not started, 1 = avatar yielded, 2 = title yielded,
        /// 3 = tick yielded, 4 = finished. GenerateNext returns 1 when `current` holds a new
        /// element and 0 when the sequence has ended. Each element is tagged with its grid column,
        /// so yield order and column order are the same.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Serializable()]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal sealed class PeerRowSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Row inputs captured when the sequence is built; GetFreshEnumerator copies them into
            /// a new instance, so every enumeration builds from the same values.
            /// </summary>
            public Messenger.ForwardPage.ForwardToPeer peer;
            public string statusText;
            public bool selected;
            public bool isSelf;
            public Messenger.Shared.Storage.Types.PeerAvatar avatarData;
            public double scale;
            public ViewElement title;
            /// <summary>
            /// Step counter for GenerateNext; see the states in the class comment.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] public int pc;
            /// <summary>
            /// Element yielded most recently, exposed through LastGenerated; null before the first
            /// step and after the end.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] public ViewElement current;
            public PeerRowSequence(Messenger.ForwardPage.ForwardToPeer peer, string statusText, bool selected, bool isSelf, Messenger.Shared.Storage.Types.PeerAvatar avatarData, double scale, ViewElement title, int pc, ViewElement current) : base()
            {
                this.peer = peer;
                this.statusText = statusText;
                this.selected = selected;
                this.isSelf = isSelf;
                this.avatarData = avatarData;
                this.scale = scale;
                this.title = title;
                this.pc = pc;
                this.current = current;
            }
            /// <summary>
            /// `next` is never assigned here; the elements are returned only through `current`.
            /// </summary>
            public override int GenerateNext(ref System.Collections.Generic.IEnumerable<ViewElement> next)
            {
                // pc 0, like any value other than 1 to 4, falls to the default branch, which
                // yields the avatar first.
                switch (pc)
                {
                    // Second step: yields the title and advances to 2, so the next call builds the
                    // tick.
                    case 1:
                    {
                        this.pc = 2;
                        var this_statusText = this.statusText;
                        var this_title = this.title;
                        var this_isSelf = this.isSelf;
                        ViewElement W;
                        // The self peer shows the bare title; every other peer gets
                        // titleWithStatus built from statusText, for example a last-seen text
                        // under the name.
                        if (!this_isSelf)
                        {
                            var this_peer_ = this.peer;
                            W = ForwardPage.titleWithStatus(this_peer_, this_statusText, this_title, null);
                        }
                        else
                            W = this_title;
                        // Column 1 puts the title between the avatar (0) and the tick (2).
                        this.current = W.WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                        return 1;
                    }
                    // Third step: builds the selection tick label from the `selected` flag.
                    case 2:
                    {
                        var this_selected = this.selected;
                        System.Tuple<string, string> source;
                        // Item1 of the chosen pair is the label text and Item2 the font family, as
                        // the two Add calls below use them.
                        if (this_selected)
                            source = Icons.checkCircuitFilled;
                        else
                            source = Icons.emptyCircleCheckbox;
                        var patternInput = source;
                        var this_peer_ = this.peer;
                        // Set before the label is built, so the next call goes to case 3 and ends
                        // the sequence.
                        this.pc = 3;
                        var xc = patternInput.Item1;
                        var attribBuilder = patternInput.Item2;
                        var this_Fonts_size = Fonts.size(28d);
                        // A per-peer key lets the differ match this label with the same peer's
                        // earlier tick when rows move. For example, peer id 42 gives "42_tick".
                        var value = System.String.Format("{0}_tick", this_peer_.peerInfo.Id);
                        var this_selected_ = this.selected;
                        global::Xamarin.Forms.Color W;
                        // Green when selected, the secondary button text colour otherwise, so
                        // selection shows through both glyph and colour.
                        if (this_selected_)
                            W = Colors.sea_green;
                        else
                            W = Colors.secondaryButtonTextColor;
                        var value_ = W;
                        // The capacity of 7 equals the seven attributes added below.
                        var attribBuilder_ = new AttributesBuilder(7);
                        attribBuilder_.Add(ViewElement.KeyAttribKey, value);
                        attribBuilder_.Add(ViewAttributes.FontFamilyAttribKey, attribBuilder);
                        attribBuilder_.Add(ViewAttributes.FontSizeAttribKey, this_Fonts_size);
                        attribBuilder_.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                        attribBuilder_.Add(ViewAttributes.TextAttribKey, xc);
                        attribBuilder_.Add(ViewAttributes.TextColorAttribKey, value_);
                        attribBuilder_.Add(ViewAttributes.VerticalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                        // Factory, updater and keyed updater are separate instances, so this
                        // element does not share closure objects with the plain label classes.
                        var tickLabel = ViewElement.Create<global::Xamarin.Forms.Label>(new Messenger.ForwardPage.TickLabelFactory(), new Messenger.ForwardPage.TickLabelUpdater(), new Messenger.ForwardPage.TickNoOpUpdater(), attribBuilder_);
                        this.current = tickLabel.WithAttribute(ViewAttributes.ColumnAttribKey, 2);
                        return 1;
                    }
                    // After the tick there is nothing left: the state moves to 4 and returns 0
                    // with no current element.
                    case 3:
                        this.pc = 4;
                        this.current = null;
                        return 0;
                    // Repeated calls after the end keep returning 0 instead of restarting.
                    case 4:
                        this.current = null;
                        return 0;
                    // First step (pc 0): yields the avatar and sets pc to 1.
                    default:
                    {
                        this.pc = 1;
                        var this_peer = this.peer;
                        var this_avatarData = this.avatarData;
                        var this_scale = this.scale;
                        // The diameter scales from a 48-unit base; scale 1.5 gives 72. The key
                        // "avatar_{id}", for example "avatar_42", ties the avatar to its peer
                        // across updates.
                        var workElement = Avatars.drawAvatar((48d * this_scale), this_peer.peerInfo.Id, this_avatarData, System.String.Format("avatar_{0}", this_peer.peerInfo.Id));
                        var value = global::Xamarin.Forms.LayoutOptions.Center;
                        // Centred vertically and placed in column 0, the leftmost of the row.
                        this.current = workElement.WithAttribute(ViewAttributes.VerticalOptionsAttribKey, value).WithAttribute(ViewAttributes.ColumnAttribKey, 0);
                        return 1;
                    }
                }
            }
            /// <summary>
            /// Jumps straight to the finished state, so GenerateNext yields nothing more after an
            /// early close.
            /// </summary>
            public override void Close()
            {
                this.pc = 4;
            }
            /// <summary>
            /// Every branch returns false, so at no step is there cleanup to run when enumeration
            /// is abandoned.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 1: return false;
                        case 4: return false;
                        case 2: return false;
                        case 0: return false;
                        default: return false;
                    }
                }
            }
            [System.Diagnostics.DebuggerNonUserCode()] public override ViewElement LastGenerated
            {
                get { return this.current; }
            }
            /// <summary>
            /// A new instance with pc 0 and no current element, so each enumeration starts again at
            /// the avatar, and separate enumerations do not share a step counter.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()] public override System.Collections.Generic.IEnumerator<ViewElement> GetFreshEnumerator()
            {
                return new Messenger.ForwardPage.PeerRowSequence(this.peer, this.statusText, this.selected, this.isSelf, this.avatarData, this.scale, this.title, 0, null);
            }
        }
        /// <summary>
        /// Adapts an F# handler to the (sender, args) form of the PanUpdated event; the sender is
        /// dropped and only the event arguments are passed on.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Serializable()]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal sealed class PanGestureForwarder
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] public Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.PanUpdatedEventArgs, Microsoft.FSharp.Core.Unit> PanUpdatedHandler;
            public PanGestureForwarder(Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.PanUpdatedEventArgs, Microsoft.FSharp.Core.Unit> PanUpdatedHandler) : base()
            {
                this.PanUpdatedHandler = PanUpdatedHandler;
            }
            /// <summary>
            /// Forwards each pan update as is; filtering or state tracking must be done inside
            /// PanUpdatedHandler.
            /// </summary>
            internal void Invoke(object _sender, global::Xamarin.Forms.PanUpdatedEventArgs _args)
            {
                this.PanUpdatedHandler.Invoke(_args);
            }
        }
        /// <summary>
        /// Tap handler for one row. The two FSharpRef cells are shared mutable flags, and their
        /// contents are read when the tap happens, so focus changes made after this handler was
        /// built still take effect.
        /// </summary>
        [System.Serializable()]
        internal sealed class UpdateSelectionHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;
            public Messenger.ForwardPage.ForwardToPeer peer;
            public Microsoft.FSharp.Core.FSharpRef<bool> messageFieldFocused;
            public Microsoft.FSharp.Core.FSharpRef<bool> searchFieldFocused;
            [System.Diagnostics.DebuggerNonUserCode()] internal UpdateSelectionHandler(Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch, Messenger.ForwardPage.ForwardToPeer peer, Microsoft.FSharp.Core.FSharpRef<bool> messageFieldFocused, Microsoft.FSharp.Core.FSharpRef<bool> searchFieldFocused) : base()
            {
                this.dispatch = dispatch;
                this.peer = peer;
                this.messageFieldFocused = messageFieldFocused;
                this.searchFieldFocused = searchFieldFocused;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // A tap counts only when neither the message field nor the search field is
                // focused. While either one holds focus, the tap changes no selection.
                var this_messageFieldFocused = this.messageFieldFocused;var this_searchFieldFocused = this.searchFieldFocused;if (!this_messageFieldFocused.contents && !this_searchFieldFocused.contents)
                {
                    // Sends UpdateSelection carrying this row's peer id and returns dispatch's
                    // result.
                    var this_dispatch = this.dispatch;var this_peer = this.peer;var workMessage = Messenger.ForwardPage.Message.NewUpdateSelection(this_peer.peerInfo.Id);return this_dispatch.Invoke(workMessage);
                }
                // An ignored tap returns unit (null) without dispatching anything.
                return null;
            }
        }
        /// <summary>
        /// Creates a blank TapGestureRecognizer; its command and tap count come from the paired
        /// updater.
        /// </summary>
        [System.Serializable()]
        internal sealed class TapGestureFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal TapGestureFactory() { }
            public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.TapGestureRecognizer();
            }
        }
        /// <summary>
        /// Applies recognizer attributes through UpdateTapGestureRecognizer; `prev` is ValueNone on
        /// first creation.
        /// </summary>
        [System.Serializable()]
        internal sealed class TapGestureUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal TapGestureUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater for the tap recognizer; it ignores its arguments.
        /// </summary>
        [System.Serializable()]
        internal sealed class TapNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal TapNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates an empty Grid; rows, columns and children are applied by GridUpdater.
        /// </summary>
        [System.Serializable()]
        internal sealed class GridFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Grid>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal GridFactory() { }
            public override global::Xamarin.Forms.Grid Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Grid();
            }
        }
        /// <summary>
        /// Diffs the grid's own attributes and children through UpdateGrid, `prev` being ValueNone
        /// on first creation.
        /// </summary>
        [System.Serializable()]
        internal sealed class GridUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Grid, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal GridUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Unlike the no-op keyed updaters, passes the key and both element versions to
        /// UpdateGridAttachedProperties. This is where values such as the Column tags on
        /// PeerRowSequence's elements can be applied to children.
        /// </summary>
        [System.Serializable()]
        internal sealed class GridAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal GridAttachedUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Creates a blank Label, paired with HeaderLabelUpdater.
        /// </summary>
        [System.Serializable()]
        internal sealed class HeaderLabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal HeaderLabelFactory() { }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// Applies the header label's attributes through UpdateLabel.
        /// </summary>
        [System.Serializable()]
        internal sealed class HeaderLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal HeaderLabelUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater for the header label; it ignores its arguments.
        /// </summary>
        [System.Serializable()]
        internal sealed class HeaderNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal HeaderNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates an empty StackLayout; orientation and children come from StackLayoutUpdater.
        /// </summary>
        [System.Serializable()]
        internal sealed class StackLayoutFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.StackLayout>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal StackLayoutFactory() { }
            public override global::Xamarin.Forms.StackLayout Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.StackLayout();
            }
        }
        /// <summary>
        /// Diffs the stack layout through UpdateStackLayout, `prev` being ValueNone on first
        /// creation.
        /// </summary>
        [System.Serializable()]
        internal sealed class StackLayoutUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.StackLayout, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal StackLayoutUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.StackLayout target)
            {
                ViewBuilders.UpdateStackLayout(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater for the stack layout; it does nothing with its arguments.
        /// </summary>
        [System.Serializable()]
        internal sealed class StackLayoutNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal StackLayoutNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates a SolidColorBrush with no colour; the colour is set by BrushUpdater.
        /// </summary>
        [System.Serializable()]
        internal sealed class BrushFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.SolidColorBrush>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal BrushFactory() { }
            public override global::Xamarin.Forms.SolidColorBrush Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.SolidColorBrush();
            }
        }
        /// <summary>
        /// Applies brush attributes through UpdateSolidColorBrush.
        /// </summary>
        [System.Serializable()]
        internal sealed class BrushUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.SolidColorBrush, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal BrushUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.SolidColorBrush target)
            {
                ViewBuilders.UpdateSolidColorBrush(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater for the brush; it ignores its arguments.
        /// </summary>
        [System.Serializable()]
        internal sealed class BrushNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal BrushNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates an empty Shapes.Path; geometry, fill and stroke are set by PathUpdater.
        /// </summary>
        [System.Serializable()]
        internal sealed class PathFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Shapes.Path>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal PathFactory() { }
            public override global::Xamarin.Forms.Shapes.Path Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Shapes.Path();
            }
        }
        /// <summary>
        /// Applies path attributes through UpdatePath on creation and on each diff.
        /// </summary>
        [System.Serializable()]
        internal sealed class PathUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Shapes.Path, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal PathUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Shapes.Path target)
            {
                ViewBuilders.UpdatePath(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater for the path; it ignores its arguments.
        /// </summary>
        [System.Serializable()]
        internal sealed class PathNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal PathNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates a blank Label, paired with IconLabelUpdater.
        /// </summary>
        [System.Serializable()]
        internal sealed class IconLabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal IconLabelFactory() { }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// Applies the icon label's attributes through UpdateLabel.
        /// </summary>
        [System.Serializable()]
        internal sealed class IconLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal IconLabelUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target); return null;
            }
        }
        /// <summary>
        /// Keyed updater for the icon label; it ignores its arguments.
        /// </summary>
        [System.Serializable()]
        internal sealed class IconNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode()] internal IconNoOpUpdater() { }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Unlike UpdateSelectionHandler, it checks no state: each call dispatches Message.Return
        /// and returns dispatch's result.
        /// </summary>
        [System.Serializable()]
        internal sealed class ReturnHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;
            [System.Diagnostics.DebuggerNonUserCode()] internal ReturnHandler(Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch) : base()
            {
                this.dispatch = dispatch;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                var this_dispatch = this.dispatch;return this_dispatch.Invoke(Messenger.ForwardPage.Message.Return);
            }
        }
    }
}
