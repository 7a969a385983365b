/*
 * Builds parts of a chat-list row for a Fabulous Xamarin.Forms view: a step-by-step sequence that
 * yields a peer's avatar and, when the chat shows an online status, a status dot after it. The
 * factory objects each create a fresh, empty native control (AbsoluteLayout, Label, StackLayout or
 * Frame). The updater objects take the previous element (ValueNone the first time), the current
 * element and that control, and hand the comparison to a Fabulous ViewBuilders routine. The
 * attached updaters do the same for per-child attached properties, or do nothing at all. Small
 * function objects map a chat's last message to its outgoing flag and accept every draft. The
 * sequence classes keep their progress in StateIndex and current, so their steps must run in
 * order; a fresh enumerator starts again from state 0.
 */
using MtProto;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Shared.Storage;

using static Fabulous.XamarinForms.View;
using Plugin.Media.Abstractions;
using Plugin.Media;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System;
using System.Diagnostics;
using System.Drawing;
using Microsoft.FSharp.Core;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.PancakeView;
using System.Collections.Generic;
using Messenger.Storage;

namespace Messenger
{
    public static partial class ChatsInfoPage
    {
        internal static partial class Views
        {
            internal sealed partial class PeerAvatarStatusSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement>
            {
                /// <summary>
                /// Steps the state machine once, following the GeneratedSequenceBase contract: 1
                /// means current holds a new element, 2 means next holds a nested sequence to
                /// enumerate before calling again, and 0 means the sequence is finished. For an
                /// online chat whose status may be shown, the calls run 0→1 (avatar), 1→2 (status
                /// dot sequence), 2→3 and then return 0. For any other chat they run 0→1 (avatar),
                /// 1→3 and then return 0.
                /// </summary>
                public override int GenerateNext(ref System.Collections.Generic.IEnumerable<Fabulous.ViewElement> next)
                {
                    // A new sequence starts with StateIndex 0, which has no case of its own, so it
                    // lands in default and yields the avatar first.
                    switch (this.StateIndex)
                    {
                        case 1:
                            // Both conditions must hold. For example, an online chat with
                            // CanShowStatus false gets no dot, and neither does an offline chat
                            // whose status may be shown.
                            if (this.chat.CanShowStatus && this.chat.IsOnline)
                            {
                                // The state is moved to 2 before returning. This makes the next
                                // call, made once the nested sequence is used up, continue after
                                // the dot instead of checking the status again.
                                this.StateIndex = 2;
                                // StatusDotView returns a sequence of elements and not a single
                                // one. It is passed through next, and return code 2 tells the base
                                // class to enumerate it in place.
                                next = ChatsInfoPage.Views.StatusDotView(this.folderColor, null);
                                return 2;
                            }
                            // When no dot is shown, the state goes straight to 3 and break falls
                            // through to the end-of-sequence code below, so this call already
                            // returns 0.
                            this.StateIndex = 3;
                            break;
                        case 2:
                            // This state is reached only after the dot sequence has been yielded.
                            // Marking the state finished lets break end the sequence on this call.
                            this.StateIndex = 3;
                            break;
                        case 3:
                            // State 3 is terminal. Every later call, including calls after Close,
                            // comes here and returns 0.
                            break;
                        default:
                            this.StateIndex = 1;
                            // The avatar side scales 52 by the configured font size relative to
                            // 12: FontSize 12 gives 52, 15 gives 65 and 9 gives 39. The key
                            // formats the peer id with the invariant culture, so the same id
                            // always gives the same text in any locale. Bounds (0,0,1,1) with
                            // AbsoluteLayoutFlags.All are proportional, so the avatar fills the
                            // whole AbsoluteLayout and the dot can sit on top of it.
                            this.current = Avatars.drawAvatar(52d * (Messenger.Shared.Config.Current.FontSize / 12d), this.peer.Id, this.chat.PeerData.PeerAvatar, "avatar_" + this.peer.Id.ToString(System.Globalization.CultureInfo.InvariantCulture))
                                .WithAttribute<global::Xamarin.Forms.Rectangle>(Fabulous.XamarinForms.ViewAttributes.LayoutBoundsAttribKey, new global::Xamarin.Forms.Rectangle(0d, 0d, 1d, 1d))
                                .WithAttribute<global::Xamarin.Forms.AbsoluteLayoutFlags>(Fabulous.XamarinForms.ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
                            // Returning 1 tells the base class to read the avatar from
                            // LastGenerated. The state was already set to 1, so the next call
                            // checks the status.
                            return 1;
                    }
                    // current is cleared when the sequence ends, so LastGenerated gives null after
                    // the last element instead of the avatar.
                    this.current = null;
                    return 0;
                }

                /// <summary>
                /// Moves the machine to its terminal state. Any GenerateNext call after an early
                /// stop returns 0 without building any views.
                /// </summary>
                public override void Close()
                {
                    this.StateIndex = 3;
                }

                /// <summary>
                /// Returns false because GenerateNext opens nothing that must be released, so
                /// stopping early needs no cleanup step.
                /// </summary>
                public override bool CheckClose
                {
                    get
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Returns the element stored by the last step that returned 1. It is null before
                /// the first yield and after the sequence ends.
                /// </summary>
                public override Fabulous.ViewElement LastGenerated
                {
                    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                    get
                    {
                        return this.current;
                    }
                }

                /// <summary>
                /// Builds a new instance with the same chat, peer and colour, state 0 and no
                /// current element. Each enumeration therefore runs from the avatar again, reads
                /// the chat's status anew and shares no progress with other enumerations.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public override System.Collections.Generic.IEnumerator<Fabulous.ViewElement> GetFreshEnumerator()
                {
                    return new ChatsInfoPage.Views.PeerAvatarStatusSequence(this.chat, this.peer, this.folderColor, 0, null);
                }
            }

            /// <summary>
            /// Creates the native AbsoluteLayout when Fabulous needs a new control for an element
            /// that uses it. It takes no input, so every call returns a new, empty layout.
            /// </summary>
            [System.Serializable]
            internal sealed class AbsoluteLayoutFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.AbsoluteLayout>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal AbsoluteLayoutFactory()
                {
                }

                public override global::Xamarin.Forms.AbsoluteLayout Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.AbsoluteLayout();
                }
            }


            /// <summary>
            /// Updates an existing AbsoluteLayout so that it matches the current element. This
            /// layout has no properties of its own beyond those of Layout&lt;View&gt;, so the
            /// generic layout updater does the work.
            /// </summary>
            [System.Serializable]
            internal sealed class AbsoluteLayoutUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.AbsoluteLayout, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal AbsoluteLayoutUpdater()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.AbsoluteLayout target)
                {
                    // The cast always succeeds because AbsoluteLayout derives from Layout<View>.
                    // prev is ValueNone on first creation, and then every attribute of curr is
                    // applied.
                    Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, (global::Xamarin.Forms.Layout<global::Xamarin.Forms.View>)target);
                    // FSharp.Core represents the unit value as null, so returning null is the
                    // normal result of a unit-returning F# function.
                    return null;
                }
            }

            /// <summary>
            /// Applies the attached properties that children carry inside an AbsoluteLayout, such
            /// as the LayoutBounds and LayoutFlags attributes set on the avatar in GenerateNext.
            /// The integer key and both element states are passed on unchanged.
            /// </summary>
            [System.Serializable]
            internal sealed class AbsoluteLayoutAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal AbsoluteLayoutAttachedUpdater()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Creates a new, empty Xamarin.Forms Label on each call, for Fabulous to fill in
            /// through the matching updater.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelFactory()
                {
                }

                public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.Label();
                }
            }


            /// <summary>
            /// Brings an existing Label in line with the current element. UpdateLabel compares prev
            /// with curr, and when prev is ValueNone it applies every attribute of curr.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelUpdater()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Ignores all four arguments and returns unit. An element built with this object never
            /// has attached properties written to its control.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as LabelFactory: each call returns a new, empty Label.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelFactory2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelFactory2()
                {
                }

                public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.Label();
                }
            }


            /// <summary>
            /// Behaves the same as LabelUpdater and forwards prev, curr and the target Label to
            /// UpdateLabel.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelUpdater2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelUpdater2()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater: nothing is written to the target.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater2()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Creates a new, empty StackLayout on each call. Its children and settings are applied
            /// later by the matching updater.
            /// </summary>
            [System.Serializable]
            internal sealed class StackLayoutFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.StackLayout>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal StackLayoutFactory()
                {
                }

                public override global::Xamarin.Forms.StackLayout Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.StackLayout();
                }
            }
            /// <summary>
            /// Brings an existing StackLayout in line with the current element through
            /// UpdateStackLayout, which diffs prev against curr. With prev as ValueNone, every
            /// attribute of curr is applied.
            /// </summary>
            [System.Serializable]
            internal sealed class StackLayoutUpdater2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.StackLayout, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal StackLayoutUpdater2()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.StackLayout target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateStackLayout(prev, curr, target);
                    return null;
                }
            }
            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater: it takes the key and both element states
            /// and writes nothing.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater3 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater3()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as LabelFactory: each call returns a new, empty Label.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelFactory3 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelFactory3()
                {
                }

                public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.Label();
                }
            }


            /// <summary>
            /// Behaves the same as LabelUpdater and forwards its three arguments to UpdateLabel.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelUpdater3 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelUpdater3()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater and returns unit without touching the
            /// target.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater4 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater4()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Creates a new, empty Frame on each call for Fabulous to configure.
            /// </summary>
            [System.Serializable]
            internal sealed class FrameFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Frame>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal FrameFactory()
                {
                }

                public override global::Xamarin.Forms.Frame Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.Frame();
                }
            }
            /// <summary>
            /// Brings an existing Frame in line with the current element through UpdateFrame. prev
            /// is ValueNone on first creation, and then all attributes of curr are applied.
            /// </summary>
            [System.Serializable]
            internal sealed class FrameUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Frame, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal FrameUpdater()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Frame target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateFrame(prev, curr, target);
                    return null;
                }
            }
            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater: no attached property of the target is
            /// changed.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater5 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater5()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Maps a dialog message to its Out flag. ChatDialogStateProvider passes it to
            /// Option.map to turn an optional last message into an optional flag.
            /// </summary>
            [System.Serializable]
            internal sealed class DialogMessageOutFilter : Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.DialogMessage, System.Boolean>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal DialogMessageOutFilter()
                {
                }

                public override bool Invoke(Messenger.Shared.SystemTypes.DialogMessage m)
                {
                    // Reads only Out. No other field of the message affects the result.
                    return m.Out;
                }
            }
            /// <summary>
            /// Returns None when chat.LastMessage is None, Some(true) when it holds an outgoing message
            /// and Some(false) for an incoming one. This lets callers tell "no message" apart from
            /// "not sent by the user".
            /// </summary>
            [System.Serializable]
            internal sealed class ChatDialogStateProvider : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpOption<System.Boolean>>
            {
                /// <summary>
                /// Holds the chat model given at construction. Invoke reads LastMessage from it on
                /// each call.
                /// </summary>
                public ChatsInfoPage.ChatInfoModel chat;
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal ChatDialogStateProvider(ChatsInfoPage.ChatInfoModel chat)
                {
                    this.chat = chat;
                }

                /// <summary>
                /// The unit argument defers the work: chat.LastMessage is read on every call, so the
                /// result follows the model's current value rather than the one at construction.
                /// </summary>
                public override Microsoft.FSharp.Core.FSharpOption<bool> Invoke(Microsoft.FSharp.Core.Unit _arg2)
                {
                    // Option.map keeps None as None and turns Some m into Some m.Out. For example,
                    // Some(message with Out = true) gives Some(true), and Some(message with Out =
                    // false) gives Some(false). A new filter object is created on each call; it
                    // carries no state, so this does not change the result.
                    return Microsoft.FSharp.Core.OptionModule.Map<Messenger.Shared.SystemTypes.DialogMessage, bool>((Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.DialogMessage, bool>)new ChatsInfoPage.Views.DialogMessageOutFilter(), this.chat.LastMessage);
                }
            }
            /// <summary>
            /// A predicate over stored drafts that accepts every draft whatever its contents. Used
            /// where a filter is expected, it keeps all drafts.
            /// </summary>
            [System.Serializable]
            internal sealed class AlwaysTrueDraftFilter : Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.DraftMessage.StoredDraftMessage, System.Boolean>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal AlwaysTrueDraftFilter()
                {
                }

                public override bool Invoke(Messenger.Shared.Storage.DraftMessage.StoredDraftMessage _arg1)
                {
                    return true;
                }
            }

            /// <summary>
            /// Behaves the same as LabelFactory: each call returns a new, empty Label.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelFactory4 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelFactory4()
                {
                }

                public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.Label();
                }
            }


            /// <summary>
            /// Behaves the same as LabelUpdater and forwards prev, curr and the target to
            /// UpdateLabel.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelUpdater4 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelUpdater4()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater and leaves the target unchanged.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater6 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater6()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as LabelFactory: each call returns a new, empty Label.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelFactory5 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelFactory5()
                {
                }

                public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.Label();
                }
            }


            /// <summary>
            /// Behaves the same as LabelUpdater and forwards its three arguments to UpdateLabel.
            /// </summary>
            [System.Serializable]
            internal sealed class LabelUpdater5 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal LabelUpdater5()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater and returns unit without any update.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater7 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater7()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Behaves the same as StackLayoutFactory: each call returns a new, empty StackLayout.
            /// </summary>
            [System.Serializable]
            internal sealed class StackLayoutFactory2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.StackLayout>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal StackLayoutFactory2()
                {
                }

                public override global::Xamarin.Forms.StackLayout Invoke(Microsoft.FSharp.Core.Unit unitVar)
                {
                    return new global::Xamarin.Forms.StackLayout();
                }
            }
            /// <summary>
            /// Behaves the same as StackLayoutUpdater2 and forwards prev, curr and the target to
            /// UpdateStackLayout.
            /// </summary>
            [System.Serializable]
            internal sealed class StackLayoutUpdater22 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.StackLayout, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal StackLayoutUpdater22()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.StackLayout target)
                {
                    Fabulous.XamarinForms.ViewBuilders.UpdateStackLayout(prev, curr, target);
                    return null;
                }
            }
            /// <summary>
            /// Behaves the same as NoOpAttachedUpdater: all arguments are ignored.
            /// </summary>
            [System.Serializable]
            internal sealed class NoOpAttachedUpdater8 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, System.Object, Microsoft.FSharp.Core.Unit>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                internal NoOpAttachedUpdater8()
                {
                }

                public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
                {
                    return null;
                }
            }

            [System.Serializable]
            internal sealed partial class ChatRowSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement>
            {
                /// <summary>
                /// The chat model the row is built from. It, and the values after it, are stored
                /// once by the constructor, so the row reflects the data as it was when the
                /// sequence was created.
                /// </summary>
                public ChatsInfoPage.ChatInfoModel chat;
                /// <summary>
                /// Flag passed in by the creator of the sequence. Its effect on the row depends on
                /// the steps that read it.
                /// </summary>
                public bool isDraft;
                public string title;
                public Messenger.Shared.Storage.Types.PeerInfo peer;
                public string messageText;
                /// <summary>
                /// Kept as text, not a number, so the row receives the unread figure already
                /// formatted for display.
                /// </summary>
                public string unreadCount;
                /// <summary>
                /// A width value computed before construction and stored with the unread text.
                /// </summary>
                public double widthForUnreadCount;
                /// <summary>
                /// The colour given to the row. PeerAvatarStatusSequence uses a field of the same
                /// name as the colour of its status dot.
                /// </summary>
                public global::Xamarin.Forms.Color folderColor;
                /// <summary>
                /// The position in the sequence's state machine, taken from the constructor's
                /// stateIndex argument and hidden from the debugger's variable view.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                public int StateIndex;

                /// <summary>
                /// The element last yielded, which the base class reads after a step that reports a
                /// yield.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                public Fabulous.ViewElement current;
                /// <summary>
                /// Copies every argument into its field with no checks, so null strings or models
                /// are stored as given. The pattern in PeerAvatarStatusSequence.GetFreshEnumerator
                /// passes state 0 and a null element to start a new enumeration.
                /// </summary>
                public ChatRowSequence(ChatsInfoPage.ChatInfoModel chat, bool isDraft, string title, Messenger.Shared.Storage.Types.PeerInfo peer, string messageText, string unreadCount, double widthForUnreadCount, global::Xamarin.Forms.Color folderColor, int stateIndex, Fabulous.ViewElement current)
                {
                    this.chat = chat;
                    this.isDraft = isDraft;
                    this.title = title;
                    this.peer = peer;
                    this.messageText = messageText;
                    this.unreadCount = unreadCount;
                    this.widthForUnreadCount = widthForUnreadCount;
                    this.folderColor = folderColor;
                    this.StateIndex = stateIndex;
                    this.current = current;
                }
            }
        }
    }
}
