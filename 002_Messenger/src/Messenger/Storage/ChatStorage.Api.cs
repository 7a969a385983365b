/*
 * Builds the chat page's model from storage and turns stored dialog messages into page rows. The
 * async entry points are wrapped in Delay, so nothing reads storage until the returned workflow
 * runs. Opening a page picks an InitLoadingInfo, either from the read inbox or from the last
 * focused message. loadMessagesInternal yields a stored load and a server load of rows.
 * getSendersIdsToLoad finds the peers the model lacks, and processSenders writes them into
 * model.peersData. ApplyLoadedMedia writes the scroll state back onto the same mutable model. The
 * small FSharpFunc classes are the closures these workflows hand to the F# async builder.
 */
namespace Messenger.Storage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;
    using ChatMessage = Messenger.Models.ChatPage.ChatMessage;
    using ChatMessageList = Messenger.Models.ChatPage.ChatMessageList;
    using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
    using MtProtoClient = MtProto.Client.Client.MtProtoClient;
    using Direction = Messenger.Shared.SystemTypes.Direction;
    using FastListScrollState = Messenger.Xamarin.FastList.FastListScrollState;
    using MediaUpdates = System.Collections.Generic.List<System.Tuple<string, Messenger.Models.Media.MediaFileUpdateField>>;
    using Model = Messenger.Models.ChatPage.Model;
    using PeerData = Messenger.Shared.Storage.Types.PeerData;
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;

    /// <summary>
    /// The chat page's model from storage: its peer info and data, then its first page of messages.
    /// </summary>
    public static partial class ChatStorage
    {
        /// <summary>
        /// Log tag for this class's messages; ProfiledMediaLoad writes its trace line under it.
        /// </summary>
        internal const string Tag = "Messenger/ChatStorage";

        /// <summary>
        /// Two Delay layers: the inner computation is only built when the outer one starts, and
        /// LoggedModelCreation receives it as a not-yet-started async.
        /// </summary>
        public static FSharpAsync<Model> createModelAsync(PeerInfo peerInfo, PeerData peerData) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoggedModelCreation(
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CreateModelComputation(peerInfo, peerData))));

        /// <summary>
        /// Delay invokes ModelFromPeerIdWorkflow anew each time the returned async is started, so
        /// nothing happens for peerId until then.
        /// </summary>
        public static FSharpAsync<Model> createModelFromPeerIdAsync(long peerId) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ModelFromPeerIdWorkflow(peerId));

        /// <summary>Chat page rows from stored messages: their replies and senders are read first.</summary>
        public static FSharpAsync<IEnumerable<ChatMessage>> dialogMessagesToChatMessages(Model model, FSharpOption<MtProtoClient> client, IEnumerable<DialogMessage> messages) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ChatMessagesBuilder(model, client, messages));

        /// <summary>The peers the messages name (senders, users of actions) that the page has no data for, and the user (the sender of the rows sent from the page).</summary>
        internal static FSharpSet<long> getSendersIdsToLoad(Model model, IEnumerable<DialogMessage> messages) =>
            SetModule.OfSeq(new ReplyIdSequence(model, messages, null, null, null, null, null, null, null, 0, 0L).Append((long)(uint)Messenger.Shared.Config.Current.SelfId | Messenger.Shared.SystemTypes.Peer.UserFlag).Where(id => !model.peersData.ContainsKey(id)));

        /// <summary>
        /// Stores each peer under its Id, overwriting any entry already there; if the list holds
        /// the same Id twice, the later one wins, and an empty list changes nothing.
        /// </summary>
        internal static void processSenders(Model model, FSharpList<Messenger.Shared.Storage.Types.PeerData> peersData)
        {
            foreach (Messenger.Shared.Storage.Types.PeerData peer in peersData)
                model.peersData[peer.Id] = peer;
        }

        /// <summary>The peer ids a page of messages names: each sender, and the users an action adds or removes.</summary>
        internal sealed partial class ReplyIdSequence
        {
            public Model model;
            public IEnumerable<DialogMessage> messages;
            public IEnumerator<DialogMessage> @enum;
            public MessageService service;
            public object item5;
            public object item6;
            public IEnumerator<long> enum0;
            public IEnumerator<long> enum1;
            public IEnumerator<int> enum2;
            /// <summary>
            /// State 0 means not started and 2 means handing out the collected ids;
            /// getSendersIdsToLoad starts it at 0.
            /// </summary>
            public int State;
            /// <summary>
            /// Holds the id just produced; GenerateNext sets it before returning 1.
            /// </summary>
            public long current;

            public ReplyIdSequence(Model model, IEnumerable<DialogMessage> messages, IEnumerator<DialogMessage> @enum, MessageService service, object item5, object item6,
                IEnumerator<long> enum0, IEnumerator<long> enum1, IEnumerator<int> enum2, int state, long current)
            {
                this.model = model;
                this.messages = messages;
                this.@enum = @enum;
                this.service = service;
                this.item5 = item5;
                this.item6 = item6;
                this.enum0 = enum0;
                this.enum1 = enum1;
                this.enum2 = enum2;
                this.State = state;
                this.current = current;
            }

            /// <summary>
            /// Ids go through uint before the OR so a negative int is not sign-extended: -1 becomes
            /// 0xFFFFFFFF, not 64 set bits, and the high half holds only what UserFlag sets. A
            /// message yields its sender if it has one, then every added user for an add-user
            /// action or the removed user for a delete-user action; any other message yields only
            /// the sender.
            /// </summary>
            static IEnumerable<long> PeersOf(DialogMessage message)
            {
                const long userFlag = Messenger.Shared.SystemTypes.Peer.UserFlag;
                if (message.FromId != null)
                    yield return (long)(uint)message.FromId.Value | userFlag;
                if (message.Message is Message.MessageService s)
                {
                    if (s.Item.Action is MessageAction.MessageActionChatAddUser add)
                        foreach (int user in add.Item.Users)
                            yield return (long)(uint)user | userFlag;
                    else if (s.Item.Action is MessageAction.MessageActionChatDeleteUser delete)
                        yield return (long)(uint)delete.Item.UserId | userFlag;
                }
            }

            public override int GenerateNext(ref IEnumerable<long> next)
            {
                // On the first call every message's peer ids are collected into a list at once;
                // duplicates stay here and are dropped later by SetModule.OfSeq.
                if (State == 0)
                {
                    enum0 = messages.SelectMany(PeersOf).ToList().GetEnumerator();
                    State = 2;
                }
                // Returns 1 with current set while ids remain; once the list is exhausted, or when
                // there were no messages at all, Close runs and 0 ends the sequence.
                if (State == 2 && enum0.MoveNext())
                {
                    current = enum0.Current;
                    return 1;
                }
                Close();
                return 0;
            }
        }

        internal sealed partial class ServerBindClosure
        {
            /// <summary>
            /// Runs the server async in the caller's activation and hands its result to binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, server, binder);
        }

        /// <summary>Where the page opens: the message to show (focus) and the page of history read around it.</summary>
        internal sealed class InitLoadingInfo
        {
            /// <summary>
            /// The message the list is positioned on when the page opens.
            /// </summary>
            public readonly long focusMessageId;
            public readonly long beginningMessageId;
            /// <summary>
            /// The direction in which to read from beginningMessageId.
            /// </summary>
            public readonly Direction queryParameters;

            internal InitLoadingInfo(long focusMessageId, long beginningMessageId, Direction queryParameters)
            {
                this.focusMessageId = focusMessageId;
                this.beginningMessageId = beginningMessageId;
                this.queryParameters = queryParameters;
            }
        }

        /// <summary>Unread messages: the page opens at the first unread one and reads forward from it.</summary>
        internal static InitLoadingInfo GetInitLoadingInfoFromReadInbox(Lazy<FSharpOption<long>> readInbox, int readInboxId) =>
            new InitLoadingInfo(readInboxId, readInboxId, Direction.Forward);

        /// <summary>
        /// Gives the same result as GetInitLoadingInfoFromReadInbox: with readInboxId 42, both give
        /// focus 42, beginning 42 and Forward, whatever readInbox holds.
        /// </summary>
        internal static InitLoadingInfo GetInitLoadingInfoFromReadInboxAlt(Lazy<FSharpOption<long>> readInbox, int readInboxId) =>
            GetInitLoadingInfoFromReadInbox(readInbox, readInboxId);

        /// <summary>Otherwise at the message last looked at, else at the newest, reading back from it.</summary>
        internal static InitLoadingInfo GetInitLoadingInfo(Model model, Messenger.Shared.Storage.Types.PeerInfo peer, Lazy<FSharpOption<long>> readInbox, Unit unitVar)
        {
            // Focus falls back from the last focused message to the last message and then to
            // long.MaxValue, while the beginning skips the focused one. Example:
            // LastFocusedMessageId 80 and LastMessageId 120 give focus 80 and beginning 120; if
            // both are null, each becomes long.MaxValue.
            long focus = peer.LastFocusedMessageId != null ? peer.LastFocusedMessageId.Value : peer.LastMessageId != null ? peer.LastMessageId.Value : long.MaxValue;
            return new InitLoadingInfo(focus, peer.LastMessageId != null ? peer.LastMessageId.Value : long.MaxValue, Direction.Backward);
        }

        /// <summary>
        /// Passes everything unchanged to GetInitLoadingInfo.
        /// </summary>
        internal static InitLoadingInfo GetInitLoadingInfoAlt(Model model, Messenger.Shared.Storage.Types.PeerInfo peer, Lazy<FSharpOption<long>> readInbox, Unit unitVar) =>
            GetInitLoadingInfo(model, peer, readInbox, unitVar);

        /// <summary>(stored page, server page) of the history from beginningMessageId, as chat page rows.</summary>
        internal static Tuple<FSharpAsync<IEnumerable<ChatMessage>>, FSharpAsync<IEnumerable<ChatMessage>>> loadMessagesInternal(Model model, long beginningMessageId, int loadSize, Direction direction, bool eager)
        {
            // The client is always Some here, taken from the current shared client at the moment
            // of this call rather than when the loads run.
            FSharpOption<MtProtoClient> client = FSharpOption<MtProtoClient>.Some(Messenger.Shared.Client.current);
            // Neither load starts here; both stay unstarted asyncs until the caller runs them.
            Tuple<FSharpAsync<FSharpList<DialogMessage>>, FSharpAsync<FSharpList<DialogMessage>>> loads = MessageStorage.loadMessagesAsync(model.peerInfo, beginningMessageId, loadSize, direction, client);
            // A single converter serves both loads, so stored and server pages become rows the
            // same way, with the same model and client.
            FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<IEnumerable<ChatMessage>>> toRows = FuncConvert.FromFunc((FSharpList<DialogMessage> messages) => dialogMessagesToChatMessages(model, client, messages));
            return Tuple.Create(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(loads.Item1, toRows), ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(loads.Item2, toRows));
        }

        internal sealed class ReadInboxThunk : FSharpFunc<Unit, FSharpOption<long>>
        {
            readonly Model model;
            internal ReadInboxThunk(Model model) { this.model = model; }
            /// <summary>
            /// A null ReadInbox maps to None, which is F#'s null option; any other value is
            /// wrapped, so 57 gives Some 57. It reads model.peerInfo on each call, so a later
            /// change to the model is seen.
            /// </summary>
            public override FSharpOption<long> Invoke(Unit _) => model.peerInfo.ReadInbox == null ? null : FSharpOption<long>.Some(model.peerInfo.ReadInbox.Value);
        }

        internal sealed class ModelReadInboxThunk : FSharpFunc<Unit, FSharpOption<long>>
        {
            readonly Model model;
            internal ModelReadInboxThunk(Model model) { this.model = model; }
            /// <summary>
            /// Builds a fresh ReadInboxThunk on each call and forwards to it, so the result is
            /// identical.
            /// </summary>
            public override FSharpOption<long> Invoke(Unit _) => new ReadInboxThunk(model).Invoke(null);
        }

        internal sealed class IgnoreParticipantsChange : FSharpFunc<Messenger.Shared.SystemTypes.CommunicationParticipant, int>
        {
            /// <summary>
            /// Maps a participant to its Id alone.
            /// </summary>
            public override int Invoke(Messenger.Shared.SystemTypes.CommunicationParticipant participant) => participant.Id;
        }

        internal sealed partial class ModelRestoreBinder
        {
            public ChatMessageList messageList;
            public Model model;
            internal ModelRestoreBinder(ChatMessageList messageList, Model model) { this.messageList = messageList; this.model = model; }
        }

        /// <summary>The focused message's row, at the top of the list.</summary>
        internal sealed class ScrollStateFromIndex : FSharpFunc<int, FastListScrollState>
        {
            readonly Model model;
            readonly InitLoadingInfo info;
            internal ScrollStateFromIndex(Model model, InitLoadingInfo info) { this.model = model; this.info = info; }
            /// <summary>
            /// Uses the index the caller found, the offset saved in peerInfo.LastFocusedOffset, and
            /// ScrollToPosition.Start, so that row is placed at the top at its saved offset.
            /// </summary>
            public override FastListScrollState Invoke(int index) => new FastListScrollState(index, model.peerInfo.LastFocusedOffset, global::Xamarin.Forms.ScrollToPosition.Start);
        }

        /// <summary>A list restored at its very first row can still be scrolled to the end by new messages.</summary>
        internal sealed class IsScrollableToEndSelector : FSharpFunc<FastListScrollState, bool>
        {
            /// <summary>
            /// True for index 0 or any negative index; 1 and above give false.
            /// </summary>
            public override bool Invoke(FastListScrollState state) => state.Index <= 0;
        }

        /// <summary>The restored page: its scroll position, once the media already on the device is known.</summary>
        internal sealed class ApplyLoadedMedia : FSharpFunc<MediaUpdates, FSharpAsync<Model>>
        {
            readonly Model model;
            readonly FSharpOption<FastListScrollState> scrollState;
            readonly bool isScrollableToEnd;

            internal ApplyLoadedMedia(Model model, FSharpOption<FastListScrollState> scrollState, bool isScrollableToEnd)
            {
                this.model = model;
                this.scrollState = scrollState;
                this.isScrollableToEnd = isScrollableToEnd;
            }

            public override FSharpAsync<Model> Invoke(MediaUpdates loadedMedia)
            {
                // Writes straight onto the model passed in and returns that same object, so every
                // holder of the model sees the restored scroll state and onTop.
                model.scrollStateToRestore = scrollState;
                model.onTop = isScrollableToEnd;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(model);
            }
        }

        internal sealed class BindLoadedMedia : FSharpFunc<AsyncActivation<Model>, AsyncReturn>
        {
            readonly FSharpAsync<MediaUpdates> computation;
            readonly FSharpFunc<MediaUpdates, FSharpAsync<Model>> binder;
            internal BindLoadedMedia(FSharpAsync<MediaUpdates> computation, FSharpFunc<MediaUpdates, FSharpAsync<Model>> binder) { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// Runs computation in the caller's activation, then continues with binder on its
            /// result.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Model> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>Rows that carry a photo or a document.</summary>
        internal sealed class IsMediaMessageSelector : FSharpFunc<ChatMessage, bool>
        {
            /// <summary>
            /// Only Common rows qualify; a row with no media, or with any other media kind, gives
            /// false.
            /// </summary>
            public override bool Invoke(ChatMessage message) =>
                message is ChatMessage.Common common && common.item.Raw.Media != null
                && (common.item.Raw.Media.Value is MessageMedia.MessageMediaPhoto || common.item.Raw.Media.Value is MessageMedia.MessageMediaDocument);
        }

        internal sealed class MediaMessageSelector : FSharpFunc<ChatMessage, Tuple<long, MessageMedia>>
        {
            /// <summary>
            /// Reads Media.Value without a check, so it must only see rows that
            /// IsMediaMessageSelector passed; getLoadedMediaAsync calls it only after isMedia
            /// returns true.
            /// </summary>
            public override Tuple<long, MessageMedia> Invoke(ChatMessage message) => Tuple.Create(message.Id, message.Raw.Media.Value);
        }

        /// <summary>The restored page reads which media are on the device; it shows no progress.</summary>
        internal sealed class IgnoreMediaProgress : FSharpFunc<Tuple<string, Messenger.Models.Media.MediaFileUpdateField>, Unit>
        {
            /// <summary>
            /// Returns unit and does nothing, so each found file is only collected into the result
            /// list.
            /// </summary>
            public override Unit Invoke(Tuple<string, Messenger.Models.Media.MediaFileUpdateField> progress) => null;
        }

        /// <summary>The media lookup, with its time in the trace log.</summary>
        internal sealed class ProfiledMediaLoad : FSharpFunc<Unit, FSharpAsync<MediaUpdates>>
        {
            readonly FSharpAsync<MediaUpdates> computation;
            internal ProfiledMediaLoad(FSharpAsync<MediaUpdates> computation) { this.computation = computation; }

            public override FSharpAsync<MediaUpdates> Invoke(Unit _)
            {
                // The watch starts when the delayed workflow is invoked, so the logged time covers
                // running computation up to its result.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation, FuncConvert.FromFunc((MediaUpdates media) =>
                {
                    // Trace-level line, with the elapsed whole milliseconds filled in for %i.
                    Log.kprintf<FSharpFunc<long, Unit>>(Tag, new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("Loaded media of the page in %i ms"), Log.LogType.Trace).Invoke(watch.ElapsedMilliseconds);
                    // The media list passes through unchanged.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(media);
                }));
            }
        }
    }
}
