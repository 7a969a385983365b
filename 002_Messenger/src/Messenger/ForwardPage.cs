/*
 * Drives a message-forwarding page in the Fabulous update/command style. `init` queues an `Init`
 * message carrying the messages to forward, then an async load. It also subscribes to three
 * streams: peer data changes, user status changes and keyboard height changes. `update` turns each
 * `Message` into a tuple of the next model, follow-up commands and a `NavigationMessage`. Several
 * branches change mutable collections held by the model (participant counts, user statuses,
 * selected peers, the focus cell) and return the same model object, so every holder of that model
 * sees those changes. Loading peers triggers `CheckParticipants`, which walks the peer list in
 * chunks of ten and requests counts only for peers that have none yet.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared;
using static Messenger.Shared.SystemTypes;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    [RequireQualifiedAccess]
    public static partial class ForwardPage
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public const string Tag = "ForwardPage";

        /// <summary>
        /// Async load queued by `init` through `Cmd.ofAsyncMsg`, so the message it produces is fed
        /// back into `update`.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpAsync<ForwardPage.Message> initCmd
        {
            get
            {
                return global::App.Layout.ForwardPageInit.command;
            }
        }

        /// <summary>
        /// Builds one forward target. If the peer is the signed-in user, the title becomes the
        /// localized saved-messages chat title. The participant count comes from `peersDict` and
        /// falls back to 0 when absent. For example, with `peersDict` holding {42 → 5}, peer 42
        /// gets 5 and peer 7 gets 0.
        /// </summary>
        internal static ForwardPage.ForwardToPeer BuildForwardTarget(Dictionary<long, int> peersDict, long selfId, Messenger.Shared.Storage.Types.PeerData peerData)
        {
            Messenger.Shared.Storage.Types.PeerData newPeerData;
            // Only the title is replaced; id, username, avatar location and avatar-loaded flag are
            // copied from the original record.
            if (peerData.Id == selfId)
            {
                newPeerData = new Messenger.Shared.Storage.Types.PeerData(peerData.Id, Messenger.Shared.Storage.Types.PeerTitle.NewChat(global::Localization.Resources.ForwardPage_SavedMessages), peerData.Username, peerData.AvatarLocation, peerData.IsAvatarLoaded);
            }
            else
            {
                newPeerData = peerData;
            }
            // `tryFind` returns None for a missing id, and `DefaultValue` turns that into 0 rather
            // than failing.
            return new ForwardPage.ForwardToPeer(newPeerData, OptionModule.DefaultValue<int>(default(int), Dictionary.tryFind<long, int>(peerData.Id, peersDict)));
        }

        /// <summary>
        /// Curried in two groups, `messages` and `doneFn` first and `dispatch` second. It returns
        /// the startup commands together with the subscription handles the caller holds. `Init` is
        /// listed before the async load in the batch. The three subscriptions forward stream events
        /// to `dispatch` through small wrapper objects, one per stream.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 2, 1 })]
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpList<DialogMessage> messages, FSharpOption<FSharpFunc<Unit, Unit>> doneFn, FSharpFunc<ForwardPage.Message, Unit> dispatch)
        {
            return Tuple.Create<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, FSharpList<IDisposable>>(
                Fabulous.Cmd.batch<FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>, ForwardPage.Message>(
                    FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>.Cons(Fabulous.Cmd.ofMsg<ForwardPage.Message>(ForwardPage.Message.NewInit(messages, doneFn)),
                    FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>.Cons(Fabulous.Cmd.ofAsyncMsg<ForwardPage.Message>(initCmd),
                    FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>.Empty))),
                FSharpList<IDisposable>.Cons(Messenger.Shared.Storage.PeerData.stream.Sub(new ForwardPage.DispatchPeersDataChanged(dispatch)),
                FSharpList<IDisposable>.Cons(UserStatusManager.statusStream.Sub(new ForwardPage.DispatchStatusArray(dispatch)),
                FSharpList<IDisposable>.Cons(Messenger.Platform.Keyboard.heightChangedStream.Sub(new ForwardPage.DoubleDispatcher(dispatch)),
                FSharpList<IDisposable>.Empty))));
        }

        /// <summary>
        /// Wraps `DelayedModelWork` in `async.Delay`, so nothing runs until the returned async is
        /// started. The model is captured as passed, including its live `selectedPeers` set.
        /// `unitVar` is not read.
        /// </summary>
        internal static FSharpAsync<Unit> CreateDelayedAsync(ForwardPage.Model model, Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ForwardPage.DelayedModelWork(model));
        }

        /// <summary>
        /// Takes at most the first ten peers and collects the ids that have no entry in
        /// `participantCount`. If any are found, it schedules `ParticipantCheckWork` for them. When
        /// the list is longer than ten, it also re-dispatches `CheckParticipants` with the rest, so
        /// long lists are processed ten at a time across successive updates. For 23 peers, each
        /// missing a count, the calls cover 10, then 10, then 3. The model is returned unchanged.
        /// </summary>
        internal static Tuple<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage> HandleCheckParticipants(ForwardPage.Message msg, ForwardPage.Model model, Unit unitVar)
        {
            // The cast assumes `update` routes only `CheckParticipants` messages here; any other
            // case would throw `InvalidCastException`.
            ForwardPage.Message.CheckParticipants inputMatch = (ForwardPage.Message.CheckParticipants)msg;
            FSharpList<ForwardPage.ForwardToPeer> forwardList = inputMatch.item;
            List<long> request = new List<long>();
            // Short lists are used as they are; longer ones are cut to their first ten.
            var tup = forwardList.Length > 10 ? ListModule.Take<ForwardPage.ForwardToPeer>(10, forwardList) : forwardList;
            FSharpList<ForwardPage.ForwardToPeer> source2 = tup;
            while (!source2.IsEmpty)
            {
                ForwardToPeer forwardPeer = source2.Head;
                // `tryFindV` yields `ValueNone` when the id has no stored count, and that is the
                // only case that marks the peer for a request.
                FSharpValueOption<int> x = Dictionary.tryFindV<long, int>(forwardPeer.peer.Id, model.participantCount);
                FSharpValueOption<int> objB = FSharpValueOption<int>.ValueNone;
                bool isSameVar;
                if (x.Equals(objB, LanguagePrimitives.GenericEqualityComparer))
                {
                    isSameVar = true;
                }
                else
                {
                    isSameVar = false;
                }
                if (isSameVar == true)
                {
                    request.Add(forwardPeer.peer.Id);
                }
                source2 = source2.Tail;
            }
            FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>> cmds;
            // An empty request list produces no command at all, not even the follow-up for the
            // remaining peers.
            if (request.Count > 0)
            {
                FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>> checkCmd = Fabulous.Cmd.ofAsyncMsg<ForwardPage.Message>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ForwardPage.Message>(new ForwardPage.ParticipantCheckWork(request)));
                // The remainder is sent as a fresh message, so it is handled in a later `update`
                // pass after this chunk's command.
                cmds = forwardList.Length > 10
                    ? Fabulous.Cmd.batch<FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>, ForwardPage.Message>(
                        FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>.Cons(checkCmd,
                        FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>.Cons(Fabulous.Cmd.ofMsg<ForwardPage.Message>(ForwardPage.Message.NewCheckParticipants(ListModule.Skip<ForwardPage.ForwardToPeer>(10, forwardList))),
                        FSharpList<FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>>.Empty)))
                    : checkCmd;
            }
            else
            {
                cmds = FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty;
            }
            return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, cmds, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Applies a `Searching` status. Callers must not pass any other case, since the cast would
        /// throw. Text with content is trimmed and used to filter `model.peers` into `peersToShow`
        /// with `PeerTitleMatcher`. Blank or whitespace text shows the full peer list again.
        /// </summary>
        internal static Tuple<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage> HandleSearchStatus(ForwardPage.Model model, Messenger.Models.ChatsInfoPage.SearchStatus status, Unit unitVar)
        {
            Messenger.Models.ChatsInfoPage.SearchStatus.Searching request = (Messenger.Models.ChatsInfoPage.SearchStatus.Searching)status;
            string requestText = request.item;
            if (!string.IsNullOrWhiteSpace(requestText))
            {
                // Trimming means "  bob " is both stored and matched as "bob", and the trimmed
                // text is also put back into the search status.
                string request2 = requestText.Trim();
                var peers = ListModule.Filter<ForwardPage.ForwardToPeer>(new ForwardPage.PeerTitleMatcher(request2), model.peers);
                return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, model.participantCount, model.message, request2, model.userStatuses, model.peers, peers, model.searchFocused, Messenger.Models.ChatsInfoPage.SearchStatus.NewSearching(request2), model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
            }
            else
            {
                // A blank query keeps the raw text (for example "   ") as the pattern but resets
                // the visible list to every peer.
                return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, model.participantCount, model.message, requestText, model.userStatuses, model.peers, model.peers, model.searchFocused, Messenger.Models.ChatsInfoPage.SearchStatus.NewSearching(requestText), model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// Curried as message then model. Each branch returns the next model, a command list and a
        /// navigation action. Branches that touch the model's dictionaries, set or focus cell
        /// change them in place and return the same model instance.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Tuple<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage> update(ForwardPage.Message msg, ForwardPage.Model model)
        {
            switch (msg.Tag)
            {
                case ForwardPage.Message.Tags.Init:
                {
                    // `Init` records the messages to forward and the optional completion callback,
                    // and starts an empty peer selection.
                    ForwardPage.Message.Init inputMatch = (ForwardPage.Message.Init)msg;
                    FSharpList<DialogMessage> messages = inputMatch._messages;
                    FSharpOption<FSharpFunc<Unit, Unit>> doneFn = inputMatch._doneFn;
                    // The source peer is taken from the first message; `List.head` throws on an
                    // empty list, so `Init` must carry at least one message.
                    long fromPeer = ListModule.Head<DialogMessage>(messages).Peer;
                    ForwardPage.Model newModel = new ForwardPage.Model(
                        messages,
                        model.keyboardHeight,
                        model.inputWrapper,
                        fromPeer,
                        model.participantCount,
                        model.message,
                        model.searchPattern,
                        model.userStatuses,
                        model.peers,
                        model.peersToShow,
                        model.searchFocused,
                        model.searchStatus,
                        model.showAuthor,
                        doneFn,
                        model.messageFieldFocused2,
                        new HashSet<long>());
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(newModel, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                // Closing only asks navigation to dismiss the hover page; the model is left
                // untouched.
                case ForwardPage.Message.Tags.Close:
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.CloseHoverPage);

                case ForwardPage.Message.Tags.Return:
                {
                    // The margin reset and focus clearing run only on iOS; on other platforms
                    // `Return` changes nothing.
                    if (Runtime.isiOS)
                    {
                        // Runs the reset animation only when an input wrapper is present;
                        // `Iterate` does nothing for None.
                        OptionModule.Iterate<global::Xamarin.Forms.PancakeView.PancakeView>(new ForwardPage.ResetMarginAnimation(), model.inputWrapper.TryValue);
                        // Writes into the shared reference cell instead of building a new model,
                        // so anything holding this cell sees the field as unfocused.
                        model.messageFieldFocused2.contents = false;
                    }
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                // Stores the latest keyboard height reported by the keyboard stream subscription
                // from `init`.
                case ForwardPage.Message.Tags.UpdateKeyboardHeight:
                {
                    ForwardPage.Message.UpdateKeyboardHeight inputMatch = (ForwardPage.Message.UpdateKeyboardHeight)msg;
                    double height = inputMatch.item;
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, height, model.inputWrapper, model.forwardedFromPeer, model.participantCount, model.message, model.searchPattern, model.userStatuses, model.peers, model.peersToShow, model.searchFocused, model.searchStatus, model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                case ForwardPage.Message.Tags.UpdateSearchStatus:
                {
                    ForwardPage.Message.UpdateSearchStatus inputMatch = (ForwardPage.Message.UpdateSearchStatus)msg;
                    Messenger.Models.ChatsInfoPage.SearchStatus status = inputMatch._status;
                    // Turning search off clears the pattern and restores the full peer list as the
                    // visible list.
                    if (status.IsDisabled)
                        return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, model.participantCount, model.message, string.Empty, model.userStatuses, model.peers, model.peers, model.searchFocused, Messenger.Models.ChatsInfoPage.SearchStatus.Disabled, model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                    else
                        return HandleSearchStatus(model, status, null);
                }

                case ForwardPage.Message.Tags.CheckParticipants:
                    return HandleCheckParticipants(msg, model, null);

                // Writes each (peer id, count) pair into the existing dictionary, overwriting
                // earlier values. Because the dictionary is shared, later `CheckParticipants`
                // passes skip these ids.
                case ForwardPage.Message.Tags.UpdateParticipants:
                {
                    ForwardPage.Message.UpdateParticipants inputMatch = (ForwardPage.Message.UpdateParticipants)msg;
                    Tuple<long, int>[] participants = inputMatch.item;
                    int n = 0;
                    while (n < participants.Length)
                    {
                        Tuple<long, int> kvp = participants[n];
                        model.participantCount[kvp.Item1] = kvp.Item2;
                        n = n + 1;
                    }
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                // Merges status updates into the shared status dictionary by user id; entries
                // absent from the update keep their old status.
                case ForwardPage.Message.Tags.UpdateUserStatus:
                {
                    ForwardPage.Message.UpdateUserStatus inputMatch = (ForwardPage.Message.UpdateUserStatus)msg;
                    Tuple<int, UserStatus>[] updatedStatuses = inputMatch.item;
                    int n = 0;
                    while (n < updatedStatuses.Length)
                    {
                        Tuple<int, UserStatus> kvp = updatedStatuses[n];
                        model.userStatuses[kvp.Item1] = kvp.Item2;
                        n = n + 1;
                    }
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                // Keeps the typed accompanying text in the model; it is not sent until `Forward`.
                case ForwardPage.Message.Tags.Draft:
                {
                    ForwardPage.Message.Draft inputMatch = (ForwardPage.Message.Draft)msg;
                    string text = inputMatch._text;
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, model.participantCount, text, model.searchPattern, model.userStatuses, model.peers, model.peersToShow, model.searchFocused, model.searchStatus, model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                case ForwardPage.Message.Tags.Forward:
                {
                    // The forwarding work is started directly with no cancellation token instead
                    // of being returned as a command. It therefore keeps running after the page
                    // closes, using the model as it is at this moment.
                    FSharpAsync<Unit> forwardCmd = CreateDelayedAsync(model, null);
                    FSharpAsync.Start(forwardCmd, FSharpOption<CancellationToken>.None);
                    // The completion callback runs only when one was supplied with `Init`. It is
                    // called right after the work is started, not after it finishes.
                    OptionModule.Iterate<FSharpFunc<Unit, Unit>>(new ForwardPage.InvokeDoneCallback(), model.doneFn);
                    // Queues `Return`, so iOS resets the input margin and focus, and closes the
                    // hover page in the same step.
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, Fabulous.Cmd.ofMsg<ForwardPage.Message>(ForwardPage.Message.Return), NavigationMessage.CloseHoverPage);
                }

                case ForwardPage.Message.Tags.UpdateSelection:
                {
                    ForwardPage.Message.UpdateSelection inputMatch = (ForwardPage.Message.UpdateSelection)msg;
                    long peer = inputMatch._peer;
                    // Selection is a toggle: a peer already in the set is removed, otherwise it is
                    // added. Repeated taps alternate the state.
                    if (model.selectedPeers.Contains(peer))
                    {
                        model.selectedPeers.Remove(peer);
                    }
                    else
                    {
                        model.selectedPeers.Add(peer);
                    }
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                // Rebuilds `peers` whenever stored peer data changes, first asking the avatar
                // manager to load avatars for the changed peers. `peersToShow` is left as it was,
                // so an active filter's visible list is not recomputed here.
                case ForwardPage.Message.Tags.PeersDataChanged:
                {
                    ForwardPage.Message.PeersDataChanged inputMatch = (ForwardPage.Message.PeersDataChanged)msg;
                    IEnumerable<Messenger.Shared.Storage.Types.PeerData> peersData = inputMatch.item;
                    AvatarManager.loadAvatarsForPeersDataIfRequired(peersData, Client.current);
                    // Builds a map from peer id to peer data; if the same id appears twice,
                    // `Map.ofSeq` keeps the later entry.
                    var dict = MapModule.OfSeq<long, Messenger.Shared.Storage.Types.PeerData>(SeqModule.Map<Messenger.Shared.Storage.Types.PeerData, Tuple<long, Messenger.Shared.Storage.Types.PeerData>>(new ForwardPage.PeerIdPairMapper(), peersData));
                    var peers = SeqModule.ToList<ForwardPage.ForwardToPeer>(new ForwardPage.ForwardPeerEnumerable(model, dict, null, null, 0, null));
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, model.participantCount, model.message, model.searchPattern, model.userStatuses, peers, model.peersToShow, model.searchFocused, model.searchStatus, model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
                }

                // Replaces the participant-count dictionary, the status dictionary and both peer
                // lists with the loaded values. It then dispatches `CheckParticipants` for the
                // peers chosen by `MissingParticipantFilter`.
                case ForwardPage.Message.Tags.LoadPeers:
                {
                    ForwardPage.Message.LoadPeers inputMatch = (ForwardPage.Message.LoadPeers)msg;
                    Dictionary<int, UserStatus> statuses = inputMatch.item2;
                    FSharpList<ForwardPage.ForwardToPeer> peers = inputMatch.item1;
                    Dictionary<long, int> participantsCounts = inputMatch._participantCount;
                    FSharpList<ForwardPage.ForwardToPeer> participantsRequests = ListModule.Choose<ForwardPage.ForwardToPeer, ForwardPage.ForwardToPeer>(new ForwardPage.MissingParticipantFilter(), peers);
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, participantsCounts, model.message, model.searchPattern, statuses, peers, peers, model.searchFocused, model.searchStatus, model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), Fabulous.Cmd.ofMsg<ForwardPage.Message>(ForwardPage.Message.NewCheckParticipants(participantsRequests)), NavigationMessage.NoOp);
                }

                // Every message tag not handled above lands here and flips `showAuthor`, leaving
                // all other fields unchanged.
                default:
                    return Tuple.Create<ForwardPage.Model, FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>, NavigationMessage>(new ForwardPage.Model(model.messagesToForward, model.keyboardHeight, model.inputWrapper, model.forwardedFromPeer, model.participantCount, model.message, model.searchPattern, model.userStatuses, model.peers, model.peersToShow, model.searchFocused, model.searchStatus, !model.showAuthor, model.doneFn, model.messageFieldFocused2, model.selectedPeers), FSharpList<FSharpFunc<FSharpFunc<ForwardPage.Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
            }
        }
    }
}
