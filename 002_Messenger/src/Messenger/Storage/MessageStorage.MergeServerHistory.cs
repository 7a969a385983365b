/*
 * Decides, once a peer's locally stored history has been read, whether to ask the server for more
 * messages, and returns only the part of the server's reply that fills the gap.
 * AwaitedHistoryMergeWorkflow starts the chain by binding the local read, which yields a message
 * list plus a total count, to ServerFetchContinuation. That step works out needLoad and
 * eagerLoading, picks an offset id and calls loadFromServer when a client is present, and
 * ServerLoadContinuation then trims the reply. Each step is a hand-built F# async closure that
 * either completes the activation with a value or binds one computation to the next, so nothing
 * runs until the returned FSharpAsync is started. The remaining classes feed trace logging by
 * applying curried log functions one argument at a time.
 */
using Fabulous;
using Localization;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Messenger.Storage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Client;
using static MtProto.Client.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Messenger.Storage
{
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
	public static partial class MessageStorage
	{
		internal sealed partial class OffsetLogBinder : Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>
		{
			/// <summary>
			/// Holds the log function after the count has been applied; it still expects the
			/// offset, then the direction.
			/// </summary>
			public Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>> OffsetLogFunc;
			internal OffsetLogBinder(Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>> offsetLogFunc)
			{
				this.OffsetLogFunc = offsetLogFunc;
			}

			/// <summary>
			/// Applies the long argument and wraps the result in DirectionLogClosure, which
			/// receives the last, Direction, argument.
			/// </summary>
			public override Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit> Invoke(long arg30)
			{
				return new DirectionLogClosure(OffsetLogFunc.Invoke(arg30));
			}
		}

		/// <summary>
		/// Adapts a three-argument curried log function so that each argument is applied in its own
		/// Invoke step, with OffsetLogBinder handling the next one.
		/// </summary>
		internal sealed class CountLogBinder : Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>>
		{
			public Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>> CountLogFunc;
			internal CountLogBinder(Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>> countLogFunc)
			{
				this.CountLogFunc = countLogFunc;
			}

			/// <summary>
			/// Applies the count and hands the partly applied function to OffsetLogBinder for the
			/// long and Direction arguments.
			/// </summary>
			public override Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>> Invoke(int arg20)
			{
				Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>> clo3 = this.CountLogFunc.Invoke(arg20);
				return new OffsetLogBinder(clo3);
			}
		}

		/// <summary>
		/// An async body that completes at once with a stored list; ServerLoadContinuation uses it
		/// to return the trimmed server messages.
		/// </summary>
		internal sealed class AsyncListResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>, Microsoft.FSharp.Control.AsyncReturn>
		{
			public Microsoft.FSharp.Collections.FSharpList<DialogMessage> value;
			internal AsyncListResult(Microsoft.FSharp.Collections.FSharpList<DialogMessage> value)
			{
				this.value = value;
			}

			/// <summary>
			/// Succeeds on the given activation without awaiting anything, so the enclosing async
			/// finishes with value.
			/// </summary>
			public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}

		/// <summary>
		/// Runs after the server request and keeps only as many server messages as the local page
		/// lacks. Its fields are copied from ServerFetchContinuation when the request is set up.
		/// </summary>
		internal sealed class ServerLoadContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>>
		{
			public PeerInfo peer;
			public int loadSize;
			public Direction direction;
			/// <summary>
			/// The messages from the local read, used only for their count when the shortfall is
			/// computed.
			/// </summary>
			public Microsoft.FSharp.Collections.FSharpList<DialogMessage> localMessages;
			/// <summary>
			/// Copied from ServerFetchContinuation. When it is false, the server reply is not used
			/// and the result is empty.
			/// </summary>
			public bool needLoad;
			internal ServerLoadContinuation(PeerInfo peer, int loadSize, Direction direction, Microsoft.FSharp.Collections.FSharpList<DialogMessage> localMessages, bool needLoad)
			{
				this.peer = peer;
				this.loadSize = loadSize;
				this.direction = direction;
				this.localMessages = localMessages;
				this.needLoad = needLoad;
			}

			/// <summary>
			/// _arg3 is the server reply, or an empty list when no client was available.
			/// </summary>
			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> Invoke(Microsoft.FSharp.Collections.FSharpList<DialogMessage> _arg3)
			{
				// Builds a trace logger taking count, peer id and direction, and wraps it in
				// CountLogBinder so the three values can be applied in one InvokeFast call.
				Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>> clo2 = Log.kprintf(MessageStorage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Tuple<int, long, Direction>>("Got %i messages from server for peer %i (%A)"), Log.LogType.Trace);
				CountLogBinder f1 = new CountLogBinder(clo2);
				long peer2 = peer.Id;
				Direction direction2 = direction;
				FSharpFunc<int, long>.InvokeFast(f1, _arg3.Length, peer2, direction2);
				// The shortfall of the local page, for example loadSize 20 with 5 local messages
				// gives 15.
				int arg = loadSize - SeqModule.Length(localMessages);
				// With needLoad set, the reply is cut to the first shortfall items, so a
				// 40-message reply with a shortfall of 15 keeps 15. When only eagerLoading caused
				// the request, needLoad is false and an empty list is returned even though the
				// server was queried.
				Microsoft.FSharp.Collections.FSharpList<DialogMessage> clo = needLoad ? ListModule.Truncate(arg, _arg3) : Microsoft.FSharp.Collections.FSharpList<DialogMessage>.Empty;
				Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>, Microsoft.FSharp.Control.AsyncReturn> a = new AsyncListResult(clo);
				return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(a);
			}
		}

		/// <summary>
		/// An async body that runs computation and passes its result to binder; it links the server
		/// request to ServerLoadContinuation.
		/// </summary>
		internal sealed class AsyncBindContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>, Microsoft.FSharp.Control.AsyncReturn>
		{
			public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation;
			public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>> binder;
			internal AsyncBindContinuation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> ctxt)
			{
				// AsyncPrimitives.Bind starts computation on ctxt and continues with binder's
				// async on success, so failure or cancellation propagate through ctxt.
				return Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
			}
		}

		/// <summary>
		/// Behaves the same as AsyncListResult: it completes at once with the stored list, here the
		/// empty list for the branch where no server load is needed.
		/// </summary>
		internal sealed class AsyncEmptyResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>, Microsoft.FSharp.Control.AsyncReturn>
		{
			public Microsoft.FSharp.Collections.FSharpList<DialogMessage> value;
			internal AsyncEmptyResult(Microsoft.FSharp.Collections.FSharpList<DialogMessage> value)
			{
				this.value = value;
			}

			public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> ctxt)
			{
				return ctxt.OnSuccess(this.value);
			}
		}

		/// <summary>
		/// Runs after the local read; it decides whether to contact the server and, if so, which
		/// offset and page size to request.
		/// </summary>
		internal sealed class ServerFetchContinuation : Microsoft.FSharp.Core.FSharpFunc<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>>
		{
			public PeerInfo peer;
			public long offsetId;
			public int loadSize;
			public Direction direction;
			/// <summary>
			/// A null reference here is the F# None case, which is tested at the loadFromServer
			/// call.
			/// </summary>
			public Microsoft.FSharp.Core.FSharpOption<MtProto.Client.Client.MtProtoClient> client;
			internal ServerFetchContinuation(PeerInfo peer, long offsetId, int loadSize, Direction direction, Microsoft.FSharp.Core.FSharpOption<MtProto.Client.Client.MtProtoClient> client)
			{
				this.peer = peer;
				this.offsetId = offsetId;
				this.loadSize = loadSize;
				this.direction = direction;
				this.client = client;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> Invoke(Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long> _arg2)
			{
				// The local read yields the message list and a total count; only the list's length
				// and its sent messages' ids are used below.
				long totalCount = _arg2.Item2;
				Microsoft.FSharp.Collections.FSharpList<DialogMessage> serverMessages = _arg2.Item1;
				// Only forward loads look for new packs: the flag is set when any loaded message
				// satisfies MatchesLastMessage for the peer. Backward loads always get false.
				bool areNewPacksAvailable = direction.Equals(Direction.Forward) ? SeqModule.Exists(new MatchesLastMessage(peer), serverMessages) : false;
				// Eager loading applies when the total is under two pages and no new pack was
				// seen; for example, loadSize 20 and totalCount 30 gives 30 < 40, so it is true.
				bool eagerLoading = (int)totalCount < loadSize * 2 && !areNewPacksAvailable;
				// A short page triggers a load; for example, 5 messages against loadSize 20 gives
				// needLoad true, and so does a detected new pack.
				bool needLoad = serverMessages.Length < loadSize || areNewPacksAvailable;
				Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>>>>> clo2 = Log.kprintf(MessageStorage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>>>>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Tuple<int, int, bool, bool, long, Direction>>("Local messages count is %i and load size is %i (needLoad = %b, eagerLoading = %b, totalCount = %i, direction = %A)"), Log.LogType.Trace);
				Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>>>>> f1 = new LoadDecisionLogger(clo2);
				int localCount = serverMessages.Length;
				int loadSize2 = loadSize;
				bool needLoad2 = needLoad;
				bool eagerLoading2 = eagerLoading;
				long totalCount2 = totalCount;
				Direction direction2 = direction;
				// The six values are applied in two steps: InvokeFast takes the first five, and
				// the returned function then takes the direction.
				FSharpFunc<int, int>.InvokeFast(f1, localCount, loadSize2, needLoad2, eagerLoading2, totalCount2).Invoke(direction2);
				// If either flag holds, a server request is set up; otherwise the async completes
				// with an empty list and the server is not contacted.
				if (needLoad || eagerLoading)
				{
					// The server is always asked for twice the page size; ServerLoadContinuation
					// later trims the reply to the shortfall only when needLoad is set.
					int arg = loadSize * 2;
					Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.IEnumerable<long>, long> clo;
					// The function that reduces the candidate ids to one offset depends on
					// direction: LongSequenceSelector for Backward, LongSequenceReducer for every
					// other direction.
					if (direction.Equals(Direction.Backward))
					{
						clo = new LongSequenceSelector();
					}
					else
					{
						clo = new LongSequenceReducer();
					}
					Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.IEnumerable<long>, long> selectOffset = clo;
					// Offset candidates are the ids of loaded messages that pass IsSentFilter;
					// this sequence is lazy and is evaluated by the emptiness check and the
					// selector.
					System.Collections.Generic.IEnumerable<long> offset = SeqModule.Map(new MessageIdSelector2(), SeqModule.Filter(new IsSentFilter(), serverMessages));
					// If no message qualifies, the caller's offsetId is used unchanged, so an
					// empty local page still yields a valid request.
					long arg2 = SeqModule.IsEmpty(offset) ? offsetId : selectOffset.Invoke(offset);
					Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>> logOffset = Log.kprintf(MessageStorage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Direction, Microsoft.FSharp.Core.Unit>>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Tuple<long, long, Direction>>("Getting messages from server: peer=%i offsetId=%i direction=%A"), Log.LogType.Trace);
					long peer2 = peer.Id;
					FSharpFunc<long, long>.InvokeFast(new OffsetLogClosure(logOffset), peer2, arg2, direction2);
					// Without a client, Async.retn supplies an empty list, so the rest of the
					// chain still runs and returns an empty result.
					Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> loadFromServer = client != null ? MessageStorage.loadFromServer(peer.Id, arg, arg2, direction, client.Value) : global::Async.retn(Microsoft.FSharp.Collections.FSharpList<DialogMessage>.Empty);
					// The loaded messages are passed on as localMessages, and the same needLoad
					// value is carried along so the trim decision matches the one logged here.
					Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>> binder = new ServerLoadContinuation(peer, loadSize, direction, serverMessages, needLoad);
					// The returned async is lazy; the server request runs only when the caller
					// starts or binds it.
					return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new AsyncBindContinuation(loadFromServer, binder));
				}
				else
				{
					Log.kprintf(MessageStorage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("Loading from server is not required!"), Log.LogType.Trace);
					Microsoft.FSharp.Collections.FSharpList<DialogMessage> clo = Microsoft.FSharp.Collections.FSharpList<DialogMessage>.Empty;
					Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>, Microsoft.FSharp.Control.AsyncReturn> a = new AsyncEmptyResult(clo);
					return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(a);
				}
			}
		}

		/// <summary>
		/// Binds the local read, an async of list and count, to ServerFetchContinuation; it differs
		/// from AsyncBindContinuation only in the input type.
		/// </summary>
		internal sealed class AsyncTupleBind : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>, Microsoft.FSharp.Control.AsyncReturn>
		{
			public Microsoft.FSharp.Control.FSharpAsync<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>> local;
			public Microsoft.FSharp.Core.FSharpFunc<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>> binder;
			internal AsyncTupleBind(Microsoft.FSharp.Control.FSharpAsync<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>> local, Microsoft.FSharp.Core.FSharpFunc<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>> binder)
			{
				this.local = local;
				this.binder = binder;
			}

			public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> ctxt)
			{
				return Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, this.local, this.binder);
			}
		}

		/// <summary>
		/// Captures the request parameters and the local read so that the whole merge can be built
		/// later from a unit argument.
		/// </summary>
		internal sealed class AwaitedHistoryMergeWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>>
		{
			public PeerInfo peer;
			public long offsetId;
			public int loadSize;
			public Direction direction;
			public Microsoft.FSharp.Core.FSharpOption<MtProto.Client.Client.MtProtoClient> client;
			/// <summary>
			/// An async yielding the local messages and a total count; it runs only when the async
			/// from Invoke is started.
			/// </summary>
			public Microsoft.FSharp.Control.FSharpAsync<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>> local;
			internal AwaitedHistoryMergeWorkflow(PeerInfo peer, long offsetId, int loadSize, Direction direction, Microsoft.FSharp.Core.FSharpOption<MtProto.Client.Client.MtProtoClient> client, Microsoft.FSharp.Control.FSharpAsync<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>> local)
			{
				this.peer = peer;
				this.offsetId = offsetId;
				this.loadSize = loadSize;
				this.direction = direction;
				this.client = client;
				this.local = local;
			}

			/// <summary>
			/// Builds the ServerFetchContinuation from the captured fields and chains it after
			/// local. Each call creates a new async, but they all share the same local computation
			/// object.
			/// </summary>
			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				Microsoft.FSharp.Core.FSharpFunc<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Collections.FSharpList<DialogMessage>>> binder = new ServerFetchContinuation(peer, offsetId, loadSize, direction, client);
				return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new AsyncTupleBind(local, binder));
			}
		}

		/// <summary>
		/// Drops the count from a (messages, count) tuple and returns the message list unchanged.
		/// </summary>
		internal sealed class TotalCountToMessagesMapper : Microsoft.FSharp.Core.FSharpFunc<Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long>, Microsoft.FSharp.Collections.FSharpList<DialogMessage>>
		{
			internal TotalCountToMessagesMapper()
			{
			}

			public override Microsoft.FSharp.Collections.FSharpList<DialogMessage> Invoke(Tuple<Microsoft.FSharp.Collections.FSharpList<DialogMessage>, long> tupledArg)
			{
				return tupledArg.Item1;
			}
		}
	}
}
