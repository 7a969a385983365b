/*
 * Helpers for ChatStorage that gather reply references for a chat page Model into its shared
 * dialogsReplyReferences store and build the chat messages for a batch of dialog messages. Two
 * sequence types walk a message batch: they add each replied-to message they can resolve to
 * dialogsReplyReferences and yield its id, and they skip any id that store already holds. A chain
 * of async function objects does three steps in a fixed order: it awaits a load of dialog
 * messages, adds each loaded message to the same store, and only then turns the original batch
 * into ChatMessage values. Every type here works on the same Model instance, so they all share its
 * store.
 */
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace Messenger.Storage
{
    using Model = Messenger.Models.ChatPage.Model;
    public static partial class ChatStorage
    {
        internal sealed partial class ReplyIdSequence : GeneratedSequenceBase<long>
        {
            /// <summary>
            /// Releases every enumerator the sequence may hold and moves it to its finished state,
            /// 11. The loop stops once State is 11. State is moved away from a value before that
            /// value's Dispose runs, so a Dispose that throws is not retried. The caught exception
            /// is thrown again once the loop exits.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (this.State != 11)
                {
                    try
                    {
                        // State 0 means enumeration never started, so there is nothing to dispose
                        // and the code goes straight to the finished state.
                        if (this.State != 0)
                        {
                            switch (this.State)
                            {
                                // States 1 and 8 to 10 hold no inner enumerator, only the outer
                                // message enumerator disposed below.
                                case 1:
                                case 8:
                                case 9:
                                case 10:
                                    break;
                                // States 2 and 3 hold enum0, states 4 and 5 hold enum1, and any
                                // other state held here holds enum2.
                                case 2:
                                case 3:
                                    this.State = 1;
                                    IntrinsicFunctions.Dispose<IEnumerator<long>>(this.enum0);
                                    break;
                                case 4:
                                case 5:
                                    this.State = 1;
                                    IntrinsicFunctions.Dispose<IEnumerator<long>>(this.enum1);
                                    break;
                                default:
                                    this.State = 1;
                                    IntrinsicFunctions.Dispose<IEnumerator<int>>(this.enum2);
                                    break;
                            }
                            // In every started state the outer enumerator over DialogMessage
                            // values is disposed last, after the inner one.
                            this.State = 11;
                            IntrinsicFunctions.Dispose<IEnumerator<DialogMessage>>(this.@enum);
                        }
                        this.State = 11;
                        this.current = 0L;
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
            /// True while an enumerator may still be open, so the base class knows to call Close.
            /// States 0 (not started) and 11 (finished) need no cleanup.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                        case 11:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override long LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each new enumeration starts at state 0 with fresh enumerator slots. Only model and
            /// messages carry over, so a second pass walks the same data from the start.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<long> GetFreshEnumerator()
            {
                MessageService _ = default;
                return new Messenger.Storage.ChatStorage.ReplyIdSequence(model, messages, null, _, null, null, null, null, null, 0, 0L);
            }
        }

        /// <summary>
        /// Maps a dialog message to the id it replies to, widened to long, or None when it is not a
        /// reply. For example ReplyToMsgId Some 42 gives Some 42L.
        /// </summary>
        [Serializable]
        internal sealed class ReplyIdSelector : FSharpFunc<DialogMessage, FSharpOption<long>>
        {
            [DebuggerNonUserCode]
            internal ReplyIdSelector()
            {
            }

            public override FSharpOption<long> Invoke(DialogMessage x)
            {
                FSharpOption<int> replyToMsgId = x.ReplyToMsgId;
                if (replyToMsgId == null)
                {
                    return null;
                }
                FSharpOption<int> fSharpOption = replyToMsgId;
                int value = fSharpOption.Value;
                return FSharpOption<long>.Some(value);
            }
        }

        /// <summary>
        /// Wraps ChatMessageList.Item as a function object so that Option.bind can turn a list
        /// index into an optional ChatMessage.
        /// </summary>
        [Serializable]
        internal sealed class ChatMessageByIndexFunc : FSharpFunc<int, FSharpOption<ChatMessage>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ChatMessageList objectArg;

            [DebuggerNonUserCode]
            internal ChatMessageByIndexFunc(ChatMessageList objectArg)
            {
                this.objectArg = objectArg;
            }

            public override FSharpOption<ChatMessage> Invoke(int arg00)
            {
                return objectArg.Item(arg00);
            }
        }

        /// <summary>
        /// Lazy sequence of reply ids in two phases. The first phase resolves matching messages
        /// from the given batch. The second phase resolves the remaining ids from the model's
        /// loaded message list. Each yielded id has just been added to
        /// model.dialogsReplyReferences, so enumerating it changes that store.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ReplyMessageSequence : GeneratedSequenceBase<long>
        {
            public Messenger.Models.ChatPage.Model model;

            public IEnumerable<DialogMessage> messages;

            /// <summary>
            /// Ids whose messages are wanted. F# sets enumerate in ascending order, so phase two
            /// visits ids from lowest to highest.
            /// </summary>
            public FSharpSet<long> replyIds;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<DialogMessage> messageEnumerator;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<long> replyIdEnumerator;

            /// <summary>
            /// 0 means not started. 1 and 2 mean phase one is running or suspended after a yield. 3
            /// and 4 are the same for phase two. 5 means finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int State;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public long current;

            /// <summary>
            /// GetFreshEnumerator and the code that creates the sequence pass null enumerators and
            /// state 0, so GenerateNext opens the enumerators itself.
            /// </summary>
            public ReplyMessageSequence(Messenger.Models.ChatPage.Model model, IEnumerable<DialogMessage> messages, FSharpSet<long> replyIds, IEnumerator<DialogMessage> messageEnumerator, IEnumerator<long> replyIdEnumerator, int state, long current)
            {
                this.model = model;
                this.messages = messages;
                this.replyIds = replyIds;
                this.messageEnumerator = messageEnumerator;
                this.replyIdEnumerator = replyIdEnumerator;
                this.State = state;
                this.current = current;
            }

            /// <summary>
            /// Runs until the next yield. It returns 1 with the id in current, or 0 when both
            /// phases are done. Example: the batch holds messages 5 and 7, replyIds is {5, 9}, and
            /// message 9 is in model.messages. Phase one yields 5. Phase two skips 5 because TryAdd
            /// refuses it, then yields 9.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<long> next)
            {
                int step = this.State;
                // A state outside 1 to 5 means a first call, so phase one opens the enumerator
                // over the batch.
                if (step < 1 || step > 5)
                {
                    this.messageEnumerator = messages.GetEnumerator();
                    this.State = 1;
                    step = 2;
                }
                if (step == 2)
                {
                    while (((IEnumerator)this.messageEnumerator).MoveNext())
                    {
                        DialogMessage message = this.messageEnumerator.Current;
                        // Only messages whose own id is in replyIds count. Other messages in the
                        // batch are passed over.
                        if (SetModule.Contains<long>(message.Id, this.replyIds))
                        {
                            // A message that GetChatMessage cannot convert returns None and is
                            // skipped without being added.
                            FSharpOption<ChatMessage> chatMessage = this.model.GetChatMessage(message, FSharpOption<bool>.Some(true));
                            if (chatMessage != null)
                            {
                                FSharpOption<ChatMessage> fSharpOption = chatMessage;
                                ChatMessage value = fSharpOption.Value;
                                // An id is yielded only when TryAdd returns true, so a reply
                                // already in dialogsReplyReferences is passed over silently and not yielded twice.
                                if (this.model.dialogsReplyReferences.TryAdd(value.Id, value))
                                {
                                    // State 2 records the suspension point, so the next call
                                    // resumes inside this loop with the same enumerator.
                                    this.State = 2;
                                    this.current = value.Id;
                                    return 1;
                                }
                            }
                        }
                    }
                    // Phase one is exhausted. Its enumerator is disposed before phase two opens
                    // the set enumerator.
                    step = 1;
                }
                if (step == 1)
                {
                    // State 5 is set before Dispose so that an exception from Dispose leaves the
                    // sequence marked finished. The enumerator over replyIds is then opened.
                    this.State = 5;
                    IntrinsicFunctions.Dispose<IEnumerator<DialogMessage>>(this.messageEnumerator);
                    this.messageEnumerator = null;
                    this.replyIdEnumerator = ((IEnumerable<long>)replyIds).GetEnumerator();
                    this.State = 3;
                    step = 4;
                }
                if (step == 4)
                {
                    while (((IEnumerator)this.replyIdEnumerator).MoveNext())
                    {
                        long replyId = this.replyIdEnumerator.Current;
                        ChatMessageList chatMessageList = this.model.messages;
                        // Ids not present in the model's id-to-index map are skipped before any
                        // lookup is tried.
                        if (!chatMessageList.indexesByIds.ContainsKey(replyId))
                        {
                            continue;
                        }

                        // IndexById returns an optional index. Option.bind passes the index to
                        // Item, and None from either step gives None.
                        FSharpOption<ChatMessage> chatMessage2 = OptionModule.Bind<int, ChatMessage>(new ChatMessageByIndexFunc(chatMessageList), this.model.messages.IndexById(replyId));

                        if (chatMessage2 != null)
                        {

                            FSharpOption<ChatMessage> fSharpOption2 = chatMessage2;
                            ChatMessage value2 = fSharpOption2.Value;
                            // The same TryAdd check as phase one, so an id already found in the
                            // batch is not yielded again here.
                            if (this.model.dialogsReplyReferences.TryAdd(value2.Id, value2))
                            {
                                this.State = 4;
                                this.current = value2.Id;
                                return 1;
                            }
                        }
                    }
                    step = 3;
                }
                // Both phases are done. The set enumerator is released and the sequence stays in
                // state 5, so later calls return 0.
                if (step == 3)
                {
                    this.State = 5;
                    IntrinsicFunctions.Dispose<IEnumerator<long>>(this.replyIdEnumerator);
                    this.replyIdEnumerator = null;
                    this.State = 5;
                }
                this.current = 0L;
                return 0;
            }

            /// <summary>
            /// Disposes whichever enumerator the current state holds. States 1 and 2 hold the
            /// message enumerator, and states 3 and 4 hold the set enumerator. State is set to 5
            /// before each Dispose, so the loop runs its body only once even when Dispose throws.
            /// The exception is thrown again after the loop.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (this.State != 5)
                {
                    try
                    {
                        switch (this.State)
                        {
                            case 0:
                                break;
                            case 1:
                            case 2:
                                this.State = 5;
                                IntrinsicFunctions.Dispose<IEnumerator<DialogMessage>>(this.messageEnumerator);
                                break;
                            default:
                                this.State = 5;
                                IntrinsicFunctions.Dispose<IEnumerator<long>>(this.replyIdEnumerator);
                                break;
                        }
                        this.State = 5;
                        this.current = 0L;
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
            /// True only in states 1 to 4, where an enumerator may still be open.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                        case 5:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override long LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// A fresh enumeration restarts both phases. Ids added to dialogsReplyReferences by an
            /// earlier pass are refused by TryAdd, so a repeated pass yields only ids added since.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<long> GetFreshEnumerator()
            {
                return new Messenger.Storage.ChatStorage.ReplyMessageSequence(model, messages, replyIds, null, null, 0, 0L);
            }
        }

        /// <summary>
        /// Passes a list of peer data to ChatStorage.processSenders for the captured model.
        /// </summary>
        [Serializable]
        internal sealed class PeerDataApplier : FSharpFunc<FSharpList<PeerData>, Unit>
        {
            public Messenger.Models.ChatPage.Model model;

            [DebuggerNonUserCode]
            internal PeerDataApplier(Messenger.Models.ChatPage.Model model)
            {
                this.model = model;
            }

            public override Unit Invoke(FSharpList<PeerData> peersData)
            {
                ChatStorage.processSenders(model, peersData);
                // F# represents unit as null, so returning null means the call is done with no
                // value.
                return null;
            }
        }

        /// <summary>
        /// Loop body for the async for over loaded messages. It converts one message and adds it to
        /// dialogsReplyReferences.
        /// </summary>
        [Serializable]
        internal sealed class CacheMessageAsync : FSharpFunc<DialogMessage, FSharpAsync<Unit>>
        {
            public Messenger.Models.ChatPage.Model model;

            [DebuggerNonUserCode]
            internal CacheMessageAsync(Messenger.Models.ChatPage.Model model)
            {
                this.model = model;
            }

            /// <summary>
            /// The conversion and the add happen inside Invoke, when the async loop reaches this
            /// element. The returned async does nothing more.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(DialogMessage message)
            {
                FSharpOption<ChatMessage> chatMessage = this.model.GetChatMessage(message, FSharpOption<bool>.Some(true));
                if (chatMessage != null)
                {
                    FSharpOption<ChatMessage> fSharpOption = chatMessage;
                    ChatMessage value = fSharpOption.Value;
                    // A false result means the id is already stored. The result is ignored because
                    // this step only has to ensure the entry exists.
                    bool _ = this.model.dialogsReplyReferences.TryAdd(value.Id, value);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Converts a dialog message with None as GetChatMessage's second argument, unlike the Some
        /// true that the reply paths pass.
        /// </summary>
        [Serializable]
        internal sealed class ChatMessageSelector : FSharpFunc<DialogMessage, FSharpOption<ChatMessage>>
        {
            public Messenger.Models.ChatPage.Model model;

            [DebuggerNonUserCode]
            internal ChatMessageSelector(Messenger.Models.ChatPage.Model model)
            {
                this.model = model;
            }

            public override FSharpOption<ChatMessage> Invoke(DialogMessage arg00)
            {
                return this.model.GetChatMessage(arg00, null);
            }
        }

        /// <summary>
        /// Completes the awaiting async at once with the stored sequence.
        /// </summary>
        [Serializable]
        internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<ChatMessage> value;

            [DebuggerNonUserCode]
            internal SuccessContinuation(IEnumerable<ChatMessage> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Deferred step that builds the chat messages for the batch once the body of Async.Delay
        /// runs.
        /// </summary>
        [Serializable]
        internal sealed class ChooseMessagesDelayed : FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Messenger.Models.ChatPage.Model model;

            public IEnumerable<DialogMessage> messages;

            [DebuggerNonUserCode]
            internal ChooseMessagesDelayed(Messenger.Models.ChatPage.Model model, IEnumerable<DialogMessage> messages)
            {
                this.model = model;
                this.messages = messages;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(Unit unitVar)
            {
                // Seq.choose is lazy. GetChatMessage runs for each message only when the result is
                // enumerated, which is after the caching step has finished. Messages that convert
                // to None are dropped.
                IEnumerable<ChatMessage> chatMessages = SeqModule.Choose<DialogMessage, ChatMessage>(new ChatMessageSelector(model), messages);
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new SuccessContinuation(chatMessages));
            }
        }

        /// <summary>
        /// Ignores its unit argument and hands back the async it was built with. It is the
        /// continuation passed to Bind.
        /// </summary>
        [Serializable]
        internal sealed class ComputationThunk : FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IEnumerable<ChatMessage>> computation2;

            [DebuggerNonUserCode]
            internal ComputationThunk(FSharpAsync<IEnumerable<ChatMessage>> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 to completion, then runs part2 in the same async context.
        /// </summary>
        [Serializable]
        internal sealed class BindComputation : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>> part2;

            [DebuggerNonUserCode]
            internal BindComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind<IEnumerable<ChatMessage>, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Called with the messages that loadMessages produced. It adds them to the reply store
        /// first and then returns the chat messages for the original batch.
        /// </summary>
        [Serializable]
        internal sealed class MessageListProcessor : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Messenger.Models.ChatPage.Model model;

            public IEnumerable<DialogMessage> messages;

            [DebuggerNonUserCode]
            internal MessageListProcessor(Messenger.Models.ChatPage.Model model, IEnumerable<DialogMessage> messages)
            {
                this.model = model;
                this.messages = messages;
            }

            /// <summary>
            /// The loaded list is used only for caching. The sequence returned is built from
            /// messages, not from loadedMessages.
            /// </summary>
            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(FSharpList<DialogMessage> loadedMessages)
            {
                // Runs CacheMessageAsync for each loaded message in list order.
                FSharpAsync<Unit> fSharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.For<DialogMessage>(loadedMessages, new CacheMessageAsync(model));
                FSharpAsync<IEnumerable<ChatMessage>> binder = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IEnumerable<ChatMessage>>(new ChooseMessagesDelayed(model, messages));
                FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>> part2 = new ComputationThunk(binder);
                // Bind puts the caching loop first, so every loaded reply has been offered to
                // dialogsReplyReferences before the chat message sequence is made.
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new BindComputation(fSharpAsync, part2));
            }
        }

        /// <summary>
        /// Awaits loadMessages and passes its list to binder, the MessageListProcessor.
        /// </summary>
        [Serializable]
        internal sealed class BindListResult : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<DialogMessage>> loadMessages;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            [DebuggerNonUserCode]
            internal BindListResult(FSharpAsync<FSharpList<DialogMessage>> loadMessages, FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.loadMessages = loadMessages;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind<IEnumerable<ChatMessage>, FSharpList<DialogMessage>>(ctxt, loadMessages, binder);
            }
        }

        /// <summary>
        /// Entry point of the async chain. Invoking it starts no work, it only builds the async
        /// that loads messages, caches them, and returns the chosen chat messages.
        /// </summary>
        [Serializable]
        internal sealed class ReplyMessagesContinuation : FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Messenger.Models.ChatPage.Model model;

            public IEnumerable<DialogMessage> messages;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<DialogMessage>> loadMessages;

            [DebuggerNonUserCode]
            internal ReplyMessagesContinuation(Messenger.Models.ChatPage.Model model, IEnumerable<DialogMessage> messages, FSharpAsync<FSharpList<DialogMessage>> loadMessages)
            {
                this.model = model;
                this.messages = messages;
                this.loadMessages = loadMessages;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(Unit unitVar)
            {
                // A new processor is made on each Invoke, capturing the model and batch that this
                // continuation was built with.
                FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder = new MessageListProcessor(model, messages);
                return AsyncPrimitives.MakeAsync<IEnumerable<ChatMessage>>(new BindListResult(loadMessages, binder));
            }
        }
    }
}
