/*
 * Builds F# async workflows for sending a text message to a peer and for cancelling a send still
 * in progress. toSentMessagePayload resolves the stored peer to an InputPeer, wraps it with the
 * text in a Messages_SendMessage request and passes it to putSync together with the caller's
 * startFn. cancelMessageSendingAsync tries two separate cancellations for the same id, the entry
 * in QueuesCommon.messageCts and the item in PayloadQueue. If either succeeds, it deletes the
 * stored message unless it is already marked Sent.
 */
using System;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage;
using static Messenger.Shared.SystemTypes;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Client = Messenger.Shared.Client.MessengerClient;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        public static FSharpAsync<Unit> toSentMessagePayload(
            long peerId,
            FSharpOption<int> msgId,
            long rndId,
            string msgTxt,
            Client client,
            FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay defers the peer lookup and request construction until the workflow is started,
            // so each run resolves the peer afresh.
            return builder.Delay(FuncConvert.FromFunc<FSharpAsync<Unit>>(() =>
                builder.Bind(
                    Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId),
                    FuncConvert.FromFunc<InputPeer, FSharpAsync<Unit>>(inputPeer =>
                    {
                        // The four flags, reply markup, entities and the last option are fixed,
                        // and msgId, msgTxt and rndId are passed through unchanged.
                        var payload =
                            new Messages_SendMessage(
                                false,
                                false,
                                false,
                                false,
                                inputPeer,
                                msgId,
                                msgTxt,
                                rndId,
                                FSharpOption<ReplyMarkup>.None,
                                FSharpOption<MessageEntity[]>.None,
                                FSharpOption<int>.None);
                        // The result of putSync is awaited only for completion and then discarded
                        // through Zero.
                        return builder.Bind(
                            putSync(payload, client, startFn, false),
                            FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => builder.Zero()));
                    }))));
        }

        /// <summary>
        /// Returns true only when this call both finds the id and removes it, and only then is the
        /// token cancelled, so a token is cancelled once even if two callers race on the same id.
        /// </summary>
        private static bool cancelInternal(long id)
        {
            Tuple<long, CancellationTokenSource> entry;
            if (QueuesCommon.messageCts.TryGetValue(id, out entry))
            {
                long unsentId = entry.Item1;
                CancellationTokenSource cts = entry.Item2;
                Log.kprintf(
                        Tag,
                        new PrintfFormat<FSharpFunc<long, FSharpFunc<long, FSharpFunc<CancellationTokenSource, Unit>>>, Unit, string, Unit>(
                            "Found in messageCts: %i unsentId: %i cts: %A"),
                        Log.LogType.Trace)
                    .Invoke(id)
                    .Invoke(unsentId)
                    .Invoke(cts);

                Tuple<long, CancellationTokenSource> removed;
                if (QueuesCommon.messageCts.TryRemove(id, out removed))
                {
                    // The entry is removed before Cancel runs, so a lookup made during
                    // cancellation no longer finds it.
                    cts.Cancel();
                    return true;
                }
                return false;
            }

            Log.kprintf(
                    Tag,
                    new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit>(
                        "Not found in messageCts: %i"),
                    Log.LogType.Trace)
                .Invoke(id);
            return false;
        }

        public static FSharpAsync<Unit> cancelMessageSendingAsync(long id)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            return builder.Delay(FuncConvert.FromFunc<FSharpAsync<Unit>>(() =>
            {
                // This runs synchronously when the workflow starts, before the queue is asked, and
                // its result is kept for the check below.
                bool isMediaUploadCanceled = cancelInternal(id);

                // The queue cancellation is attempted even when the messageCts entry was already
                // cancelled, so both paths are cleared.
                return builder.Bind(
                    PayloadQueue.cancelAsync(id),
                    FuncConvert.FromFunc<bool, FSharpAsync<Unit>>(isQueueItemCanceled =>
                    {
                        // When neither step removed anything, stored messages are left untouched.
                        if (!(isMediaUploadCanceled || isQueueItemCanceled))
                        {
                            return builder.Zero();
                        }

                        return builder.Bind(
                            Messenger.Shared.Storage.Message.getByIdAsync(id),
                            FuncConvert.FromFunc<FSharpOption<DialogMessage>, FSharpAsync<Unit>>(msgOpt =>
                            {
                                // A null option is F# None, meaning nothing is stored for this id.
                                // A message that already reached Sent is kept, and any other
                                // status is deleted.
                                if (msgOpt != null
                                    && msgOpt.Value.SentStatus != SentStatus.Sent)
                                {
                                    return builder.Bind(
                                        Messenger.Shared.Storage.Message.deleteByIdsAsync(ListModule.Singleton(id)),
                                        FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => builder.Zero()));
                                }
                                return builder.Zero();
                            }));
                    }));
            }));
        }
    }
}
