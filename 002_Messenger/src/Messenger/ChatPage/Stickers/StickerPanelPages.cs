/*
 * Builds the sticker panel under a chat in the Fabulous init/update/view style: a bottom bar of
 * page icons, the page for one set, and the recent, favourite and empty pages. Each page's init
 * returns its first commands plus its stream subscriptions. Subscribed media updates come back as
 * MediaUpdated messages, which update merges into a fresh copy of the files dictionary. The view
 * renders sticker tiles from that dictionary and shows an empty tile until a file arrives. A tap
 * in the bar records the chosen page in static state and then publishes the navigation that opens
 * it. Sending a sticker publishes it to the media and chat command streams and records it in the
 * static recent list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Xamarin.Forms;
using MessagesStickerSet = MtProto.Api.Scheme.Messages.StickerSet;
using CommonStickerSet = MtProto.Api.Scheme.Common.StickerSet;
using MediaUpdates = System.Collections.Generic.IEnumerable<System.Tuple<string, Messenger.Models.Media.MediaFileUpdateField>>;
using View = Fabulous.XamarinForms.View;

namespace Messenger.ChatPage.Stickers
{
    /// <summary>What the pages of the sticker panel under a chat share: media updates, downloads, sticker tiles.</summary>
    internal static class StickerPanelCommon
    {
        /// <summary>A copy of files with the updates applied (an unknown key starts from an empty MediaFile).</summary>
        internal static Dictionary<string, MediaFile> apply(Dictionary<string, MediaFile> files, MediaUpdates updates)
        {
            // The update works on a copy, so the dictionary held by the previous model stays as it
            // was and each model keeps its own snapshot.
            var result = new Dictionary<string, MediaFile>(files);
            // Updates apply in order, so several updates for one key stack up. For two updates on
            // key "k" that is not yet stored, the first starts from an empty MediaFile and the
            // second applies on top of that result.
            foreach (var u in updates)
                result[u.Item1] = (result.TryGetValue(u.Item1, out MediaFile f) ? f : new MediaFile(null, null, null, null)).updateField(u.Item2);
            return result;
        }

        /// <summary>
        /// Passing null for both options starts the F# workflow as a Task with default creation
        /// options and cancellation token, which lets the awaits inside the Task.Run bodies below
        /// wait on F# workflows.
        /// </summary>
        internal static Task<T> run<T>(FSharpAsync<T> a) => FSharpAsync.StartAsTask(a, null, null);

        /// <summary>A command that downloads the sticker files (those on the device are only published) into stream.</summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>> download<T>(IEnumerable<DocumentEntry> docs, EventStream<MediaUpdates> stream) =>
            FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>.Cons(FuncConvert.FromAction<FSharpFunc<T, Unit>>(_ =>
                FSharpAsync.Start(Storage.MediaStorage.downloadMedia(Storage.MediaStorage.MediaDownloadOptionsModule.stickers,
                    docs.Select(StickerPageCommon.documentEntryToMessageMedia).ToArray(), stream, Shared.Client.current), null)),
                FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>.Empty);

        /// <summary>One sticker of size; an empty tile of that size until its file is on the device.</summary>
        internal static ViewElement sticker(DocumentEntry doc, Dictionary<string, MediaFile> files, Size size, FSharpFunc<Unit, Unit> onTap)
        {
            // This is None when no media hash can be computed, when files is null, or when the
            // hash is not a key in files.
            FSharpOption<MediaFile> file = StickerPageCommon.getStickerMedia(doc, files);
            // The view stays None when the file is missing, and it can also come back None from
            // viewSticker itself.
            FSharpOption<ViewElement> view = file == null ? null : StickerPageCommon.viewSticker(doc, FSharpOption<FSharpFunc<Unit, Unit>>.Some(onTap), file.Value, size);
            // The placeholder has the sticker's size and its tap, so the grid does not shift when
            // the file arrives and the tile can be tapped before the download finishes.
            return view != null ? view.Value
                : View.ContentView(widthRequest: size.Width, heightRequest: size.Height, gestureRecognizers: new[] { View.TapGestureRecognizer(onTap) });
        }

        /// <summary>The tiles in rows of perRow.</summary>
        internal static ViewElement rows(IEnumerable<ViewElement> tiles, int perRow) =>
            View.StackLayout(padding: new Thickness(8), children: tiles.Select((v, i) => Tuple.Create(v, i)).GroupBy(x => x.Item2 / perRow)
                .Select(g => View.StackLayout(orientation: StackOrientation.Horizontal, children: g.Select(x => x.Item1).ToList())).ToList());

        /// <summary>
        /// A fixed-height, centred grey label that the empty pages use as their whole body.
        /// </summary>
        internal static ViewElement text(string t) =>
            View.Label(text: t, textColor: Color.FromHex("#3c3c43"), horizontalTextAlignment: TextAlignment.Center,
                verticalTextAlignment: TextAlignment.Center, margin: new Thickness(16), heightRequest: 200d);

        /// <summary>Sends the sticker to the chat shown (the chat page takes it from its command stream).</summary>
        internal static void send(DocumentEntry doc)
        {
            // The id, access hash and file reference identify a document the server already holds,
            // so the sticker is sent without uploading it again.
            InputMedia media = InputMedia.NewInputMediaDocument(new InputMediaDocument(InputDocument.NewInputDocumentEntry(new InputDocumentEntry(doc.Id, doc.AccessHash, doc.FileReference))));
            // The input media is paired with the document, so listeners on the upload stream
            // receive both.
            global::App.Layout.MediaStreams.MediaUploaded.Pub(Tuple.Create(media, doc));
            // The chat page takes SendSticker from its command stream and sends it to the open
            // chat.
            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewSendSticker(media, doc));
            // Recording the sticker after it is published moves it to the front of the recent
            // page.
            RecentStickersPage.add(doc);
        }
    }

    /// <summary>The bar under the sticker panel: favourites, recent, one icon per installed set and the store.</summary>
    public static partial class StickersNavigationPanel
    {
        /// <summary>
        /// A tagged value: Tag 0 is favourites, 1 is recent, 2 is a sticker set identified by
        /// setId. The first two always carry setId 0.
        /// </summary>
        public sealed class SelectedPage
        {
            public readonly int Tag;
            public readonly long setId;
            SelectedPage(int tag, long setId) { Tag = tag; this.setId = setId; }
            /// <summary>
            /// Favourite and Recent are single shared instances, but comparisons go through Is and
            /// never through reference equality.
            /// </summary>
            public static SelectedPage Favourite { get; } = new SelectedPage(0, 0L);
            public static SelectedPage Recent { get; } = new SelectedPage(1, 0L);
            /// <summary>
            /// Each call makes a new instance. Two pages for set 42 still match under Is because
            /// both Tag and setId are equal.
            /// </summary>
            public static SelectedPage NewStickerSet(long setId) => new SelectedPage(2, setId);
            /// <summary>
            /// A null argument never matches, so a null selection highlights no icon.
            /// </summary>
            public bool Is(SelectedPage other) => other != null && other.Tag == Tag && other.setId == setId;
        }

        /// <summary>previews: each installed set's id and first sticker; sets: the stored sets by id; installed: the sets in order.</summary>
        public sealed class Model
        {
            /// <summary>
            /// Pairs of set id and preview sticker, in the order of the installed list. Sets
            /// without a stored full set or without a preview are left out.
            /// </summary>
            public readonly Tuple<long, DocumentEntry>[] previews;
            /// <summary>
            /// The stored full sets by id. Select looks up the chosen set here, and an id that is
            /// not found opens the empty page.
            /// </summary>
            public readonly Dictionary<long, MessagesStickerSet> sets;
            /// <summary>
            /// The files are keyed by media hash and are filled only by MediaUpdated messages.
            /// </summary>
            public readonly Dictionary<string, MediaFile> files;
            public readonly FSharpList<CommonStickerSet> installed;
            public readonly SelectedPage selected;
            /// <summary>
            /// Both view references are carried unchanged through every model copy that with makes.
            /// </summary>
            public readonly ViewRef<ScrollView> scrollRef;
            public readonly ViewRef<StackLayout> stackRef;

            public Model(Tuple<long, DocumentEntry>[] previews, Dictionary<long, MessagesStickerSet> sets, Dictionary<string, MediaFile> files,
                FSharpList<CommonStickerSet> installed, SelectedPage selected, ViewRef<ScrollView> scrollRef, ViewRef<StackLayout> stackRef)
            {
                this.previews = previews; this.sets = sets; this.files = files; this.installed = installed;
                this.selected = selected; this.scrollRef = scrollRef; this.stackRef = stackRef;
            }
        }

        public abstract class Messages
        {
            /// <summary>
            /// The result of load. It replaces previews, sets and installed together.
            /// </summary>
            public sealed class Loaded : Messages
            {
                public readonly Tuple<long, DocumentEntry>[] previews; public readonly Dictionary<long, MessagesStickerSet> sets; public readonly FSharpList<CommonStickerSet> installed;
                public Loaded(Tuple<long, DocumentEntry>[] previews, Dictionary<long, MessagesStickerSet> sets, FSharpList<CommonStickerSet> installed) { this.previews = previews; this.sets = sets; this.installed = installed; }
            }
            /// <summary>
            /// Comes from the preview stream subscription made in init.
            /// </summary>
            public sealed class MediaUpdated : Messages { public readonly MediaUpdates item; public MediaUpdated(MediaUpdates item) { this.item = item; } }
            /// <summary>
            /// Comes from taps on the bar's icons and preview stickers.
            /// </summary>
            public sealed class Select : Messages { public readonly SelectedPage item; public Select(SelectedPage item) { this.item = item; } }
            /// <summary>
            /// Comes from the stickersUpdated subscription and reloads from the device only.
            /// </summary>
            public sealed class Reload : Messages { }
        }

        /// <summary>
        /// Each of these expression-bodied properties builds a new instance on every read, so
        /// callers never share an empty collection.
        /// </summary>
        internal static Tuple<long, DocumentEntry>[] emptyPreviews => new Tuple<long, DocumentEntry>[0];
        internal static Dictionary<long, MessagesStickerSet> emptySets => new Dictionary<long, MessagesStickerSet>();
        internal static FSharpList<CommonStickerSet> emptyInstalled => FSharpList<CommonStickerSet>.Empty;

        /// <summary>
        /// Every read comes from the app's runtime state, not from a value stored here.
        /// </summary>
        public static Model empty => global::App.Layout.StickersRuntimeState.NavigationModel;

        /// <summary>The page last chosen (the panel is built anew for each page).</summary>
        static SelectedPage current = SelectedPage.Favourite;

        /// <summary>The installed sets from the device (fetch: from the server first) and their previews.</summary>
        static FSharpAsync<Messages> load(bool fetch) => FSharpAsync.AwaitTask(Task.Run(async () =>
        {
            // With fetch set, the installed sets are first refreshed from the server. The awaited
            // result is not used; only what that refresh stores on the device is read below.
            if (fetch)
                await StickerPanelCommon.run(StickersApi.getInstalledStickers(Shared.Client.current));
            // The installed list read from the device sets the order of the bar's icons.
            FSharpList<CommonStickerSet> installed = await StickerPanelCommon.run(Shared.Storage.InstalledStickers.getAllAsync());
            // Only the full sets whose ids are installed are read.
            FSharpList<MessagesStickerSet> stored = await StickerPanelCommon.run(Shared.Storage.StickerSets.getByStickerSetIds(installed.Select(s => s.Id)));
            var sets = new Dictionary<long, MessagesStickerSet>();
            // If one id appears more than once, the later set replaces the earlier.
            foreach (MessagesStickerSet s in stored) sets[s.Set.Id] = s;
            // Installed sets without a stored full set, or whose preview lookup gives None, are
            // dropped, and the installed order is kept. For installed [A, B, C] with only A and C
            // stored and no preview for C, the result is [(A, preview of A)].
            var previews = installed.Where(s => sets.ContainsKey(s.Id))
                .Select(s => Tuple.Create(s.Id, Shared.SystemTypes.Messages_StickerSet.getPreviewSticker(sets[s.Id])))
                .Where(p => p.Item2 != null).Select(p => Tuple.Create(p.Item1, p.Item2.Value)).ToArray();
            // The cast gives the lambda the result type Messages, which FSharpAsync<Messages>
            // needs.
            return (Messages)new Messages.Loaded(previews, sets, installed);
        }));

        /// <summary>
        /// Two loads start: one from the device only, and one that fetches from the server first.
        /// Each one dispatches its own Loaded, so stored data can be shown before the refreshed
        /// data. The subscriptions are returned so the caller can dispose them together with the
        /// bar.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<Messages, Unit> dispatch) =>
            Tuple.Create(ListModule.Append(Cmd.ofAsyncMsg(load(false)), Cmd.ofAsyncMsg(load(true))),
                ListModule.OfArray(new[]
                {
                    Storage.MediaStorage.stickerSetPreviewsStream.Sub(FuncConvert.FromAction<MediaUpdates>(u => dispatch.Invoke(new Messages.MediaUpdated(u)))),
                    Shared.StickerApi.stickersUpdated.Sub(FuncConvert.FromAction<Unit>(_ => dispatch.Invoke(new Messages.Reload()))),
                }));

        /// <summary>
        /// A null argument means "keep the current value", so this helper cannot set a field to
        /// null. The view references are always copied over.
        /// </summary>
        static Model with(Model m, Tuple<long, DocumentEntry>[] previews = null, Dictionary<long, MessagesStickerSet> sets = null,
            Dictionary<string, MediaFile> files = null, FSharpList<CommonStickerSet> installed = null, SelectedPage selected = null) =>
            new Model(previews ?? m.previews, sets ?? m.sets, files ?? m.files, installed ?? m.installed, selected ?? m.selected, m.scrollRef, m.stackRef);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> update<T>(Messages msg, Model model)
        {
            var none = Cmd.none<Messages>();
            switch (msg)
            {
                // Files are kept as they are, and the selection is set back to the static current
                // page. A bar built again after navigation therefore highlights the page last
                // chosen.
                case Messages.Loaded loaded:
                    // The previews on the device are only published; the others are downloaded.
                    return Tuple.Create(with(model, loaded.previews, loaded.sets, null, loaded.installed, current),
                        StickerPanelCommon.download<Messages>(loaded.previews.Select(p => p.Item2), Storage.MediaStorage.stickerSetPreviewsStream), StickersPanelPageNavigationMessage.NoOp);
                // Only the files change. The merged copy replaces the model's dictionary, so the
                // next render sees the new paths.
                case Messages.MediaUpdated updated:
                    return Tuple.Create(with(model, files: StickerPanelCommon.apply(model.files, updated.item)), none, StickersPanelPageNavigationMessage.NoOp);
                // A reload after a sticker change reads the device only. It does not start a
                // server fetch.
                case Messages.Reload _:
                    return Tuple.Create(model, Cmd.ofAsyncMsg(load(false)), StickersPanelPageNavigationMessage.NoOp);
                // Tag 0 opens favourites and tag 1 opens recent. For any other tag, the set id is
                // looked up in the stored sets, and an id that is not found opens NoStickers.
                case Messages.Select select:
                    SelectedPage page = select.item;
                    StickersPanelPage panelPage = page.Tag == 0 ? StickersPanelPage.FavouriteStickers
                        : page.Tag == 1 ? StickersPanelPage.RecentStickers
                        : model.sets.TryGetValue(page.setId, out MessagesStickerSet set) ? StickersPanelPage.NewStickerPage(set) : StickersPanelPage.NoStickers;
                    // The page is stored before the panel opens, so the new bar's Loaded picks it
                    // up as its selection.
                    current = page;
                    // The panel is opened after this update returns (it disposes this bar).
                    var open = FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>.Cons(FuncConvert.FromAction<FSharpFunc<Messages, Unit>>(_ =>
                    {
                        // The selected page is published first and the navigation that opens the
                        // panel second, so the page stream already holds the choice when the panel
                        // opens.
                        global::App.Layout.StickersRuntimeState.SelectedPageStream.Pub(page);
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.NewOpenStickersBottomPanel(panelPage)));
                    }), none);
                    return Tuple.Create(with(model, selected: page), open, StickersPanelPageNavigationMessage.NoOp);
            }
            // A message of any other type leaves the model unchanged and runs no command.
            return Tuple.Create(model, none, StickersPanelPageNavigationMessage.NoOp);
        }

        /// <summary>
        /// A 44×44 tile with a grey background when its page matches the selection under Is. A tap
        /// on the tile dispatches Select for that page.
        /// </summary>
        static ViewElement item(Model model, FSharpFunc<Messages, Unit> dispatch, SelectedPage page, ViewElement content) =>
            View.ContentView(content: content, widthRequest: 44d, heightRequest: 44d, padding: new Thickness(6),
                backgroundColor: page.Is(model.selected) ? Color.FromHex("#e5e5ea") : Color.Transparent,
                gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(new Messages.Select(page))) });

        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch)
        {
            // Favourites and recent always come first, ahead of the sets.
            var items = new List<ViewElement>
            {
                item(model, dispatch, SelectedPage.Favourite, View.Label(text: "★", horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center)),
                item(model, dispatch, SelectedPage.Recent, View.Label(text: "🕒", horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center)),
            };
            foreach (Tuple<long, DocumentEntry> p in model.previews)
            {
                // Each icon gets its own page value, so the closures below dispatch the set of
                // their own row.
                SelectedPage page = SelectedPage.NewStickerSet(p.Item1);
                // The preview is drawn at 32×32 so that it fits the 44-wide tile with padding 6 on
                // each side (44 − 2×6 = 32). Its own tap dispatches the same Select as the tile's
                // tap.
                items.Add(item(model, dispatch, page, StickerPanelCommon.sticker(p.Item2, model.files, new Size(32d, 32d),
                    FuncConvert.FromAction(() => dispatch.Invoke(new Messages.Select(page))))));
            }
            // The last icon opens the sticker store.
            items.Add(View.ContentView(content: View.Label(text: "+", horizontalTextAlignment: TextAlignment.Center, verticalTextAlignment: TextAlignment.Center), widthRequest: 44d, heightRequest: 44d,
                gestureRecognizers: new[] { View.TapGestureRecognizer(() => AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.NewPush(AppPage.StickersStore)))) }));
            // The 48-high horizontal scroller holds the 44-high tiles, and any icons that do not
            // fit can be scrolled.
            return View.ScrollView(orientation: ScrollOrientation.Horizontal, heightRequest: 48d,
                content: View.StackLayout(orientation: StackOrientation.Horizontal, spacing: 4d, children: items));
        }
    }

    /// <summary>The stickers of one set; a tap sends the sticker to the chat.</summary>
    public static partial class StickerPage
    {
        public sealed class StickerSetModel
        {
            public readonly MessagesStickerSet set;
            public StickerSetModel(MessagesStickerSet set) { this.set = set; }
            /// <summary>
            /// The list is built again on each read, and any document that is not a DocumentEntry
            /// is left out.
            /// </summary>
            public DocumentEntry[] stickers => set.Documents.OfType<Document.DocumentEntry>().Select(d => d.Item).ToArray();
        }

        public sealed class Model
        {
            public readonly StickerSetModel stickerSet;
            public readonly Dictionary<string, MediaFile> files;
            /// <summary>
            /// A reference cell shared by every copy of the model, because update passes the same
            /// cell on. A write in view is therefore seen by all copies.
            /// </summary>
            public readonly FSharpRef<bool> isFirstView;
            public Model(StickerSetModel stickerSet, Dictionary<string, MediaFile> files, FSharpRef<bool> isFirstView)
            {
                this.stickerSet = stickerSet; this.files = files; this.isFirstView = isFirstView;
            }
        }

        public abstract class Messages
        {
            public sealed class MediaUpdated : Messages { public readonly MediaUpdates item; public MediaUpdated(MediaUpdates item) { this.item = item; } }
            public sealed class Send : Messages { public readonly DocumentEntry item; public Send(DocumentEntry item) { this.item = item; } }
        }

        /// <summary>Stickers in a row of the panel.</summary>
        internal sealed class StickersPerRow : FSharpFunc<Unit, int>
        {
            /// <summary>
            /// Always returns 5.
            /// </summary>
            public override int Invoke(Unit _) => 5;
        }

        /// <summary>
        /// The first command dispatches an empty update, which only makes a new model with an
        /// unchanged copy of the files. The second downloads the set's stickers into the stream
        /// that the subscription feeds back as MediaUpdated.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, FSharpList<IDisposable>> init(MessagesStickerSet stickerSet, FSharpFunc<Messages, Unit> dispatch) =>
            Tuple.Create(ListModule.Append(Cmd.ofMsg<Messages>(new Messages.MediaUpdated(new Tuple<string, MediaFileUpdateField>[0])),
                    StickerPanelCommon.download<Messages>(new StickerSetModel(stickerSet).stickers, global::App.Layout.MediaStreams.MediaFileUpdated)),
                ListModule.OfArray(new[] { global::App.Layout.MediaStreams.MediaFileUpdated.Sub(FuncConvert.FromAction<MediaUpdates>(u => dispatch.Invoke(new Messages.MediaUpdated(u)))) }));

        /// <summary>
        /// Messages has two cases here, so any message that is not MediaUpdated is handled as Send.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> update<T>(Messages msg, Model model)
        {
            if (msg is Messages.MediaUpdated updated)
                return Tuple.Create(new Model(model.stickerSet, StickerPanelCommon.apply(model.files, updated.item), model.isFirstView), Cmd.none<Messages>(), StickersPanelPageNavigationMessage.NoOp);
            // Sending needs no change to the model. The effect goes through the streams in
            // StickerPanelCommon.send.
            StickerPanelCommon.send(((Messages.Send)msg).item);
            return Tuple.Create(model, Cmd.none<Messages>(), StickersPanelPageNavigationMessage.NoOp);
        }

        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch)
        {
            // Every render sets the shared flag to false.
            model.isFirstView.contents = false;
            // Each sticker gets a tile at the shared thumbnail size. Tapping it dispatches Send
            // for that sticker.
            var tiles = model.stickerSet.stickers.Select(d => StickerPanelCommon.sticker(d, model.files, global::App.Layout.MediaStreams.ThumbnailSize,
                FuncConvert.FromAction(() => dispatch.Invoke(new Messages.Send(d)))));
            // The set's title sits above the grid of tiles.
            return View.ScrollView(content: View.StackLayout(children: new[]
            {
                View.Label(text: model.stickerSet.set.Set.Item.Title, textColor: Color.FromHex("#8e8e93"), margin: new Thickness(12, 8, 12, 0)),
                StickerPanelCommon.rows(tiles, global::App.Layout.MediaStreams.StickerCount.Value),
            }));
        }
    }

    /// <summary>The stickers sent last (this run of the app), newest first.</summary>
    public static partial class RecentStickersPage
    {
        public sealed class Model { }
        public abstract class Messages { }
        public static Model empty { get; } = new Model();
        /// <summary>
        /// A single static list for every instance of the page. Both add and view take its lock
        /// before touching it.
        /// </summary>
        static readonly List<DocumentEntry> recent = new List<DocumentEntry>();

        internal static void add(DocumentEntry doc)
        {
            lock (recent)
            {
                // Removing entries by Id first keeps each sticker at most once, so sending it
                // again moves it to the front.
                recent.RemoveAll(d => d.Id == doc.Id);
                recent.Insert(0, doc);
            }
        }

        /// <summary>The one command renders the page (the update keeps the model).</summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<b, Unit>, Unit>>, FSharpList<c>> init<a, b, c>(a dispatch) =>
            Tuple.Create(Cmd.ofMsg<b>(default), FSharpList<c>.Empty);

        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch)
        {
            DocumentEntry[] docs;
            // The list is copied under the lock and rendered from the copy, so the lock is not
            // held while views are built.
            lock (recent) docs = recent.ToArray();
            // With nothing sent yet, the page shows only a message.
            if (docs.Length == 0) return StickerPanelCommon.text("No recent stickers");
            // Entries are keyed by the document id string, and only stickers whose stored file
            // exists get an entry. The others fall back to an empty tile in sticker.
            var files = new Dictionary<string, MediaFile>();
            foreach (DocumentEntry d in docs)
            {
                // The document storage path is derived from the id.
                string path = Shared.Storage.Storage.Documents.GetPath(d.Id.ToString());
                if (System.IO.File.Exists(path))
                    files[d.Id.ToString()] = new MediaFile(null, null, FSharpOption<MediaFileItem>.Some(new MediaFileItem(FSharpOption<MediaFileItemState>.Some(MediaFileItemState.Loaded),
                        FSharpOption<MediaLocation>.Some(MediaLocation.NewLocal(path)))), null);
            }
            // A tap sends the sticker directly, without going through a dispatch.
            return View.ScrollView(content: StickerPanelCommon.rows(docs.Select(d => StickerPanelCommon.sticker(d, files, global::App.Layout.MediaStreams.ThumbnailSize,
                FuncConvert.FromAction(() => StickerPanelCommon.send(d)))), global::App.Layout.MediaStreams.StickerCount.Value));
        }
    }

    /// <summary>Favourite stickers: none are kept on this device.</summary>
    public static partial class FavouriteStickersPage
    {
        public sealed class Model { }
        public abstract class Messages { }
        public static Model empty { get; } = new Model();

        /// <summary>
        /// The init command dispatches one default value of the message type b.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<b, Unit>, Unit>>, FSharpList<c>> init<a, b, c>(a dispatch) =>
            Tuple.Create(Cmd.ofMsg<b>(default), FSharpList<c>.Empty);

        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch) => StickerPanelCommon.text("No favourite stickers");
    }

    /// <summary>The panel before a set is chosen: asks to pick one in the bar below.</summary>
    public static partial class NoStickersPage
    {
        public sealed class Model { }
        public abstract class Messages { }
        public static Model empty { get; } = new Model();

        /// <summary>
        /// The init command dispatches null, and update ignores every message.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, FSharpList<b>> init<a, b>(a dispatch) =>
            Tuple.Create(Cmd.ofMsg<Messages>(null), FSharpList<b>.Empty);

        /// <summary>
        /// The model never changes and no command runs.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>, StickersPanelPageNavigationMessage> update<T>(Messages msg, Model model) =>
            Tuple.Create(model, Cmd.none<T>(), StickersPanelPageNavigationMessage.NoOp);

        /// <summary>
        /// The empty page's text points to the bar below.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch) => StickerPanelCommon.text("Choose a sticker set below");
    }
}
