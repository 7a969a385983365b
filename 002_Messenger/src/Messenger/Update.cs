/*
 * Builds the asynchronous steps that turn a dialog message into notification input, as nested
 * function objects over the F# async primitives. One chain loads the notification settings, then
 * checks whether peer info exists for the peer, and passes both results with the message's sender
 * and participant options to ShowNotificationIfAllowed. A second chain looks up the sender's title
 * and then the participant's title, each by a flagged 64-bit peer id. It then picks wording from
 * the message's media and falls back to the message text. Each step is a closure whose fields hold
 * captured values, and the Bind classes chain one async result into the next closure, so each
 * lookup starts only after the previous one has completed. The remaining classes are small
 * converters and wrappers for curried string functions.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Messenger.Shared.SystemTypes;
using static Messenger.Shared.Storage.PeerInfo;
using Settings = Messenger.Shared.Storage.Types.Notification.Settings;
using Sound = Messenger.Shared.Storage.Types.Notification.Sound;
using SoundModule = Messenger.Shared.Storage.Types.Notification.SoundModule;

namespace Messenger
{
    public static partial class Update
    {
        /// <summary>
        /// Async body that runs the peer-existence computation and hands its bool to binder,
        /// continuing in the activation context it is given. It does nothing until the FSharpAsync
        /// built around it by MakeAsync is started.
        /// </summary>
        [Serializable()]
        internal sealed class PeerExistsBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// In the shown code this field and binder are set only by the constructor and read
            /// only in Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<bool> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal PeerExistsBind(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // AsyncPrimitives.Bind runs computation, then calls binder with its result, and
                // the async that binder returns finishes the step inside ctxt.
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Second stage of the notification chain. It receives the loaded settings, starts the
        /// peer-existence check, and carries message and peer forward because the settings callback
        /// gets nothing else.
        /// </summary>
        [Serializable()]
        internal sealed class PeerNotifyStep : FSharpFunc<Settings, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Captured by LoadSettingsNotify and passed on unchanged to ShowNotificationIfAllowed.
            /// </summary>
            public DialogMessage message;

            public long peer;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal PeerNotifyStep(DialogMessage message, long peer)
            {
                this.message = message;
                this.peer = peer;
            }
            public override FSharpAsync<Unit> Invoke(Settings settings)
            {
                // Either option may be None (null); they are read here and handed on without
                // checking.
                FSharpOption<int> fromId = this.message.FromId;
                FSharpOption<int> participant = this.message.Participant;
                // The returned async is started by the Bind inside PeerExistsBind, after this
                // method has returned.
                FSharpAsync<bool> peerInfoExists = Db.existsPeerInfo(this.peer);
                // ShowNotificationIfAllowed receives the settings and both raw int options, along with the existence
                // flag it is bound to.
                FSharpFunc<bool, FSharpAsync<Unit>> binder = new ShowNotificationIfAllowed(this.message, this.peer, settings, fromId, participant);
                // Wrapping the bind in MakeAsync yields one async, which the enclosing
                // SettingsBind continues with as the result of this stage.
                return AsyncPrimitives.MakeAsync<Unit>(new PeerExistsBind(peerInfoExists, binder));
            }
        }

        /// <summary>
        /// Same bind shape as PeerExistsBind, but it feeds the loaded Settings into PeerNotifyStep.
        /// </summary>
        [Serializable()]
        internal sealed class SettingsBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Settings> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Settings, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal SettingsBind(FSharpAsync<Settings> computation, FSharpFunc<Settings, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Entry closure of the notification chain. It takes unit so that the settings load is
        /// built only when the delayed body is invoked.
        /// </summary>
        [Serializable()]
        internal sealed class LoadSettingsNotify : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public DialogMessage message;

            public long peer;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal LoadSettingsNotify(DialogMessage message, long peer)
            {
                this.message = message;
                this.peer = peer;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Settings are loaded first. The peer-existence check only starts after they
                // arrive, and both results are handed on to ShowNotificationIfAllowed.
                FSharpAsync<Settings> computation = Messenger.Shared.Storage.NotificationSettings.getAsync();
                // PeerNotifyStep holds message and peer because the Bind continuation is called
                // with the Settings value alone.
                FSharpFunc<Settings, FSharpAsync<Unit>> binder = new PeerNotifyStep(this.message, this.peer);
                return AsyncPrimitives.MakeAsync<Unit>(new SettingsBind(computation, binder));
            }
        }

        /// <summary>
        /// Predicate that rejects only int.MaxValue. For example, 5 gives true and 2147483647 gives
        /// false.
        /// </summary>
        [Serializable()]
        internal sealed class NotMaxIntValue : FSharpFunc<int, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal NotMaxIntValue() { }
            public override bool Invoke(int y)
            {
                return int.MaxValue != y;
            }
        }

        /// <summary>
        /// Converts the API Bool type to a .NET bool through Bool.toBoolean.
        /// </summary>
        [Serializable()]
        internal sealed class ApiBoolToBool : FSharpFunc<Bool, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ApiBoolToBool() { }
            public override bool Invoke(Bool b)
            {
                return MtProto.Api.Scheme.Common.Bool.toBoolean(b);
            }
        }

        /// <summary>
        /// Same conversion as ApiBoolToBool, in a separate closure instance.
        /// </summary>
        [Serializable()]
        internal sealed class ApiBoolToBoolAlt : FSharpFunc<Bool, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ApiBoolToBoolAlt() { }
            public override bool Invoke(Bool b)
            {
                return MtProto.Api.Scheme.Common.Bool.toBoolean(b);
            }
        }

        /// <summary>
        /// Maps a stored string to a notification Sound. How unknown strings map is decided by
        /// SoundModule.fromString.
        /// </summary>
        [Serializable()]
        internal sealed class SoundFromString : FSharpFunc<string, Sound>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal SoundFromString() { }
            public override Sound Invoke(string value)
            {
                return SoundModule.fromString(value);
            }
        }

        /// <summary>
        /// Widens a 32-bit id to 64 bits and sets bit 32. For example, 42 becomes 4294967296 + 42 =
        /// 4294967338. For a negative id, sign extension has already set bit 32, so -5 stays -5.
        /// PeerTitleFromMessage uses this for sender ids.
        /// </summary>
        [Serializable()]
        internal sealed class PeerIdWithFlag : FSharpFunc<int, long>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PeerIdWithFlag() { }
            public override long Invoke(int id)
            {
                return (long)id | 4294967296L;
            }
        }

        /// <summary>
        /// Same arithmetic as PeerIdWithFlag. TitleForParticipant uses it for participant ids.
        /// </summary>
        [Serializable()]
        internal sealed class PeerIdWithFlagAlt : FSharpFunc<int, long>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PeerIdWithFlagAlt() { }
            public override long Invoke(int id)
            {
                return (long)id | 4294967296L;
            }
        }

        /// <summary>
        /// Async body that completes at once with the stored option through ctxt.OnSuccess, with no
        /// further awaiting. The value may be None.
        /// </summary>
        [Serializable()]
        internal sealed class ReturnTitleOption : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<string> value;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal ReturnTitleOption(FSharpOption<string> value)
            {
                this.value = value;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt)
            {
                // OnSuccess passes the value to the continuation of whoever bound this async,
                // which is the final result of the title chain.
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Last stage of the title chain. It receives the participant title and picks the
        /// notification text. Media-based wording wins over message-based wording.
        /// </summary>
        [Serializable()]
        internal sealed class ResolveMessageTitle : FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public DialogMessage message;

            /// <summary>
            /// The dialog's own title, supplied by the caller of PeerTitleFromMessage and carried
            /// through every stage.
            /// </summary>
            public FSharpOption<string> peerTitle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<string> fromTitle;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal ResolveMessageTitle(DialogMessage message, FSharpOption<string> peerTitle, FSharpOption<string> fromTitle)
            {
                this.message = message;
                this.peerTitle = peerTitle;
                this.fromTitle = fromTitle;
            }
            /// <summary>
            /// participantTitle is None when the message has no participant or the lookup found no
            /// title.
            /// </summary>
            public override FSharpAsync<FSharpOption<string>> Invoke(FSharpOption<string> participantTitle)
            {
                FSharpOption<MessageMedia> media = this.message.Media;
                FSharpOption<string> mediaTitle;

                // The null check guards media.Value. Tag 1 is the media case that receives the
                // photo wording.
                if (media != null && media.Value.Tag == 1)
                {
                    // Both the peer title and the sender title are passed, together with a direct
                    // and a group wording, for notificationText to choose between.
                    mediaTitle = Update.notificationText(this.peerTitle, this.fromTitle, global::Localization.Resources.Notification_Photo, global::Localization.Resources.Notification_GroupPhoto);
                }
                else if (media != null && Messenger.Shared.SystemTypes.StickerData(media.Value) != null)
                {
                    mediaTitle = Update.notificationText(this.peerTitle, this.fromTitle, global::Localization.Resources.Notification_Sticker, global::Localization.Resources.Notification_GroupSticker);
                }
                else
                {
                    // All other media cases, and messages with no media at all, go to
                    // mediaNotificationText with the raw option. It may return None.
                    mediaTitle = Update.mediaNotificationText(this.peerTitle, this.fromTitle, media, null);
                }

                // An FSharpOption null is None. Only then is messageNotificationText called, and it is the only step
                // that receives participantTitle.
                FSharpOption<string> content = mediaTitle == null
                    ? Update.messageNotificationText(this.message, this.peerTitle, this.fromTitle, participantTitle, null)
                    : mediaTitle;
                // The choice above is synchronous, so the result is wrapped as an immediately
                // completing async to match the binder's return type.
                return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new ReturnTitleOption(content));
            }
        }

        /// <summary>
        /// Bind step that feeds the participant title lookup into ResolveMessageTitle.
        /// </summary>
        [Serializable()]
        internal sealed class TitleOptionBind : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<string>> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>> binder;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal TitleOptionBind(FSharpAsync<FSharpOption<string>> computation,
                                FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Middle stage of the title chain. It receives the sender title and then looks up the
        /// participant's title with the same lookup function.
        /// </summary>
        [Serializable()]
        internal sealed class TitleForParticipant : FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public DialogMessage message;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<int> participant;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpAsync<FSharpOption<string>>> getTitleForPeerAsync;

            public FSharpOption<string> peerTitle;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal TitleForParticipant(DialogMessage message, FSharpOption<int> participant, FSharpFunc<long, FSharpAsync<FSharpOption<string>>> getTitleForPeerAsync, FSharpOption<string> peerTitle)
            {
                this.message = message;
                this.participant = participant;
                this.getTitleForPeerAsync = getTitleForPeerAsync;
                this.peerTitle = peerTitle;
            }
            public override FSharpAsync<FSharpOption<string>> Invoke(FSharpOption<string> fromTitle)
            {
                FSharpFunc<int, long> toPeerId = new PeerIdWithFlagAlt();
                // Example: participant Some 7 becomes Some 4294967303, while None stays None and
                // skips the lookup.
                FSharpOption<long> peerId = OptionModule.Map(toPeerId, this.participant);
                // Mapping the lookup function gives an async wrapped in an option. No lookup is
                // made when there is no participant id.
                FSharpOption<FSharpAsync<FSharpOption<string>>> titleLookup = OptionModule.Map(this.getTitleForPeerAsync, peerId);
                // Without an id, an async that returns None is used instead, so the bind always
                // has a computation to run and the next stage simply gets None.
                FSharpAsync<FSharpOption<string>> titleAsync = OptionModule.DefaultValue(global::Async.retn<FSharpOption<string>>(null), titleLookup);
                // The sender title received here is stored in the closure, because
                // ResolveMessageTitle is later called with the participant title only.
                FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>> binder = new ResolveMessageTitle(this.message, this.peerTitle, fromTitle);
                return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new TitleOptionBind(titleAsync, binder));
            }
        }

        /// <summary>
        /// Bind step that feeds the sender title lookup into TitleForParticipant. The participant
        /// lookup starts only after this one completes.
        /// </summary>
        [Serializable()]
        internal sealed class PeerTitleBind : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<string>> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>> binder;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal PeerTitleBind(FSharpAsync<FSharpOption<string>> computation,
                                FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Entry closure of the title chain. It takes unit and starts with the sender lookup.
        /// participant and getTitleForPeerAsync are kept for the next stage.
        /// </summary>
        [Serializable()]
        internal sealed class PeerTitleFromMessage : FSharpFunc<Unit, FSharpAsync<FSharpOption<string>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public DialogMessage message;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<int> fromIdOption;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<int> participant;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpAsync<FSharpOption<string>>> getTitleForPeerAsync;

            public FSharpOption<string> peerTitle;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal PeerTitleFromMessage(DialogMessage message, FSharpOption<int> fromIdOption, FSharpOption<int> participant, FSharpFunc<long, FSharpAsync<FSharpOption<string>>> getTitleForPeerAsync, FSharpOption<string> peerTitle)
            {
                this.message = message;
                this.fromIdOption = fromIdOption;
                this.participant = participant;
                this.getTitleForPeerAsync = getTitleForPeerAsync;
                this.peerTitle = peerTitle;
            }
            public override FSharpAsync<FSharpOption<string>> Invoke(Unit unitVar)
            {
                FSharpFunc<int, long> toPeerId = new PeerIdWithFlag();
                // A message without FromId yields None here, and the sender title then becomes
                // None through the default below.
                FSharpOption<long> peerId = OptionModule.Map(toPeerId, this.fromIdOption);
                FSharpOption<FSharpAsync<FSharpOption<string>>> titleLookup = OptionModule.Map(this.getTitleForPeerAsync, peerId);
                // The fallback is the same as in TitleForParticipant: an async that returns None
                // stands in when there is no sender id.
                FSharpAsync<FSharpOption<string>> titleAsync = OptionModule.DefaultValue(global::Async.retn<FSharpOption<string>>(null), titleLookup);
                // The same getTitleForPeerAsync is passed forward, so both lookups use one lookup
                // function.
                FSharpFunc<FSharpOption<string>, FSharpAsync<FSharpOption<string>>> binder = new TitleForParticipant(this.message, this.participant, this.getTitleForPeerAsync, this.peerTitle);
                return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new PeerTitleBind(titleAsync, binder));
            }
        }

        /// <summary>
        /// Function from int to a title option that ignores its argument and always returns the
        /// captured title, including None.
        /// </summary>
        [Serializable()]
        internal sealed class ConstantTitle : FSharpFunc<int, FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<string> title;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal ConstantTitle(FSharpOption<string> title)
            {
                this.title = title;
            }
            public override FSharpOption<string> Invoke(int ignored)
            {
                return this.title;
            }
        }

        /// <summary>
        /// Innermost wrapper of the curried string function. It forwards the last string argument
        /// to the function produced by the earlier steps.
        /// </summary>
        [Serializable()]
        internal sealed class ComposedTitleFunc : FSharpFunc<string, string>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> InnerFunc;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal ComposedTitleFunc(FSharpFunc<string, string> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }
            public override string Invoke(string value)
            {
                return this.InnerFunc.Invoke(value);
            }
        }

        /// <summary>
        /// Middle wrapper. It applies the wrapped function to the second string and wraps the
        /// resulting one-argument function in ComposedTitleFunc.
        /// </summary>
        [Serializable()]
        internal sealed class CurriedTitleStep : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> InnerFunc;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal CurriedTitleStep(FSharpFunc<string, FSharpFunc<string, string>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }
            public override FSharpFunc<string, string> Invoke(string value)
            {
                FSharpFunc<string, string> next = this.InnerFunc.Invoke(value);
                return new ComposedTitleFunc(next);
            }
        }

        /// <summary>
        /// Outer wrapper of a three-string curried function. Applying it to a, b and c calls
        /// OuterFunc(a), then that result with b, then that result with c, and returns the final
        /// string, as the wrapped function would alone.
        /// </summary>
        [Serializable()]
        internal sealed class CurriedTitleFunc : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> OuterFunc;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal CurriedTitleFunc(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> outerFunc)
            {
                this.OuterFunc = outerFunc;
            }
            public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string value)
            {
                FSharpFunc<string, FSharpFunc<string, string>> next = this.OuterFunc.Invoke(value);
                return new CurriedTitleStep(next);
            }
        }

        /// <summary>
        /// Forwards its single string argument to the wrapped function and returns that function's
        /// result unchanged.
        /// </summary>
        [Serializable()]
        internal sealed class ForwardingTitleFunc : FSharpFunc<string, string>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> InnerFunc;

            [System.Diagnostics.DebuggerNonUserCode()]
            internal ForwardingTitleFunc(FSharpFunc<string, string> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }
            public override string Invoke(string value)
            {
                return this.InnerFunc.Invoke(value);
            }
        }
    }
}
