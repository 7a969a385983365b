/*
 * Builds the parts of a chat message bubble for a Fabulous view tree: long-press menus, view
 * creators and updaters, the map and map preview, media lookup and download, text and sender
 * labels, and the image, GIF, contact and web page views. Each menu list runs Menu again whenever
 * it is enumerated, and MessageMenuBuilder turns each entry into a ContextMenuItem for the router
 * that DeferredMediaFactory creates. Most handlers keep an FSharpRef to the message and read its
 * contents only when they run, so they act on the latest message. fetchMedia and
 * forceLoadSingleMedia download files in the background and publish them on mediaLoadedStream, and
 * the shared fetching set keeps one message from being fetched twice at once. Views find a file on
 * the device through LocalPath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Storage;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using MenuEntry = System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<string>, bool, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<string>, bool>>>>;
using MenuItemWithChildren = System.Tuple<Messenger.Xamarin.Effects.ContextMenuItem, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.Effects.ContextMenuItem>>>;
using Msg = Messenger.ChatPage.Model.Message;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;

namespace Messenger.ChatPage
{
    /// <summary>The message bubble's views and closures that MessageView.cs/.2/.3 call: the long-press menus,
    /// text, sender, photo/sticker/GIF, contact, web page and map views.</summary>
    public static partial class MessageView
    {
        // ---- the long-press menus (the choices are handled by ChatPage.ChatMessageActionHandler)
        static MenuEntry Entry(string title, bool destructive = false, FSharpList<Tuple<string, FSharpOption<string>, bool>> children = null) =>
            Tuple.Create(title, (FSharpOption<string>)null, destructive, children == null ? null : FSharpOption<FSharpList<Tuple<string, FSharpOption<string>, bool>>>.Some(children));

        /// <summary>
        /// Entries come in a fixed order: Reply, Forward, Edit, Select, then Delete. Select is
        /// always present. Delete appears only when deleteText is Some. For example, reply and
        /// forward true, canEdit false and deleteText Some gives four entries.
        /// </summary>
        static IEnumerable<MenuEntry> Menu(bool reply, bool forward, bool canEdit, FSharpOption<string> deleteText, bool needElevate)
        {
            // Entry always leaves the icon option as None, and it wraps children in Some only when
            // a list is passed.
            if (reply) yield return Entry(global::Localization.Resources.Notification_Action_Reply);
            if (forward) yield return Entry(global::Localization.Resources.ForwardPage_Forward);
            if (canEdit) yield return Entry(global::Localization.Resources.ChatPage_Edit);
            yield return Entry(global::Localization.Resources.ChatPage_Select);
            // When needElevate is true, the delete entry gets a submenu with "delete for me" and
            // "delete for everyone", and both are marked destructive. Otherwise it is a single
            // destructive entry.
            if (deleteText != null)
                yield return needElevate
                    ? Entry(deleteText.Value, true, ListModule.OfSeq(new[] {
                        Tuple.Create(global::Localization.Resources.ChatPage_DeleteForMe, (FSharpOption<string>)null, true),
                        Tuple.Create(global::Localization.Resources.ChatPage_DeleteForEveryone, (FSharpOption<string>)null, true) }))
                    : Entry(deleteText.Value, true);
        }

        /// <summary>
        /// Stores a factory rather than a list, so every enumeration calls the factory again.
        /// Because Menu is an iterator, that call produces a fresh sequence each time.
        /// </summary>
        internal class MenuList : IEnumerable<MenuEntry>
        {
            readonly Func<IEnumerable<MenuEntry>> entries;
            protected MenuList(Func<IEnumerable<MenuEntry>> entries) { this.entries = entries; }
            public IEnumerator<MenuEntry> GetEnumerator() => entries().GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>A message not sent yet: resend or delete.</summary>
        internal sealed class TextMessageMenuList : MenuList
        {
            /// <summary>
            /// The message, pc and current are not read here. The menu is always Resend followed by
            /// a destructive Delete.
            /// </summary>
            internal TextMessageMenuList(ChatMessageCommon message, int pc, MenuEntry current)
                : base(() => new[] { Entry(global::Localization.Resources.ChatPage_Resend), Entry(global::Localization.Resources.ChatPage_Delete, true) }) { }
        }

        internal sealed class DocumentMessageMenuList : MenuList
        {
            internal DocumentMessageMenuList(ChatMessageCommon message, FSharpOption<string> deleteText, bool needElevate, bool canEdit, int pc, MenuEntry current)
                : base(() => Menu(true, true, canEdit, deleteText, needElevate)) { }
        }

        internal sealed class StickerMessageMenuList : MenuList
        {
            internal StickerMessageMenuList(FSharpOption<string> deleteText, bool needElevate, bool canEdit, int pc, MenuEntry current)
                : base(() => Menu(true, true, false, deleteText, needElevate)) { }
        }

        internal sealed class LocationMessageMenuList : MenuList
        {
            internal LocationMessageMenuList(FSharpOption<string> deleteText, bool needElevate, int pc, MenuEntry current)
                : base(() => Menu(true, true, false, deleteText, needElevate)) { }
        }

        internal sealed class ChatMenuItemSequence : MenuList
        {
            internal ChatMenuItemSequence(ChatMessageCommon message, FSharpOption<string> deleteText, bool needElevate, bool canEdit, int pc, MenuEntry current)
                : base(() => Menu(true, true, canEdit, deleteText, needElevate)) { }
        }

        internal sealed class ChatTextMenuItemSequence : MenuList
        {
            /// <summary>
            /// Edit is offered only when editing is allowed and the message has non-empty text. A
            /// media message with no caption therefore loses Edit even when canEdit is true.
            /// </summary>
            internal ChatTextMenuItemSequence(ChatMessageCommon message, FSharpOption<string> deleteText, bool needElevate, bool canEdit, int pc, MenuEntry current)
                : base(() => Menu(true, true, canEdit && !string.IsNullOrEmpty(message.Text), deleteText, needElevate)) { }
        }

        internal sealed class MessageMenuBuilder : OptimizedClosures.FSharpFunc<int, MenuEntry, MenuItemWithChildren>
        {
            /// <summary>
            /// The index is ignored. The title, icon option and destructive flag go into a
            /// ContextMenuItem with true as its third argument. Any submenu tuples are mapped the
            /// same way, and a missing submenu stays None (null).
            /// </summary>
            public override MenuItemWithChildren Invoke(int index, MenuEntry e) =>
                Tuple.Create(new ContextMenuItem(e.Item1, e.Item2, true, e.Item3), e.Item4 == null ? null
                    : FSharpOption<FSharpList<ContextMenuItem>>.Some(ListModule.Map(FSharpFunc<Tuple<string, FSharpOption<string>, bool>, ContextMenuItem>.FromConverter(c => new ContextMenuItem(c.Item1, c.Item2, true, c.Item3)), e.Item4.Value)));
        }

        /// <summary>The long-press menu of a message; a chosen entry comes back as ContextMenuItemSelected.</summary>
        internal sealed class DeferredMediaFactory : FSharpFunc<Unit, FSharpOption<ViewElement>>
        {
            public FSharpFunc<Msg, Unit> dispatch;
            public FSharpRef<ChatMessageCommon> refMsg;
            public ChatMessageCommon msg;
            internal DeferredMediaFactory(FSharpFunc<Msg, Unit> dispatch, FSharpRef<ChatMessageCommon> refMsg, ChatMessageCommon msg) { this.dispatch = dispatch; this.refMsg = refMsg; this.msg = msg; }

            /// <summary>
            /// Returns Some with a ContextMenuEffectRouter element that has no attributes and an
            /// attached-property updater that does nothing. All of its settings are applied in the
            /// update action below.
            /// </summary>
            public override FSharpOption<ViewElement> Invoke(Unit unitVar) =>
                FSharpOption<ViewElement>.Some(ViewElement.Create<ContextMenuEffectRouter>(
                    FuncConvert.FromFunc(() => new ContextMenuEffectRouter()),
                    FuncConvert.FromAction((Prev prev, ViewElement curr, ContextMenuEffectRouter target) =>
                    {
                        // The items and the click handler read refMsg when they run, not when they
                        // are set. A menu opened after the message has changed therefore builds
                        // from, and reports, the current message.
                        target.Items = _ => BuildContextMenuItems(refMsg);
                        // Only the chosen item's first field, the title, is dispatched, together
                        // with the message wrapped as ChatMessage.Common.
                        target.Clicked = clicked => dispatch.Invoke(Msg.NewContextMenuItemSelected(ChatMessage.NewCommon(refMsg.contents), clicked.Item1));
                        target.ShowAfter = ContextMenuShowAfterEnum.LongTap;
                        target.TextColor = Color.Black;
                        target.IconFont = Fonts.selveliaIcons;
                        target.AttachedObject = refMsg.contents;
                    }),
                    FuncConvert.FromAction((int k, Prev p, ViewElement c, object t) => { }),
                    new AttributesBuilder(0)));
        }

        // ---- updaters
        internal sealed class MessageBodyUpdater<T> : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, T, Unit>
        {
            /// <summary>
            /// Does nothing on every update and returns unit, so elements using it keep whatever
            /// their creator set.
            /// </summary>
            public override Unit Invoke(int key, Prev prev, ViewElement curr, T target) => null;
        }

        internal sealed class MediaUpdater<T> : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, T, Unit>
        {
            public override Unit Invoke(int key, Prev prev, ViewElement curr, T target) => null;
        }

        internal sealed class CreateLabel2 : NewViewOf<Label> { }
        internal sealed class LabelUpdater : LabelUpdaterOf { }
        internal sealed class IgnoreChildUpdate : NoAttachedUpdater { }
        internal sealed class AbsoluteLayoutCreator : NewViewOf<AbsoluteLayout> { }
        internal sealed class AbsoluteLayoutUpdater : ViewUpdaterOf<AbsoluteLayout> { internal AbsoluteLayoutUpdater() : base(ViewBuilders.UpdateAbsoluteLayout) { } }
        internal sealed class AbsoluteLayoutAttributes : NoAttachedUpdater { }
        internal sealed class BubbleFrameCreator : NewViewOf<Messenger.Xamarin.BubbleFrame.BubbleFrameControl> { }
        internal sealed class BubbleFrameUpdater : ViewUpdaterOf<Messenger.Xamarin.BubbleFrame.BubbleFrameControl>
        {
            /// <summary>
            /// Hands the previous element, the current element and the control to
            /// ImageView.LeftAttributeUpdater.
            /// </summary>
            internal BubbleFrameUpdater() : base((p, c, t) => new ImageView.LeftAttributeUpdater().Invoke(p, c, t)) { }
        }
        internal sealed class BubbleFrameShadowApplier : FSharpFunc<FSharpOption<bool>, Unit>
        {
            readonly AttributesBuilder builder;
            internal BubbleFrameShadowApplier(AttributesBuilder builder) { this.builder = builder; }
            /// <summary>
            /// Hands the optional left flag to ImageView.LeftAttributeAdder, which writes it into
            /// the builder this applier holds.
            /// </summary>
            public override Unit Invoke(FSharpOption<bool> left) => new ImageView.LeftAttributeAdder(builder).Invoke(left);
        }
        internal sealed class ClickEffectRouterCreator : NewViewOf<ClickEffectRouter> { }
        internal sealed class ClickEffectRouterUpdater : ViewUpdaterOf<ClickEffectRouter>
        {
            internal ClickEffectRouterUpdater() : base((p, c, t) =>
            {
                // When the attribute is absent, the command is set to null, so a command from an
                // earlier render does not stay attached.
                var command = c.TryGetAttributeKeyed(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.ClickCommand);
                t.ClickCommand = command.IsSome ? command.Value : null;
            }) { }
        }

        /// <summary>A tap on the location bubble shows the place.</summary>
        internal sealed class ClickActionInvoker
        {
            readonly FSharpFunc<Msg, Unit> dispatch;
            readonly GeoPointEntry geo;
            internal ClickActionInvoker(FSharpFunc<Msg, Unit> dispatch, GeoPointEntry geo) { this.dispatch = dispatch; this.geo = geo; }
            /// <summary>
            /// Reads no message state. It always dispatches ShowLocation with the geo point
            /// captured when it was built.
            /// </summary>
            internal void Invoke() => dispatch.Invoke(Msg.NewShowLocation(geo));
        }

        /// <summary>The bubble's children: the media view, filling the bubble.</summary>
        internal sealed class ChildViewsSequence : IEnumerable<ViewElement>
        {
            readonly ViewElement view;
            /// <summary>
            /// Only the view is kept. The model, pc and current arguments are dropped.
            /// </summary>
            internal ChildViewsSequence(ChatMessageCommon model, ViewElement view, int pc, ViewElement current) { this.view = view; }
            public IEnumerator<ViewElement> GetEnumerator()
            {
                // AbsoluteLayoutFlags.All makes the bounds proportional, so the rectangle (0, 0,
                // 1, 1) covers the whole parent layout. The sequence yields exactly this one
                // element.
                yield return view.WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All).WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0, 0, 1, 1));
            }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        // ---- the map
        internal sealed class PinCreator : NewViewOf<Pin> { }
        internal sealed class PinUpdater : ViewUpdaterOf<Pin>
        {
            /// <summary>
            /// Each property is assigned only when its attribute is present. A missing attribute
            /// leaves the pin's earlier value unchanged.
            /// </summary>
            internal PinUpdater() : base((p, c, t) =>
            {
                var label = c.TryGetAttributeKeyed(Fabulous.XamarinForms.Maps.ViewAttributes.LabelAttribKey);
                var position = c.TryGetAttributeKeyed(Fabulous.XamarinForms.Maps.ViewAttributes.PinPositionAttribKey);
                var type = c.TryGetAttributeKeyed(Fabulous.XamarinForms.Maps.ViewAttributes.PinTypeAttribKey);
                if (label.IsSome) t.Label = label.Value;
                if (position.IsSome) t.Position = position.Value;
                if (type.IsSome) t.Type = type.Value;
            }) { }
        }
        internal sealed class PinAttributes : NoAttachedUpdater { }

        internal sealed class MapClickHandler : FSharpFunc<FSharpFunc<MapClickedEventArgs, Unit>, Unit>
        {
            readonly AttributesBuilder builder;
            internal MapClickHandler(AttributesBuilder builder) { this.builder = builder; }
            public override Unit Invoke(FSharpFunc<MapClickedEventArgs, Unit> f)
            {
                // The sender is ignored, and only the event arguments reach the F# function. The
                // handler is stored under the map-clicked attribute key for the map's updater to
                // attach.
                builder.Add(Fabulous.Messenger.ExtendedMap.MapsExtension.MapClickedAttribKey, new EventHandler<MapClickedEventArgs>((_, e) => f.Invoke(e)));
                return null;
            }
        }

        internal sealed class CreateMapControl : NewViewOf<Messenger.Xamarin.ExtendedMapView.ExtendedMapBindings> { }

        /// <summary>The map's settings, pins and region (the map view is rebuilt with the message).</summary>
        internal sealed class MapViewUpdater : ViewUpdaterOf<Messenger.Xamarin.ExtendedMapView.ExtendedMapBindings>
        {
            internal MapViewUpdater() : base((p, c, t) =>
            {
                // The common View properties are applied first, and then the map-specific ones.
                ViewBuilders.UpdateView(p, c, t);
                var scroll = c.TryGetAttributeKeyed(Fabulous.Messenger.ExtendedMap.MapsExtension.MapHasScrollEnabledAttribKey);
                var user = c.TryGetAttributeKeyed(Fabulous.Messenger.ExtendedMap.MapsExtension.MapIsShowingUserAttribKey);
                var zoom = c.TryGetAttributeKeyed(Fabulous.Messenger.ExtendedMap.MapsExtension.MapZoomButtonsEnabledAttribKey);
                var region = c.TryGetAttributeKeyed(Fabulous.Messenger.ExtendedMap.MapsExtension.MapRequestingRegionAttribKey);
                var pins = c.TryGetAttributeKeyed(Fabulous.Messenger.ExtendedMap.MapsExtension.MapPinsAttribKey);
                if (scroll.IsSome) t.HasScrollEnabled = scroll.Value;
                if (user.IsSome) t.IsShowingUser = user.Value;
                if (zoom.IsSome) t.ZoomButtonsEnabled = zoom.Value;
                // The map moves to the requested region on every update where one is present and
                // non-null, not only when it changes.
                if (region.IsSome && region.Value != null) t.MoveToRegion(region.Value);
                // Pins are added only on first creation, when there is no previous element. Later
                // updates never add or remove pins, even if the pin list changes.
                if (pins.IsSome && !p.IsSome)
                    foreach (var pin in pins.Value) t.Pins.Add((Pin)pin.Create());
            }) { }
        }

        /// <summary>The preview's zoom (iOS shows a preview instead of the map).</summary>
        internal static readonly AttributeKey<double> MapPreviewZoom = new AttributeKey<double>("MapPreview_Zoom");

        internal sealed class MapPreviewZoomSetter : FSharpFunc<double, Unit>
        {
            readonly FSharpRef<int> count;
            internal MapPreviewZoomSetter(FSharpRef<int> count) { this.count = count; }
            /// <summary>
            /// Ignores the zoom value and only increments the shared counter, so the counter
            /// records how many times it was called.
            /// </summary>
            public override Unit Invoke(double zoom) { count.contents++; return null; }
        }

        internal sealed class MapPreviewZoomApplier : FSharpFunc<double, Unit>
        {
            readonly AttributesBuilder builder;
            internal MapPreviewZoomApplier(AttributesBuilder builder) { this.builder = builder; }
            /// <summary>
            /// Writes the zoom under MapPreviewZoom, which MapPreviewUpdater reads below.
            /// </summary>
            public override Unit Invoke(double zoom) { builder.Add(MapPreviewZoom, zoom); return null; }
        }

        internal sealed class MapPreviewCreator : NewViewOf<Messenger.Xamarin.ExtendedMapView.ExtendedMapBindings> { }

        internal sealed class MapPreviewUpdater : ViewUpdaterOf<Messenger.Xamarin.ExtendedMapView.ExtendedMapBindings>
        {
            internal MapPreviewUpdater() : base((p, c, t) =>
            {
                ViewBuilders.UpdateView(p, c, t);
                var lat = c.TryGetAttributeKeyed(Fabulous.Messenger.MapPreview.MapPreviewExtensions.MapPreviewLat);
                var lon = c.TryGetAttributeKeyed(Fabulous.Messenger.MapPreview.MapPreviewExtensions.MapPreviewLon);
                var zoom = c.TryGetAttributeKeyed(MapPreviewZoom);
                // These two properties are set on every update. The preview cannot be scrolled,
                // and because it is input-transparent, touches go to the views beneath it.
                t.HasScrollEnabled = false;
                t.InputTransparent = true;
                // The radius is 4e7 / 2^zoom metres. For example, zoom 15 gives 4e7 / 32768 ≈ 1221
                // m, and zoom 10 gives ≈ 39063 m. With no zoom attribute the radius is 1000 m.
                // Without both coordinates the region is not moved.
                if (lat.IsSome && lon.IsSome)
                    t.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(lat.Value, lon.Value), Distance.FromMeters(zoom.IsSome ? 4e7 / Math.Pow(2, zoom.Value) : 1000)));
            }) { }
        }

        // ---- media
        static string LocalPath(FSharpOption<MediaFileItem> item)
        {
            // A missing item or a missing location yields null.
            if (item == null || item.Value.uri == null) return null;
            var uri = item.Value.uri.Value;
            // Only local locations have a path: Local gives its path and LocalWithThumb gives its
            // first item. Any other location yields null.
            return uri is MediaLocation.Local l ? l.Item : uri is MediaLocation.LocalWithThumb lt ? lt.Item1 : null;
        }

        /// <summary>
        /// Tries photo, file, thumbnail and voice in that order and returns the first local path.
        /// For example, a remote photo with a local thumbnail returns the thumbnail's path.
        /// </summary>
        internal static string LocalPath(MediaFile file) =>
            file == null ? null : LocalPath(file.photo) ?? LocalPath(file.file) ?? LocalPath(file.thumbnail) ?? LocalPath(file.voice);

        internal sealed class MediaFileCheck : FSharpFunc<MediaFileItem, bool>
        {
            /// <summary>
            /// True whenever a location is set, whether it is local or remote.
            /// </summary>
            public override bool Invoke(MediaFileItem item) => item.uri != null;
        }

        internal sealed class MediaFileItemSelector<T> : FSharpFunc<Tuple<T, MediaFile>, FSharpOption<MediaFileItem>>
        {
            /// <summary>
            /// Prefers the photo over the file. If both are None, the result is None (null).
            /// </summary>
            public override FSharpOption<MediaFileItem> Invoke(Tuple<T, MediaFile> media) => media.Item2.photo ?? media.Item2.file;
        }

        /// <summary>
        /// The peer and message id are read from the ref at dispatch time, not when the handler was
        /// built.
        /// </summary>
        static void OpenMedia(FSharpFunc<Msg, Unit> dispatch, FSharpRef<ChatMessageCommon> refMsg, MessageMedia media) =>
            dispatch.Invoke(Msg.NewOpenMedia(refMsg.contents.PeerId, refMsg.contents.Id, media));

        internal sealed class MediaClickHandler<T> : FSharpFunc<T, Unit>
        {
            readonly FSharpFunc<Msg, Unit> dispatch; readonly FSharpRef<ChatMessageCommon> refMsg; readonly MessageMedia media;
            internal MediaClickHandler(FSharpFunc<Msg, Unit> dispatch, FSharpRef<ChatMessageCommon> refMsg, MessageMedia media, ChatMessageCommon model) { this.dispatch = dispatch; this.refMsg = refMsg; this.media = media; }
            /// <summary>
            /// The argument is ignored. Every invocation opens the same captured media.
            /// </summary>
            public override Unit Invoke(T arg) { OpenMedia(dispatch, refMsg, media); return null; }
        }

        internal sealed class AndroidMediaHandler : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Msg, Unit> dispatch; readonly FSharpRef<ChatMessageCommon> refMsg; readonly MessageMedia media;
            internal AndroidMediaHandler(FSharpFunc<Msg, Unit> dispatch, FSharpRef<ChatMessageCommon> refMsg, MessageMedia media) { this.dispatch = dispatch; this.refMsg = refMsg; this.media = media; }
            /// <summary>
            /// Does the same as MediaClickHandler, but takes unit as its argument.
            /// </summary>
            public override Unit Invoke(Unit unitVar) { OpenMedia(dispatch, refMsg, media); return null; }
        }

        internal sealed class NoOpAction : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar) => null;
        }

        /// <summary>A tap on a photo still uploading cancels its upload.</summary>
        internal sealed class CancelPhotoUploadAction : FSharpFunc<Unit, Unit>
        {
            readonly FSharpRef<ChatMessageCommon> refMsg;
            internal CancelPhotoUploadAction(FSharpRef<ChatMessageCommon> refMsg) { this.refMsg = refMsg; }
            public override Unit Invoke(Unit unitVar)
            {
                // Fire-and-forget: the cancellation's result is discarded and no cancellation
                // token is passed. The message id is read from the ref when the tap happens.
                FSharpAsync.Start(FSharpAsync.Ignore(Messenger.Server.PayloadQueue.cancelAsync(refMsg.contents.Id)), null);
                return null;
            }
        }

        internal sealed class StickerTapHandler : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Msg, Unit> dispatch; readonly DocumentAttributeSticker sticker;
            internal StickerTapHandler(FSharpFunc<Msg, Unit> dispatch, DocumentAttributeSticker sticker) { this.dispatch = dispatch; this.sticker = sticker; }
            /// <summary>
            /// Dispatches the sticker's set so that the page can show it.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Msg.NewTapStickerSet(sticker.Stickerset));
        }

        /// <summary>The files of the chat's media as they arrive on the device.</summary>
        internal static readonly EventStream<IEnumerable<Tuple<string, MediaFileUpdateField>>> mediaLoadedStream = new EventStream<IEnumerable<Tuple<string, MediaFileUpdateField>>>();

        /// <summary>Downloads one message's document now (a tap on a file or video not on the device yet).</summary>
        internal static FSharpFunc<MtProto.Client.Client.MtProtoClient, FSharpAsync<Unit>> forceLoadSingleMedia(long msgId, MessageMedia media, EventStream<IEnumerable<Tuple<string, MediaFileUpdateField>>> stream, int date) =>
            FSharpFunc<MtProto.Client.Client.MtProtoClient, FSharpAsync<Unit>>.FromConverter(client =>
                MediaStorage.downloadMedia(new MediaStorage.MediaDownloadOptions(Messenger.Shared.Storage.Storage.Documents), new[] { Tuple.Create(msgId, date, media) }, stream, client));

        /// <summary>
        /// Holds the media hashes of fetches that are running or were started. It is shared between
        /// render calls and async continuations, so every access locks it.
        /// </summary>
        static readonly HashSet<string> fetching = new HashSet<string>();

        /// <summary>A row's photo or sticker not on the device yet: downloaded once, its file published on mediaLoadedStream.</summary>
        internal static void fetchMedia(ChatMessageCommon msg)
        {
            // Media is an option, so m is null when the message has none. Otherwise Item1 is the
            // media and Item2 is its file record.
            var m = msg.Media?.Value;
            // No key is made when there is no media or when a file is already on the device. In
            // both cases the method stops without downloading.
            var key = m == null || LocalPath(m.Item2) != null ? null : FSharpFunc<long, MessageMedia>.InvokeFast(MediaStorage.getMessageMediaHash, msg.Id, m.Item1);
            // The lock covers only this check-and-add. Add returns false when the key is already
            // present, so a second render of the same message while the key is still held starts
            // nothing.
            lock (fetching) if (key == null || !fetching.Add(key.Value)) return;
            // For a photo entry, the largest PhotoSizeEntry by byte size is downloaded. Photo and
            // sticker keys are never removed, so each is fetched at most once for the lifetime of
            // the process.
            if (m.Item1 is MessageMedia.MessageMediaPhoto { Item.Photo.Value: Photo.PhotoEntry p })
                FSharpAsync.Start(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(MediaStorage.downloadPhotoSize(Messenger.Shared.Storage.Storage.Images,
                    p.Item.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Select(x => x.Item).OrderByDescending(x => x.Size).First(), p.Item.Id, p.Item.AccessHash,
                    new ImageView.PhotoFileLocationFactory(), new System.Threading.CancellationTokenSource(), Messenger.Shared.Client.current), FSharpFunc<FSharpResult<string, Exception>, FSharpAsync<Unit>>.FromConverter(r =>
                {
                    // Only a successful result is published, as a Loaded local file under the
                    // message's media key. A failure publishes nothing and leaves the key in the
                    // set.
                    if (r.IsOk) mediaLoadedStream.Pub(new[] { Tuple.Create(key.Value, new MediaFileUpdateField(0, new MediaFileItem(FSharpOption<MediaFileItemState>.Some(MediaFileItemState.Loaded), FSharpOption<MediaLocation>.Some(MediaLocation.NewLocal(r.ResultValue))))) });
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                })), null);
            else if (Messenger.Shared.SystemTypes.sticker(m.Item1) != null || Messenger.Shared.SystemTypes.gif(m.Item1) != null)
                FSharpAsync.Start(forceLoadSingleMedia(msg.Id, m.Item1, mediaLoadedStream, msg.Date).Invoke(Messenger.Shared.Client.current), null);
            // A voice message: asked for again at a later render until its file reaches the row (a stored file is
            // published at once, maybe before the page listens).
            else if (Messenger.Shared.SystemTypes.audio(m.Item1) != null)
                FSharpAsync.Start(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(forceLoadSingleMedia(msg.Id, m.Item1, mediaLoadedStream, msg.Date).Invoke(Messenger.Shared.Client.current),
                    FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => { lock (fetching) fetching.Remove(key.Value); return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero(); })), null);
        }

        /// <summary>
        /// Invoking it starts the single-document download with the document's own date. Nothing
        /// waits for it, and progress arrives through mediaLoadedStream.
        /// </summary>
        internal sealed class VideoSourceFactory : FSharpFunc<Unit, Unit>
        {
            readonly MessageMedia media; readonly long msgId; readonly DocumentEntry doc;
            internal VideoSourceFactory(MessageMedia media, long msgId, DocumentEntry doc) { this.media = media; this.msgId = msgId; this.doc = doc; }
            public override Unit Invoke(Unit unitVar)
            {
                FSharpAsync.Start(forceLoadSingleMedia(msgId, media, mediaLoadedStream, doc.Date).Invoke(Messenger.Shared.Client.current), null);
                return null;
            }
        }

        // ---- text and sender
        internal static ViewElement messageTextView<T>(FSharpFunc<Msg, Unit> dispatch, ChatMessageCommon model, Unit unitVar)
        {
            // A text with a link: a tap opens it (the chat's PrepareUrl).
            var link = System.Text.RegularExpressions.Regex.Match(model.Text ?? "", @"https?://\S+");
            return Fabulous.XamarinForms.View.Label(text: model.Text, fontSize: Fonts.size(16.0), fontFamily: Fonts.mainRegular, textColor: Color.FromHex("393939"), margin: new Thickness(12, 4),
                gestureRecognizers: link.Success ? new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(() => dispatch.Invoke(Msg.NewPrepareUrl(FSharpOption<HyperLink>.Some(new HyperLink(link.Value))))) } : null);
        }

        internal static IEnumerable<ViewElement> senderHeaderViews(ChatMessageCommon model, Thickness margin, Unit unitVar)
        {
            // Yields zero or one label: none when the message has no sender.
            if (model.Sender != null)
                yield return Fabulous.XamarinForms.View.Label(text: model.Sender.Title.Fullname, fontSize: Fonts.size(14.0), fontAttributes: FontAttributes.Bold, margin: margin);
        }

        internal sealed partial class CurriedLabelUpdater
        {
            public override Unit Invoke(Prev prev, ViewElement curr, Label target)
            {
                // The label's properties are updated from the previous and current elements, and
                // unit (null) is returned.
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }
    }

    /// <summary>A picture from the device: the message's photo or sticker, a tap runs onClick.</summary>
    public static partial class ImageView
    {
        static ViewElement Picture(FSharpFunc<Unit, Unit> onClick, string key, MediaFile file, Size size)
        {
            // The capacity is six, one for each attribute added here. The image source is added
            // only when a local path exists.
            var b = new AttributesBuilder(6);
            string path = MessageView.LocalPath(file);
            // Without a local path, no source is set, and the image keeps its requested size but
            // shows nothing until a later render finds the file.
            if (path != null) b.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(path));
            b.Add(ViewAttributes.WidthRequestAttribKey, size.Width);
            b.Add(ViewAttributes.HeightRequestAttribKey, size.Height);
            b.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFit);
            b.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(onClick) });
            b.Add(ViewElement.KeyAttribKey, key);
            return ViewElement.Create<Image>(new NewViewOf<Image>(), FuncConvert.FromAction<Prev, ViewElement, Image>(ViewBuilders.UpdateImage), new NoAttachedUpdater(), b);
        }

        internal static ViewElement view(FSharpFunc<Unit, Unit> onClick, string key, FSharpRef<ChatMessageCommon> refMsg, MediaFile file, FSharpValueOption<Size> size)
        {
            // The width is the screen width minus 142, capped at 280. On a 360-wide screen it is
            // 218. With a known size of 800×600 the height is 218 × 600 / 800 = 163.5. A missing
            // size, or one with zero width, gives a square.
            double width = Math.Min(MediaCommon.screenWidth.Value - 142.0, 280.0);
            double height = size.IsSome && size.Value.Width > 0 ? width * size.Value.Height / size.Value.Width : width;
            return Picture(onClick, key, file, new Size(width, height));
        }

        /// <summary>
        /// Outgoing stickers are aligned to the end of the row and incoming ones to the start.
        /// </summary>
        internal static ViewElement stickerView(FSharpFunc<Unit, Unit> onTap, bool hasPrivateThumb, string key, MediaFile file, Size maxSize, bool isOut) =>
            Picture(onTap, key, file, maxSize).WithAttribute(ViewAttributes.HorizontalOptionsAttribKey, isOut ? LayoutOptions.End : LayoutOptions.Start);
    }

    /// <summary>A GIF played from its local file, or a video (or a GIF not yet loaded) shown as its picture; a tap plays it.</summary>
    public static class GifView
    {
        public static ViewElement view<T>(T onPlay, T onSelect, bool isVideo, string key, MediaFile file)
        {
            // When onPlay is not a unit function, a tap does nothing.
            var onTap = onPlay as FSharpFunc<Unit, Unit> ?? new MessageView.NoOpAction();
            string path = MessageView.LocalPath(file);
            // The animated GIF control is used only for a non-video whose file is local and whose
            // handler's media is a GIF with MIME type image/gif. Everything else falls back to a
            // still picture.
            if (!isVideo && path != null && onPlay is MessageView.GifDocumentPlayHandler h && Messenger.Shared.SystemTypes.gif(h.media)?.Value.MimeType == "image/gif")
                return Messenger.Xamarin.ControlViews.GifImage(path, onTap, 200).WithAttribute(ViewElement.KeyAttribKey, key);
            return ImageView.view(onTap, key, null, file, FSharpValueOption<Size>.ValueNone);
        }
    }

    /// <summary>A shared contact: name and phone.</summary>
    public static class ContactView
    {
        /// <summary>
        /// Trim removes the joining space when one of the names is empty. For example, "A" and ""
        /// give "A".
        /// </summary>
        public static ViewElement view(MessageMediaContact contact) =>
            Fabulous.XamarinForms.View.StackLayout(padding: new Thickness(12, 8), children: new[] {
                Fabulous.XamarinForms.View.Label(text: (contact.FirstName + " " + contact.LastName).Trim(), fontAttributes: FontAttributes.Bold),
                Fabulous.XamarinForms.View.Label(text: contact.PhoneNumber) });
    }

    /// <summary>A link preview: the page's address, then what follows it.</summary>
    public static class WebPageView
    {
        public static ViewElement view(MessageMediaWebPage webpage, FSharpOption<ViewElement> after)
        {
            var children = new List<ViewElement>();
            // The address label is added only for a WebPageEntry. Any other web page value adds
            // nothing, so the stack can end up empty.
            if (webpage.Webpage is MtProto.Api.Scheme.Common.WebPage.WebPageEntry e)
                children.Add(Fabulous.XamarinForms.View.Label(text: e.Item.DisplayUrl, textColor: Color.FromHex("3C88C5")));
            if (after != null) children.Add(after.Value);
            return Fabulous.XamarinForms.View.StackLayout(padding: new Thickness(12, 4), children: children);
        }
    }

    public static partial class MessageView
    {
        /// <summary>Under a link preview: the message's text.</summary>
        internal static FSharpOption<ViewElement> CreateWebPageAfterView(FSharpFunc<Msg, Unit> dispatch, FSharpRef<ChatMessageCommon> refMsg, ChatMessageCommon msg, Unit unitVar) =>
            string.IsNullOrEmpty(msg.Text) ? null : FSharpOption<ViewElement>.Some(messageTextView<Unit>(dispatch, msg, null));
    }
}
