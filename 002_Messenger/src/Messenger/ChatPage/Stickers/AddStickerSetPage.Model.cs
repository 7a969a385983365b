/*
 * Runs one sticker-set page as a Fabulous model-update-view program. empty builds the first model
 * from a server sticker set, and init starts the sticker downloads and subscribes to the shared
 * media-file update stream. Updates from that stream come back as MediaUpdated messages that
 * refresh the files dictionary the stickers are drawn from. update turns Install and Uninstall
 * into the asynchronous toggle. Only a successful server call yields InstalledChanged, which swaps
 * in the changed set entry and thereby flips the bottom label between adding and removing.
 * PancakeViewUpdater copies pancake attributes onto a live control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.PancakeView;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using MediaUpdates = System.Collections.Generic.IEnumerable<System.Tuple<string, Messenger.Models.Media.MediaFileUpdateField>>;
using View = Fabulous.XamarinForms.View;

namespace Messenger.ChatPage.Stickers
{
    /// <summary>One sticker set: its stickers and the button that installs or removes it.</summary>
    public static partial class AddStickerSetPage
    {
        public sealed class StickerSetInfo
        {
            public readonly StickerSetEntry setItem;
            public readonly DocumentEntry[] stickers;
            public StickerSetInfo(StickerSetEntry setItem, DocumentEntry[] stickers) { this.setItem = setItem; this.stickers = stickers; }
        }

        /// <summary>
        /// files maps a string key to its MediaFile; it starts empty and grows only through
        /// MediaUpdated messages.
        /// </summary>
        public sealed class Model
        {
            public readonly StickerSetInfo stickerSet;
            public readonly Dictionary<string, MediaFile> files;
            public Model(StickerSetInfo stickerSet, Dictionary<string, MediaFile> files) { this.stickerSet = stickerSet; this.files = files; }
        }

        public abstract class Messages
        {
            /// <summary>
            /// Install and Uninstall are two separate Simple objects created once by their property
            /// initializers; update tells them apart by reference equality, so any new payload-free
            /// message needs its own instance and its own check.
            /// </summary>
            sealed class Simple : Messages { }
            public sealed class InstalledChanged : Messages { public readonly StickerSetEntry item; public InstalledChanged(StickerSetEntry item) { this.item = item; } }
            public sealed class MediaUpdated : Messages { public readonly MediaUpdates item; public MediaUpdated(MediaUpdates item) { this.item = item; } }
            public static Messages Install { get; } = new Simple();
            public static Messages Uninstall { get; } = new Simple();
        }

        /// <summary>
        /// Keeps only documents of the DocumentEntry case: a set listing three documents, one of
        /// another kind, yields two stickers, and the files dictionary starts empty.
        /// </summary>
        public static Model empty(MtProto.Api.Scheme.Messages.StickerSetEntry set) =>
            new Model(new StickerSetInfo(set.Set.Item, set.Documents.OfType<Document.DocumentEntry>().Select(d => d.Item).ToArray()), new Dictionary<string, MediaFile>());

        /// <summary>
        /// Returns the download commands for every sticker plus the subscription handle; each media
        /// update batch is wrapped in MediaUpdated and dispatched.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, FSharpList<IDisposable>> init(Model model, FSharpFunc<Messages, Unit> dispatch) =>
            Tuple.Create(StickerPanelCommon.download<Messages>(model.stickerSet.stickers, global::App.Layout.MediaStreams.MediaFileUpdated),
                ListModule.OfArray(new[] { global::App.Layout.MediaStreams.MediaFileUpdated.Sub(FuncConvert.FromAction<MediaUpdates>(u => dispatch.Invoke(new Messages.MediaUpdated(u)))) }));

        /// <summary>Installs or removes the set on the server, then on the device; None when the server refuses.</summary>
        static FSharpAsync<FSharpOption<Messages>> toggle(StickerSetEntry set, bool install) => FSharpAsync.AwaitTask(Task.Run(async () =>
        {
            // The server call names the set by its id and access hash only, taken from the entry
            // held in the model.
            InputStickerSet input = InputStickerSet.NewInputStickerSetID(new InputStickerSetID(set.Id, set.AccessHash));
            bool ok = install
                ? (await MtProto.Client.Client.Request.executeAsync(Shared.Client.current, MtProto.Client.Api.Messages.installStickerSet(input, Bool.BoolFalse))).IsOk
                : (await MtProto.Client.Client.Request.executeAsync(Shared.Client.current, MtProto.Client.Api.Messages.uninstallStickerSet(input))).IsOk;
            // A refused request returns None, so ofAsyncMsgOption dispatches nothing, the model
            // keeps its old install date and the label does not change.
            if (!ok) return null;
            // A record copy: installing stamps the current Unix time into InstalledDate as Some,
            // and removing sets it to None, which the view reads as not installed.
            StickerSetEntry changed = set with { InstalledDate = install ? FSharpOption<int>.Some(Date.getUnixTimestamp()) : null };
            // The device copy changes only after the server accepted the request.
            if (install) await Shared.Storage.InstalledStickers.store(StickerSet.NewStickerSetEntry(changed));
            else await Shared.Storage.InstalledStickers.deleteById(set.Id);
            // As the store's own Add / Remove: the featured sets are fetched again (with their install state), and the store reloads.
            Shared.Config.Current.FeaturedStickersUpdateDate = null;
            // Published with a null argument after the config change above.
            Shared.StickerApi.stickersUpdated.Pub(null);
            return FSharpOption<Messages>.Some(new Messages.InstalledChanged(changed));
        }));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Messages, Unit>, Unit>>, NavigationMessage> update(Messages msg, Model model)
        {
            switch (msg)
            {
                case Messages.MediaUpdated updated:
                    // Only the files dictionary is rebuilt from the update batch; the set and its
                    // stickers stay the same.
                    return Tuple.Create(new Model(model.stickerSet, StickerPanelCommon.apply(model.files, updated.item)), Cmd.none<Messages>(), NavigationMessage.NoOp);
                case Messages.InstalledChanged changed:
                    // Replaces the set entry with the one returned by toggle while keeping the
                    // sticker array, so the view's label follows the new InstalledDate.
                    return Tuple.Create(new Model(new StickerSetInfo(changed.item, model.stickerSet.stickers), model.files), Cmd.none<Messages>(), NavigationMessage.NoOp);
            }
            // Every other message reaches here; install is true only when msg is the Install
            // instance itself, so Uninstall makes toggle remove the set.
            return Tuple.Create(model, Cmd.ofAsyncMsgOption(toggle(model.stickerSet.setItem, msg == Messages.Install)), NavigationMessage.NoOp);
        }

        /// <summary>
        /// Draws the sticker at 64 by 64 with no tap action, null being the F# None; when
        /// viewSticker returns None, an empty 64 by 64 ContentView takes its place.
        /// </summary>
        internal static ViewElement viewSticker<T>(T dispatch, DocumentEntry doc, MediaFile file) =>
            OptionModule.DefaultValue(View.ContentView(widthRequest: 64d, heightRequest: 64d), StickerPageCommon.viewSticker(doc, (FSharpOption<FSharpFunc<Unit, Unit>>)null, file, new Size(64d, 64d)));

        /// <summary>
        /// Stacks a blue header with the set title, a count label fed the format and the sticker
        /// count (30 stickers gives "{0} stickers" with 30), a scroll view of stickers in rows of
        /// five, and a label reading "Remove stickers" when InstalledDate is Some and "Add
        /// stickers" otherwise.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Messages, Unit> dispatch) =>
            View.StackLayout(children: new[]
            {
                new StickerHeaderBuilder().Invoke(null, model.stickerSet.setItem.Title).WithAttribute(ViewAttributes.BackgroundColorAttribKey, Color.FromHex("#007AFF")),
                new StickerCountLabel().Invoke(null, Tuple.Create("{0} stickers", model.stickerSet.stickers.Length)),
                View.ScrollView(content: StickerPanelCommon.rows(new StickerListBuilder(dispatch).Invoke(null, Tuple.Create(model.stickerSet.stickers, model.files, 0L)), 5)),
                View.Label(text: model.stickerSet.setItem.InstalledDate != null ? "Remove stickers" : "Add stickers", horizontalTextAlignment: TextAlignment.Center,
                    textColor: Color.FromHex("#007AFF"), margin: new Thickness(16), gestureRecognizers: new[] { View.TapGestureRecognizer(new InstallToggleHandler(model, dispatch)) }),
            });

        /// <summary>
        /// Makes a fresh Label on each call.
        /// </summary>
        internal sealed class LabelFactory : FSharpFunc<Unit, Label> { public override Label Invoke(Unit _) => new Label(); }

        internal sealed partial class PancakeViewUpdater
        {
            /// <summary>The content view's attributes, then the pancake corner radius, padding and content.</summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, PancakeView target)
            {
                // Content-view attributes are applied first, then the pancake attributes below.
                ViewBuilders.UpdateContentView(prev, curr, target);
                var radius = curr.TryGetAttributeKeyed(PancakeViewExtensions.cornerRadiusAttribKey);
                // When an attribute is absent, the target keeps its earlier corner radius, and the
                // same holds for padding.
                if (radius.IsSome) target.CornerRadius = radius.Item;
                var padding = curr.TryGetAttributeKeyed(PancakeViewExtensions.paddingAttribKey);
                if (padding.IsSome) target.Padding = padding.Item;
                var content = curr.TryGetAttributeKeyed(PancakeViewExtensions.pancakeContentAttribKey);
                var prevContent = prev.IsSome ? prev.Item.TryGetAttributeKeyed(PancakeViewExtensions.pancakeContentAttribKey) : FSharpValueOption<ViewElement>.ValueNone;
                // Reuses the live child when both old and new elements have content and the target
                // already has one; otherwise a new child is created, and when the new element has
                // no content the target's child is left as it was.
                if (content.IsSome && prevContent.IsSome && target.Content != null)
                    content.Item.UpdateIncremental(prevContent.Item, target.Content);
                else if (content.IsSome)
                    target.Content = (global::Xamarin.Forms.View)content.Item.Create();
                // Null is how F# represents its Unit value.
                return null;
            }
        }
    }
}
