/*
 * Shows the sticker store: a list of featured sets, each with its title, an Add or Remove label
 * and up to five stickers. The extension helpers let the C# code await F# workflows and look up
 * dictionaries as options. init runs the load workflow from the app host and returns the stream
 * subscriptions as disposables. Loaded stores the sets and starts a download of their media, and
 * StickersLoaded merges file updates into a copied dictionary. Install and Uninstall run workflows
 * whose optional result is dispatched, and opening a set pushes its own page. version grows by one
 * on each Loaded and StickersLoaded, so each of those models differs from the one before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Xamarin.Forms;
using MessagesStickerSetEntry = MtProto.Api.Scheme.Messages.StickerSetEntry;
using StickerUpdate = System.Tuple<string, Messenger.Models.Media.MediaFileUpdateField>;
using View = Fabulous.XamarinForms.View;

namespace Messenger.ChatPage.Stickers
{
    /// <summary>The awaiting and option helpers the hand-written parts of the sticker pages use.</summary>
    internal static class StickerPageExtensions
    {
        /// <summary>
        /// Makes an FSharpAsync usable with await. Each await starts the workflow anew as a Task
        /// with default options.
        /// </summary>
        internal static TaskAwaiter<T> GetAwaiter<T>(this FSharpAsync<T> a) => FSharpAsync.StartAsTask(a, null, null).GetAwaiter();
        /// <summary>
        /// An absent key gives None, represented as null.
        /// </summary>
        internal static FSharpOption<V> tryFind<K, V>(this Dictionary<K, V> d, K key) => d.TryGetValue(key, out V v) ? FSharpOption<V>.Some(v) : null;
        /// <summary>
        /// f runs only when the option is None.
        /// </summary>
        internal static T defaultWith<T>(this FSharpOption<T> o, Func<T> f) => o == null ? f() : o.Value;
    }

    /// <summary>
    /// The sticker store: the featured sets (stored on the device, fetched again when older than an
    /// hour) with their first stickers; a set is installed or removed with one tap.
    /// </summary>
    public static partial class StickersStorePage
    {
        public const string Tag = "StickersStorePage";

        /// <summary>The featured sets with their stickers, and the ids of the installed sets.</summary>
        public sealed class StickerSetModel
        {
            public readonly MessagesStickerSetEntry[] sets;
            public readonly HashSet<long> installed;
            /// <summary>
            /// Without an installed set, an empty one is used, so Contains never meets null.
            /// </summary>
            public StickerSetModel(MessagesStickerSetEntry[] sets, HashSet<long> installed = null) { this.sets = sets; this.installed = installed ?? new HashSet<long>(); }
            /// <summary>
            /// Always Some. It pairs each set with its DocumentEntry stickers, keeps the set order,
            /// and is built again on every read.
            /// </summary>
            public FSharpOption<Tuple<MessagesStickerSetEntry, DocumentEntry[]>[]> stickersForSet =>
                FSharpOption<Tuple<MessagesStickerSetEntry, DocumentEntry[]>[]>.Some(sets.Select(s => Tuple.Create(s, s.Documents.OfType<Document.DocumentEntry>().Select(d => d.Item).ToArray())).ToArray());
        }

        /// <summary>stickerSets: the sets; files: the sticker files by key; version: counts the media updates.</summary>
        public sealed class Model
        {
            public readonly StickerSetModel stickerSets;
            public readonly Dictionary<string, MediaFile> files;
            /// <summary>
            /// Raised by one on every Loaded and StickersLoaded message.
            /// </summary>
            public readonly long version;
            public Model(StickerSetModel stickerSets, Dictionary<string, MediaFile> files, long version) { this.stickerSets = stickerSets; this.files = files; this.version = version; }
        }

        public abstract class Messages
        {
            public sealed class Loaded : Messages { public readonly StickerSetModel item; public Loaded(StickerSetModel item) { this.item = item; } }
            public sealed class StickersLoaded : Messages { public readonly StickerUpdate[] item; public StickersLoaded(StickerUpdate[] item) { this.item = item; } }
            public sealed class OpenStickerSetPage : Messages { public readonly MessagesStickerSetEntry item; public OpenStickerSetPage(MessagesStickerSetEntry item) { this.item = item; } }
            public sealed class Install : Messages { public readonly StickerSetEntry item; public Install(StickerSetEntry item) { this.item = item; } }
            public sealed class Uninstall : Messages { public readonly StickerSetEntry item; public Uninstall(StickerSetEntry item) { this.item = item; } }
            public sealed class Reload : Messages { }
            /// <summary>
            /// These factories return the base type Messages.
            /// </summary>
            public static Messages NewStickersLoaded(StickerUpdate[] item) => new StickersLoaded(item);
            public static Messages NewOpenStickerSetPage(MessagesStickerSetEntry item) => new OpenStickerSetPage(item);
            public static Messages NewInstall(StickerSetEntry item) => new Install(item);
            public static Messages NewUninstall(StickerSetEntry item) => new Uninstall(item);
        }

        /// <summary>
        /// All three are read from the app host on every access, not stored here.
        /// </summary>
        public static Model empty => global::App.Layout.StickerStoreHost.StoreModel;
        public static EventStream<IEnumerable<StickerUpdate>> stickerStream => global::App.Layout.StickerStoreHost.MediaUpdatesStream;
        public static FSharpAsync<Messages> initCmd => global::App.Layout.StickerStoreHost.MessagesWorkflow;

        /// <summary>The featured sets from the device (downloaded again first when the last download is an hour old) and the installed ids.</summary>
        internal sealed class MessagesAsyncFactory : FSharpFunc<Unit, FSharpAsync<Messages>>
        {
            public override FSharpAsync<Messages> Invoke(Unit _) => FSharpAsync.AwaitTask(Task.Run(async () =>
            {
                // An absent update date counts as 0, the Unix epoch, so the first run always
                // downloads. A last download 30 minutes ago is skipped, while one 61 minutes ago
                // is downloaded again first.
                if (DateTime.UtcNow - Date.fromUnixDate(OptionModule.DefaultValue(0, Shared.Config.Current.FeaturedStickersUpdateDate)) >= TimeSpan.FromHours(1))
                    await StickersApi.cleanAndDownloadFeaturedStickers(Shared.Client.current);
                FSharpList<StickerSetCovered> featured = await Shared.Storage.FeaturedStickers.getAllAsync();
                FSharpList<StickerSet> installed = await Shared.Storage.InstalledStickers.getAllAsync();
                // A featured set comes as its cover; its stickers are in the set the download stored (when there is one).
                var full = (await Shared.Storage.StickerSets.getByStickerSetIds(featured.Select(c => c.Set.Item.Set.Item.Id))).Select(s => s.Item).ToDictionary(s => s.Set.Item.Id);
                // Each cover is replaced by its full set when one is stored, otherwise the cover's
                // own set is used. The featured order is kept either way.
                var sets = featured.Select(c => full.TryGetValue(c.Set.Item.Set.Item.Id, out var f) ? f : c.Set.Item).ToArray();
                // A set counts as installed when it is in the installed storage or carries an
                // installed date.
                var ids = new HashSet<long>(installed.Select(s => s.Id).Concat(sets.Where(s => s.Set.InstalledDate != null).Select(s => s.Set.Id)));
                return (Messages)new Messages.Loaded(new StickerSetModel(sets, ids));
            }));
        }

        /// <summary>Reloads the store when the installed sets change.</summary>
        internal sealed class ReloadOnStickersUpdated : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Messages, Unit> dispatch;
            internal ReloadOnStickersUpdated(FSharpFunc<Messages, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Each call dispatches a Reload, which runs the load workflow again.
            /// </summary>
            public override Unit Invoke(Unit _) => dispatch.Invoke(new Messages.Reload());
        }

        /// <summary>Keeps the updates of loaded files.</summary>
        internal sealed class LoadedStickerUpdateFilter : FSharpFunc<StickerUpdate, FSharpOption<StickerUpdate>>
        {
            /// <summary>
            /// Only updates whose item has a local path pass. The others become None and are
            /// dropped.
            /// </summary>
            public override FSharpOption<StickerUpdate> Invoke(StickerUpdate u) => u.Item2.Item.localPath != null ? FSharpOption<StickerUpdate>.Some(u) : null;
        }

        internal sealed partial class StickerStreamHandler
        {
            readonly FSharpFunc<Messages, Unit> dispatch;
            internal StickerStreamHandler(FSharpFunc<Messages, Unit> dispatch) { this.dispatch = dispatch; }
        }

        internal sealed partial class AsyncOptionHolder
        {
            /// <summary>
            /// Completes at once with the value it holds.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Messages>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// The Label and ContentView factories and updaters below create and update those controls
        /// through ViewBuilders. Their item updaters do nothing and return null.
        /// </summary>
        internal sealed class LabelFactory : FSharpFunc<Unit, Label> { public override Label Invoke(Unit _) => new Label(); }
        internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        internal sealed class NoOpLabelItemUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
        }
        internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView> { public override ContentView Invoke(Unit _) => new ContentView(); }
        internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target) { ViewBuilders.UpdateContentView(prev, curr, target); return null; }
        }
        internal sealed class NoOpContentViewItemUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
        }

        /// <summary>
        /// One command runs the load workflow, and the subscriptions come from
        /// StickerUpdateSequence, bound to dispatch.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<Messages, Unit> dispatch) =>
            Tuple.Create(Cmd.ofAsyncMsg(initCmd), SeqModule.ToList(new StickerUpdateSequence(dispatch, 0, null)));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, NavigationMessage> update(Messages msg, Model model)
        {
            var none = Cmd.none<Messages>();
            switch (msg)
            {
                case Messages.Loaded loaded:
                    // Files are kept, so stickers already on the device keep showing while the new
                    // sets load.
                    var m = new Model(loaded.item, model.files, model.version + 1);
                    // The download workflow is started directly and dispatches nothing through
                    // this command.
                    var download = FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>.Cons(FuncConvert.FromAction<FSharpFunc<Messages, Unit>>(_ =>
                        FSharpAsync.Start(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DownloadStickerMediaWorkflow(m)), null)), none);
                    return Tuple.Create(m, download, NavigationMessage.NoOp);
                case Messages.StickersLoaded loaded:
                    // Merged updates go into a fresh copy of the files, and version goes up so the
                    // model changes.
                    return Tuple.Create(new Model(model.stickerSets, StickerPanelCommon.apply(model.files, loaded.item), model.version + 1), none, NavigationMessage.NoOp);
                case Messages.Install install:
                    // The workflow's optional result is dispatched only when it is Some.
                    return Tuple.Create(model, Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new StickerSetInstallStarter(install.item))), NavigationMessage.NoOp);
                case Messages.Uninstall uninstall:
                    return Tuple.Create(model, Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new UninstallStickerSetWorkflow(uninstall.item))), NavigationMessage.NoOp);
                case Messages.Reload _:
                    // A reload runs the same workflow as init, including the one-hour age check.
                    return Tuple.Create(model, Cmd.ofAsyncMsg(initCmd), NavigationMessage.NoOp);
                case Messages.OpenStickerSetPage open:
                    // The set's own page, installed as the store knows it (the stored featured set may be older).
                    var set = open.item.Set.Item;
                    // When the store counts the set as installed, its own date is kept, or the
                    // current timestamp is used if it has none. Otherwise the date is None. For
                    // example, a set in installed with no InstalledDate gets the current
                    // timestamp.
                    var installedDate = model.stickerSets.installed.Contains(set.Id) ? set.InstalledDate ?? FSharpOption<int>.Some(Date.getUnixTimestamp()) : null;
                    // Only the set's installed date is replaced in the copied entry before the
                    // page is pushed.
                    return Tuple.Create(model, none, NavigationMessage.NewPush(AppPage.NewStickerSet(open.item with { Set = StickerSet.NewStickerSetEntry(set with { InstalledDate = installedDate }) })));
            }
            return Tuple.Create(model, none, NavigationMessage.NoOp);
        }

        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch)
        {
            // The dispatch function is wrapped as a delegate for the action helpers.
            Func<Messages, Unit> d = dispatch.Invoke;
            // With no sets the page shows loading text. An empty featured list looks the same.
            if (model.stickerSets.sets.Length == 0)
                return new LoadingViewFactory().Invoke(null, "Loading…");
            var rows = model.stickerSets.stickersForSet.Value.Select(x =>
            {
                StickerSetEntry set = x.Item1.Set.Item;
                // Whether the set is installed decides both the label text and what its tap does.
                bool installed = model.stickerSets.installed.Contains(set.Id);
                Func<Unit> toggle = InstallToggleAction(d, set, installed);
                return View.StackLayout(padding: new Thickness(12, 8), children: new[]
                {
                    View.StackLayout(orientation: StackOrientation.Horizontal, children: new[]
                    {
                        View.Label(text: set.Title, fontAttributes: FontAttributes.Bold, horizontalOptions: LayoutOptions.FillAndExpand,
                            gestureRecognizers: new[] { View.TapGestureRecognizer(() => { OpenStickerSetActionFirst(d, x.Item1)(); }) }),
                        View.Label(text: installed ? "Remove" : "Add", textColor: installed ? Color.FromHex("#FF3A45") : Color.FromHex("#007AFF"),
                            gestureRecognizers: new[] { View.TapGestureRecognizer(() => { toggle(); }) }),
                    }),
                    View.StackLayout(orientation: StackOrientation.Horizontal, children: x.Item2.Take(5).Select(doc =>
                        StickerViewBuilder(d, x.Item1, doc)(null, StickerPageCommon.getStickerMedia(doc, model.files) is FSharpOption<MediaFile> f ? f.Value : new MediaFile(null, null, null, null))).ToList()),
                });
            });
            // The set rows stack in one vertical scroller.
            return View.ScrollView(content: View.StackLayout(children: rows.ToList()));
        }
    }
}

namespace Messenger.ChatPage.Stickers
{
    public static partial class StickerPageCommon
    {
        /// <summary>The sticker, tapping runs onTapped; an empty tile of size until its file is on the device.</summary>
        public static ViewElement viewSticker(DocumentEntry documentEntry, Func<Unit> onTapped, MediaFile file, Size size) =>
            OptionModule.DefaultValue(View.ContentView(widthRequest: size.Width, heightRequest: size.Height),
                viewSticker(documentEntry, FSharpOption<FSharpFunc<Unit, Unit>>.Some(FuncConvert.FromFunc<Unit, Unit>(_ => onTapped())), file, size));
    }
}
