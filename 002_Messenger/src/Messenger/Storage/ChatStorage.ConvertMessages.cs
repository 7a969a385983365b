/*
 * Converts a list of dialog messages into chat messages asynchronously, as a chain of F# async
 * function objects. ChatMessagesBuilder gathers reply ids, drops those yielded by
 * ReplyMessageSequence, and starts loading the rest for model.chatId as a child async.
 * LoadSendersThenMessages then fetches sender peer data while that load runs, and passes the child
 * handle to ReplyMessagesContinuation. LoadAndConvertMessages awaits the loaded replies, converts
 * them through dialogMessagesToChatMessages, and appends them lazily after the already converted
 * messages. The Bind classes feed one async's result into the next step, and ReturnChatMessages
 * completes with a ready value.
 */
namespace Messenger.Storage
{
    using System;
    using System.Collections.Generic;
    using Messenger.Models.ChatPage;
    using static Messenger.Shared.SystemTypes;
    using static MtProto.Client.Client;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;

    public static partial class ChatStorage
    {
        /// <summary>
        /// Async body that runs the sender-loading computation and then the binder on its Unit
        /// result. AsyncPrimitives.Bind passes ctxt on, so cancellation and errors flow through
        /// both steps.
        /// </summary>
        internal sealed class MessagesAsyncBind : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            internal MessagesAsyncBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind<IEnumerable<ChatMessage>, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second stage of ChatMessagesBuilder: it takes the handle of the already started reply
        /// load and returns the async for the rest of the pipeline.
        /// </summary>
        internal sealed class LoadSendersThenMessages : FSharpFunc<FSharpAsync<FSharpList<DialogMessage>>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;
            public IEnumerable<DialogMessage> messages;

            internal LoadSendersThenMessages(Model model, IEnumerable<DialogMessage> messages)
            {
                this.model = model;
                this.messages = messages;
            }

            /// <summary>
            /// loadReplies is the StartChild handle, so replies keep loading in the background
            /// while the senders are fetched here; awaiting it is left to
            /// ReplyMessagesContinuation.
            /// </summary>
            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(FSharpAsync<FSharpList<DialogMessage>> loadReplies)
            {
                var applyPeers = new PeerDataApplier(model);
                // Only the ids chosen by getSendersIdsToLoad for this model and these messages are
                // requested.
                FSharpSet<long> sendersIds = getSendersIdsToLoad(model, messages);
                // The result of PeerData.getAsync is handed to applyPeers through Async.map, which
                // yields a Unit async; nothing runs until that async is started.
                FSharpAsync<Unit> senders = global::Async.map<FSharpList<Messenger.Shared.Storage.Types.PeerData>, Unit>(applyPeers, Messenger.Shared.Storage.PeerData.getAsync(sendersIds));
                // model, messages and the reply handle are captured here so the continuation can
                // use them once senders finish.
                FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>> continuation = new ReplyMessagesContinuation(model, messages, loadReplies);
                // MakeAsync wraps the bind without running it, so both steps start only when the
                // caller runs the returned async.
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new MessagesAsyncBind(senders, continuation));
            }
        }

        /// <summary>
        /// Async body that runs the StartChild computation and passes the resulting child handle to
        /// LoadSendersThenMessages.
        /// </summary>
        internal sealed class BindLoadedMessages : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            public FSharpAsync<FSharpAsync<FSharpList<DialogMessage>>> computation;
            public FSharpFunc<FSharpAsync<FSharpList<DialogMessage>>, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            internal BindLoadedMessages(FSharpAsync<FSharpAsync<FSharpList<DialogMessage>>> computation, FSharpFunc<FSharpAsync<FSharpList<DialogMessage>>, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind<IEnumerable<ChatMessage>, FSharpAsync<FSharpList<DialogMessage>>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry step of the pipeline, invoked with Unit once per conversion of a message batch.
        /// </summary>
        internal sealed class ChatMessagesBuilder : FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;
            public FSharpOption<MtProtoClient> client;
            public IEnumerable<DialogMessage> messages;

            internal ChatMessagesBuilder(Model model, FSharpOption<MtProtoClient> client, IEnumerable<DialogMessage> messages)
            {
                this.model = model;
                this.client = client;
                this.messages = messages;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(Unit unitVar)
            {
                // Reply ids are those ReplyIdSelector picks from each message; messages it skips
                // add nothing, and duplicates merge in the set.
                var replyIds = new FSharpSet<long>(SeqModule.Choose<DialogMessage, long>(new ReplyIdSelector(), messages));
                // Turning ReplyMessageSequence into a set enumerates it once, here, before any
                // loading starts.
                var knownReplyIds = new FSharpSet<long>(new ReplyMessageSequence(model, messages, replyIds, null, null, 0, 0L));
                // Set difference: for reply ids {5, 7, 9} with {7} yielded by the sequence,
                // replies is {5, 9} and the log reads "Loading 2 replies...". With no reply ids,
                // it logs 0 and still builds the load.
                FSharpSet<long> replies = replyIds - knownReplyIds;

                Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Loading %i replies..."), Log.LogType.Trace).Invoke(replies.Count);

                // The load covers only the remaining ids, scoped to model.chatId and using the
                // optional client.
                FSharpAsync<FSharpList<DialogMessage>> load = MessageStorage.loadMessagesByIdsAsync<MtProtoClient>(model.chatId, replies, client);
                // StartChild with no timeout: running loader starts load in parallel and yields an
                // async that later awaits its list, so loading begins when the bind below runs.
                FSharpAsync<FSharpAsync<FSharpList<DialogMessage>>> loader = FSharpAsync.StartChild<FSharpList<DialogMessage>>(load, FSharpOption<int>.None);
                FSharpFunc<FSharpAsync<FSharpList<DialogMessage>>, FSharpAsync<IEnumerable<ChatMessage>>> continuation = new LoadSendersThenMessages(model, messages);
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new BindLoadedMessages(loader, continuation));
            }
        }

        /// <summary>
        /// Adapts dialogMessagesToChatMessages to a one-argument function of the message list, with
        /// model and client captured.
        /// </summary>
        internal sealed class ConvertDialogMessages : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;
            public FSharpOption<MtProtoClient> client;

            internal ConvertDialogMessages(Model model, FSharpOption<MtProtoClient> client)
            {
                this.model = model;
                this.client = client;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(FSharpList<DialogMessage> messages)
            {
                return dialogMessagesToChatMessages(model, client, messages);
            }
        }

        /// <summary>
        /// Same conversion as ConvertDialogMessages; LoadAndConvertMessages uses it to turn the
        /// loaded replies into chat messages.
        /// </summary>
        internal sealed class ConvertDialogMessagesWithClient : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;
            public FSharpOption<MtProtoClient> client;

            internal ConvertDialogMessagesWithClient(Model model, FSharpOption<MtProtoClient> client)
            {
                this.model = model;
                this.client = client;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(FSharpList<DialogMessage> messages)
            {
                return dialogMessagesToChatMessages(model, client, messages);
            }
        }

        /// <summary>
        /// Lazy sequence yielding every element of first, then every element of second, without
        /// copying either. It uses the GeneratedSequenceBase protocol: GenerateNext returns 1 to
        /// yield current, 2 to continue with next, and 0 when done.
        /// </summary>
        internal sealed class ConcatChatMessages : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ChatMessage>
        {
            public IEnumerable<ChatMessage> first;
            public IEnumerable<ChatMessage> second;
            /// <summary>
            /// Live only while first is being walked; it is disposed and cleared before switching
            /// to second.
            /// </summary>
            public IEnumerator<ChatMessage> enumerator;
            /// <summary>
            /// 0 start, 1 enumerator just opened, 2 an element of first was yielded, 3 handed over
            /// to second, 4 finished.
            /// </summary>
            public int state;
            public ChatMessage current;

            public ConcatChatMessages(IEnumerable<ChatMessage> first, IEnumerable<ChatMessage> second, IEnumerator<ChatMessage> enumerator, int state, ChatMessage current)
            {
                this.first = first;
                this.second = second;
                this.enumerator = enumerator;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Example with first = A, B and second = C: calls yield A and then B in state 2, then
            /// return 2 with next = second so the base yields C.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ChatMessage> next)
            {
                bool advance;
                switch (state)
                {
                    // The enumerator for first is taken on the first call only, so each fresh
                    // instance walks first once.
                    case 0:
                        enumerator = first.GetEnumerator();
                        state = 1;
                        advance = true;
                        break;
                    // State 1 skips MoveNext and goes straight to the handoff to second.
                    case 1:
                        advance = false;
                        break;
                    case 2:
                        advance = true;
                        break;
                    // Once second has been handed over, any further call ends this generator.
                    case 3:
                        state = 4;
                        current = null;
                        return 0;
                    default:
                        current = null;
                        return 0;
                }

                // MoveNext is called only when advance is set; a false result falls through to the
                // handoff.
                if (advance && enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    state = 2;
                    return 1;
                }

                // The enumerator of first is disposed before second starts, so first is never left
                // open during the rest of the walk.
                state = 4;
                enumerator?.Dispose();
                enumerator = null;
                state = 3;
                // Returning 2 with next set lets the base class continue with second.
                next = second;
                return 2;
            }

            /// <summary>
            /// Disposes the enumerator of first if it is still open, keeps the last exception, and
            /// rethrows it after the state reaches 4.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                // Each pass sets state to 4, so the loop ends after one pass even when Dispose
                // throws.
                while (state != 4)
                {
                    try
                    {
                        if (state == 1 || state == 2)
                        {
                            state = 4;
                            enumerator?.Dispose();
                        }

                        state = 4;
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
            /// Close has work to do only while the enumerator of first is open, in states 1 and 2.
            /// </summary>
            public override bool CheckClose => state == 1 || state == 2;

            public override ChatMessage LastGenerated => current;

            /// <summary>
            /// A new instance in state 0 lets the same sequence be enumerated again from the start.
            /// </summary>
            public override IEnumerator<ChatMessage> GetFreshEnumerator()
            {
                return new ConcatChatMessages(first, second, null, 0, null);
            }
        }

        /// <summary>
        /// Async that completes at once with value through ctxt.OnSuccess, without awaiting
        /// anything.
        /// </summary>
        internal sealed class ReturnChatMessages : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            public IEnumerable<ChatMessage> value;

            internal ReturnChatMessages(IEnumerable<ChatMessage> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Binder that concatenates the messages converted earlier (first) with those it receives,
        /// placing the earlier ones first.
        /// </summary>
        internal sealed class ConcatWithChatMessages : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public IEnumerable<ChatMessage> first;

            internal ConcatWithChatMessages(IEnumerable<ChatMessage> first)
            {
                this.first = first;
            }

            /// <summary>
            /// The concatenation is lazy, so neither list is walked until the caller enumerates the
            /// result.
            /// </summary>
            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(IEnumerable<ChatMessage> second)
            {
                IEnumerable<ChatMessage> all = new ConcatChatMessages(first, second, null, 0, null);
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new ReturnChatMessages(all));
            }
        }

        /// <summary>
        /// Async body that runs a chat-message computation and feeds its result to binder.
        /// </summary>
        internal sealed class BindChatMessages : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            public FSharpAsync<IEnumerable<ChatMessage>> computation;
            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            internal BindChatMessages(FSharpAsync<IEnumerable<ChatMessage>> computation, FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind<IEnumerable<ChatMessage>, IEnumerable<ChatMessage>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Given the converted messages, awaits the reply list, converts it, and returns the
        /// converted messages followed by the converted replies.
        /// </summary>
        internal sealed class LoadAndConvertMessages : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;
            public FSharpOption<MtProtoClient> client;
            public FSharpAsync<FSharpList<DialogMessage>> replies;

            internal LoadAndConvertMessages(Model model, FSharpOption<MtProtoClient> client, FSharpAsync<FSharpList<DialogMessage>> replies)
            {
                this.model = model;
                this.client = client;
                this.replies = replies;
            }

            /// <summary>
            /// converted is the earlier result; replies is the list async, which is awaited only
            /// when the returned async runs.
            /// </summary>
            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(IEnumerable<ChatMessage> converted)
            {
                // The replies go through dialogMessagesToChatMessages with the same model and
                // client as the messages.
                FSharpAsync<IEnumerable<ChatMessage>> convertedReplies = global::Async.bind<FSharpList<DialogMessage>, IEnumerable<ChatMessage>>(new ConvertDialogMessagesWithClient(model, client), replies);
                FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> concat = new ConcatWithChatMessages(converted);
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new BindChatMessages(convertedReplies, concat));
            }
        }

        /// <summary>
        /// Same bind as BindChatMessages: runs computation, then binder on its chat-message result.
        /// </summary>
        internal sealed class BindChatMessageSequence : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            public FSharpAsync<IEnumerable<ChatMessage>> computation;
            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            internal BindChatMessageSequence(FSharpAsync<IEnumerable<ChatMessage>> computation, FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind<IEnumerable<ChatMessage>, IEnumerable<ChatMessage>>(ctxt, computation, binder);
            }
        }
    }
}
