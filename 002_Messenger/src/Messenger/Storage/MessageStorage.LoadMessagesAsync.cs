/*
 * Loads one page of a peer's dialog messages from the local database asynchronously and writes
 * trace log lines before and after the load. LoadMessagesAsync logs the request, starts a
 * stopwatch, asks loadLocalWithTotalCount for loadSize + 1 messages, and hands that async load to
 * BindAsyncComputation. BindAsyncComputation passes the load's result into LogLoadedMessages2,
 * which stops the same stopwatch, logs the count, peer id and elapsed milliseconds, and returns
 * the list and total count unchanged. The chains of small wrapper classes let curried printf-style
 * log functions take one argument at a time, and a few predicates and selectors work on single
 * DialogMessage values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using LoadedMessages = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>, long>;
using LoadedMessagesAsync = Microsoft.FSharp.Control.FSharpAsync<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>, long>>;
using LoadedMessagesBinder = Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>, long>, Microsoft.FSharp.Control.FSharpAsync<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.SystemTypes.DialogMessage>, long>>>;
using LoadedCountLog = Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.Unit>>>;
using DirectionLog = Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>;
using OffsetDirectionLog = Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>>;
using PeerOffsetDirectionLog = Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>>>;
using FlagOffsetDirectionLog = Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>>>;
using FlagsOffsetDirectionLog = Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>>>>;
using SizeFlagsOffsetDirectionLog = Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>>>>>;
using CountSizeFlagsOffsetDirectionLog = Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.Direction, Microsoft.FSharp.Core.Unit>>>>>>;

namespace Messenger.Storage
{
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
    public static partial class MessageStorage
    {
        [Serializable]
        internal sealed partial class LogLoadedMessages2 : LoadedMessagesBinder
        {
            /// <summary>
            /// Runs once the database load has produced its result. The stopwatch it stops is the
            /// one started in LoadMessagesAsync.Invoke, so the logged time runs from just before
            /// the load was requested until this binder is called.
            /// </summary>
            public override LoadedMessagesAsync Invoke(LoadedMessages loaded)
            {
                long totalCount = loaded.Item2;
                FSharpList<DialogMessage> messages = loaded.Item1;
                // Stopping before the log call keeps the time spent formatting and writing the log
                // line out of the reported milliseconds.
                watch.Stop();
                // kprintf turns the format into a curried function taking int, long and long, in
                // the order of the three %i placeholders, and writes at trace level under Tag.
                LoadedCountLog log = Log.kprintf<LoadedCountLog>(
                    Tag,
                    new PrintfFormat<LoadedCountLog, Unit, string, Unit, Tuple<int, long, long>>("Got %i messages from db for peer %i at time %i ms"),
                    Log.LogType.Trace);
                // Applies all three arguments in one call. For 21 messages for peer 7 loaded in 35
                // ms, the line reads "Got 21 messages from db for peer 7 at time 35 ms". The count
                // is the list length, not the total count.
                FSharpFunc<int, long>.InvokeFast<long, Unit>(new GotMessagesLogClosure(log), messages.Length, peer.Id, watch.ElapsedMilliseconds);
                // Rebuilds the pair from the same list and total count, so logging does not change
                // what the caller receives.
                var result = new LoadedMessages(messages, totalCount);
                // Wraps the already-known result as an async value so it matches the binder's
                // return type.
                return AsyncPrimitives.MakeAsync<LoadedMessages>(new ReturnLoadedMessages(result));
            }
        }

        /// <summary>
        /// Adapts an async load and its continuation into the activation function that MakeAsync
        /// expects. Both fields are set once, in the constructor.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncComputation : FSharpFunc<AsyncActivation<LoadedMessages>, AsyncReturn>
        {
            public LoadedMessagesAsync computation;
            public LoadedMessagesBinder binder;

            internal BindAsyncComputation(LoadedMessagesAsync computation, LoadedMessagesBinder binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<LoadedMessages> ctxt)
            {
                // Bind starts computation in the given context and, when it succeeds, calls binder
                // with its result. The async that binder returns becomes the result of the whole
                // chain.
                return AsyncPrimitives.Bind<LoadedMessages, LoadedMessages>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Builds the async load for one page when invoked with unit. The four fields are captured
        /// at construction and read only inside Invoke.
        /// </summary>
        [Serializable]
        internal sealed class LoadMessagesAsync : FSharpFunc<Unit, LoadedMessagesAsync>
        {
            public PeerInfo peer;
            public long offsetId;
            public int loadSize;
            public Direction direction;

            internal LoadMessagesAsync(PeerInfo peer, long offsetId, int loadSize, Direction direction)
            {
                this.peer = peer;
                this.offsetId = offsetId;
                this.loadSize = loadSize;
                this.direction = direction;
            }

            public override LoadedMessagesAsync Invoke(Unit unitVar)
            {
                // The placeholders fix the argument order as peer id, offset id, then direction.
                // %A prints the direction in its structured form.
                PeerOffsetDirectionLog log = Log.kprintf<PeerOffsetDirectionLog>(
                    Tag,
                    new PrintfFormat<PeerOffsetDirectionLog, Unit, string, Unit, Tuple<long, long, Direction>>("Getting messages from db: peer=%i offsetId=%i direction=%A"),
                    Log.LogType.Trace);
                // Applies peer id, offsetId and direction in one call, matching the placeholder
                // order above.
                FSharpFunc<long, long>.InvokeFast<Direction, Unit>(new GettingMessagesLogClosure(log), peer.Id, offsetId, direction);
                // A new stopwatch is created for each call and handed to LogLoadedMessages2, which
                // stops it, so each load is timed separately.
                var watch = new Stopwatch();
                watch.Start();
                // Asks for one message more than loadSize. For example, a loadSize of 20 requests
                // 21.
                LoadedMessagesAsync loadTuple = loadLocalWithTotalCount(peer, offsetId, loadSize + 1, direction);
                // peer and watch are passed to the binder so its log line names the same peer and
                // reads the same timer.
                LoadedMessagesBinder loadBinder = new LogLoadedMessages2(peer, watch);
                // The load and the logging binder are combined into a single async value, which is
                // returned to the caller.
                return AsyncPrimitives.MakeAsync<LoadedMessages>(new BindAsyncComputation(loadTuple, loadBinder));
            }
        }

        /// <summary>
        /// Predicate that tells whether a message is the peer's recorded last message.
        /// </summary>
        [Serializable]
        internal sealed class MatchesLastMessage : FSharpFunc<DialogMessage, bool>
        {
            public PeerInfo peer;

            internal MatchesLastMessage(PeerInfo peer)
            {
                this.peer = peer;
            }

            public override bool Invoke(DialogMessage x)
            {
                long msgId = x.Id;
                FSharpOption<long> lastMessageId = peer.LastMessageId;
                // A peer with no LastMessageId (None, held as null) matches no message. Otherwise
                // only the message with exactly that id matches; for example, Some 42 matches id
                // 42 and nothing else.
                return lastMessageId != null && lastMessageId.Value == msgId;
            }
        }

        /// <summary>
        /// Last link of the chain started by LoadDecisionLogger. It receives the direction and
        /// forwards it to the fully applied log function.
        /// </summary>
        [Serializable]
        internal sealed class DirectionThunk : DirectionLog
        {
            public DirectionLog Target;

            internal DirectionThunk(DirectionLog target)
            {
                Target = target;
            }

            public override Unit Invoke(Direction direction)
            {
                return Target.Invoke(direction);
            }
        }

        /// <summary>
        /// Applies the offset id, the fifth argument, and wraps what remains so the direction can
        /// still be supplied.
        /// </summary>
        [Serializable]
        internal sealed class PartialOffsetId : OffsetDirectionLog
        {
            public OffsetDirectionLog Target;

            internal PartialOffsetId(OffsetDirectionLog target)
            {
                Target = target;
            }

            public override DirectionLog Invoke(long offsetId)
            {
                DirectionLog next = Target.Invoke(offsetId);
                return new DirectionThunk(next);
            }
        }

        /// <summary>
        /// Applies the second bool argument and hands the rest to PartialOffsetId.
        /// </summary>
        [Serializable]
        internal sealed class PartialFlag : FlagOffsetDirectionLog
        {
            public FlagOffsetDirectionLog Target;

            internal PartialFlag(FlagOffsetDirectionLog target)
            {
                Target = target;
            }

            public override OffsetDirectionLog Invoke(bool flag)
            {
                OffsetDirectionLog next = Target.Invoke(flag);
                return new PartialOffsetId(next);
            }
        }

        /// <summary>
        /// Applies the first bool argument and hands the rest to PartialFlag.
        /// </summary>
        [Serializable]
        internal sealed class PartialFlagPair : FlagsOffsetDirectionLog
        {
            public FlagsOffsetDirectionLog Target;

            internal PartialFlagPair(FlagsOffsetDirectionLog target)
            {
                Target = target;
            }

            public override FlagOffsetDirectionLog Invoke(bool flag)
            {
                FlagOffsetDirectionLog next = Target.Invoke(flag);
                return new PartialFlag(next);
            }
        }

        /// <summary>
        /// Applies the load size, the second int, and hands the rest to PartialFlagPair.
        /// </summary>
        [Serializable]
        internal sealed class PartialLoadSize : SizeFlagsOffsetDirectionLog
        {
            public SizeFlagsOffsetDirectionLog Target;

            internal PartialLoadSize(SizeFlagsOffsetDirectionLog target)
            {
                Target = target;
            }

            public override FlagsOffsetDirectionLog Invoke(int loadSize)
            {
                FlagsOffsetDirectionLog next = Target.Invoke(loadSize);
                return new PartialFlagPair(next);
            }
        }

        /// <summary>
        /// Entry point for a six-argument log function taking int, int, bool, bool, long and
        /// Direction. Each Invoke applies one argument to Target and wraps the remaining function
        /// in the next class. The order is LoadDecisionLogger, PartialLoadSize, PartialFlagPair,
        /// PartialFlag, PartialOffsetId, then DirectionThunk.
        /// </summary>
        [Serializable]
        internal sealed class LoadDecisionLogger : CountSizeFlagsOffsetDirectionLog
        {
            public CountSizeFlagsOffsetDirectionLog Target;

            internal LoadDecisionLogger(CountSizeFlagsOffsetDirectionLog target)
            {
                Target = target;
            }

            public override SizeFlagsOffsetDirectionLog Invoke(int count)
            {
                SizeFlagsOffsetDirectionLog next = Target.Invoke(count);
                return new PartialLoadSize(next);
            }
        }

        [Serializable]
        internal sealed partial class LongSequenceSelector : FSharpFunc<IEnumerable<long>, long>
        {
            internal LongSequenceSelector()
            {
            }
        }

        [Serializable]
        internal sealed partial class LongSequenceReducer : FSharpFunc<IEnumerable<long>, long>
        {
            internal LongSequenceReducer()
            {
            }
        }

        /// <summary>
        /// Projects a message to its Id.
        /// </summary>
        [Serializable]
        internal sealed class MessageIdSelector2 : FSharpFunc<DialogMessage, long>
        {
            internal MessageIdSelector2()
            {
            }

            public override long Invoke(DialogMessage x)
            {
                return x.Id;
            }
        }

        /// <summary>
        /// Predicate used to pick messages by send state.
        /// </summary>
        [Serializable]
        internal sealed class IsSentFilter : FSharpFunc<DialogMessage, bool>
        {
            internal IsSentFilter()
            {
            }

            /// <summary>
            /// True only for messages whose SentStatus is Pending; every other status gives false.
            /// </summary>
            public override bool Invoke(DialogMessage msg)
            {
                return msg.SentStatus == SentStatus.Pending;
            }
        }

        /// <summary>
        /// Last link of the three-argument chain started by OffsetLogClosure. It forwards the
        /// direction to the remaining function.
        /// </summary>
        [Serializable]
        internal sealed class DirectionThunkAlt : DirectionLog
        {
            public DirectionLog Target;

            internal DirectionThunkAlt(DirectionLog target)
            {
                Target = target;
            }

            public override Unit Invoke(Direction direction)
            {
                return Target.Invoke(direction);
            }
        }

        /// <summary>
        /// Second step of that chain. It applies the long it receives and leaves only the
        /// direction, which DirectionThunkAlt handles.
        /// </summary>
        [Serializable]
        internal sealed class PartialPeerId : OffsetDirectionLog
        {
            public OffsetDirectionLog Target;

            internal PartialPeerId(OffsetDirectionLog target)
            {
                Target = target;
            }

            public override DirectionLog Invoke(long offsetId)
            {
                DirectionLog next = Target.Invoke(offsetId);
                return new DirectionThunkAlt(next);
            }
        }

        /// <summary>
        /// Entry point for a log function taking peer id, offset id and direction, the same shape
        /// as the "Getting messages" format. It applies the peer id and hands the rest to
        /// PartialPeerId.
        /// </summary>
        [Serializable]
        internal sealed class OffsetLogClosure : PeerOffsetDirectionLog
        {
            public PeerOffsetDirectionLog Target;

            internal OffsetLogClosure(PeerOffsetDirectionLog target)
            {
                Target = target;
            }

            public override OffsetDirectionLog Invoke(long peerId)
            {
                OffsetDirectionLog next = Target.Invoke(peerId);
                return new PartialPeerId(next);
            }
        }

        /// <summary>
        /// Forwards a direction unchanged to Target. It adds nothing beyond the wrapping.
        /// </summary>
        [Serializable]
        internal sealed class DirectionLogClosure : DirectionLog
        {
            public DirectionLog Target;

            internal DirectionLogClosure(DirectionLog target)
            {
                Target = target;
            }

            public override Unit Invoke(Direction direction)
            {
                return Target.Invoke(direction);
            }
        }

        [Serializable]
        internal sealed partial class OffsetLogBinder : OffsetDirectionLog
        {
        }
    }
}
