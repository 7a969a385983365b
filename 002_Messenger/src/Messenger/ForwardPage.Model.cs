/*
 * Holds the forward page's state and the function objects that build and fill its peer
 * dictionaries asynchronously. PeerAdder and UserEntryAdder write into a shared Dictionary<long,
 * int> that maps peer keys to a date or zero. ParticipantCountComputation later reads that same
 * dictionary through PeerIdSequence and asks CommunicationParticipants for participant counts,
 * which TupleListToDictionary turns into a new dictionary. PeerValueSequence reads the same
 * dictionary and yields only user ids. The adders should finish before the sequences are
 * enumerated, because a Dictionary throws if it is changed during enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Models;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using static Messenger.Shared.SystemTypes;
using MtProto.Api.Scheme.Common;
using Fabulous;

namespace Messenger
{
    public static partial class ForwardPage
    {
        /// <summary>
        /// Immutable-looking snapshot of the forward page: every field is set once in the
        /// constructor and exposed only through getters, but several fields are mutable objects
        /// held by reference.
        /// </summary>
        [Serializable]
        public sealed class Model
        {
            internal FSharpList<DialogMessage> messagesToForward;
            internal double keyboardHeight;
            internal ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> inputWrapper;
            internal long forwardedFromPeer;
            internal Dictionary<long, int> participantCount;
            internal string message;
            internal string searchPattern;
            internal Dictionary<int, UserStatus> userStatuses;
            internal FSharpList<ForwardToPeer> peers;
            internal FSharpList<ForwardToPeer> peersToShow;
            /// <summary>
            /// FSharpRef cells are shared by reference, so setting the cell's contents is seen
            /// through every Model that holds the same cell.
            /// </summary>
            internal FSharpRef<bool> searchFocused;
            internal Models.ChatsInfoPage.SearchStatus searchStatus;
            internal bool showAuthor;
            /// <summary>
            /// None when no callback is supplied; when Some, it takes unit and returns unit.
            /// </summary>
            internal FSharpOption<FSharpFunc<Unit, Unit>> doneFn;
            internal FSharpRef<bool> messageFieldFocused2;
            /// <summary>
            /// A mutable set held by reference, so changing it also changes it for any other Model
            /// built from the same set.
            /// </summary>
            internal HashSet<long> selectedPeers;

            public FSharpList<DialogMessage> MessagesToForward => messagesToForward;
            public double KeyboardHeight => keyboardHeight;
            public ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> InputWrapper => inputWrapper;
            public long ForwardedFromPeer => forwardedFromPeer;
            public Dictionary<long, int> ParticipantCount => participantCount;
            public string Message => message;
            public string SearchPattern => searchPattern;
            public Dictionary<int, UserStatus> UserStatuses => userStatuses;
            public FSharpList<ForwardToPeer> Peers => peers;
            public FSharpList<ForwardToPeer> PeersToShow => peersToShow;
            public FSharpRef<bool> SearchFocused => searchFocused;
            public Models.ChatsInfoPage.SearchStatus SearchStatus => searchStatus;
            public bool ShowAuthor => showAuthor;
            public FSharpOption<FSharpFunc<Unit, Unit>> DoneFn => doneFn;
            /// <summary>
            /// The property name drops the trailing 2 of its backing field; the constructor
            /// parameter uses the property's name.
            /// </summary>
            public FSharpRef<bool> MessageFieldFocused => messageFieldFocused2;
            public HashSet<long> SelectedPeers => selectedPeers;

            /// <summary>
            /// Stores each argument as given, with no copying or null checks, so the lists,
            /// dictionaries, set and ref cells stay shared with the caller.
            /// </summary>
            public Model(
                FSharpList<DialogMessage> messagesToForward,
                double keyboardHeight,
                ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> inputWrapper,
                long forwardedFromPeer,
                Dictionary<long, int> participantCount,
                string message,
                string searchPattern,
                Dictionary<int, UserStatus> userStatuses,
                FSharpList<ForwardToPeer> peers,
                FSharpList<ForwardToPeer> peersToShow,
                FSharpRef<bool> searchFocused,
                Models.ChatsInfoPage.SearchStatus searchStatus,
                bool showAuthor,
                FSharpOption<FSharpFunc<Unit, Unit>> doneFn,
                FSharpRef<bool> messageFieldFocused,
                HashSet<long> selectedPeers)
            {
                this.messagesToForward = messagesToForward;
                this.keyboardHeight = keyboardHeight;
                this.inputWrapper = inputWrapper;
                this.forwardedFromPeer = forwardedFromPeer;
                this.participantCount = participantCount;
                this.message = message;
                this.searchPattern = searchPattern;
                this.userStatuses = userStatuses;
                this.peers = peers;
                this.peersToShow = peersToShow;
                this.searchFocused = searchFocused;
                this.searchStatus = searchStatus;
                this.showAuthor = showAuthor;
                this.doneFn = doneFn;
                this.messageFieldFocused2 = messageFieldFocused;
                this.selectedPeers = selectedPeers;
            }

            public override string ToString()
            {
                // Uses F#'s "%+A" structured format, which prints the record-like contents of the
                // model.
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Model, string>, Unit, string, string, Model>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// F# function object that records one peer's LastMessageDate under its Id in the captured
        /// dictionary.
        /// </summary>
        internal sealed class PeerAdder : FSharpFunc<PeerInfo, FSharpAsync<Unit>>
        {
            public Dictionary<long, int> peersDict;

            internal PeerAdder(Dictionary<long, int> peersDict)
            {
                this.peersDict = peersDict;
            }

            public override FSharpAsync<Unit> Invoke(PeerInfo peerInfo)
            {
                // Dictionary.Add throws ArgumentException if the Id is already a key, so each peer
                // should be passed once.
                peersDict.Add(peerInfo.Id, peerInfo.LastMessageDate);
                // The work is already done synchronously; Zero just gives back an async that
                // completes with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Adds a user under a derived key with a default value of 0, without overwriting an
        /// existing entry.
        /// </summary>
        internal sealed class UserEntryAdder : FSharpFunc<UserEntry, FSharpAsync<Unit>>
        {
            public Dictionary<long, int> peersDict;

            internal UserEntryAdder(Dictionary<long, int> peersDict)
            {
                this.peersDict = peersDict;
            }

            public override FSharpAsync<Unit> Invoke(UserEntry user)
            {
                // The key is the user id ORed with 0x100000000. For Id 7 that gives 4294967296 + 7
                // = 4294967303. If PeerAdder already stored that key with a date, the date is
                // kept; otherwise the key is added with 0. The lookup makes repeated users
                // harmless, unlike PeerAdder.
                if (Dictionary.tryFind<long, int>(user.Id | 0x100000000L, peersDict) == null)
                {
                    peersDict.Add(user.Id | 0x100000000L, 0);
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Lazy view over the dictionary's keys, yielding only keys for which Peer.extractId
        /// returns Some.
        /// </summary>
        internal sealed class PeerIdSequence : IEnumerable<long>
        {
            public Dictionary<long, int> peersDict;

            public PeerIdSequence(Dictionary<long, int> peersDict)
            {
                this.peersDict = peersDict;
            }

            public IEnumerator<long> GetEnumerator()
            {
                // The dictionary is read only when the sequence is enumerated, not when it is
                // constructed. Changes made before enumeration are included; changes made during
                // it make the enumerator throw.
                foreach (KeyValuePair<long, int> pair in peersDict)
                {
                    if (Messenger.Shared.SystemTypes.Peer.extractId(pair.Key) != null)
                    {
                        yield return pair.Key;
                    }
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Async body that finishes at once by passing the stored dictionary to the activation's
        /// success continuation.
        /// </summary>
        internal sealed class DictionaryContinuation : FSharpFunc<AsyncActivation<Dictionary<long, int>>, AsyncReturn>
        {
            public Dictionary<long, int> value;

            internal DictionaryContinuation(Dictionary<long, int> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Dictionary<long, int>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        internal sealed class TupleListToDictionary : FSharpFunc<FSharpList<Tuple<long, int>>, FSharpAsync<Dictionary<long, int>>>
        {
            internal TupleListToDictionary()
            {
            }

            public override FSharpAsync<Dictionary<long, int>> Invoke(FSharpList<Tuple<long, int>> counts)
            {
                // Converts the (peer key, count) pairs returned by the participant query into a
                // dictionary, then wraps it in an async that completes immediately.
                Dictionary<long, int> result = Dictionary.ofSeq<long, int>(counts);
                return AsyncPrimitives.MakeAsync(new DictionaryContinuation(result));
            }
        }

        /// <summary>
        /// Async body that runs the count computation and then feeds its list to the binder; the
        /// binder's dictionary becomes this async's result.
        /// </summary>
        internal sealed class ParticipantCountBinder : FSharpFunc<AsyncActivation<Dictionary<long, int>>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<Tuple<long, int>>> computation;
            public FSharpFunc<FSharpList<Tuple<long, int>>, FSharpAsync<Dictionary<long, int>>> binder;

            internal ParticipantCountBinder(
                FSharpAsync<FSharpList<Tuple<long, int>>> computation,
                FSharpFunc<FSharpList<Tuple<long, int>>, FSharpAsync<Dictionary<long, int>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Dictionary<long, int>> ctxt)
            {
                // Bind starts computation, and when it succeeds calls binder on the list, so the
                // count query always comes before the conversion.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Builds, but does not start, the async that fetches participant counts for the peers in
        /// the captured dictionary.
        /// </summary>
        internal sealed class ParticipantCountComputation : FSharpFunc<Unit, FSharpAsync<Dictionary<long, int>>>
        {
            public Dictionary<long, int> peersDict;

            internal ParticipantCountComputation(Dictionary<long, int> peersDict)
            {
                this.peersDict = peersDict;
            }

            public override FSharpAsync<Dictionary<long, int>> Invoke(Unit unitVar)
            {
                // The filtered key sequence is passed on unenumerated; getPeersParticipantCount
                // decides when it reads the dictionary.
                IEnumerable<long> peerIds = new PeerIdSequence(peersDict);
                FSharpAsync<FSharpList<Tuple<long, int>>> counts = CommunicationParticipants.getPeersParticipantCount(peerIds);
                FSharpFunc<FSharpList<Tuple<long, int>>, FSharpAsync<Dictionary<long, int>>> toDictionary = new TupleListToDictionary();
                return AsyncPrimitives.MakeAsync(new ParticipantCountBinder(counts, toDictionary));
            }
        }

        /// <summary>
        /// Lazy view that yields, for each key from which Peer.extractUserId gets a user id, that
        /// extracted id rather than the key itself.
        /// </summary>
        internal sealed class PeerValueSequence : IEnumerable<int>
        {
            public Dictionary<long, int> peersDict;

            public PeerValueSequence(Dictionary<long, int> peersDict)
            {
                this.peersDict = peersDict;
            }

            public IEnumerator<int> GetEnumerator()
            {
                foreach (KeyValuePair<long, int> pair in peersDict)
                {
                    // Keys for which extractUserId returns None are skipped, so the sequence can
                    // be shorter than the dictionary.
                    FSharpOption<int> id = Messenger.Shared.SystemTypes.Peer.extractUserId(pair.Key);
                    if (id != null)
                    {
                        yield return id.Value;
                    }
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        [Serializable]
        internal sealed partial class UserStatusMapper : FSharpFunc<KeyValuePair<int, Tuple<UserStatus, SendMessageAction>>, Tuple<int, UserStatus>>
        {
            internal UserStatusMapper()
            {
            }
        }
    }
}
