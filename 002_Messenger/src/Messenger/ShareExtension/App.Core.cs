/*
 * Runs the share page as a model-view-update program. init starts in Selecting with empty state
 * and a request for peers; update turns each Message into a new immutable Model plus commands;
 * view renders the current model. Peers load in two steps: first the ids, ordered by last message
 * date, then their data, and any id that gets no data is dropped. Selecting and Searching carry
 * the same CommonModel, and withCommon rebuilds it inside whichever mode is current. Sending waits
 * for the shared content, then for each picked peer queues the texts and after them uploads and
 * queues each file. Both Sent and Close cancel the extension through the platform dependency.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using PeerData = Messenger.Shared.Storage.Types.PeerData;
using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
using PeerTitle = Messenger.Shared.Storage.Types.PeerTitle;
using FabView = Fabulous.XamarinForms.View;
using SearchStatus = Messenger.Models.ChatsInfoPage.SearchStatus;
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.ShareExtension.App.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;
using ShareContent = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Messenger.ShareText>, Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.ShareMimeType, Messenger.ShareFilePath>>>>;

namespace Messenger.ShareExtension
{
    /// <summary>
    /// The share page's program: the chats to pick (recent first), the picked ones, a comment, the
    /// search, and sending the shared text and files to every picked chat.
    /// </summary>
    public static partial class App
    {
        /// <summary>
        /// Prefix for the error logged when sending fails.
        /// </summary>
        internal const string Tag = "Messenger/ShareExtension/App";

        /// <summary>What Selecting and Searching share: peers (peerIds, recent first) with their data (peers) and the picked ones (selected).</summary>
        public sealed class CommonModel
        {
            internal readonly FSharpMap<long, PeerData> peers;
            internal readonly FSharpList<long> peerIds;
            internal readonly FSharpSet<long> selected;
            internal readonly string comment;
            /// <summary>
            /// The shared texts and optional files, which may still be loading when the page opens.
            /// send waits for this task, and PlaceholderText reads it only once it has completed
            /// without a fault.
            /// </summary>
            internal readonly Task<ShareContent> content;
            internal readonly bool applySafeArea;

            internal CommonModel(FSharpMap<long, PeerData> peers, FSharpList<long> peerIds, FSharpSet<long> selected, string comment, Task<ShareContent> content, bool applySafeArea)
            {
                this.peers = peers; this.peerIds = peerIds; this.selected = selected; this.comment = comment; this.content = content; this.applySafeArea = applySafeArea;
            }

            public FSharpList<long> PeerIds => peerIds;
            public FSharpSet<long> SelectedPeers => selected;
            public bool ApplySafeArea => applySafeArea;
            /// <summary>The shared text shown over the comment field, when there is one.</summary>
            public FSharpOption<string> PlaceholderText =>
                content.IsCompleted && !content.IsFaulted && !content.Result.Item1.IsEmpty ? FSharpOption<string>.Some(content.Result.Item1.Head.item) : null;

            /// <summary>
            /// A null argument means keep the current value, so With cannot set a field to null.
            /// content is always carried over. For example, With(comment: "hi") copies everything
            /// except the comment.
            /// </summary>
            internal CommonModel With(FSharpMap<long, PeerData> peers = null, FSharpList<long> peerIds = null, FSharpSet<long> selected = null, string comment = null, bool? applySafeArea = null) =>
                new CommonModel(peers ?? this.peers, peerIds ?? this.peerIds, selected ?? this.selected, comment ?? this.comment, content, applySafeArea ?? this.applySafeArea);

            /// <summary>
            /// Only peerIds and selected feed the hash, so two models that differ only in peers or
            /// comment can hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => peerIds.GetHashCode() ^ selected.GetHashCode();
            public bool Equals(CommonModel other, IEqualityComparer comp) => Equals(other);
        }

        /// <summary>
        /// Wraps the common state while the chats list is shown.
        /// </summary>
        public sealed class SelectingModel
        {
            internal readonly CommonModel common;
            internal SelectingModel(CommonModel common) { this.common = common; }
            public CommonModel Common => common;
            public int GetHashCode(IEqualityComparer comp) => common.GetHashCode(comp);
            public bool Equals(SelectingModel other, IEqualityComparer comp) => Equals(other);
        }

        /// <summary>A search being typed: its text and the matching peers (peerIds).</summary>
        public sealed class ActiveSearch
        {
            internal readonly string text;
            internal readonly FSharpList<long> peerIds;
            internal ActiveSearch(string text, FSharpList<long> ids) { this.text = text; peerIds = ids; }
        }

        /// <summary>The search page: the common state and the search, null before any text.</summary>
        public sealed class SearchModel
        {
            internal readonly CommonModel common;
            internal readonly ActiveSearch search;
            internal SearchModel(CommonModel common, ActiveSearch search) { this.common = common; this.search = search; }
            public int GetHashCode(IEqualityComparer comp) => common.GetHashCode(comp);
            public bool Equals(SearchModel other, IEqualityComparer comp) => Equals(other);
        }

        public partial class Model
        {
            /// <summary>
            /// _tag tells the cases apart. The cases without data are shared singletons, so
            /// Sending, Closed and ErrorSending each exist as a single instance.
            /// </summary>
            internal readonly int _tag;
            internal static readonly Model _unique_Sending = new Model(3);
            internal static readonly Model _unique_Closed = new Model(4);
            internal static readonly Model _unique_ErrorSending = new Model(5);
            internal Model(int tag) { _tag = tag; }
            public static Model Sending => _unique_Sending;
            public static Model Closed => _unique_Closed;
            /// <summary>
            /// Cases that carry data get a new instance on every call.
            /// </summary>
            public static Model NewSelecting(SelectingModel item) => new Selecting(item);
            public static Model NewSearching(SearchModel item) => new Searching(item);
        }

        public partial class Message
        {
            public int Tag => _tag;
            public static Message SearchFocused => _unique_SearchFocused;
            public static Message GoToSearch => _unique_GoToSearch;
            public static Message GoBack => _unique_GoBack;
            public static Message QueryPeers => _unique_QueryPeers;
            public static Message SafeAreaLoaded => _unique_SafeAreaLoaded;
            internal static Message sendButtonTapped => _unique_CheckAndSend;
            internal static Message closeExtensionTapped => _unique_Close;
            public static Message NewUpdateSearchStatus(SearchStatus item) => new UpdateSearchStatus(item);

            /// <summary>
            /// Each case passes its own fixed tag to the base constructor. update matches most
            /// cases by type, but a few only by raw Tag.
            /// </summary>
            public sealed class PeerTapped : Message { public readonly long item; internal PeerTapped(long item) : base(0) { this.item = item; } }
            public sealed class GetRecentPeerPage : Message { public readonly Messenger.Shared.Storage.PeerInfo.Db.PageNumber item; internal GetRecentPeerPage(Messenger.Shared.Storage.PeerInfo.Db.PageNumber item) : base(1) { this.item = item; } }
            /// <summary>
            /// Holds the stored peer infos. update orders them by LastMessageDate before keeping
            /// their ids.
            /// </summary>
            public sealed class PeersLoaded : Message { public readonly IEnumerable<PeerInfo> item; internal PeersLoaded(IEnumerable<PeerInfo> item) : base(2) { this.item = item; } }
            public sealed class LoadAvatars : Message { public readonly IEnumerable<long> item; internal LoadAvatars(IEnumerable<long> item) : base(3) { this.item = item; } }
            public sealed class PeersDataLoaded : Message { public readonly IEnumerable<PeerData> item; internal PeersDataLoaded(IEnumerable<PeerData> item) : base(4) { this.item = item; } }
            /// <summary>
            /// Carries the whole send job as an async. update runs it and answers with Sent or with
            /// an upload error.
            /// </summary>
            public sealed class Sending : Message { public readonly FSharpAsync<Unit> item; internal Sending(FSharpAsync<Unit> item) : base(10) { this.item = item; } }
            public sealed class CommentTextChanged : Message { public readonly string item; internal CommentTextChanged(string item) : base(13) { this.item = item; } }
            public sealed class UpdateSearchStatus : Message { public readonly SearchStatus item; internal UpdateSearchStatus(SearchStatus item) : base(14) { this.item = item; } }
        }

        /// <summary>Colours that follow the light or dark theme.</summary>
        internal static class Theme
        {
            /// <summary>
            /// If there is no current Application, the theme counts as light.
            /// </summary>
            static bool dark => Application.Current?.RequestedTheme == OSAppTheme.Dark;
            internal static Color themedWhiteOrBlackColor => dark ? Color.Black : Color.White;
            internal static Color themedBlackOrWhiteColor => dark ? Color.White : Color.Black;
            internal static Color themedWhiteOrTransparentColor => dark ? Color.Transparent : Color.White;
        }

        /// <summary>Attached-property updater that applies nothing.</summary>
        internal sealed class ScalarAttacher<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// Ignores all its arguments and returns unit, for elements that set no attached
            /// properties.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
        }

        /// <summary>Wraps a view in a ContentView with the padding and background colour.</summary>
        internal sealed class PaddedColorDecorator : FSharpFunc<ViewElement, ViewElement>
        {
            readonly Thickness thickness;
            readonly Color color;
            internal PaddedColorDecorator(Thickness thickness, Color color) { this.thickness = thickness; this.color = color; }
            /// <summary>
            /// Each call wraps the given view in a new ContentView with this decorator's padding
            /// and colour.
            /// </summary>
            public override ViewElement Invoke(ViewElement content) => FabView.ContentView(content: content, padding: thickness, backgroundColor: color);
        }

        /// <summary>
        /// The empty command list, returned when nothing more should run after an update.
        /// </summary>
        static Cmds none => FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty;

        /// <summary>
        /// Runs the async and dispatches the Message it yields back into update.
        /// </summary>
        static Cmds ofAsync(FSharpAsync<Message> work) => Cmd.ofAsyncMsg(work);

        /// <summary>
        /// Chains two asyncs: next receives the result of first. Every load and send step here is
        /// built with it.
        /// </summary>
        static FSharpAsync<T> Then<S, T>(FSharpAsync<S> first, Func<S, FSharpAsync<T>> next) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(first, FuncConvert.FromFunc(next));

        /// <summary>Starts on the chats list (all stored peers, most recent message first) with nothing picked.</summary>
        public static Tuple<Model, Cmds> init<a>(Task<ShareContent> mimeAndFilePath, a input)
        {
            // Starts with no peers, no ids, no selection, an empty comment and safe area off. The
            // content is the task handed in by the caller, so loading can go on while peers load.
            var common = new CommonModel(MapModule.Empty<long, PeerData>(), FSharpList<long>.Empty, SetModule.Empty<long>(), "", mimeAndFilePath, false);
            // The page-0 request is dispatched at once. update ignores the page number and loads
            // every stored peer.
            return Tuple.Create(Model.NewSelecting(new SelectingModel(common)),
                Cmd.ofMsg(Message.NewGetRecentPeerPage(new Messenger.Shared.Storage.PeerInfo.Db.PageNumber(0))));
        }

        /// <summary>
        /// Null when the model has no common state. Every case below that is guarded by common !=
        /// null then falls to default and leaves the model unchanged.
        /// </summary>
        static CommonModel commonOf(Model model) => ModelModule.tryGetCommonModel(model)?.Value;

        /// <summary>
        /// Keeps the current mode: a Searching model keeps its search, and any other model becomes
        /// Selecting.
        /// </summary>
        static Model withCommon(Model model, CommonModel common) =>
            model is Model.Searching s ? Model.NewSearching(new SearchModel(common, s.item.search)) : Model.NewSelecting(new SelectingModel(common));

        /// <summary>
        /// A user's title is the first and last name joined and trimmed, so FirstName "X" with an
        /// empty LastName gives "X". A chat uses its own title. Null data, or any other title kind,
        /// gives an empty string.
        /// </summary>
        static string title(PeerData data) => data?.Title switch
        {
            PeerTitle.User u => (u.FirstName + " " + u.LastName).Trim(),
            PeerTitle.Chat c => c.Item,
            _ => "",
        };

        public static Tuple<Model, Cmds> update(Message msg, Model model)
        {
            // Read once per message, because several cases rebuild the model from it.
            var common = commonOf(model);
            switch (msg)
            {
                // The page number is not read here. All stored peers are loaded and come back as
                // PeersLoaded.
                case Message.GetRecentPeerPage _:
                    return Tuple.Create(model, ofAsync(Then(Messenger.Shared.Storage.PeerInfo.Db.loadAllAsync(), infos =>
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.NewPeersLoaded(infos)))));
                case Message.PeersLoaded loaded when common != null:
                    // Most recent first. For example, ids 1, 2 and 3 with dates 5, 9 and 7 give
                    // the list [2; 3; 1].
                    var ids = ListModule.OfSeq(loaded.item.OrderByDescending(p => p.LastMessageDate).Select(p => p.Id));
                    // The new id list is stored before any data arrives. LoadAvatars then fetches
                    // data for exactly those ids.
                    return Tuple.Create(withCommon(model, common.With(peerIds: ids)), Cmd.ofMsg(Message.NewLoadAvatars(ids)));
                case Message.LoadAvatars load:
                    return Tuple.Create(model, ofAsync(Then(Messenger.Shared.Storage.PeerData.getAsync(load.item), data =>
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.NewPeersDataLoaded(data)))));
                case Message.PeersDataLoaded data when common != null:
                    // Folds the arriving data into the existing map. An id that is already there
                    // has its entry replaced.
                    var peers = data.item.Aggregate(common.peers, (map, p) => map.Add(p.Id, p));
                    // Ids that still have no entry in the map are removed from peerIds, so the
                    // list keeps only peers with data.
                    return Tuple.Create(withCommon(model, common.With(peers: peers, peerIds: ListModule.Filter(FuncConvert.FromFunc<long, bool>(peers.ContainsKey), common.peerIds))), none);
                case Message.PeerTapped tapped when common != null:
                    // Toggles membership: tapping a picked peer unpicks it, and tapping any other
                    // peer picks it.
                    var selected = common.selected.Contains(tapped.item) ? common.selected.Remove(tapped.item) : common.selected.Add(tapped.item);
                    return Tuple.Create(withCommon(model, common.With(selected: selected)), none);
                case Message.CommentTextChanged text when common != null:
                    // A null text from the entry becomes an empty comment.
                    return Tuple.Create(withCommon(model, common.With(comment: text.item ?? "")), none);
                case Message.UpdateSearchStatus status when common != null:
                    // A disabled search goes back to the chats list and keeps the picks and the
                    // comment.
                    if (status.item.IsDisabled)
                        return Tuple.Create(Model.NewSelecting(new SelectingModel(common)), none);
                    // Any status that is neither Disabled nor Searching, or a null search text,
                    // gives an empty query.
                    var query = status.item is SearchStatus.Searching searching ? searching.item ?? "" : "";
                    // Matches peers whose title contains the query, ignoring case. For example,
                    // "ab" matches "Lab" and "ABC". Order follows peerIds.
                    var found = ListModule.Filter(FuncConvert.FromFunc<long, bool>(id =>
                        title(common.peers.TryFind(id)?.Value).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0), common.peerIds);
                    // An empty query stays on the search page but with no active search, so view
                    // lists every peer.
                    return Tuple.Create(Model.NewSearching(new SearchModel(common, string.IsNullOrEmpty(query) ? null : new ActiveSearch(query, found))), none);
                // Matched only by raw tag: tag 15 opens search with no text, tag 16 returns to the
                // list, and tag 20 turns on safe-area padding.
                case Message m when m.Tag == 15 && common != null:
                    return Tuple.Create(Model.NewSearching(new SearchModel(common, null)), none);
                case Message m when m.Tag == 16 && common != null:
                    return Tuple.Create(Model.NewSelecting(new SelectingModel(common)), none);
                case Message m when m.Tag == 20 && common != null:
                    return Tuple.Create(withCommon(model, common.With(applySafeArea: true)), none);
                // Sending starts only when at least one peer is picked. With none, the message
                // falls to default and nothing changes.
                case Message m when (m.IsCheckAndSend || m.IsSend) && common != null && !common.selected.IsEmpty:
                    // send builds the job here, but the job runs only when the Sending message
                    // that carries it is handled.
                    return Tuple.Create(Model.Sending, Cmd.ofMsg(Message.NewSending(send(common))));
                case Message.Sending sending:
                    // TryWith catches any exception from the job, including a failed upload, logs
                    // it and answers ErrorOccuredWhileUploading. A job that finishes answers Sent.
                    return Tuple.Create(model, ofAsync(ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith(
                        Then(sending.item, _ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.Sent)),
                        FuncConvert.FromFunc((Exception e) =>
                        {
                            global::Log.error(Tag).Invoke("Sharing failed: " + e);
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.ErrorOccuredWhileUploading);
                        }))));
                case Message m when m.IsErrorOccuredWhileUploading:
                    // ErrorSending is the state view shows as a send error.
                    return Tuple.Create(Model.ErrorSending, none);
                case Message m when m.IsSent || m.IsClose:
                    // The extension is cancelled before the model switches to Closed.
                    close();
                    return Tuple.Create(Model.Closed, none);
                default:
                    return Tuple.Create(model, none);
            }
        }

        static void close()
        {
            // If no ICancelShare is registered, nothing happens. Otherwise the stored factory is
            // invoked with unit and its dependency is told to cancel.
            if (Messenger.Platform.Dependency.Container.deps.TryGetValue(typeof(Messenger.Platform.ICancelShare), out var dep))
                ((FSharpFunc<Unit, Messenger.Platform.Dependency.IDependency<Messenger.Platform.ICancelShare>>)dep).Invoke(null).Dependency.Cancel();
        }

        /// <summary>
        /// To every picked peer: the comment and the shared texts as text messages, then each shared
        /// file as a document, through the message queue.
        /// </summary>
        static FSharpAsync<Unit> send(CommonModel common) =>
            Then(FSharpAsync.AwaitTask(common.content), content =>
            {
                // The comment goes first, then the shared texts, and blank entries are dropped.
                // For example, comment "" with texts "a" and " " sends only "a".
                var texts = content.Item1.Select(t => t.item).Prepend(common.comment).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
                // None entries (null) are skipped. For every other entry, the path in the pair's
                // second item is kept.
                var files = content.Item2.Where(f => f != null).Select(f => f.Value.Item2.item).ToList();
                var client = Messenger.Shared.Client.current;
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Peers are handled one after another. For each peer, every text is queued, in
                // order, before any file.
                return builder.For(common.selected.ToList(), FuncConvert.FromFunc((long peerId) =>
                    Then(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), inputPeer =>
                        builder.Combine(
                            builder.For(texts, FuncConvert.FromFunc((string text) =>
                                Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMessage(
                                    new MtProto.Api.Scheme.Params.Messages_SendMessage(false, false, false, true, inputPeer, null, text,
                                        BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0), null, null, null)), client))),
                            builder.Delay(FuncConvert.FromFunc((Unit _) => builder.For(files, FuncConvert.FromFunc((string path) =>
                                sendFile(peerId, inputPeer, path, client)))))))));
            });

        /// <summary>Uploads the file as a document and sends it to the peer through the message queue; a failed upload fails the sending.</summary>
        static FSharpAsync<Unit> sendFile(long peerId, MtProto.Api.Scheme.Common.InputPeer inputPeer, string path, Messenger.Shared.Client.MessengerClient client) =>
            Then(Messenger.Shared.ApiExtensions.MediaApi.Document.uploadDocument(peerId, System.IO.Path.GetFileName(path), path, client), outcome =>
            {
                // Throwing here stops the remaining files and peers; the exception reaches the
                // TryWith in update.
                if (outcome.IsError)
                    throw new InvalidOperationException("Upload of " + path + " failed: " + outcome.ErrorValue);
                // The uploaded document's id, access hash and file reference form the
                // InputDocument that is sent as media.
                var document = outcome.ResultValue.Document;
                var media = MtProto.Api.Scheme.Common.InputMedia.NewInputMediaDocument(new MtProto.Api.Scheme.Common.InputMediaDocument(
                    MtProto.Api.Scheme.Common.InputDocument.NewInputDocumentEntry(new MtProto.Api.Scheme.Common.InputDocumentEntry(document.Id, document.AccessHash, document.FileReference))));
                // Queued with an empty caption. A random 64-bit value made from 8 random bytes is
                // passed, just as for text messages.
                return Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(
                    new MtProto.Api.Scheme.Params.Messages_SendMedia(false, false, true, inputPeer, null, media, "",
                        BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0), null, null, null)), client);
            });

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            var common = commonOf(model);
            // With no common state, only a status label is shown: the error text after
            // ErrorSending, and the progress text otherwise.
            if (common == null)
                return FabView.Label(text: model.IsErrorSending ? global::Localization.Resources.SharePage_Send + ": error" : global::Localization.Resources.SharePage_Send + "...");
            // Selecting uses the grid page. From here on, the model is the search page.
            if (model is Model.Selecting)
                return BuildSharePage(model, dispatch, null);
            var search = (model as Model.Searching)?.item;
            // With no active search every peer is shown; otherwise only the matches are.
            var shown = search == null ? common.peerIds : search.search == null ? common.peerIds : search.search.peerIds;
            var rows = new List<ViewElement>
            {
                FabView.Label(text: global::Localization.Resources.SharePage_ChooseChats),
                entry(search?.search?.text ?? "", global::Localization.Resources.ChatsInfoPage_Search,
                    (s, e) => dispatch.Invoke(Message.NewUpdateSearchStatus(string.IsNullOrEmpty(e.NewTextValue) ? SearchStatus.Disabled : SearchStatus.NewSearching(e.NewTextValue)))),
            };
            // At most 40 peers are drawn.
            foreach (var id in shown.Take(40))
            {
                var peerId = id;
                var text = (common.selected.Contains(id) ? "[x] " : "[ ] ") + title(common.peers.TryFind(id)?.Value);
                rows.Add(FabView.Label(text: text).WithGestureRecognizers(FabView.TapGestureRecognizer(() => dispatch.Invoke(Message.NewPeerTapped(peerId)))));
            }
            rows.Add(entry(common.comment, global::Localization.Resources.SharePage_SendComment, (s, e) => dispatch.Invoke(Message.NewCommentTextChanged(e.NewTextValue))));
            // The send view appears only when something is picked, and it is given the picked
            // count.
            if (!common.selected.IsEmpty)
                rows.Add(SharePageView(dispatch, common.selected.Count));
            // Cancel on this page dispatches GoBack rather than Close.
            rows.Add(FabView.Label(text: global::Localization.Resources.Common_Cancel).WithGestureRecognizers(FabView.TapGestureRecognizer(() => dispatch.Invoke(Message.GoBack))));
            return FabView.ScrollView(content: FabView.StackLayout(children: rows));
        }

        /// <summary>An Entry with its text, placeholder and text-changed handler.</summary>
        static ViewElement entry(string text, string placeholder, EventHandler<TextChangedEventArgs> changed)
        {
            // Three attributes follow, so the builder is sized for 3.
            var attribs = new AttributesBuilder(3);
            attribs.Add(ViewAttributes.TextAttribKey, text);
            attribs.Add(ViewAttributes.PlaceholderAttribKey, placeholder);
            attribs.Add(ViewAttributes.TextChangedAttribKey, changed);
            // The attached-property step does nothing, so these entries take no grid row or column
            // from their element.
            return ViewElement.Create<Entry>(FuncConvert.FromFunc((Unit _) => new Entry()),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> prev, ViewElement curr, Entry target) => ViewBuilders.UpdateEntry(prev, curr, target)),
                FuncConvert.FromAction((int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => { }), attribs);
        }
    }
}
