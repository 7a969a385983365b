/*
 * Builds two F# async workflows out of FSharpFunc subclasses, each holding in public fields the
 * values its next step needs and chaining to that step through AsyncPrimitives.Bind. For dialog
 * messages, LoadMessagesStep gets a local and a server computation from loadMessagesAsync, runs
 * the local one and publishes its list, then runs the server one and publishes that list to the
 * same stream. For call history, CallHistoryLoadWorkflow runs a phone-call message search and then
 * a second search with the filter flag set to true. SearchResultHandler turns both results into
 * Call values through getCall, merges them, starts a background save and publishes the merged
 * batch.
 */
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using System.Collections.Generic;
using Messenger.Shared.Storage.Types;
using Messenger.Shared.Storage;
using Microsoft.FSharp.Core;
using static Messenger.Shared.SystemTypes;
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using System.Collections;
using static MtProto.Client.Client;
using Messages = MtProto.Api.Scheme.Messages.Messages;

namespace Messenger.Storage {
    using Message = MtProto.Api.Scheme.Common.Message;
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
  public static partial class MessageStorage {
    /// <summary>
    /// Last step of the message load: it receives the server list and ends the workflow after
    /// publishing it.
    /// </summary>
    internal sealed class PublishMessagesContinuation : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> {
      public EventStream<IEnumerable<DialogMessage>> stream;
      [DebuggerNonUserCode()]
      internal PublishMessagesContinuation(EventStream<IEnumerable<DialogMessage>> stream) {
        this.stream = stream;
      }
      /// <summary>
      /// The F# list is passed to Pub as a sequence. An empty server list is still published as an
      /// empty batch, and the step completes with unit through the default builder's Zero.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpList<DialogMessage> serverMessages) {
        stream.Pub((IEnumerable<DialogMessage>)serverMessages);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Runs the server computation and hands its list to binder, which is a
    /// PublishMessagesContinuation when built by PublishThenBindLoad.
    /// </summary>
    internal sealed class ServerBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<FSharpList<DialogMessage>> server;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> binder;
      [DebuggerNonUserCode()]
      internal ServerBindContinuation(FSharpAsync<FSharpList<DialogMessage>> server, FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> binder) {
        this.server = server;
        this.binder = binder;
      }
      /// <summary>
      /// Bind starts server under the caller's activation context and continues with binder's async
      /// when the list arrives, so cancellation and the final continuation come from ctxt.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, FSharpList<DialogMessage>>(ctxt, server, binder);
      }
    }

    /// <summary>
    /// Middle step of the message load: it keeps the server computation until the local list has
    /// been published.
    /// </summary>
    internal sealed class PublishThenBindLoad : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> {
      public EventStream<IEnumerable<DialogMessage>> stream;
      public FSharpAsync<FSharpList<DialogMessage>> server;
      [DebuggerNonUserCode()]
      internal PublishThenBindLoad(EventStream<IEnumerable<DialogMessage>> stream, FSharpAsync<FSharpList<DialogMessage>> server) {
        this.stream = stream;
        this.server = server;
      }
      /// <summary>
      /// Local messages are published before the server computation is bound, so subscribers see
      /// the local batch first and the server batch second on the same stream, even when the local
      /// list is empty.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpList<DialogMessage> localMessages) {
        stream.Pub((IEnumerable<DialogMessage>)localMessages);
        FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> publish = new PublishMessagesContinuation(stream);
        // MakeAsync wraps the bind as an async value, so the server computation is only bound once
        // the workflow reaches this point.
        return AsyncPrimitives.MakeAsync<Unit>(new ServerBindContinuation(server, publish));
      }
    }

    /// <summary>
    /// First bind of the message load: it runs the local computation and passes its list to
    /// PublishThenBindLoad.
    /// </summary>
    internal sealed class LocalBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<FSharpList<DialogMessage>> local;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> binder;
      [DebuggerNonUserCode()]
      internal LocalBindContinuation(FSharpAsync<FSharpList<DialogMessage>> local, FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> binder) {
        this.local = local;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, FSharpList<DialogMessage>>(ctxt, local, binder);
      }
    }

    /// <summary>
    /// Entry point of the message load, invoked with unit. It captures every argument that
    /// loadMessagesAsync needs together with the stream that receives both batches.
    /// </summary>
    internal sealed class LoadMessagesStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public PeerInfo peer;
      public long offsetId;
      public int loadSize;
      public Direction direction;
      public EventStream<IEnumerable<DialogMessage>> stream;
      public FSharpOption<MtProtoClient> client;
      [DebuggerNonUserCode()]
      internal LoadMessagesStep(PeerInfo peer, long offsetId, int loadSize, Direction direction, EventStream<IEnumerable<DialogMessage>> stream, FSharpOption<MtProtoClient> client) {
        this.peer = peer;
        this.offsetId = offsetId;
        this.loadSize = loadSize;
        this.direction = direction;
        this.stream = stream;
        this.client = client;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        // The tuple's first item is the local computation and the second is the server one; the
        // order of the binds below depends on this split.
        Tuple<FSharpAsync<FSharpList<DialogMessage>>, FSharpAsync<FSharpList<DialogMessage>>> loads = MessageStorage.loadMessagesAsync(peer, offsetId, loadSize, direction, client);
        FSharpAsync<FSharpList<DialogMessage>> server = loads.Item2;
        FSharpAsync<FSharpList<DialogMessage>> local = loads.Item1;
        // The server computation is passed in here so that it is only bound after the local list
        // has been published.
        FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<Unit>> continuation = new PublishThenBindLoad(stream, server);
        return AsyncPrimitives.MakeAsync<Unit>(new LocalBindContinuation(local, continuation));
      }
    }

    /// <summary>
    /// EntryMessageToCall, SliceMessageToCall, ResultEntryMessageToCall and
    /// ResultSliceMessageToCall each map one message through getCall. Through Choose, messages for
    /// which getCall returns None are dropped from the result.
    /// </summary>
    internal sealed class EntryMessageToCall : FSharpFunc<Message, FSharpOption<Call>> {
      [DebuggerNonUserCode()]
      internal EntryMessageToCall() {
      }
      public override FSharpOption<Call> Invoke(Message msg) {
        return MessageStorage.getCall(msg);
      }
    }

    internal sealed class SliceMessageToCall : FSharpFunc<Message, FSharpOption<Call>> {
      [DebuggerNonUserCode()]
      internal SliceMessageToCall() {
      }
      public override FSharpOption<Call> Invoke(Message msg) {
        return MessageStorage.getCall(msg);
      }
    }

    internal sealed class ResultEntryMessageToCall : FSharpFunc<Message, FSharpOption<Call>> {
      [DebuggerNonUserCode()]
      internal ResultEntryMessageToCall() {
      }
      public override FSharpOption<Call> Invoke(Message msg) {
        return MessageStorage.getCall(msg);
      }
    }

    internal sealed class ResultSliceMessageToCall : FSharpFunc<Message, FSharpOption<Call>> {
      [DebuggerNonUserCode()]
      internal ResultSliceMessageToCall() {
      }
      public override FSharpOption<Call> Invoke(Message msg) {
        return MessageStorage.getCall(msg);
      }
    }

    /// <summary>
    /// Final step of the call-history load. The second search result arrives as the argument, and
    /// callsResult holds the result of the first search, kept from the earlier step.
    /// </summary>
    internal sealed class SearchResultHandler : FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> {
      public EventStream<IEnumerable<Call>> stream;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<Messages, RequestError> callsResult;
      [DebuggerNonUserCode()]
      internal SearchResultHandler(EventStream<IEnumerable<Call>> stream, FSharpResult<Messages, RequestError> callsResult) {
        this.stream = stream;
        this.callsResult = callsResult;
      }
      /// <summary>
      /// Only the MessagesEntry and MessagesSlice cases yield calls; an error result or any other
      /// Messages case yields an empty sequence for that search.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpResult<Messages, RequestError> missedResult) {
        IEnumerable<Call> missedCalls;
        if (missedResult.IsOk && missedResult.ResultValue.IsMessagesEntry) {
          Messages.MessagesEntry entryCase = (Messages.MessagesEntry)missedResult.ResultValue;
          MessagesEntry entry = entryCase.Item;
          Message[] messages = entry.Messages;
          missedCalls = SeqModule.Choose<Message, Call>(new EntryMessageToCall(), messages);
        } else if (missedResult.IsOk && missedResult.ResultValue.IsMessagesSlice) {
          Messages.MessagesSlice sliceCase = (Messages.MessagesSlice)missedResult.ResultValue;
          MessagesSlice slice = sliceCase.Item;
          Message[] messages = slice.Messages;
          missedCalls = SeqModule.Choose<Message, Call>(new SliceMessageToCall(), messages);
        } else {
          // A failed second search leaves this part empty, and the calls from the first search are
          // still saved and published.
          missedCalls = SeqModule.Empty<Call>();
        }
        IEnumerable<Call> calls;
        // The first search result is handled in the same way as the second, so if both requests
        // fail, an empty batch is saved and published.
        if (callsResult.IsOk && callsResult.ResultValue.IsMessagesEntry) {
          Messages.MessagesEntry entryCase = (Messages.MessagesEntry)callsResult.ResultValue;
          MessagesEntry entry = entryCase.Item;
          Message[] messages = entry.Messages;
          calls = SeqModule.Choose<Message, Call>(new ResultEntryMessageToCall(), messages);
        } else if (callsResult.IsOk && callsResult.ResultValue.IsMessagesSlice) {
          Messages.MessagesSlice sliceCase = (Messages.MessagesSlice)callsResult.ResultValue;
          MessagesSlice slice = sliceCase.Item;
          Message[] messages = slice.Messages;
          calls = SeqModule.Choose<Message, Call>(new ResultSliceMessageToCall(), messages);
        } else {
          calls = SeqModule.Empty<Call>();
        }
        // All calls come first and missed calls follow. A call that both searches return is kept
        // only once.
        IEnumerable<Call> allCalls = SeqModule.Distinct<Call>(SeqModule.Append<Call>(calls, missedCalls));
        FSharpAsync<Unit> save = Calls.addBatchAsync(allCalls);
        // The save is started without being awaited, so publishing does not wait for the write to
        // finish, and a failure of the save does not return to this workflow.
        FSharpAsync.Start(save, null);
        // Subscribers get the same lazy merged sequence that was handed to the save, in the order
        // set above.
        stream.Pub(allCalls);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Binds the second search to SearchResultHandler, which then has both results at hand.
    /// </summary>
    internal sealed class RequestResultBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Messages, RequestError>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> binder;
      [DebuggerNonUserCode()]
      internal RequestResultBindContinuation(FSharpAsync<FSharpResult<Messages, RequestError>> computation, FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, FSharpResult<Messages, RequestError>>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Second step of the call-history load. It gets the first search result and starts a search
    /// for missed calls with the same offset.
    /// </summary>
    internal sealed class PhoneCallSearchEnabled : FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> {
      public int offset;
      public EventStream<IEnumerable<Call>> stream;
      [DebuggerNonUserCode()]
      internal PhoneCallSearchEnabled(int offset, EventStream<IEnumerable<Call>> stream) {
        this.offset = offset;
        this.stream = stream;
      }
      public override FSharpAsync<Unit> Invoke(FSharpResult<Messages, RequestError> callsResult) {
        // Unlike the first search, this one passes true to the phone-call filter; the handler
        // treats its result as missed calls.
        MessagesFilter filter = MessagesFilter.NewInputMessagesFilterPhoneCalls(new InputMessagesFilterPhoneCalls(true));
        // The request goes through the shared current client with an empty peer and an empty
        // query. Apart from the filter, its arguments match the first search.
        FSharpAsync<FSharpResult<Messages, RequestError>> search = global::MtProto.Client.Client.Request.executeAsync<Messages, RequestError>((MtProtoClient)Shared.Client.current, global::MtProto.Client.Api.Messages.search(InputPeer.InputPeerEmpty, "", null, filter, 0, 10000, offset, 0, 30, 0, 0, 0));
        // The first result is carried into the handler so that both searches can be merged in one
        // place.
        FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> handler = new SearchResultHandler(stream, callsResult);
        return AsyncPrimitives.MakeAsync<Unit>(new RequestResultBindContinuation(search, handler));
      }
    }

    /// <summary>
    /// Binds the first search to PhoneCallSearchEnabled, so the two searches run one after the
    /// other and never at the same time.
    /// </summary>
    internal sealed class RequestBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Messages, RequestError>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> binder;
      [DebuggerNonUserCode()]
      internal RequestBindStep(FSharpAsync<FSharpResult<Messages, RequestError>> computation, FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, FSharpResult<Messages, RequestError>>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Entry point of the call-history load, invoked with unit. The offset is passed to both
    /// searches, and the stream receives one merged batch for each run.
    /// </summary>
    internal sealed class CallHistoryLoadWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public int offset;
      public EventStream<IEnumerable<Call>> stream;
      [DebuggerNonUserCode()]
      internal CallHistoryLoadWorkflow(int offset, EventStream<IEnumerable<Call>> stream) {
        this.offset = offset;
        this.stream = stream;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        // The first search passes false to the phone-call filter; the handler treats its result as
        // all calls.
        MessagesFilter filter = MessagesFilter.NewInputMessagesFilterPhoneCalls(new InputMessagesFilterPhoneCalls(false));
        FSharpAsync<FSharpResult<Messages, RequestError>> search = global::MtProto.Client.Client.Request.executeAsync<Messages, RequestError>((MtProtoClient)Shared.Client.current, global::MtProto.Client.Api.Messages.search(InputPeer.InputPeerEmpty, "", null, filter, 0, 10000, offset, 0, 30, 0, 0, 0));
        FSharpFunc<FSharpResult<Messages, RequestError>, FSharpAsync<Unit>> next = new PhoneCallSearchEnabled(offset, stream);
        return AsyncPrimitives.MakeAsync<Unit>(new RequestBindStep(search, next));
      }
    }

    /// <summary>
    /// CallMapperEntry and CallMapperSlice also map a message to an optional Call through getCall,
    /// returning None for messages that getCall does not turn into a call.
    /// </summary>
    internal sealed class CallMapperEntry : FSharpFunc<Message, FSharpOption<Call>> {
      [DebuggerNonUserCode()]
      internal CallMapperEntry() {
      }
      public override FSharpOption<Call> Invoke(Message msg) {
        return MessageStorage.getCall(msg);
      }
    }

    internal sealed class CallMapperSlice : FSharpFunc<Message, FSharpOption<Call>> {
      [DebuggerNonUserCode()]
      internal CallMapperSlice() {
      }
      public override FSharpOption<Call> Invoke(Message msg) {
        return MessageStorage.getCall(msg);
      }
    }
  }
}
