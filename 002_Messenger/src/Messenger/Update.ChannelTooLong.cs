/*
 * Handles three kinds of update work as F# async steps: a change of notify settings, a "channel
 * too long" update, and saving an installed sticker set. The *Bind classes each hold a first
 * computation and a binder. AsyncPrimitives.MakeAsync wraps them, so nothing runs until the
 * returned async is run, and each binder starts only after its computation finishes. For a
 * channel-too-long update, ChannelTooLongFetcher starts a background workflow. That workflow
 * requests dialogs, uses DialogTopMessageFinder to pick the channel's top message offset, stores
 * the channel's pts, and then has ChannelMessagesLoader fetch older messages. The update x is
 * captured by every closure along this path and is their only shared state. Settings changes are
 * routed by peer kind: users and chats are looked up in storage first, while channels are
 * published directly.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static partial class Update
    {
        internal sealed partial class NotifySettingsHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The logger a is curried over the peer and the settings. Nothing is written until
                // both arguments are supplied by the InvokeFast call below, at Trace level.
                FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>> a = Log.kprintf<FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>>>(Update.Tag, (PrintfFormat<FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<NotifyPeer, FSharpFunc<PeerNotifySettings, Unit>>, Unit, string, Unit, Tuple<NotifyPeer, PeerNotifySettings>>("Peer = %A;  NotifySettings %A "), Log.LogType.Trace);
                FSharpFunc<NotifyPeer, PeerNotifySettings>.InvokeFast<Unit>(new Update.NotifyPeerMapper(a), Settings.Peer, Settings.NotifySettings);
                NotifyPeer peer = Settings.Peer;
                // Tag 0 is the NotifyPeerEntry case, as the cast below shows. Any other kind of
                // notify peer skips all of this and completes at once through the final Zero.
                if (peer.Tag == 0)
                {
                    NotifyPeer.NotifyPeerEntry r = (NotifyPeer.NotifyPeerEntry)peer;
                    NotifyPeerEntry item = r.Item;
                    Peer peer2 = item.Peer;
                    if (peer2 is Peer.PeerUser)
                    {
                        Peer.PeerUser r2 = (Peer.PeerUser)peer2;
                        PeerUser item2 = r2.Item;
                        // The stored full user data is looked up by user id as an option.
                        // ApplyUserFullSettings receives that option whether or not a record
                        // exists.
                        FSharpAsync<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>> computation = Messenger.Shared.Storage.UsersFull.getAsync(item2.UserId);
                        FSharpFunc<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>, FSharpAsync<Unit>> binder = new Update.ApplyUserFullSettings(Settings, item2);
                        // MakeAsync defers the lookup: it runs only when the caller runs the
                        // returned async, and ApplyUserFullSettings runs after it completes.
                        return AsyncPrimitives.MakeAsync(new Update.BindUserFullOption(computation, binder));
                    }
                    if (peer2 is Peer.PeerChat)
                    {
                        Peer.PeerChat r3 = (Peer.PeerChat)peer2;
                        PeerChat item3 = r3.Item;
                        // This is the chat counterpart of the user branch. It looks up the stored
                        // ChatFull by chat id and hands the option to ApplyChatFullSettings.
                        FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.ChatFull>> computation2 = Messenger.Shared.Storage.ChatFull.getAsync(item3.ChatId);
                        FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.ChatFull>, FSharpAsync<Unit>> binder2 = new Update.ApplyChatFullSettings(Settings, item3);
                        return AsyncPrimitives.MakeAsync(new Update.BindChatFullOption(computation2, binder2));
                    }
                    // A peer that is neither a user nor a chat is handled as a channel and cast
                    // directly.
                    Peer.PeerChannel r4 = (Peer.PeerChannel)peer2;
                    PeerChannel item4 = r4.Item;
                    // The channel id is OR-ed with 12884901888 (3 << 32) to form one long key. For
                    // example, channel id 1234 gives 12884903122. Channel settings go straight to
                    // the stream with no storage lookup.
                    Streams.NotificationSettings.stream.Pub(new Tuple<long, PeerNotifySettings>((long)item4.ChannelId | 12884901888L, Settings.NotifySettings));
                    // Zero is an async that completes at once with unit, so the channel branch
                    // ends as soon as it has published.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class DialogTopMessageFinder : FSharpFunc<Dialog, FSharpOption<int>>
        {
            /// <summary>
            /// This is the update whose ChannelId is compared with each dialog's peer.
            /// </summary>
            public MtProto.Api.Scheme.Common.UpdateChannelTooLong x;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DialogTopMessageFinder(MtProto.Api.Scheme.Common.UpdateChannelTooLong x)
            {
                this.x = x;
            }
            /// <summary>
            /// Maps a dialog to one past its top message id (the history offset). It returns Some only for a dialog entry whose
            /// peer is the channel in this update, and None for everything else.
            /// </summary>
            public override FSharpOption<int> Invoke(Dialog _arg27)
            {
                if (_arg27 is Dialog.DialogEntry)
                {
                    Dialog.DialogEntry _arg28 = (Dialog.DialogEntry)_arg27;
                    DialogEntry item = _arg28.Item;
                    Peer peer = item.Peer;
                    if (peer is Peer.PeerChannel)
                    {
                        Peer.PeerChannel _arg29 = (Peer.PeerChannel)peer;
                        PeerChannel item2 = _arg29.Item;
                        // A dialog matches by channel id alone; every other field of the update is
                        // ignored here.
                        if (item2.ChannelId == x.ChannelId)
                        {
                            // The offset is one past the top message. For example, a TopMessage of
                            // 500 gives Some 501.
                            return FSharpOption<int>.Some(item.TopMessage + 1);
                        }
                    }
                    // A dialog entry whose peer is a user, a chat, or a different channel gives
                    // None.
                    return null;
                }
                return null;
            }
        }

        [Serializable]
        internal sealed class DialogsResultHandler : FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>>
        {
            public MtProto.Api.Scheme.Common.UpdateChannelTooLong x;
            public FSharpFunc<Dialog, FSharpOption<int>> find;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DialogsResultHandler(MtProto.Api.Scheme.Common.UpdateChannelTooLong x, FSharpFunc<Dialog, FSharpOption<int>> find)
            {
                this.x = x;
                this.find = find;
            }
            /// <summary>
            /// The handler turns the dialogs result into a message offset, stores the update's pts,
            /// and then chains the message load.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError> _arg28)
            {
                FSharpOption<int> a;
                // Tag 0 is the Ok case, where ResultValue is read. Tag 1 is the Error case.
                if (_arg28.Tag == 0)
                {
                    // tryFindDialog applies the finder to the returned dialogs. The branch below
                    // copies its Some or None into a unchanged.
                    FSharpOption<int> source = Update.tryFindDialog(find, _arg28.ResultValue);
                    int value;
                    FSharpOption<int> result;
                    if (source != null)
                    {
                        value = source.Value;
                        result = FSharpOption<int>.Some(value);
                    }
                    else
                    {
                        result = null;
                    }
                    a = result;
                }
                else
                {
                    FSharpOption<int> result2;
                    if (_arg28.Tag == 1)
                    {
                        MtProto.Client.Client.RequestError _arg29 = _arg28.ErrorValue;
                        // A failed request is logged at Error level with the request error, then
                        // treated the same as a channel that was not found.
                        Log.kprintf<FSharpFunc<MtProto.Client.Client.RequestError, Unit>>(Update.Tag, (PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, Unit>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, Unit>, Unit, string, Unit, MtProto.Client.Client.RequestError>("Can't get lastMsg id %A"), Log.LogType.Error).Invoke(_arg29);
                        result2 = null;
                    }
                    else
                    {
                        result2 = null;
                    }
                    a = result2;
                }
                FSharpOption<int> source2 = a;
                // b becomes the loader's offset. For example, a found TopMessage of 500 gives 501,
                // while a missing dialog or a failed request gives 0.
                int b = OptionModule.DefaultValue<int>(0, source2);
                // The update's Pts defaults to 0 when absent. ChannelPtsBind runs the loader only
                // after setAsync completes, so the pts is stored before any message is fetched.
                FSharpAsync<Unit> computation = Messenger.Shared.Storage.ChannelPts.setAsync(x.ChannelId, OptionModule.DefaultValue<int>(0, x.Pts));
                // The loader captures the update, for its channel id, and the offset b.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Update.ChannelMessagesLoader(x, b);
                return AsyncPrimitives.MakeAsync(new Update.ChannelPtsBind(computation, binder));
            }
        }

        [Serializable]
        internal sealed class DialogsRequestWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProto.Api.Scheme.Common.UpdateChannelTooLong x;
            public FSharpFunc<Dialog, FSharpOption<int>> find;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DialogsRequestWorkflow(MtProto.Api.Scheme.Common.UpdateChannelTooLong x, FSharpFunc<Dialog, FSharpOption<int>> find)
            {
                this.x = x;
                this.find = find;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // A single getDialogs request is sent with fixed arguments through the current
                // shared client. Its outcome arrives as a Result, so a request error reaches
                // DialogsResultHandler as the Error case. The channel is found only if it appears
                // in the returned dialogs.
                FSharpAsync<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>> computation = MtProto.Client.Client.Request.executeAsync<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>((MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current, MtProto.Client.Api.Messages.getDialogs(false, null, 0, 0, InputPeer.InputPeerEmpty, 100, 55));
                FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder = new Update.DialogsResultHandler(x, find);
                // DialogsResultHandler runs only after the request completes, and it receives its
                // Result.
                return AsyncPrimitives.MakeAsync(new Update.DialogsResultBind(computation, binder));
            }
        }

        [Serializable]
        internal sealed class ChannelTooLongFetcher : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProto.Api.Scheme.Common.UpdateChannelTooLong x;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ChannelTooLongFetcher(MtProto.Api.Scheme.Common.UpdateChannelTooLong x)
            {
                this.x = x;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // One finder instance is built here and passed on, through the workflow, to the
                // result handler.
                FSharpFunc<Dialog, FSharpOption<int>> find = new Update.DialogTopMessageFinder(x);
                // Delay means the request is only built when the started computation actually
                // runs.
                FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Update.DialogsRequestWorkflow(x, find));
                // Start gets a null cancellation-token option, so the default token is used. The
                // workflow runs in the background and Invoke does not wait for it.
                FSharpAsync.Start(computation, null);
                // Invoke returns Zero right away, so whoever runs this async finishes before the
                // dialogs request or the message load has completed.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class StickersUpdatedPublisher : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal StickersUpdatedPublisher()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg35)
            {
                // The publish carries only a unit (null) payload as a signal. Subscribers must
                // read the installed stickers from storage themselves.
                Messenger.Shared.StickerApi.stickersUpdated.Pub(null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class StickerInstallBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal StickerInstallBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind runs computation in the current activation and then passes its unit result
                // to binder, which continues in that same activation.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class SaveStickerSetEntryStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProto.Api.Scheme.Messages.StickerSetEntry set;
            [System.Diagnostics.DebuggerNonUserCode]
            internal SaveStickerSetEntryStep(MtProto.Api.Scheme.Messages.StickerSetEntry set)
            {
                this.set = set;
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg34)
            {
                // set.Set is stored first. StickersUpdatedPublisher runs only after the store
                // completes, so subscribers are notified after the set is saved.
                FSharpAsync<Unit> computation = Messenger.Shared.Storage.InstalledStickers.store(set.Set);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Update.StickersUpdatedPublisher();
                return AsyncPrimitives.MakeAsync(new Update.StickerInstallBind(computation, binder));
            }
        }

        [Serializable]
        internal sealed class AsyncReturnUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncReturnUnit()
            {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // This step completes successfully with the unit (null) result and does no other
                // work.
                return ctxt.OnSuccess(null);
            }
        }
        [Serializable]
        internal sealed class UnitAsyncFactory3 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncFactory3()
            {
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg30)
            {
                // This is the last step after message loading. It adds only a successful unit
                // completion.
                return AsyncPrimitives.MakeAsync(new Update.AsyncReturnUnit());
            }
        }
        [Serializable]
        internal sealed class MessageLoadBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MessageLoadBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        [Serializable]
        internal sealed class ChannelMessagesLoader : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProto.Api.Scheme.Common.UpdateChannelTooLong x;
            /// <summary>
            /// lastMsg is the offset from DialogTopMessageFinder, or 0 when the channel was not
            /// found or the dialogs request failed.
            /// </summary>
            public int lastMsg;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ChannelMessagesLoader(MtProto.Api.Scheme.Common.UpdateChannelTooLong x, int lastMsg)
            {
                this.x = x;
                this.lastMsg = lastMsg;
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg29)
            {
                // Fetches 100 messages going backward from lastMsg; loadFromServer stores them without
                // telling anyone, so the unread count is counted again and they are announced as stored
                // (the chats list and an open chat show them), then the peer info (the chats list's badge).
                long peer = (long)(uint)x.ChannelId | Messenger.Shared.SystemTypes.Peer.ChannelFlag;
                // The (uint) cast zero-extends the id before the flag is OR-ed in, so a negative
                // int id cannot set the high 32 bits. Each Then step starts only after the
                // previous one completes. The unread recount therefore follows the stored load,
                // and Stored is published with the loaded list before changePeerInfo is called
                // with info => info as its change.
                FSharpAsync<Unit> computation = Then(Messenger.Storage.MessageStorage.loadFromServer(peer, 100, lastMsg, Messenger.Shared.SystemTypes.Direction.Backward, Messenger.Shared.Client.current), (FSharpList<Messenger.Shared.SystemTypes.DialogMessage> loaded) =>
                    Then(Messenger.Shared.Storage.PeerInfo.updateUnreadCountAsync(new[] { peer }), (Unit _) =>
                    { Messenger.Shared.Storage.Message.stream.Pub(new Messenger.Shared.Storage.Message.Operation.Stored(loaded)); return changePeerInfo(peer, info => info); }));
                // UnitAsyncFactory3 is an empty final step; the load chain's unit result is the
                // whole outcome.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Update.UnitAsyncFactory3();
                return AsyncPrimitives.MakeAsync(new Update.MessageLoadBind(computation, binder));
            }
        }
        [Serializable]
        internal sealed class ChannelPtsBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ChannelPtsBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The pts store runs first; its unit result is then handed to the binder, which is
                // ChannelMessagesLoader.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        [Serializable]
        internal sealed class DialogsResultBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DialogsResultBind(FSharpAsync<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>> computation, FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // The binder receives the dialogs Result, whether Ok or Error, only after the
                // request computation has completed in this activation.
                return AsyncPrimitives.Bind<Unit, FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, MtProto.Client.Client.RequestError>>(ctxt, computation, binder);
            }
        }
        [Serializable]
        internal sealed partial class AwaitCommitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> Binder;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
        }
    }
}
