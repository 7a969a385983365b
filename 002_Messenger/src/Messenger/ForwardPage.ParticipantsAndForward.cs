/*
 * Closures and a lazy sequence that back the forward page. Most of them turn callbacks into page
 * messages, such as user-status batches, keyboard height and participant counts, or animate a
 * PancakeView's bottom margin. ForwardPeerEnumerable walks the model's peers and swaps in fresher
 * PeerData taken from a map keyed by peer id. ParticipantCheckWork chains ParticipantLoader,
 * ParticipantCounter and ParticipantsUpdateAsync into one async. That async loads participants for
 * each id in turn, records each count in one shared list, and then returns a single
 * UpdateParticipants message. ForwardMessageIdFactory and ForwardMessagesRequest build forward
 * requests and append them to a caller-owned queue list instead of sending them.
 */
using System;

using System.Linq;

using System.Collections.Generic;

using System.Diagnostics;

using System.Diagnostics.CodeAnalysis;


using System.Runtime.CompilerServices;





using Fabulous;

using Fabulous.XamarinForms;

using Xamarin.Forms;

using Xamarin.Forms.PancakeView;

using Microsoft.FSharp.Core;

using Microsoft.FSharp.Control;

using Microsoft.FSharp.Collections;

using Microsoft.FSharp.Core.CompilerServices;

using Device = Xamarin.Forms.Device;


using Messenger.Shared.Storage.Types;

using static Messenger.Shared.SystemTypes;

using Messenger.Shared;


using Messenger.Shared.Storage;
using PeerData = Messenger.Shared.Storage.Types.PeerData;

namespace Messenger
{
    public static partial class ForwardPage
    {
        internal sealed partial class DispatchStatusArray : FSharpFunc<Tuple<int, MtProto.Api.Scheme.Common.UserStatus>[], Unit>
        {
            [DebuggerNonUserCode]
            internal DispatchStatusArray(FSharpFunc<ForwardPage.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Wraps the whole array of (id, status) pairs in one UpdateUserStatus message, so a
            /// batch of status changes reaches the update loop as a single dispatch.
            /// </summary>
            public override Unit Invoke(Tuple<int, MtProto.Api.Scheme.Common.UserStatus>[] statuses)
            {
                return dispatch.Invoke(ForwardPage.Message.NewUpdateUserStatus(statuses));
            }
        }

        /// <summary>
        /// Adapts a callback that reports a height as a double into an UpdateKeyboardHeight message
        /// for the page's dispatch function.
        /// </summary>
        [Serializable]
        internal sealed class DoubleDispatcher : FSharpFunc<double, Unit>
        {
            /// <summary>
            /// The page's dispatch function; each height passed to Invoke is forwarded through it.
            /// </summary>
            public FSharpFunc<ForwardPage.Message, Unit> dispatch;

            [DebuggerNonUserCode]
            internal DoubleDispatcher(FSharpFunc<ForwardPage.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(double height) => dispatch.Invoke(ForwardPage.Message.NewUpdateKeyboardHeight(height));
        }

        /// <summary>
        /// Per-frame setter for the margin animation below: it changes only the bottom edge and
        /// keeps the other three sides.
        /// </summary>
        [Serializable]
        internal sealed class BottomMarginSetter
        {
            public PancakeView view;

            public BottomMarginSetter(PancakeView view)
            {
                this.view = view;
            }

            internal void Invoke(double i)
            {
                // Thickness is a struct, so Margin hands back a copy; the edited copy must be
                // assigned back to Margin or the change is lost.
                Thickness thickness = view.Margin;
                thickness.Bottom = i;
                view.Margin = thickness;
            }
        }

        /// <summary>
        /// Animates a view's bottom margin from its current value down to 0.
        /// </summary>
        [Serializable]
        internal sealed class ResetMarginAnimation : FSharpFunc<PancakeView, Unit>
        {
            [DebuggerNonUserCode]
            internal ResetMarginAnimation()
            {
            }

            public override Unit Invoke(PancakeView view)
            {
                // The animation calls this setter with each interpolated value between the start
                // bottom margin and 0.
                Action<double> action = new BottomMarginSetter(view).Invoke;
                Thickness thickness = view.Margin;
                Animation animation = new Animation(action, thickness.Bottom, 0.0);
                uint length = 125u;
                // Runs under the handle "reset_margin" on the view, with 16 ms frames for 125 ms
                // and no easing or finished callback; a bottom margin of 40 steps down to 0 over
                // about eight frames.
                animation.Commit(view, "reset_margin", 16u, length, null, null, null);
                // null is the F# unit value.
                return null;
            }
        }

        /// <summary>
        /// Calls a unit-to-unit callback with the unit value (null), letting a list of completion
        /// callbacks each be run by mapping or iterating this function over them.
        /// </summary>
        [Serializable]
        internal sealed class InvokeDoneCallback : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal InvokeDoneCallback()
            {
            }

            public override Unit Invoke(FSharpFunc<Unit, Unit> fn)
            {
                Unit arg = null;
                return fn.Invoke(arg);
            }
        }

        /// <summary>
        /// Pairs each PeerData with its own Id, giving the (key, value) shape that a map keyed by
        /// peer id, such as peersDataMap below, is built from.
        /// </summary>
        [Serializable]
        internal sealed class PeerIdPairMapper : FSharpFunc<PeerData, Tuple<long, PeerData>>
        {
            [DebuggerNonUserCode]
            internal PeerIdPairMapper()
            {
            }

            public override Tuple<long, PeerData> Invoke(PeerData x)
            {
                return new Tuple<long, PeerData>(x.Id, x);
            }
        }

        /// <summary>
        /// Lazy sequence over model.peers that yields each peer once. A peer whose id is found in
        /// peersDataMap is replaced by a new ForwardToPeer with the map's PeerData and the same
        /// Messages; any other peer is yielded unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ForwardPeerEnumerable : GeneratedSequenceBase<ForwardPage.ForwardToPeer>
        {
            public ForwardPage.Model model;

            /// <summary>
            /// Fresh peer data keyed by peer id; entries whose ids match no peer in the model are
            /// never read.
            /// </summary>
            public FSharpMap<long, PeerData> peersDataMap;

            /// <summary>
            /// The peer taken from the enumerator on the latest step; it is cleared on the step
            /// after it is yielded.
            /// </summary>
            public ForwardPage.ForwardToPeer peer;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ForwardPage.ForwardToPeer> @enum;

            /// <summary>
            /// Step state: 0 not started, 1 enumerating, 2 just yielded a replaced peer, 3 just
            /// yielded an unchanged peer, 4 finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int stateCounter;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ForwardPage.ForwardToPeer current;

            public ForwardPeerEnumerable(ForwardPage.Model model, FSharpMap<long, PeerData> peersDataMap, ForwardPage.ForwardToPeer peer, IEnumerator<ForwardPage.ForwardToPeer> @enum, int stateCounter, ForwardPage.ForwardToPeer current)
            {
                this.model = model;
                this.peersDataMap = peersDataMap;
                this.peer = peer;
                this.@enum = @enum;
                this.stateCounter = stateCounter;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 after placing the next element in current, or 0 at the end. With peers A
            /// (id 5) and B (id 7) and a map {7 -&gt; B2}, the first call yields A and sets state
            /// 3. The second yields ForwardToPeer(B2, B.Messages) and sets state 2. The third finds
            /// no more peers, disposes the enumerator and returns 0; later calls return 0 straight
            /// away from state 4.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ForwardPage.ForwardToPeer> next)
            {
                bool resume = true;

                switch (stateCounter)
                {
                    // Entering in state 1 means the previous call set up the enumerator but never
                    // yielded, so the sequence is finished rather than resumed.
                    case 1:
                        resume = false;
                        break;
                    case 2:
                    case 3:
                        peer = null;
                        break;
                    case 4:
                        current = null;
                        return 0;
                    default:
                        // The enumerator over model.peers is created on the first step, so the
                        // model's peers are read only once enumeration starts.
                        @enum = ((IEnumerable<ForwardPage.ForwardToPeer>)model.peers).GetEnumerator();
                        stateCounter = 1;
                        break;
                }

                if (resume && @enum.MoveNext())
                {
                    peer = @enum.Current;
                    long id = peer.Peer.Id;
                    FSharpOption<PeerData> val = MapModule.TryFind(id, peersDataMap);

                    if (val != null)
                    {
                        PeerData value = val.Value;
                        stateCounter = 2;
                        current = new ForwardPage.ForwardToPeer(value, peer.Messages);
                        return 1;
                    }

                    stateCounter = 3;
                    current = peer;
                    return 1;
                }

                stateCounter = 4;
                // Releases the underlying enumerator as soon as the end is reached, so Close has
                // nothing left to dispose afterwards.
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                stateCounter = 4;
                current = null;
                return 0;
            }

            /// <summary>
            /// Ends enumeration early. If it had started (state not 0), the enumerator is disposed;
            /// the state is set to 4 before Dispose, so the loop stops even when Dispose throws.
            /// That exception is kept and rethrown after the loop.
            /// </summary>
            public override void Close()
            {
                Exception error = null;

                while (stateCounter != 4)
                {
                    try
                    {
                        if (stateCounter != 0)
                        {
                            stateCounter = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                        }

                        stateCounter = 4;
                        current = null;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only in states 1 to 3, where an enumerator may still be open and Close has work
            /// to do.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (stateCounter)
                    {
                        case 0:
                        case 4:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override ForwardPage.ForwardToPeer LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Each enumeration starts again from state 0 with the same model and map, so the
            /// sequence can be walked more than once and reads model.peers anew each time.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ForwardPage.ForwardToPeer> GetFreshEnumerator()
            {
                return new ForwardPage.ForwardPeerEnumerable(model, peersDataMap, null, null, 0, null);
            }
        }

        /// <summary>
        /// Keeps a peer (Some) when the peer helper returns Some for its id, and drops it (None)
        /// otherwise, so it can be used with a choose over ForwardToPeer values.
        /// </summary>
        [Serializable]
        internal sealed class MissingParticipantFilter : FSharpFunc<ForwardPage.ForwardToPeer, FSharpOption<ForwardPage.ForwardToPeer>>
        {
            [DebuggerNonUserCode]
            internal MissingParticipantFilter()
            {
            }

            public override FSharpOption<ForwardPage.ForwardToPeer> Invoke(ForwardPage.ForwardToPeer p)
            {
                long iD = p.Peer.Id;
                FSharpOption<int> fSharpOption = Messenger.Shared.SystemTypes.Peer.__n931bb28792945b44698b9c2c(iD);

                if (fSharpOption != null)
                    return FSharpOption<ForwardPage.ForwardToPeer>.Some(p);

                return null;
            }
        }

        /// <summary>
        /// Predicate for searching peers by title. It does an ordinal, case-insensitive substring
        /// test on the full name, so "ann" matches "Joanna", and an empty pattern matches every
        /// peer.
        /// </summary>
        [Serializable]
        internal sealed class PeerTitleMatcher : FSharpFunc<ForwardPage.ForwardToPeer, bool>
        {
            public string pattern;

            [DebuggerNonUserCode]
            internal PeerTitleMatcher(string pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(ForwardPage.ForwardToPeer peer)
            {
                PeerTitle title = peer.Peer.Title;
                return title.Fullname.Contains(pattern, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Continuation for one peer's participant load: it appends (peerId, participant count) to
        /// the shared list and finishes with an empty async.
        /// </summary>
        [Serializable]
        internal sealed class ParticipantCounter : FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Shared with ParticipantsUpdateAsync, which reads it only after every load has run.
            /// </summary>
            public List<Tuple<long, int>> updated;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public long peerId;

            [DebuggerNonUserCode]
            internal ParticipantCounter(List<Tuple<long, int>> updated, long peerId)
            {
                this.updated = updated;
                this.peerId = peerId;
            }

            public override FSharpAsync<Unit> Invoke(IEnumerable<CommunicationParticipant> participants)
            {
                // SeqModule.Length walks the whole participant sequence to count it; a peer with
                // 12 participants adds (peerId, 12).
                updated.Add(new Tuple<long, int>(peerId, SeqModule.Length(participants)));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async step that runs the participant fetch and, on success, passes its result to binder,
        /// continuing in the caller's activation context.
        /// </summary>
        [Serializable]
        internal sealed class ParticipantsBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IEnumerable<CommunicationParticipant>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal ParticipantsBindAsync(FSharpAsync<IEnumerable<CommunicationParticipant>> computation, FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, IEnumerable<CommunicationParticipant>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// For one peer id, builds an async that fetches its participants through
        /// FirstLoad.getParticipants and then records their count in the shared list.
        /// </summary>
        [Serializable]
        internal sealed class ParticipantLoader : FSharpFunc<long, FSharpAsync<Unit>>
        {
            public List<Tuple<long, int>> updated;

            [DebuggerNonUserCode]
            internal ParticipantLoader(List<Tuple<long, int>> updated)
            {
                this.updated = updated;
            }

            public override FSharpAsync<Unit> Invoke(long peerId)
            {
                // Client.current is read when this id's turn comes in the loop, not when the loop
                // was built.
                FSharpAsync<IEnumerable<CommunicationParticipant>> computation = FirstLoad.getParticipants(peerId, Client.current);
                FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Unit>> binder = new ForwardPage.ParticipantCounter(updated, peerId);
                FSharpAsync<Unit> result = AsyncPrimitives.MakeAsync(new ForwardPage.ParticipantsBindAsync(computation, binder));
                return result;
            }
        }

        /// <summary>
        /// Async that completes at once with the stored message.
        /// </summary>
        [Serializable]
        internal sealed class ResultSuccessAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal ResultSuccessAsync(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Final step of ParticipantCheckWork: it copies the collected counts into an array and
        /// returns them as one UpdateParticipants message.
        /// </summary>
        [Serializable]
        internal sealed class ParticipantsUpdateAsync : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public List<Tuple<long, int>> updated;

            [DebuggerNonUserCode]
            internal ParticipantsUpdateAsync(List<Tuple<long, int>> updated)
            {
                this.updated = updated;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // The list is copied when this step runs, after every load has finished, so the
                // message holds one pair per loaded id in load order.
                Tuple<long, int>[] updates = updated.ToArray();
                Message arg = Message.NewUpdateParticipants(updates);
                FSharpAsync<Message> result = AsyncPrimitives.MakeAsync(new ForwardPage.ResultSuccessAsync(arg));
                return result;
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns a prebuilt async; because that async was made with
        /// Delay, its body still runs only when started, which happens after the first computation.
        /// </summary>
        [Serializable]
        internal sealed class ComputationReturner : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Message> computation2;

            [DebuggerNonUserCode]
            internal ComputationReturner(FSharpAsync<Message> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 and then the async that part2 returns, producing part2's message; an
        /// exception in computation1 skips part2.
        /// </summary>
        [Serializable]
        internal sealed class MessageBindAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Message>> part2;

            [DebuggerNonUserCode]
            internal MessageBindAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Message>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Loads participant counts for the given peer ids one after another and then yields a
        /// single UpdateParticipants message.
        /// </summary>
        [Serializable]
        internal sealed class ParticipantCheckWork : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public List<long> toLoad;

            [DebuggerNonUserCode]
            internal ParticipantCheckWork(List<long> toLoad)
            {
                this.toLoad = toLoad;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // A new list per Invoke, so running the returned async again does not add to
                // counts from an earlier run.
                List<Tuple<long, int>> updated = new List<Tuple<long, int>>();
                // For awaits each id's load before starting the next. With ids [10, 20] holding 3
                // and 5 participants, the message is UpdateParticipants [(10, 3), (20, 5)]; an
                // empty toLoad gives an empty array.
                FSharpAsync<Unit> computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For(toLoad, new ParticipantLoader(updated));
                FSharpFunc<Unit, FSharpAsync<Message>> arg = new ParticipantsUpdateAsync(updated);
                FSharpAsync<Message> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(arg);
                FSharpFunc<Unit, FSharpAsync<Message>> part2 = new ForwardPage.ComputationReturner(computation2);
                FSharpAsync<Message> result = AsyncPrimitives.MakeAsync(new ForwardPage.MessageBindAsync(computation1, part2));
                return result;
            }
        }

        /// <summary>
        /// Builds one forward entry for the message at index i. The entry holds the message id
        /// converted to int, a random non-negative id made from 8 random bytes, and the date date +
        /// i + 1.
        /// </summary>
        [Serializable]
        internal sealed class ForwardMessageIdFactory : OptimizedClosures.FSharpFunc<int, DialogMessage, Tuple<int, long, int>>
        {
            public int date;

            [DebuggerNonUserCode]
            internal ForwardMessageIdFactory(int date)
            {
                this.date = date;
            }

            public override Tuple<int, long, int> Invoke(int i, DialogMessage m)
            {
                // Offsetting by index keeps dates distinct and in order: with date 1000, the
                // messages at indexes 0 and 1 get 1001 and 1002.
                return new Tuple<int, long, int>((int)m.Id, Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0)), date + i + 1);
            }
        }

        /// <summary>
        /// Queues a forward of messageIds from fromPeer to toPeer instead of sending it: one
        /// ForwardMessages item, carrying the request and its dates, is appended to the caller's
        /// requests list.
        /// </summary>
        [Serializable]
        internal sealed class ForwardMessagesRequest : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ForwardPage.Model model;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProto.Api.Scheme.Common.InputPeer fromPeer;

            /// <summary>
            /// Caller-owned list that collects queue items; this closure only ever appends to it.
            /// </summary>
            public List<Messenger.Shared.MessageQueue.QueueItemType> requests;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public MtProto.Api.Scheme.Common.InputPeer toPeer;

            public long[] randomMessageIds;

            public int[] messageIds;

            public int[] dates;

            [DebuggerNonUserCode]
            internal ForwardMessagesRequest(ForwardPage.Model model, MtProto.Api.Scheme.Common.InputPeer fromPeer, List<Messenger.Shared.MessageQueue.QueueItemType> requests, MtProto.Api.Scheme.Common.InputPeer toPeer, long[] randomMessageIds, int[] messageIds, int[] dates)
            {
                this.model = model;
                this.fromPeer = fromPeer;
                this.requests = requests;
                this.toPeer = toPeer;
                this.randomMessageIds = randomMessageIds;
                this.messageIds = messageIds;
                this.dates = dates;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Every boolean flag is false except the fifth, which is the negation of
                // model.showAuthor; the id, random-id and date arrays are passed through as given.
                MtProto.Api.Scheme.Params.Messages_ForwardMessages forwardMessages = new MtProto.Api.Scheme.Params.Messages_ForwardMessages(false, false, false, false, !model.showAuthor, fromPeer, messageIds, randomMessageIds, toPeer, null);
                requests.Add(Messenger.Shared.MessageQueue.QueueItemType.NewForwardMessages(forwardMessages, dates));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Same as ComputationReturner but for a unit-valued async: it ignores its argument and
        /// returns the delayed computation, so sequenced steps start only once reached.
        /// </summary>
        [Serializable]
        internal sealed class UnitComputationReturner : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal UnitComputationReturner(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 and then the async from part2, so two unit steps, such as queuing
        /// forwards for successive peers, complete strictly in order.
        /// </summary>
        [Serializable]
        internal sealed class UnitBindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCode]
            internal UnitBindAsync(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
    }
}
