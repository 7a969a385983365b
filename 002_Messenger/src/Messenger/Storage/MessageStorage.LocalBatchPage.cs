/*
 * Builds the asynchronous steps that load one batch of dialog messages for a peer and return them
 * sorted. BackwardQueryContinuation receives the messages already loaded forward, starts
 * Message.getByBatchId for the same peer, batch and query, and binds that result to
 * LogLoadedMessages. That step logs both counts, merges the two lists sorted by a long key,
 * optionally logs every message, and then succeeds with the sorted list paired with a (batch,
 * messageIndex) tuple. The Bind* classes run one async and feed its result to the next function,
 * while the remaining wrappers apply curried handlers one argument at a time.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;

namespace Messenger.Storage
{
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
	public static partial class MessageStorage
	{
		internal sealed partial class AsyncReturnHolder : FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>, global::Microsoft.FSharp.Control.AsyncReturn>
		{
			/// <summary>
			/// Finishes the async at once by handing the stored value to the success continuation.
			/// No work is scheduled and nothing can fail here, so whatever value was captured
			/// reaches the caller unchanged.
			/// </summary>
			public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> ctxt) => ctxt.OnSuccess(this.value);
		}

		/// <summary>
		/// Body passed to Delay in LogLoadedMessages. It holds the batch values so the result tuple
		/// is built only when the delayed async actually runs, which is after the per-message
		/// logging step has completed.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BatchResultComputation : FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>>
		{
			/// <summary>
			/// Copied into the second slot of the inner tuple in the result.
			/// </summary>
			public long messageIndex;

			/// <summary>
			/// Copied into the first slot of the inner tuple, ahead of messageIndex.
			/// </summary>
			public long batch;

			/// <summary>
			/// The merged and sorted list that becomes the first element of the result.
			/// </summary>
			public global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> Messages;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BatchResultComputation(long messageIndex, long batch, global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> messages)
			{
				this.messageIndex = messageIndex;
				this.batch = batch;
				this.Messages = messages;
			}

			public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> Invoke(global::Microsoft.FSharp.Core.Unit unit)
			{
				// The pair is ordered batch first, then messageIndex. For example, batch 7 and
				// messageIndex 120 give (7, 120), so any caller that unpacks this tuple has to
				// read it in that order.
				global::System.Tuple<long, long> p = new global::System.Tuple<long, long>(this.batch, this.messageIndex);
				global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>> value = new global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>(this.Messages, p);
				// AsyncReturnHolder makes this an async that succeeds immediately with the tuple,
				// without running any further steps.
				return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>(new MessageStorage.AsyncReturnHolder(value));
			}
		}

		/// <summary>
		/// A unit-to-async function that ignores its argument and returns an async built in
		/// advance. This lets a ready-made async serve as the continuation of a step that only
		/// yields unit.
		/// </summary>
		[global::System.Serializable]
		internal sealed class DeferredComputation : FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>>
		{
			/// <summary>
			/// The async that is returned on every call. In LogLoadedMessages this is the
			/// Delay-wrapped BatchResultComputation.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> computation2;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal DeferredComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> computation2)
			{
				this.computation2 = computation2;
			}

			public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> Invoke(global::Microsoft.FSharp.Core.Unit unit)
			{
				// The same instance comes back on each call. Because it was built with Delay, each
				// run rebuilds the result tuple from the same captured fields.
				return this.computation2;
			}
		}

		/// <summary>
		/// Runs computation1 and, only once it succeeds, passes its unit result to part2. The whole
		/// async then takes on the outcome of the async that part2 returns.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BindComputation : FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>, global::Microsoft.FSharp.Control.AsyncReturn>
		{
			/// <summary>
			/// The first step. In LogLoadedMessages it is either the per-message logging loop or an
			/// empty Zero step.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;

			/// <summary>
			/// Produces the second step. In LogLoadedMessages it is a DeferredComputation wrapping
			/// the delayed result.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> part2;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BindComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> part2)
			{
				this.computation1 = computation1;
				this.part2 = part2;
			}

			/// <summary>
			/// Bind threads ctxt through both steps, so the result, a failure or a cancellation of
			/// either step reaches the caller through the same continuation.
			/// </summary>
			public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> ctxt) => global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
		}

		/// <summary>
		/// Continuation that receives the backward-loaded messages. The forward messages and batch
		/// values were captured when BackwardQueryContinuation created it.
		/// </summary>
		[global::System.Serializable]
		internal sealed class LogLoadedMessages : FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>>
		{
			/// <summary>
			/// Passed through unchanged to BatchResultComputation.
			/// </summary>
			public long messageIndex;

			/// <summary>
			/// Used both as the context for ReadMessageLogger and as the first slot of the result
			/// pair.
			/// </summary>
			public long batch;

			/// <summary>
			/// The list handed to BackwardQueryContinuation.Invoke before the backward query was
			/// started.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> forwardMessages;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LogLoadedMessages(long messageIndex, long batch, global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> forwardMessages)
			{
				this.messageIndex = messageIndex;
				this.batch = batch;
				this.forwardMessages = forwardMessages;
			}

			public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> Invoke(global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> backwardMessages)
			{
				// Logs the forward count at Trace level. ListModule.Length walks the whole list,
				// so this costs time linear in the list size.
				Log.kprintf<global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>(MessageStorage.Tag, new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, int>("%i messages loaded forward"), Log.LogType.Trace).Invoke(global::Microsoft.FSharp.Collections.ListModule.Length<DialogMessage>(this.forwardMessages));
				// Logs the backward count the same way, using the list that this Invoke received.
				Log.kprintf<global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>(MessageStorage.Tag, new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, int>("%i messages loaded backward"), Log.LogType.Trace).Invoke(global::Microsoft.FSharp.Collections.ListModule.Length<DialogMessage>(backwardMessages));
				// Combines both lists and orders them by the long key that MessageIdSelector
				// picks. For example, forward keys [5, 6] and backward keys [3, 4] give [3, 4, 5,
				// 6]. Seq.sortBy is stable, so messages with equal keys keep the order in which
				// the enumerable yields them. The result is materialised with ToList, so later
				// steps reuse this one list.
				global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> options = global::Microsoft.FSharp.Collections.SeqModule.ToList<DialogMessage>(global::Microsoft.FSharp.Collections.SeqModule.SortBy<DialogMessage, long>(new MessageStorage.MessageIdSelector(), new MessageStorage.ConcatenatedMessagesEnumerable(this.forwardMessages, backwardMessages, null, 0, null)));
				global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
				// The flag is read once, while the async is being built, not while it runs. When
				// logs are disabled, Zero completes with unit and no per-message pass takes place.
				if (Log.Internal.logsEnabled)
				{
					// For runs ReadMessageLogger on every message of the sorted list in order, one
					// after another, with the batch captured for context.
					computation = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<DialogMessage>(options, new MessageStorage.ReadMessageLogger(this.batch));
				}
				else
				{
					computation = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
				}
				global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2 = computation;
				// Delay postpones building the result tuple until this step is reached at run
				// time.
				global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> computation3 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>(new MessageStorage.BatchResultComputation(this.messageIndex, this.batch, options));
				global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> binder = new MessageStorage.DeferredComputation(computation3);
				// Logging runs first and the result second, so every per-message log entry is
				// written before the caller receives the list.
				return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>(new MessageStorage.BindComputation(computation2, binder));
			}
		}

		/// <summary>
		/// Runs the backward query async and passes the list it yields to the binder. The combined
		/// async finishes with the binder's (list, (batch, messageIndex)) result.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BindMessagesComputation : FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>, global::Microsoft.FSharp.Control.AsyncReturn>
		{
			/// <summary>
			/// The Message.getByBatchId async for the backward side.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation;

			/// <summary>
			/// LogLoadedMessages, which already holds the forward list.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> binder;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BindMessagesComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> ctxt) => global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>, global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>>(ctxt, this.computation, this.binder);
		}

		/// <summary>
		/// Continuation that receives the forward messages and then starts the backward load for
		/// the same batch. The whole chain therefore runs the two loads one after the other rather
		/// than in parallel.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BackwardQueryContinuation : FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>>
		{
			/// <summary>
			/// Only its Id is read, as the first query argument.
			/// </summary>
			public PeerInfo peer;

			/// <summary>
			/// Not used in the query. It is only carried through to the final result pair.
			/// </summary>
			public long messageIndex;

			/// <summary>
			/// Passed to the query and also to the logging and result steps.
			/// </summary>
			public long batch;

			/// <summary>
			/// Passed unchanged as the third argument of Message.getByBatchId.
			/// </summary>
			public string query2;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BackwardQueryContinuation(PeerInfo peer, long messageIndex, long batch, string query2)
			{
				this.peer = peer;
				this.messageIndex = messageIndex;
				this.batch = batch;
				this.query2 = query2;
			}

			public override global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> Invoke(global::Microsoft.FSharp.Collections.FSharpList<DialogMessage> forwardMessages)
			{
				// The async for the backward query is only built and bound here. It runs when the
				// returned async is started.
				global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation = Message.getByBatchId(this.peer.Id, this.batch, this.query2);
				// Stores the forward list now, so both lists are in reach when the backward result
				// arrives.
				global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> value = new MessageStorage.LogLoadedMessages(this.messageIndex, this.batch, forwardMessages);
				// The caller gets a single async covering the backward query, the logging and the
				// final result.
				return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>(new MessageStorage.BindMessagesComputation(computation, value));
			}
		}

		/// <summary>
		/// Has the same shape as BindMessagesComputation: it runs an async that yields a message
		/// list and feeds that list to the binder to get the final (list, (batch, messageIndex))
		/// async.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BindMessagesContinuation : FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>, global::Microsoft.FSharp.Control.AsyncReturn>
		{
			/// <summary>
			/// The async whose list is handed to the binder.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation;

			/// <summary>
			/// Turns the list into the final result async.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> binder;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BindMessagesContinuation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> ctxt) => global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>, global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>>(ctxt, this.computation, this.binder);
		}

		/// <summary>
		/// An async that succeeds immediately with the tuple given to its constructor. Whatever
		/// list and pair it was built with are returned as they are, with no query or logging.
		/// </summary>
		[global::System.Serializable]
		internal sealed class EmptyHistoryResult : FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>>, global::Microsoft.FSharp.Control.AsyncReturn>
		{
			/// <summary>
			/// The ready-made result, returned on every run.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>> value;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal EmptyHistoryResult(global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>> value)
			{
				this.value = value;
			}

			public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<DialogMessage>, global::System.Tuple<long, long>>> ctxt) => ctxt.OnSuccess(this.value);
		}

		/// <summary>
		/// Last link in the curried handler chain. It forwards the Direction to the wrapped
		/// function and returns that function's unit result.
		/// </summary>
		[global::System.Serializable]
		internal sealed class DirectionHandler2 : FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>
		{
			/// <summary>
			/// The function left after the earlier arguments have been applied.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit> Handler;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal DirectionHandler2(global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit> handler)
			{
				this.Handler = handler;
			}

			public override global::Microsoft.FSharp.Core.Unit Invoke(Direction direction)
			{
				return this.Handler.Invoke(direction);
			}
		}

		/// <summary>
		/// Applies one long to a long-then-Direction handler and wraps the remaining Direction
		/// function in DirectionHandler2.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BatchDirectionBinder : FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>
		{
			/// <summary>
			/// Curried handler that takes a long and returns a Direction function.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>> Handler;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BatchDirectionBinder(global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>> handler)
			{
				this.Handler = handler;
			}

			public override global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit> Invoke(long value)
			{
				global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit> func = this.Handler.Invoke(value);
				return new MessageStorage.DirectionHandler2(func);
			}
		}

		/// <summary>
		/// Applies one long and wraps what is left in BatchDirectionBinder. Together with the other
		/// binders it turns a four-argument handler into a chain that takes one argument per call.
		/// </summary>
		[global::System.Serializable]
		internal sealed class BatchIndexDirectionBinder : FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>>
		{
			/// <summary>
			/// Curried handler that takes two longs and then a Direction.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>> Handler;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BatchIndexDirectionBinder(global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>> handler)
			{
				this.Handler = handler;
			}

			public override global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>> Invoke(long value)
			{
				global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>> func = this.Handler.Invoke(value);
				return new MessageStorage.BatchDirectionBinder(func);
			}
		}

		/// <summary>
		/// Outer entry of the chain, which takes three longs and a Direction. Each Invoke applies
		/// one long and returns the next wrapper, so a call such as f(a)(b)(c)(d) passes through
		/// LoadTraceLogger, BatchIndexDirectionBinder, BatchDirectionBinder and DirectionHandler2
		/// in that order.
		/// </summary>
		[global::System.Serializable]
		internal sealed class LoadTraceLogger : FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>>>
		{
			/// <summary>
			/// The full curried handler. Each wrapper in the chain applies one more argument to it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>>> Handler;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LoadTraceLogger(global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>>> handler)
			{
				this.Handler = handler;
			}

			/// <summary>
			/// Applies the first long and hands what is left to the next wrapper.
			/// </summary>
			public override global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>> Invoke(long value)
			{
				global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<Direction, global::Microsoft.FSharp.Core.Unit>>> func = this.Handler.Invoke(value);
				return new MessageStorage.BatchIndexDirectionBinder(func);
			}
		}

		/// <summary>
		/// Forwards a string to the wrapped function and returns its unit result. This is the final
		/// step of a long-then-string handler.
		/// </summary>
		[global::System.Serializable]
		internal sealed class PartialLogStringWrapper : FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>
		{
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> Handler;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal PartialLogStringWrapper(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> handler)
			{
				this.Handler = handler;
			}

			/// <summary>
			/// The text goes straight to the handler, with no check for null or empty input.
			/// </summary>
			public override global::Microsoft.FSharp.Core.Unit Invoke(string text)
			{
				return this.Handler.Invoke(text);
			}
		}

		[global::System.Serializable]
		internal sealed partial class LogPartialApplication : FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>>
		{
			/// <summary>
			/// Curried handler that takes a long and then a string and returns unit.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>> Handler;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LogPartialApplication(global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>> handler)
			{
				this.Handler = handler;
			}
		}
	}
}
