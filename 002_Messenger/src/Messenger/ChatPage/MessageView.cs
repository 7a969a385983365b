/*
 * Builds the Fabulous view elements and context menus for one chat message in the messenger's chat
 * page. BuildContextMenuItems reads the message from its shared ref cell and works out whether a
 * delete entry is offered and with which label. It then picks a menu sequence from the send status
 * and media kind, and maps each entry with its index into a context menu item.
 * CreateMediaAttachmentView and CreatePhotoView pick a GIF, voice, document or image view from the
 * media kind, wiring handlers that dispatch model messages. The Create*Updater methods each return
 * a fresh curried updater object.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Xamarin.Forms;
using Fabulous;
using Fabulous.XamarinForms;
using MtProto.Api.Scheme.Common;
using Messenger.Shared;
using Messenger.Storage;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Xamarin.Effects;
using LocalizedString = Localization.Resources;
using MenuEntry = System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<string>, bool, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<string>, bool>>>>;
using MenuItemWithChildren = System.Tuple<Messenger.Xamarin.Effects.ContextMenuItem, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.Effects.ContextMenuItem>>>;

namespace Messenger.ChatPage
{
    [RequireQualifiedAccess]
    public static partial class MessageView
    {
        internal const string Tag = "Messenger/MessageView";

        /// <summary>
        /// Each call returns a new updater curried over an int, an optional previous element, the
        /// current element and a target of type T; the other Create*Updater methods follow the same
        /// shape.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateMessageBodyUpdater<T>()
        {
            return new MessageBodyUpdater<T>();
        }

        /// <summary>
        /// The message is read from the ref cell once, so the menu reflects the message as it
        /// stands when the menu is built.
        /// </summary>
        internal static FSharpList<MenuItemWithChildren> BuildContextMenuItems(FSharpRef<ChatMessageCommon> refMsg)
        {
            ChatMessageCommon message = refMsg.contents;
            long peer = message.peer;

            // Item1 is the delete label (None means no delete entry), and Item2 is passed on as
            // needElevate. The branches are tested in order, so a peer that yields a user id never
            // reaches the channel or chat tests. For example, a channel peer with forwChn set gets
            // Delete and true, while a chat peer without forwChn falls to the last branch and gets
            // no delete entry.
            Tuple<FSharpOption<string>, bool> deleteInfo;
            if (SystemTypes.Peer.peerId(peer) != null && message.forwGiven)
            {
                deleteInfo = Tuple.Create(FSharpOption<string>.Some(LocalizedString.ChatPage_Delete), true);
            }
            else if (SystemTypes.Peer.peerId(peer) != null)
            {
                deleteInfo = Tuple.Create(FSharpOption<string>.Some(LocalizedString.ChatPage_DeleteForMe), false);
            }
            else if (SystemTypes.Peer.peerChannelId(peer) != null && message.forwChn)
            {
                deleteInfo = Tuple.Create(FSharpOption<string>.Some(LocalizedString.ChatPage_Delete), true);
            }
            else if (SystemTypes.Peer.peerChannelId(peer) != null)
            {
                deleteInfo = Tuple.Create(FSharpOption<string>.Some(LocalizedString.ChatPage_DeleteForMe), false);
            }
            else if (SystemTypes.Peer.peerChatId(peer) != null && message.forwChn)
            {
                deleteInfo = Tuple.Create(FSharpOption<string>.Some(LocalizedString.ChatPage_Delete), true);
            }
            else
            {
                deleteInfo = Tuple.Create((FSharpOption<string>)null, false);
            }

            FSharpOption<string> deleteText = deleteInfo.Item1;
            bool needElevate = deleteInfo.Item2;
            // Messages with forwGiven set are passed to the menus as not editable.
            bool canEdit = !message.forwGiven;

            FSharpList<MenuEntry> menuEntries;
            // Any message not yet marked Sent gets the text menu whatever its media, and that menu
            // never receives the delete label or edit flag.
            if (message.status != SystemTypes.SentStatus.Sent)
            {
                menuEntries = SeqModule.ToList<MenuEntry>(new TextMessageMenuList(message, 0, null));
            }
            else
            {
                FSharpOption<Tuple<MessageMedia, MediaFile>> media = message.media;
                // plainDocument is tested before the general document case, so a plain document
                // gets the document menu even if the later document test would also match.
                if (media != null && SystemTypes.plainDocument(media.Value.Item1) != null)
                {
                    menuEntries = SeqModule.ToList<MenuEntry>(new DocumentMessageMenuList(message, deleteText, needElevate, canEdit, 0, null));
                }
                else if (media != null && SystemTypes.sticker(media.Value.Item1) != null)
                {
                    menuEntries = SeqModule.ToList<MenuEntry>(new StickerMessageMenuList(deleteText, needElevate, canEdit, 0, null));
                }
                else if (media != null && SystemTypes.geoPoint(media.Value.Item1) != null)
                {
                    // The location menu is the only sent-media menu built without the canEdit
                    // flag.
                    menuEntries = SeqModule.ToList<MenuEntry>(new LocationMessageMenuList(deleteText, needElevate, 0, null));
                }
                else if (media != null && SystemTypes.document(media.Value.Item1) != null)
                {
                    menuEntries = SeqModule.ToList<MenuEntry>(new ChatMenuItemSequence(message, deleteText, needElevate, canEdit, 0, null));
                }
                else
                {
                    menuEntries = SeqModule.ToList<MenuEntry>(new ChatTextMenuItemSequence(message, deleteText, needElevate, canEdit, 0, null));
                }
            }

            // MapIndexed hands each entry its zero-based position along with the entry to the
            // builder, which yields the context menu item and its optional child items.
            return ListModule.MapIndexed<MenuEntry, MenuItemWithChildren>(new MessageMenuBuilder(), menuEntries);
        }

        /// <summary>
        /// On Android the result is false when media is None or the selector finds no file item;
        /// otherwise MediaFileCheck decides. Every other platform gets false.
        /// </summary>
        internal static bool HasNativeMediaPreview<T>(FSharpOption<Tuple<T, MediaFile>> media)
        {
            if (Runtime.isAndroid)
            {
                return OptionModule.DefaultValue(false,
                    OptionModule.Map<MediaFileItem, bool>(new MediaFileCheck(),
                        OptionModule.Bind<Tuple<T, MediaFile>, MediaFileItem>(new MediaFileItemSelector<T>(), media)));
            }
            return false;
        }

        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateMediaUpdater<T>()
        {
            return new MediaUpdater<T>();
        }

        internal static ViewElement CreateLoadingLabel(Unit unitVar)
        {
            // The builder is sized for the two attributes added below.
            var attributes = new AttributesBuilder(2);
            attributes.Add<string>(ViewAttributes.TextAttribKey, LocalizedString.MessageViews_Loading);
            attributes.Add<Color>(ViewAttributes.TextColorAttribKey, Color.Black);
            return ViewElement.Create<Label>(new LabelFactory(), new LabelUpdater2(), new LabelAttributeUpdater(), attributes);
        }

        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateFooterUpdater<T>()
        {
            return new ElementUpdaterD<T>();
        }

        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateTimeUpdater<T>()
        {
            return new ElementUpdaterC<T>();
        }

        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateNameUpdater<T>()
        {
            return new ElementUpdaterB<T>();
        }

        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateReplyUpdater<T>()
        {
            return new ElementUpdater<T>();
        }

        /// <summary>
        /// Checks run in a fixed order: video, GIF, audio, document. Media matching none of them
        /// gets the loading label. The view keys join a type prefix with the message id, formatted
        /// with the invariant culture so the digits never depend on the device locale.
        /// </summary>
        internal static ViewElement CreateMediaAttachmentView(
            FSharpFunc<Model.Message, Unit> dispatch,
            FSharpRef<ChatMessageCommon> refMsg,
            MessageMedia media,
            MediaFile file,
            double additionalOffset,
            bool placeLeft,
            ChatMessageCommon model,
            long msgId,
            FSharpFunc<Unit, FSharpOption<ViewElement>> getContextMenuEffect,
            Unit unitVar)
        {
            if (SystemTypes.video(media) != null)
            {
                // Video media reuses the GIF view, and the boolean passed here is true where the
                // GIF branch passes false.
                return GifView.view<FSharpFunc<Unit, Unit>>(
                    new GifPlayHandler(dispatch, refMsg, media),
                    new GifSelectHandler(dispatch, refMsg),
                    true,
                    "vgif" + msgId.ToString(CultureInfo.InvariantCulture),
                    file);
            }

            if (SystemTypes.gif(media) != null)
            {
                return GifView.view<FSharpFunc<Unit, Unit>>(
                    new GifDocumentPlayHandler(dispatch, refMsg, media),
                    new GifDocumentSelectHandler(dispatch, refMsg),
                    false,
                    "gif" + msgId.ToString(CultureInfo.InvariantCulture),
                    file);
            }

            FSharpOption<Tuple<DocumentAttributeAudio, DocumentEntry>> audio = SystemTypes.audio(media);
            if (audio != null)
            {
                DocumentAttributeAudio audioInfo = audio.Value.Item1;
                // The voice view's width is the screen width less 62 units and the extra offset.
                // For example, a 400-wide screen with an offset of 10 gives 400 - (62 + 10) = 328.
                double width = MediaCommon.screenWidth.Value - (54.0 + 8.0 + additionalOffset);
                FSharpFunc<Unit, Unit> onTapped = new AudioMessageTappedAction(dispatch, refMsg);
                return VoiceView.view<FSharpFunc<Unit, FSharpOption<ViewElement>>>(
                    model,
                    onTapped,
                    "voice" + msgId.ToString(CultureInfo.InvariantCulture),
                    placeLeft,
                    audioInfo,
                    file,
                    getContextMenuEffect
                ).WithAttribute<double>(ViewAttributes.WidthRequestAttribKey, width);
            }

            FSharpOption<DocumentEntry> document = SystemTypes.document(media);
            if (document != null)
            {
                DocumentEntry entry = document.Value;
                // A file on the device is saved to Downloads; one not on the device yet is downloaded.
                FSharpFunc<Unit, Unit> onOpen = LocalPath(file) != null ? FuncConvert.FromAction(() => dispatch.Invoke(Model.Message.NewSaveFileToDownloads(refMsg.contents)))
                    : new DocumentLogHandler(media, msgId, entry);
                // The document entry is logged at debug level on each build of this view.
                Log.kprintf<FSharpFunc<DocumentEntry, Unit>>(
                    "MessageViews",
                    new PrintfFormat<FSharpFunc<DocumentEntry, Unit>, Unit, string, Unit, DocumentEntry>("DocumentEntry: %A"),
                    Log.LogType.Debug).Invoke(entry);
                return DocumentView.view<FSharpFunc<Unit, FSharpOption<ViewElement>>>(refMsg, onOpen, null, false, getContextMenuEffect);
            }

            // null is how F# unit is passed from C#.
            return CreateLoadingLabel(null);
        }

        /// <summary>
        /// The returned handler carries the dispatcher, ref cell, media and model, so it can be
        /// attached before T is fixed.
        /// </summary>
        internal static FSharpFunc<T, Unit> CreateMediaClickHandler<T>(
            FSharpFunc<Model.Message, Unit> dispatch,
            FSharpRef<ChatMessageCommon> refMsg,
            MessageMedia media,
            ChatMessageCommon model)
        {
            return new MediaClickHandler<T>(dispatch, refMsg, media, model);
        }

        /// <summary>
        /// The click action depends on send state. A sent message opens through the Android media
        /// handler on Android and does nothing elsewhere. An unsent one cancels its photo upload.
        /// </summary>
        internal static ViewElement CreatePhotoView(
            FSharpFunc<Model.Message, Unit> dispatch,
            FSharpRef<ChatMessageCommon> refMsg,
            MessageMedia media,
            MediaFile file,
            long msgId,
            MessageMediaPhoto photo,
            Unit unitVar)
        {
            FSharpFunc<Unit, Unit> onClick;
            if (refMsg.contents.status == SystemTypes.SentStatus.Sent)
            {
                if (Runtime.isAndroid)
                {
                    onClick = new AndroidMediaHandler(dispatch, refMsg, media);
                }
                else
                {
                    onClick = new NoOpAction();
                }
            }
            else
            {
                onClick = new CancelPhotoUploadAction(refMsg);
            }

            // The size stays ValueNone when there is no photo, the photo is not a PhotoEntry, it
            // has no sizes, or its last size is neither a plain nor a cached entry.
            FSharpValueOption<Size> size = FSharpValueOption<Size>.ValueNone;
            FSharpOption<Photo> photoOption = photo.Photo;
            if (photoOption != null && photoOption.Value is Photo.PhotoEntry photoEntry && photoEntry.Item.Sizes.Length > 0)
            {
                // Only the last listed size is used. For sizes 90x90, 320x240 and 800x600, the
                // view receives 800x600.
                PhotoSize lastSize = photoEntry.Item.Sizes[photoEntry.Item.Sizes.Length - 1];
                if (lastSize is PhotoSize.PhotoSizeEntry sizeEntry)
                {
                    size = FSharpValueOption<Size>.NewValueSome(new Size((double)sizeEntry.Item.W, (double)sizeEntry.Item.H));
                }
                else if (lastSize is PhotoSize.PhotoCachedSize cachedSize)
                {
                    size = FSharpValueOption<Size>.NewValueSome(new Size((double)cachedSize.Item.W, (double)cachedSize.Item.H));
                }
            }

            // The image view key is "pic" plus the message id, so each message gets its own key.
            return ImageView.view(onClick, "pic" + msgId.ToString(CultureInfo.InvariantCulture), refMsg, file, size);
        }
    }
}
