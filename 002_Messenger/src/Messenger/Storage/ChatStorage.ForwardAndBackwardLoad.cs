/*
 * Builds chat-page message loads as F# async function objects. Each load starts from one or two
 * async fetches of DialogMessage lists, converts each list to ChatMessage values with
 * dialogMessagesToChatMessages using the captured model and client, and joins the results into one
 * sequence. On the backward path, BackwardLoadAsync runs server1. MergeWithSecondServer then runs
 * server2, and ConcatContinuation wraps both batches in a ChatMessageSequence that yields
 * server1's messages before server2's. The forward path chains local1 and local2 in the same order
 * through other binders, and PublishStreamSink hands a finished batch to an event stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Messenger.Models.ChatPage;
using static Messenger.Shared.SystemTypes;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;

namespace Messenger.Storage
{
    using Model = Messenger.Models.ChatPage.Model;
    public static partial class ChatStorage
    {
        //helpers
        [Serializable]
        internal sealed class ForwardLoadAsync : FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            /// <summary>
            /// Forward load: the captured fields are all of its input, and Invoke only assembles a
            /// cold async, so neither fetch starts until the returned computation is run.
            /// </summary>
            public Model model;

            public FSharpOption<MtProtoClient> client;

            /// <summary>
            /// The first fetch; its converted messages are what the binder built from local2
            /// receives.
            /// </summary>
            public FSharpAsync<FSharpList<DialogMessage>> local1;

            /// <summary>
            /// Stored here only to be handed to LoadAndConvertMessages, which is invoked after
            /// local1's converted result exists, so local2's work follows local1's.
            /// </summary>
            public FSharpAsync<FSharpList<DialogMessage>> local2;

            [DebuggerNonUserCode]
            internal ForwardLoadAsync(Model model, FSharpOption<MtProtoClient> client, FSharpAsync<FSharpList<DialogMessage>> local1, FSharpAsync<FSharpList<DialogMessage>> local2)
            {
                this.model = model;
                this.client = client;
                this.local1 = local1;
                this.local2 = local2;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(Unit unitVar)
            {
                // Async.bind does not start local1; it describes running it later and passing its
                // DialogMessage list to ConvertDialogMessages.
                FSharpAsync<IEnumerable<ChatMessage>> async = Async.bind(new ConvertDialogMessages(model, client), local1);
                FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder = new LoadAndConvertMessages(model, client, local2);
                // MakeAsync keeps the whole load cold; BindChatMessageSequence receives both the
                // converted first step and the binder that consumes its result.
                return AsyncPrimitives.MakeAsync(new BindChatMessageSequence(async, binder));
            }
        }

        /// <summary>
        /// Converts one fetched DialogMessage list with the captured model and client. In this
        /// file, BackwardLoadAsync applies it to server1's list, and client is passed on as an
        /// option unchanged.
        /// </summary>
        [Serializable]
        internal sealed class LocalMessageMapper : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;

            public FSharpOption<MtProtoClient> client;

            [DebuggerNonUserCode]
            internal LocalMessageMapper(Model model, FSharpOption<MtProtoClient> client)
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
        /// Same conversion as LocalMessageMapper; in this file, MergeWithSecondServer applies it to
        /// server2's list.
        /// </summary>
        [Serializable]
        internal sealed class ServerMessageMapper : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;

            public FSharpOption<MtProtoClient> client;

            [DebuggerNonUserCode]
            internal ServerMessageMapper(Model model, FSharpOption<MtProtoClient> client)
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
        /// Lazy sequence that yields every item of first and then hands enumeration over to second.
        /// Nothing is read from either input until enumeration begins.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed class ChatMessageSequence : GeneratedSequenceBase<ChatMessage>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<ChatMessage> first;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<ChatMessage> second;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ChatMessage> enumerator;

            /// <summary>
            /// Enumeration state: 0 not started, 1 first's enumerator just opened, 2 an item of
            /// first was just yielded, 3 control handed to second, 4 finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int ProgramCounter;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ChatMessage current;

            public ChatMessageSequence(IEnumerable<ChatMessage> first, IEnumerable<ChatMessage> second, IEnumerator<ChatMessage> enumerator, int ProgramCounter, ChatMessage current)
            {
                this.first = first;
                this.second = second;
                this.enumerator = enumerator;
                this.ProgramCounter = ProgramCounter;
                this.current = current;
            }

            /// <summary>
            /// Follows GeneratedSequenceBase: return 1 yields current, 2 continues with next, 0
            /// stops. Trace with first = [a, b] and second = [c]. The calls return 1 with a, then 1
            /// with b, then 2 with next = second. The base class then yields c, and a later call in
            /// state 3 moves to 4 and returns 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ChatMessage> next)
            {
                if (ProgramCounter == 3)
                {
                    ProgramCounter = 4;
                    current = null;
                    return 0;
                }

                if (ProgramCounter == 4)
                {
                    current = null;
                    return 0;
                }

                // From state 0 this opens first's enumerator. From state 2 it reuses the open
                // enumerator and only advances it.
                if (ProgramCounter != 1)
                {
                    if (ProgramCounter != 2)
                    {
                        enumerator = first.GetEnumerator();
                        ProgramCounter = 1;
                    }

                    if (enumerator.MoveNext())
                    {
                        ChatMessage c = enumerator.Current;
                        ProgramCounter = 2;
                        current = c;
                        return 1;
                    }
                }

                // first is exhausted. State 4 is set before Dispose, so if Dispose throws the
                // sequence already counts as finished and Close will not dispose again. State 3
                // then records the hand-off.
                ProgramCounter = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose(enumerator);
                enumerator = null;
                ProgramCounter = 3;
                // next = second together with return 2 lets the base class enumerate second
                // directly; this class never reads second's items itself.
                next = second;
                return 2;
            }

            /// <summary>
            /// Only states 1 and 2 hold an open enumerator of first, so only they dispose it. State
            /// 4 is set before Dispose, which ends the loop even when Dispose throws.
            /// </summary>
            public override void Close()
            {
                Exception ex = null;
                while (ProgramCounter != 4)
                {
                    try
                    {
                        if (ProgramCounter == 1 || ProgramCounter == 2)
                        {
                            ProgramCounter = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enumerator);
                        }

                        ProgramCounter = 4;
                        current = null;
                    }
                    catch (Exception ex2)
                    {
                        // A caught exception is unwrapped from RuntimeWrappedException when needed
                        // and kept until the loop has reached state 4, then rethrown.
                        object obj = (ex2 is RuntimeWrappedException wrapped) ? wrapped.WrappedException : ex2;
                        ex = (Exception)obj;
                    }
                }

                if (ex != null)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// True exactly in states 1 and 2, the states where first's enumerator is open and
            /// Close has work to do.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (ProgramCounter)
                    {
                        case 1:
                            return true;
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            public override ChatMessage LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// Each enumeration starts in state 0 with no enumerator, so the combined sequence can
            /// be iterated more than once. The first and second references are shared by all
            /// enumerations.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ChatMessage> GetFreshEnumerator()
            {
                return new ChatMessageSequence(first, second, null, 0, null);
            }
        }

        /// <summary>
        /// Completes an async immediately with a value already in hand, through the activation's
        /// success continuation.
        /// </summary>
        [Serializable]
        internal sealed class SuccessReturnClosure : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<ChatMessage> value;

            [DebuggerNonUserCode]
            internal SuccessReturnClosure(IEnumerable<ChatMessage> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Holds the first batch and, once the second batch arrives, produces their concatenation
        /// as a ChatMessageSequence.
        /// </summary>
        [Serializable]
        internal sealed class ConcatContinuation : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<ChatMessage> first;

            [DebuggerNonUserCode]
            internal ConcatContinuation(IEnumerable<ChatMessage> first)
            {
                this.first = first;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(IEnumerable<ChatMessage> second)
            {
                // State 0 with no enumerator and no current item, so nothing is enumerated here;
                // the sequence stays lazy until a consumer iterates it.
                IEnumerable<ChatMessage> local = new ChatMessageSequence(first, second, null, 0, null);
                return AsyncPrimitives.MakeAsync(new SuccessReturnClosure(local));
            }
        }

        /// <summary>
        /// Runs computation within the caller's activation, then passes its result to binder
        /// through AsyncPrimitives.Bind.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncClosure : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IEnumerable<ChatMessage>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            [DebuggerNonUserCode]
            internal BindAsyncClosure(FSharpAsync<IEnumerable<ChatMessage>> computation, FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second step of the backward load: receives server1's converted batch, then fetches and
        /// converts server2's, and joins them with server1's messages first.
        /// </summary>
        [Serializable]
        internal sealed class MergeWithSecondServer : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;

            public FSharpOption<MtProtoClient> client;

            public FSharpAsync<FSharpList<DialogMessage>> server2;

            [DebuggerNonUserCode]
            internal MergeWithSecondServer(Model model, FSharpOption<MtProtoClient> client, FSharpAsync<FSharpList<DialogMessage>> server2)
            {
                this.model = model;
                this.client = client;
                this.server2 = server2;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(IEnumerable<ChatMessage> first)
            {
                FSharpAsync<IEnumerable<ChatMessage>> async = Async.bind(new ServerMessageMapper(model, client), server2);
                // StartAsTask launches server2's fetch and conversion as a Task when this step
                // runs, with no task options and no explicit cancellation token. AwaitTask then
                // waits for that task, so server2 starts only after server1's batch has arrived.
                FSharpAsync<IEnumerable<ChatMessage>> computation = FSharpAsync.AwaitTask(FSharpAsync.StartAsTask(async, null, null));
                FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder = new ConcatContinuation(first);
                return AsyncPrimitives.MakeAsync(new BindAsyncClosure(computation, binder));
            }
        }

        /// <summary>
        /// Same bind as BindAsyncClosure; this one wraps server1's step in BackwardLoadAsync.
        /// </summary>
        [Serializable]
        internal sealed class BindContinuation : FSharpFunc<AsyncActivation<IEnumerable<ChatMessage>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IEnumerable<ChatMessage>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder;

            [DebuggerNonUserCode]
            internal BindContinuation(FSharpAsync<IEnumerable<ChatMessage>> computation, FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IEnumerable<ChatMessage>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Backward load. The chain runs server1, converts it with LocalMessageMapper, and passes
        /// the result to MergeWithSecondServer. That step runs and converts server2, then yields
        /// server1's messages followed by server2's.
        /// </summary>
        [Serializable]
        internal sealed class BackwardLoadAsync : FSharpFunc<Unit, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;

            public FSharpOption<MtProtoClient> client;

            public FSharpAsync<FSharpList<DialogMessage>> server1;

            public FSharpAsync<FSharpList<DialogMessage>> server2;

            [DebuggerNonUserCode]
            internal BackwardLoadAsync(Model model, FSharpOption<MtProtoClient> client, FSharpAsync<FSharpList<DialogMessage>> server1, FSharpAsync<FSharpList<DialogMessage>> server2)
            {
                this.model = model;
                this.client = client;
                this.server1 = server1;
                this.server2 = server2;
            }

            public override FSharpAsync<IEnumerable<ChatMessage>> Invoke(Unit unitVar)
            {
                FSharpAsync<IEnumerable<ChatMessage>> async = Async.bind(new LocalMessageMapper(model, client), server1);
                // Starts server1's fetch as a Task when the load runs and awaits it, so the binder
                // below only sees its converted result.
                FSharpAsync<IEnumerable<ChatMessage>> computation = FSharpAsync.AwaitTask(FSharpAsync.StartAsTask(async, null, null));
                FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<IEnumerable<ChatMessage>>> binder = new MergeWithSecondServer(model, client, server2);
                // Cold as a whole: Invoke builds the chain, and the task above starts only when
                // the returned async is run.
                return AsyncPrimitives.MakeAsync(new BindContinuation(computation, binder));
            }
        }

        /// <summary>
        /// Converts a fetched DialogMessage list with the captured model and client, the same call
        /// as the mappers above.
        /// </summary>
        [Serializable]
        internal sealed class ForwardMessagesBinder : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;

            public FSharpOption<MtProtoClient> client;

            [DebuggerNonUserCode]
            internal ForwardMessagesBinder(Model model, FSharpOption<MtProtoClient> client)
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
        /// Identical conversion to ForwardMessagesBinder, with the same model and client handling.
        /// </summary>
        [Serializable]
        internal sealed class BackwardMessagesBinder : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>>
        {
            public Model model;

            public FSharpOption<MtProtoClient> client;

            [DebuggerNonUserCode]
            internal BackwardMessagesBinder(Model model, FSharpOption<MtProtoClient> client)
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
        /// Sink for a finished batch: publishes the whole enumerable as one event on the captured
        /// stream.
        /// </summary>
        [Serializable]
        internal sealed class PublishStreamSink : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Unit>>
        {
            public EventStream<IEnumerable<ChatMessage>> stream;

            [DebuggerNonUserCode]
            internal PublishStreamSink(EventStream<IEnumerable<ChatMessage>> stream)
            {
                this.stream = stream;
            }

            public override FSharpAsync<Unit> Invoke(IEnumerable<ChatMessage> messages)
            {
                stream.Pub(messages);
                // Zero yields a completed unit async, so a caller binding on this continues
                // straight after the publish.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class ServerBindClosure : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// An async producing a ChatMessage batch; binder has the same function type as
            /// PublishStreamSink, taking the batch to a unit async.
            /// </summary>
            public FSharpAsync<IEnumerable<ChatMessage>> server;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Unit>> binder;
        }
    }
}
