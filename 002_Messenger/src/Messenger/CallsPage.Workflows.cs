/*
 * Builds the calls page's asynchronous workflows as chains of FSharpFunc closures. Each
 * Invoke(Unit) class captures its inputs, creates a first async step and passes it, with a
 * continuation object, to a binder class whose Invoke calls AsyncPrimitives.Bind. Deleting a call
 * removes it from call storage and then sends a deleteMessages request for the same id. Creating
 * an outgoing call turns success into a navigation message to the call screen. Peer data for the
 * model's call ids becomes a SetPeersData message, and stored calls become an AddBatch message,
 * or, when there are none, trigger a call history load that yields no message.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class CallsPage
    {
        // Binds the result of the delete request to its continuation.
        [Serializable]
        internal sealed class AwaitDeleteResultBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// The server request; it produces AffectedMessages on success or a RequestError on
            /// failure, and either outcome is handed to binder.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>> computation;

            /// <summary>
            /// The continuation for the request's result. DeleteMessagesRequest sets it to an
            /// IgnoreDeleteResult instance, and it must return an async of Unit.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>, 
                FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AwaitDeleteResultBinder(FSharpAsync<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, 
                MtProto.Client.Client.RequestError>> computation, FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, 
                MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind runs computation under ctxt and feeds its result to binder, and the async that
            /// binder returns completes ctxt. An exception raised by the request reaches ctxt
            /// instead of binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        // Sends the request that deletes the call's message and binds its result.
        [Serializable]
        internal sealed class DeleteMessagesRequest : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The id captured from DeleteCallFlow, so the server is asked to delete the same id
            /// that was removed from local storage.
            /// </summary>
            public int id;

            [DebuggerNonUserCode]
            internal DeleteMessagesRequest(int id)
            {
                this.id = id;
            }

            /// <summary>
            /// The unit argument only delays the work: the request is built against
            /// Shared.Client.current as it is when Invoke runs, not when the closure was created.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The id goes into a one-element array, so exactly one message is named in the
                // request; the leading true flag is passed as given.
                FSharpAsync<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>> computation = 
                    MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, MtProto.Client.Api.Messages.deleteMessages(true, new int[] { id }));
                FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>> binder = new IgnoreDeleteResult();

                // MakeAsync wraps the bind step, so the request runs only when the returned async
                // executes under an activation.
                return AsyncPrimitives.MakeAsync(new AwaitDeleteResultBinder(computation, binder));
            }
        }

        // Binds the local deletion of the call to the delete request.
        [Serializable]
        internal sealed class BindDeleteCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// The local storage deletion; it must complete before binder is called.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            /// <summary>
            /// The continuation that receives Unit from the storage step; DeleteCallFlow sets it to
            /// a DeleteMessagesRequest carrying the same id.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindDeleteCompletion(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Bind waits for computation, so if the storage deletion throws, binder is never
            /// invoked and no server request is sent.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        // Deletes the stored call, then sends the delete request for its message.
        [Serializable]
        internal sealed class DeleteCallFlow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The id used both as the storage key for Calls.deleteAsync and as the message id sent
            /// to the server.
            /// </summary>
            public int id;

            [DebuggerNonUserCode]
            internal DeleteCallFlow(int id)
            {
                this.id = id;
            }

            /// <summary>
            /// Storage comes first, the network second. For id 42, Calls.deleteAsync(42) finishes,
            /// and then DeleteMessagesRequest(42) sends deleteMessages with the array [42].
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> computation = Messenger.Shared.Storage.Calls.deleteAsync(id);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new DeleteMessagesRequest(id);

                return AsyncPrimitives.MakeAsync(new BindDeleteCompletion(computation, binder));
            }
        }

        // Converts the chosen context menu item into an optional message.
        [Serializable]
        internal sealed class ConvertContextMenuItem : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// The chosen menu entry; only its Title is read.
            /// </summary>
            public Messenger.Xamarin.Effects.ContextMenuItem item;
            /// <summary>
            /// The id that is paired with the title when calling convert.
            /// </summary>
            public int id;

            [DebuggerNonUserCode]
            internal ConvertContextMenuItem(Messenger.Xamarin.Effects.ContextMenuItem item, int id)
            {
                this.item = item;
                this.id = id;
            }

            /// <summary>
            /// No bind step is added here: the async returned by convert is handed back directly.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                // id and item.Title are forwarded unchanged. convert decides whether any message
                // results, so None here is a valid outcome.
                return CallsPage.convert(id, item.Title);
            }
        }

        // Returns the optional message.
        [Serializable]
        internal sealed class ReturnOptionalMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// Fixed at construction; Invoke passes it to the success continuation without awaiting
            /// anything.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Message> value;

            [DebuggerNonUserCode]
            internal ReturnOptionalMessage(FSharpOption<Message> value)
            {
                this.value = value;
            }

            /// <summary>
            /// OnSuccess completes ctxt at once, making this the return step of OnCallCreated's
            /// success branch.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        // Processes the result of creating an outgoing call.
        [Serializable]
        internal sealed class OnCallCreated : FSharpFunc<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>, 
            FSharpAsync<FSharpOption<Message>>>
        {
            [DebuggerNonUserCode]
            internal OnCallCreated()
            {
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, 
                Messenger.Platform.Calls.CallsApi.CreateCallError> result)
            {
                // FSharpResult tags Ok as 0 and Error as 1, so this branch holds a
                // CreateCallError. The whole result and a null second argument go to
                // HandleCreateCallError, and its async is returned unchanged.
                if (result.Tag == 1)
                {
                    // Error case: delegate to the error handler.
                    return CallsPage.HandleCreateCallError(result, null);
                }
                else
                {
                    // ResultValue is read only in the Ok branch. Item1, the string, and Item2, the
                    // CallInfo, go to NewCallScreen in that order.
                    var tuple = result.ResultValue;
                    // The call screen is paired with true in the Navigate message, and the message
                    // is wrapped in Some, so a successful creation always yields a message.
                    var message = Message.NewNavigate(new Tuple<AppPage, bool>(AppPage.NewCallScreen(tuple.Item1, tuple.Item2), true));
                    FSharpOption<Message> some = FSharpOption<Message>.Some(message);

                    return AsyncPrimitives.MakeAsync(new ReturnOptionalMessage(some));
                }
            }
        }

        // Binds the outgoing call creation computation.
        [Serializable]
        internal sealed class BindCallCreation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// The outgoing call creation; its Ok value is a string and a CallInfo, and its Error
            /// value is a CreateCallError.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>> computation;

            /// <summary>
            /// The continuation that StartOutgoingCall sets to OnCallCreated; it chooses between
            /// navigation and error handling.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>, 
                FSharpAsync<FSharpOption<Message>>> binder;

            [DebuggerNonUserCode]
            internal BindCallCreation(FSharpAsync<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>> computation, 
                FSharpFunc<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>, 
                FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// The creation result reaches binder only after computation completes, and binder's
            /// async completes ctxt with the optional message.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        // Initiates outgoing call creation.
        [Serializable]
        internal sealed class StartOutgoingCall : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// The user to call, passed to createOutgoing with false as its second argument.
            /// </summary>
            public int userId;

            [DebuggerNonUserCode]
            internal StartOutgoingCall(int userId)
            {
                this.userId = userId;
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                // The creation computation is built each time Invoke runs, so each invocation
                // starts a separate outgoing call attempt once it executes.
                FSharpAsync<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>> computation = CallManager.CallInitializer.createOutgoing(userId, false);
                FSharpFunc<FSharpResult<Tuple<string, Messenger.Platform.Calls.CallsApi.CallInfo>, Messenger.Platform.Calls.CallsApi.CreateCallError>, FSharpAsync<FSharpOption<Message>>> binder = new OnCallCreated();

                return AsyncPrimitives.MakeAsync(new BindCallCreation(computation, binder));
            }
        }

        // Returns the message.
        [Serializable]
        internal sealed class ReturnMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            /// <summary>
            /// Holds a plain Message, not an option; it is the return step used by ApplyPeersData.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal ReturnMessage(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        // Processes peer data and creates a Message.
        [Serializable]
        internal sealed class ApplyPeersData : FSharpFunc<FSharpList<Messenger.Shared.Storage.Types.PeerData>, FSharpAsync<Message>>
        {
            [DebuggerNonUserCode]
            internal ApplyPeersData()
            {
            }

            /// <summary>
            /// The peers list is not checked: an empty list still yields a SetPeersData message
            /// carrying the empty list.
            /// </summary>
            public override FSharpAsync<Message> Invoke(FSharpList<Messenger.Shared.Storage.Types.PeerData> peers)
            {
                // Avatar loading is requested for the received peers against the current client
                // before the message is built; any return value is not used here.
                Messenger.Shared.AvatarManager.loadAvatarsForPeersDataIfRequired(peers, Messenger.Shared.Client.current);
                Message message = Message.NewSetPeersData(peers);
                // The message completes the activation directly, so the peer flow always ends with
                // exactly one message.
                return AsyncPrimitives.MakeAsync(new ReturnMessage(message));
            }
        }

        // Binds the peer data computation.
        [Serializable]
        internal sealed class BindPeersData : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            /// <summary>
            /// The storage lookup that produces the peer data list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<Messenger.Shared.Storage.Types.PeerData>> computation;

            /// <summary>
            /// The continuation, set to ApplyPeersData, that turns the list into a message.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<Messenger.Shared.Storage.Types.PeerData>, FSharpAsync<Message>> binder;

            [DebuggerNonUserCode]
            internal BindPeersData(FSharpAsync<FSharpList<Messenger.Shared.Storage.Types.PeerData>> computation, FSharpFunc<FSharpList<Messenger.Shared.Storage.Types.PeerData>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// ApplyPeersData runs only after the storage lookup returns, and an exception from the
            /// lookup goes to ctxt instead.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        // Loads the peer data for the ids held by the model.
        [Serializable]
        internal sealed class LoadPeersForModel : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            /// <summary>
            /// The model whose calls.Ids supplies the peer ids to look up.
            /// </summary>
            public Model model;

            [DebuggerNonUserCode]
            internal LoadPeersForModel(Model model)
            {
                this.model = model;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // Building a set removes duplicate ids: Ids of [5, 5, 7] become {5, 7}, so each
                // peer is requested from storage only once.
                FSharpSet<long> setOfIds = new FSharpSet<long>(model.calls.Ids);
                FSharpAsync<FSharpList<Messenger.Shared.Storage.Types.PeerData>> computation = Messenger.Shared.Storage.PeerData.getAsync(setOfIds);
                // A new ApplyPeersData is created on every invocation; it captures no state.
                FSharpFunc<FSharpList<Messenger.Shared.Storage.Types.PeerData>, FSharpAsync<Message>> binder = new ApplyPeersData();

                return AsyncPrimitives.MakeAsync(new BindPeersData(computation, binder));
            }
        }

        // Returns the optional message.
        [Serializable]
        internal sealed class ReturnOptionalMessageResult : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// The option that NoMessageAsync supplies; it is always None there.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Message> value;

            [DebuggerNonUserCode]
            internal ReturnOptionalMessageResult(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        // Returns no message.
        [Serializable]
        internal sealed class NoMessageAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            [DebuggerNonUserCode]
            internal NoMessageAsync()
            {
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                // In FSharpOption, null represents None, so the history branch finishes with no
                // message.
                FSharpOption<Message> value = null;
                return AsyncPrimitives.MakeAsync(new ReturnOptionalMessageResult(value));
            }
        }

        // Binds the call history loading computation.
        [Serializable]
        internal sealed class BindNoMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// The message storage history load; the workflow waits for it before returning.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            /// <summary>
            /// The continuation, set to NoMessageAsync, that runs after the load and ignores its
            /// Unit result.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder;

            [DebuggerNonUserCode]
            internal BindNoMessage(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// None is returned only after loadCallHistory completes, so the caller gets no message
            /// but the load has already finished.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        // Returns the message wrapped in Some.
        [Serializable]
        internal sealed class ReturnOptionalMessageValue : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// Holds Some AddBatch in HandleCallHistory's non-empty branch.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Message> value;

            [DebuggerNonUserCode]
            internal ReturnOptionalMessageValue(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        // Processes the call records loaded from storage.
        [Serializable]
        internal sealed class HandleCallHistory : FSharpFunc<FSharpList<Messenger.Shared.Storage.Types.Call>, 
            FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// The id passed to loadCallHistory when storage holds no calls.
            /// </summary>
            public int id;

            [DebuggerNonUserCode]
            internal HandleCallHistory(int id)
            {
                this.id = id;
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpList<Messenger.Shared.Storage.Types.Call> calls)
            {
                // TailOrNull is null only for the empty F# list, so this branch runs when storage
                // returned no calls.
                if (calls.TailOrNull == null)
                {
                    // callStream is passed as it is; the load's Unit result is discarded by
                    // NoMessageAsync.
                    FSharpAsync<Unit> computation = Messenger.Storage.MessageStorage.loadCallHistory(id, callStream);
                    FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder = new NoMessageAsync();

                    return AsyncPrimitives.MakeAsync(new BindNoMessage(computation, binder));
                }
                else
                {
                    // The whole non-empty list goes into one AddBatch. For example, three stored
                    // calls give a single AddBatch containing all three, and no history load runs.
                    Message batchMessage = Message.NewAddBatch(calls);
                    FSharpOption<Message> someBatch = FSharpOption<Message>.Some(batchMessage);

                    return AsyncPrimitives.MakeAsync(new ReturnOptionalMessageValue(someBatch));
                }
            }
        }

        // Binds the stored call records to their handler.
        [Serializable]
        internal sealed partial class CallHistoryBinder : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            /// <summary>
            /// The storage read that yields the list of stored calls.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<Messenger.Shared.Storage.Types.Call>> computation;

            /// <summary>
            /// The continuation that receives that list and returns an optional message.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<Messenger.Shared.Storage.Types.Call>, FSharpAsync<FSharpOption<Message>>> binder;
        }
    }
}
