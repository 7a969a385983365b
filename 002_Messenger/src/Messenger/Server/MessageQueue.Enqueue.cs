/*
 * Builds the F# async workflows that put outgoing items into the server message queue, as closure
 * classes that each hold captured values and run one step. EnqueueMessageAsync stores a queue item
 * and then hands it to ProcessQueueItemAsync. That class takes one of three routes: save unsent
 * media when uploading is required, push forwarded payloads into PayloadQueue as one container, or
 * send the item directly with sendQueueItemAsync. EnqueueSendMessageAsync wraps a SendMessage
 * request in a queue item, stores it when asked, and then runs a delayed send step. The runner
 * classes join two steps with AsyncPrimitives.Bind, and the completion and factory classes finish
 * with a unit result so a chain can end.
 */
using System;
using System.Collections.Generic;
using Messenger.Shared.MessageQueue;
using Messenger.Shared.Storage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Params;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal sealed partial class ResumeUploadAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Builds a new ResumeUploadCompletion async on each call and ignores its unit
            /// argument, so each forward continuation gets its own resumption step.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new ResumeUploadCompletion());
            }
        }

        /// <summary>
        /// Bind starts the container computation in the caller's activation and hands its unit
        /// result to the binder. An exception or cancellation goes to the same activation instead,
        /// so the binder runs only after a successful put.
        /// </summary>
        [Serializable]
        internal sealed class PutContainerThenContinueRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal PutContainerThenContinueRunner(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second stage of EnqueueMessageAsync, run only after the queue item has been stored. It
        /// holds the same item and client captured by that stage.
        /// </summary>
        [Serializable]
        internal sealed class ProcessQueueItemAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public QueueItemType message;
            public Messenger.Shared.Client.MessengerClient client;

            internal ProcessQueueItemAsync(QueueItemType message, Messenger.Shared.Client.MessengerClient client)
            {
                this.message = message;
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // Media that still needs uploading is saved first. The store yields a long, which
                // UnsentMediaStoredHandler receives together with the message and client to carry
                // the work on.
                if (QueuesCommon.isUploadingRequired(message))
                {
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Uploading required! Save unsent media..."), Log.LogType.Trace);
                    // Creating this async stores nothing yet. Storing begins only when
                    // StoreUnsentMediaRunner is run by the caller's activation.
                    FSharpAsync<long> storeUnsent = UnsentMedia.storeAsync(message);
                    FSharpFunc<long, FSharpAsync<Unit>> onStored = new UnsentMediaStoredHandler(message, client);
                    return AsyncPrimitives.MakeAsync<Unit>(new StoreUnsentMediaRunner(storeUnsent, onStored));
                }

                Log.trace(Tag).Invoke("Uploading not required!");

                // A forward with text carries an array of inner queue items. These are turned into
                // pairs of a byte array and a sequence of longs and queued as one container rather
                // than item by item.
                if (message.IsForwardMessagesWithText)
                {
                    QueueItemType.ForwardMessagesWithText forward = (QueueItemType.ForwardMessagesWithText)message;
                    QueueItemType[] items = forward.Item;
                    // ToArray reads the sequence to its end here, so putContainerAsync receives a
                    // finished array and not a lazy sequence.
                    Tuple<byte[], IEnumerable<long>>[] payloads = SeqModule.ToArray<Tuple<byte[], IEnumerable<long>>>(new ForwardPayloadSequence(items, null, null, 0, null));
                    FSharpAsync<Unit> putContainer = PayloadQueue.putContainerAsync(payloads);
                    FSharpFunc<Unit, FSharpAsync<Unit>> resume = new ResumeUploadAsyncFactory();
                    // Once the container is put, work continues through ResumeUploadAsyncFactory,
                    // so this route ends with whatever ResumeUploadCompletion does.
                    return AsyncPrimitives.MakeAsync<Unit>(new PutContainerThenContinueRunner(putContainer, resume));
                }

                // Any item that needs no upload and is not a forward with text is sent directly,
                // with null as the second argument.
                return sendQueueItemAsync(message, null);
            }
        }

        /// <summary>
        /// Joins the store step of EnqueueMessageAsync to ProcessQueueItemAsync. The processing
        /// async is built and started only after the store reports success, and a failed store
        /// skips it.
        /// </summary>
        [Serializable]
        internal sealed class StoreThenProcessRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal StoreThenProcessRunner(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry step for queuing a general item. It persists the item through storeQueueItemAsync
        /// and then processes it, so a stored copy exists before any upload, container put or send
        /// is tried.
        /// </summary>
        [Serializable]
        internal sealed class EnqueueMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public QueueItemType message;
            public Messenger.Shared.Client.MessengerClient client;

            internal EnqueueMessageAsync(QueueItemType message, Messenger.Shared.Client.MessengerClient client)
            {
                this.message = message;
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Put message in message queue..."), Log.LogType.Trace);
                FSharpAsync<Unit> store = storeQueueItemAsync<Messenger.Shared.Client.MessengerClient>(message, client);
                FSharpFunc<Unit, FSharpAsync<Unit>> process = new ProcessQueueItemAsync(message, client);
                // Building this async runs neither step. Both start in order only when the
                // returned async is started.
                return AsyncPrimitives.MakeAsync<Unit>(new StoreThenProcessRunner(store, process));
            }
        }

        /// <summary>
        /// Finishes at once by reporting success to the activation. The unit result is passed as
        /// null.
        /// </summary>
        [Serializable]
        internal sealed class SuccessAsyncCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal SuccessAsyncCompletion()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Returns a fresh async that succeeds at once, fit to be the last link of a Bind chain
        /// with nothing left to do.
        /// </summary>
        [Serializable]
        internal sealed class SuccessAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal SuccessAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new SuccessAsyncCompletion());
            }
        }

        /// <summary>
        /// Sequences two unit steps the same way as the other runners: computation first, then
        /// binder with its result.
        /// </summary>
        [Serializable]
        internal sealed class ChainedAsyncRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ChainedAsyncRunner(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Immediate-success completion that NoOpAsyncFactory wraps when the store step in
        /// EnqueueSendMessageAsync needs an end.
        /// </summary>
        [Serializable]
        internal sealed class NoOpAsyncCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal NoOpAsyncCompletion()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Serves as the binder after storing a SendMessage item. The stored branch then ends in a
        /// plain unit async, just as the Zero branch does.
        /// </summary>
        [Serializable]
        internal sealed class NoOpAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal NoOpAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new NoOpAsyncCompletion());
            }
        }

        /// <summary>
        /// Runs the store of a SendMessage item and then the no-op binder, giving one unit async
        /// for the case where the store flag is true.
        /// </summary>
        [Serializable]
        internal sealed class StoreThenEmptyRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal StoreThenEmptyRunner(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Another completion that succeeds at once with unit, wrapped by UnitAsyncFactory2.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal UnitAsyncCompletion()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Returns a new immediately successful async on every call. The unit argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncFactory2()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new UnitAsyncCompletion());
            }
        }

        /// <summary>
        /// Runs computation, then passes its unit result to binder inside the same activation. A
        /// failure in computation skips binder.
        /// </summary>
        [Serializable]
        internal sealed class ComputationBindRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ComputationBindRunner(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        internal sealed partial class DelayedSendMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The request that EnqueueSendMessageAsync wrapped in sendMessage. It is carried here
            /// for the deferred send.
            /// </summary>
            public Messages_SendMessage msg;
            public Messenger.Shared.Client.MessengerClient client;
            /// <summary>
            /// Curried function of an int and a unit callback that returns an async bool. It is
            /// passed unchanged from EnqueueSendMessageAsync.
            /// </summary>
            public FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn;
            /// <summary>
            /// The queue item built from msg, the same one that may have been stored just before,
            /// so send and store refer to one item.
            /// </summary>
            public QueueItemType message;

            internal DelayedSendMessageAsync(Messages_SendMessage msg, Messenger.Shared.Client.MessengerClient client, FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn, QueueItemType message)
            {
                this.msg = msg;
                this.client = client;
                this.startFn = startFn;
                this.message = message;
            }
        }

        /// <summary>
        /// Turns an already built async into a binder that ignores its unit input and returns that
        /// same async on every call. This lets a prebuilt step follow another step in Bind.
        /// </summary>
        [Serializable]
        internal sealed class ConstantAsyncFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ConstantAsyncFunc(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs the optional store step, then the send step that part2 returns. With storing off,
        /// computation1 is Zero and the send begins at once.
        /// </summary>
        [Serializable]
        internal sealed class ConditionalStoreThenSendRunner : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal ConditionalStoreThenSendRunner(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Entry step for a SendMessage request. It wraps msg in a queue item, stores it only when
        /// the store flag is set, and always ends with the delayed send.
        /// </summary>
        [Serializable]
        internal sealed class EnqueueSendMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Messages_SendMessage msg;
            public Messenger.Shared.Client.MessengerClient client;
            public FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn;
            public bool store;

            internal EnqueueSendMessageAsync(Messages_SendMessage msg, Messenger.Shared.Client.MessengerClient client, FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>> startFn, bool store)
            {
                this.msg = msg;
                this.client = client;
                this.startFn = startFn;
                this.store = store;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Put SYNC SendMessage in message queue..."), Log.LogType.Trace);
                QueueItemType sendMessage = QueueItemType.NewSendMessage(msg);
                FSharpAsync<Unit> storeStep;
                // With store set, the item is written through storeQueueItemAsync before sending.
                // Otherwise the builder's Zero completes at once with unit, so both branches give
                // a unit step to bind.
                if (store)
                {
                    FSharpAsync<Unit> storeItem = storeQueueItemAsync<Messenger.Shared.Client.MessengerClient>(sendMessage, client);
                    FSharpFunc<Unit, FSharpAsync<Unit>> done = new NoOpAsyncFactory();
                    storeStep = AsyncPrimitives.MakeAsync<Unit>(new StoreThenEmptyRunner(storeItem, done));
                }
                else
                {
                    storeStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Delay puts off building the send work until this step is reached, which is after
                // the store step has finished.
                FSharpAsync<Unit> sendStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DelayedSendMessageAsync(msg, client, startFn, sendMessage));
                FSharpFunc<Unit, FSharpAsync<Unit>> thenSend = new ConstantAsyncFunc(sendStep);
                return AsyncPrimitives.MakeAsync<Unit>(new ConditionalStoreThenSendRunner(storeStep, thenSend));
            }
        }

        /// <summary>
        /// Completes at once by reporting success with the unit result, passed as null.
        /// </summary>
        [Serializable]
        internal sealed class ZeroAsyncCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal ZeroAsyncCompletion()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed partial class MessageSendThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The constructor takes no values to capture.
            /// </summary>
            internal MessageSendThunk()
            {
            }
        }
    }
}
