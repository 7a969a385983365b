/*
 * Shows one message's photo, GIF or other document full screen in a Fabulous update loop. init
 * runs load in the background; load reads the message from storage, takes the media from the
 * argument or else from the message, asks Share for a local attachment file, and returns a Loaded
 * message with a complete Model, or None when the message is not stored. update swaps in the
 * loaded model, flips header visibility, opens the share sheet or closes the hover page. view
 * picks the content by the file's mime type and stacks the header in an auto row above it.
 * StartupCode.MediaPage holds module-level values that Header reads.
 */
using System;
using System.IO;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using FView = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The full-screen view of one message's photo, GIF or video (the media hover page): the file
    /// comes from the device or is downloaded; the header goes back and shares the message.
    /// </summary>
    public static partial class MediaPage
    {
        /// <summary>
        /// Two cases only. Photo keeps the chosen photo and one size entry; Gif keeps a document,
        /// and ofMessageMedia wraps every document entry as Gif whatever its kind.
        /// </summary>
        public abstract class Media
        {
            public sealed class PhotoItem { public readonly PhotoEntry photo; public readonly PhotoSizeEntry size; public PhotoItem(PhotoEntry photo, PhotoSizeEntry size) { this.photo = photo; this.size = size; } }
            public sealed class GifItem { public readonly DocumentEntry document; public GifItem(DocumentEntry document) { this.document = document; } }
            public sealed class Photo : Media { public readonly PhotoItem item; public Photo(PhotoItem item) { this.item = item; } }
            public sealed class Gif : Media { public readonly GifItem item; public Gif(GifItem item) { this.item = item; } }

            /// <summary>The photo (its largest size) or the document of a message's media; None for other media.</summary>
            public static FSharpOption<Media> ofMessageMedia(MessageMedia media)
            {
                // Both the option and its payload must match; a photo media with no photo, or a
                // non-entry photo, falls through to the document check and then to None.
                if (media is MessageMedia.MessageMediaPhoto p && p.Item.Photo != null && p.Item.Photo.Value is MtProto.Api.Scheme.Common.Photo.PhotoEntry photo)
                {
                    // Only plain size entries count. They are ordered by byte size, largest first:
                    // sizes 1200, 5000 and 300 give the 5000 entry. On a tie the earlier entry
                    // wins, since OrderByDescending keeps the original order.
                    PhotoSizeEntry largest = photo.Item.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Select(s => s.Item).OrderByDescending(s => s.Size).FirstOrDefault();
                    // A photo without any plain size entry gives null, which is None to F#
                    // callers.
                    return largest == null ? null : FSharpOption<Media>.Some(new Photo(new PhotoItem(photo.Item, largest)));
                }
                // No mime or attribute check is made here, so a PDF document also becomes a Gif
                // case; fileName and BuildMediaView rely on that.
                if (media is MessageMedia.MessageMediaDocument d && d.Item.Document != null && d.Item.Document.Value is Document.DocumentEntry doc)
                    return FSharpOption<Media>.Some(new Gif(new GifItem(doc.Item)));
                // Any other media kind, such as a contact or location, yields None.
                return null;
            }
        }

        /// <summary>
        /// Immutable; update makes a new Model to change any field, copying the rest.
        /// </summary>
        public sealed class Model
        {
            public readonly long peerId;
            public readonly long messageId;
            public readonly FSharpOption<DialogMessage> message;
            public readonly FSharpOption<Media> media;
            /// <summary>The file on the device and its mime type, once it is there.</summary>
            public readonly FSharpOption<Tuple<string, string>> file;
            /// <summary>False once a tap on the media hid the header; the next tap shows it again.</summary>
            public readonly bool isHeaderVisible;
            /// <summary>
            /// isHeaderVisible defaults to true, so each model built by load shows the header.
            /// </summary>
            public Model(long peerId, long messageId, FSharpOption<DialogMessage> message, FSharpOption<Media> media, FSharpOption<Tuple<string, string>> file, bool isHeaderVisible = true)
            {
                this.peerId = peerId; this.messageId = messageId; this.message = message; this.media = media; this.file = file; this.isHeaderVisible = isHeaderVisible;
            }
        }

        /// <summary>
        /// Return, Share and ToggleHeader are three separate instances of the private Simple class.
        /// update tells them apart by reference with ==, so they must be sent through these
        /// properties; Simple cannot be created elsewhere.
        /// </summary>
        public abstract class Message
        {
            sealed class Simple : Message { }
            public sealed class Loaded : Message { public readonly Model item; public Loaded(Model item) { this.item = item; } }
            public static Message Return { get; } = new Simple();
            public static Message Share { get; } = new Simple();
            public static Message ToggleHeader { get; } = new Simple();
        }

        /// <summary>
        /// Zero ids and None for message, media and file; view then shows an empty label and a
        /// header holding only the back button.
        /// </summary>
        public static Model defaultModel { get; } = new Model(0L, 0L, null, null, null);

        /// <summary>Reads the message from the device and brings its file to the device.</summary>
        static FSharpAsync<FSharpOption<Message>> load(long peerId, FSharpOption<MessageMedia> messageMedia, long messageId) =>
            FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () =>
            {
                // Passing null for the task options and cancellation token uses the defaults.
                FSharpOption<DialogMessage> message = await FSharpAsync.StartAsTask(Shared.Storage.Message.getByIdAsync(messageId), null, null);
                // A message missing from storage gives None, and Cmd.ofAsyncMsgOption dispatches
                // nothing, so the page keeps its current model.
                if (message == null) return null;
                // An explicit media argument wins. Otherwise the media is read from the message
                // when it is a MessageEntry carrying media; else it stays null.
                MessageMedia media = messageMedia != null ? messageMedia.Value
                    : message.Value.Message is MtProto.Api.Scheme.Common.Message.MessageEntry e && e.Item.Media != null ? e.Item.Media.Value : null;
                // Only a FilePath content becomes the file; any other content, or None, leaves
                // file None, and view then keeps showing "Loading…".
                FSharpOption<TypedShareableContent> file = await FSharpAsync.StartAsTask(Messenger.Share.tryGetShareableAttachmentAsync(message.Value, Shared.Client.current), null, null);
                FSharpOption<Tuple<string, string>> path = file != null && file.Value.Content is ShareableContent.FilePath f
                    ? FSharpOption<Tuple<string, string>>.Some(Tuple.Create(f.Item, file.Value.MimeType)) : null;
                // A null media becomes None instead of calling ofMessageMedia.
                return FSharpOption<Message>.Some(new Message.Loaded(new Model(peerId, messageId, message, media == null ? null : Media.ofMessageMedia(media), path)));
            }));

        /// <summary>
        /// The command list runs load once; its result comes back to update as Message.Loaded.
        /// </summary>
        public static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> init(long peerId, FSharpOption<MessageMedia> messageMedia, long messageId) =>
            Cmd.ofAsyncMsgOption(load(peerId, messageMedia, messageId));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // Loaded replaces the whole model, so header visibility is reset to true.
            if (msg is Message.Loaded loaded)
            {
                // A document that is neither a picture nor a video is opened by another app (FileOpen: Android's VIEW intent); the page shows its name.
                var file = loaded.item.file?.Value;
                // A null mime type is read as "", so it counts as neither image nor video. For
                // example "application/pdf" is handed to FileOpen with the name from fileName,
                // while "image/png" is not. Nothing happens when FileOpen.Current is null.
                if (file != null && !(file.Item2 ?? "").StartsWith("image/") && !(file.Item2 ?? "").StartsWith("video/"))
                    Messenger.ChatPage.FileOpen.Current?.Value.OpenLocalFile.Invoke(Tuple.Create(file.Item1, fileName(loaded.item), file.Item2 ?? ""));
                return Tuple.Create(loaded.item, Cmd.none<Message>(), NavigationMessage.NoOp);
            }
            // All other fields are copied unchanged; only the visibility flag is inverted.
            if (msg == Message.ToggleHeader)
                return Tuple.Create(new Model(model.peerId, model.messageId, model.message, model.media, model.file, !model.isHeaderVisible), Cmd.none<Message>(), NavigationMessage.NoOp);
            // Share without a loaded message does nothing. The share service may be missing, in
            // which case the call is skipped. Either way control falls through to the final return
            // with NoOp.
            if (msg == Message.Share && model.message != null)
                DependencyService.Get<Platform.IShare>()?.OpenShare(FSharpList<DialogMessage>.Cons(model.message.Value, FSharpList<DialogMessage>.Empty));
            // Only Return closes the hover page; every other message leaves the model as it is.
            return Tuple.Create(model, Cmd.none<Message>(), msg == Message.Return ? NavigationMessage.CloseHoverPage : NavigationMessage.NoOp);
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            ViewElement content;
            // No file yet: an empty label before the message loads, "Loading…" after, which also
            // stays when load found no file path.
            if (model.file == null)
                content = FView.Label(text: model.message == null ? "" : "Loading…", textColor: Color.White, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center);
            else if (model.file.Value.Item2 != null && model.file.Value.Item2.StartsWith("image/"))
                content = Messenger.Xamarin.ControlViews.SelveliaImage(model.file.Value.Item1, new ToggleHeaderTap(dispatch));
            else if (model.file.Value.Item2 != null && model.file.Value.Item2.StartsWith("video/"))
                content = Fabulous.Messenger.VideoPlayer.VideoPlayerExtension.CreateVideoPlayer(FSharpOption<string>.Some(model.file.Value.Item1), FSharpOption<bool>.Some(true));
            else
                content = FView.Label(text: fileName(model), textColor: Color.White, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center);
            // No message gives a header with only the back button. A message without media gets
            // viewMedia with no author or size. Otherwise BuildMediaView adds the size label; its
            // empty author name makes viewMedia leave the author label out.
            ViewElement header = model.message == null ? FView.StackLayout(orientation: StackOrientation.Horizontal, children: new[] { View.Header.backButton(dispatch) })
                : model.media == null ? View.Header.viewMedia(dispatch, model.message.Value)
                : View.Header.BuildMediaView(dispatch, model.message.Value, "", model.media.Value);
            // The header is in row 0, whose height is Auto; the content goes in row 1, which takes
            // the remaining height. The header stays in the tree and only its IsVisible attribute
            // follows the model.
            return FView.Grid(backgroundColor: Color.Black, rowdefs: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star },
                children: new[] { header.WithAttribute(ViewAttributes.IsVisibleAttribKey, model.isHeaderVisible), content.WithAttribute(ViewAttributes.RowAttribKey, 1) });
        }

        /// <summary>A document's name: its file name attribute, else the name of its file on the device.</summary>
        static string fileName(Model model) =>
            (model.media?.Value as Media.Gif)?.item.document.Attributes.OfType<DocumentAttribute.DocumentAttributeFilename>().Select(a => a.Item.FileName).FirstOrDefault() ?? Path.GetFileName(model.file.Value.Item1);

        /// <summary>A tap on the media shows or hides the header.</summary>
        internal sealed class ToggleHeaderTap : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// The dispatch captured when view built this tap handler.
            /// </summary>
            readonly FSharpFunc<Message, Unit> dispatch;
            internal ToggleHeaderTap(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Sends the ToggleHeader singleton, which update matches by reference.
            /// </summary>
            public override Unit Invoke(Unit _) => dispatch.Invoke(Message.ToggleHeader);
        }

        public static partial class View
        {
            public static partial class Header
            {
                /// <summary>The header over the media: back, the author and the date of the message with the media's size, share.</summary>
                public static ViewElement viewMedia(FSharpFunc<Message, Unit> dispatch, DialogMessage message, string authorName = null, ViewElement size = null) =>
                    FView.Grid(children: new[]
                    {
                        background.WithAttribute(ViewAttributes.ColumnSpanAttribKey, 3),
                        backButton(dispatch),
                        FView.StackLayout(verticalOptions: LayoutOptions.Center, column: 1, children: new[]
                        {
                            string.IsNullOrEmpty(authorName) ? null : FView.Label(text: authorName, textColor: Color.White),
                            FView.Label(text: DateTimeOffset.FromUnixTimeSeconds(message.Date).LocalDateTime.ToString("g"), textColor: Color.White),
                            size,
                        }.Where(v => v != null).ToArray()),
                        shareButton(dispatch).WithAttribute(ViewAttributes.ColumnAttribKey, 2),
                    }, coldefs: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star, InputTypes.Dimension.Auto });

                /// <summary>
                /// Creates the Label for the size element that fileSize builds.
                /// </summary>
                internal sealed class FileSizeLabelFactory : FSharpFunc<Unit, Label> { public override Label Invoke(Unit _) => new Label(); }
                internal sealed class FileSizeLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
                {
                    /// <summary>
                    /// Applies only the attributes that differ between the previous element, if
                    /// any, and the current one to the existing Label; null is the F# unit.
                    /// </summary>
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
                }
                internal sealed class FileSizeLabelAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// The keyed hook for the size label does nothing with its key or elements.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }
                /// <summary>
                /// The closure that KeyedUpdaterFactory returns; T fixes only the type of the
                /// target argument.
                /// </summary>
                internal sealed class EmptyKeyedUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
                {
                    /// <summary>
                    /// Ignores all four arguments and returns unit.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
                }
                /// <summary>The size of a stored file.</summary>
                internal sealed class FileSizeOfPath : FSharpFunc<string, long> { public override long Invoke(string path) => new FileInfo(path).Length; }
            }
        }
    }
}

namespace Messenger.StartupCode
{
    using Fabulous;
    using Fabulous.XamarinForms;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using global::Xamarin.Forms;

    /// <summary>
    /// The module values of MediaPage.View.Header (the F# start-up class): the dimmed background
    /// under the header, the empty attribute sets and the init counters the properties read.
    /// </summary>
    internal static class MediaPage
    {
        /// <summary>
        /// A ContentView of black at alpha 0.5, built once when the class is first used and then
        /// shared.
        /// </summary>
        internal static readonly ViewElement HeaderView = FView.ContentView(backgroundColor: Color.FromRgba(0, 0, 0, 0.5));
        /// <summary>
        /// Empty list and option values shared by all header elements; the null options are None.
        /// </summary>
        internal static readonly FSharpList<ViewElement> HeaderChildren = FSharpList<ViewElement>.Empty;
        internal static readonly FSharpList<InputTypes.Dimension> HeaderColumnDefinitions = FSharpList<InputTypes.Dimension>.Empty;
        internal static readonly FSharpOption<ViewRef> HeaderRef = null;
        internal static readonly FSharpOption<FSharpFunc<object, Unit>> HeaderCreatedHandler = null;
        /// <summary>
        /// Each builder is created with capacity 0.
        /// </summary>
        internal static readonly AttributesBuilder HeaderBackgroundAttributes = new AttributesBuilder(0), HeaderBackgroundColor = new AttributesBuilder(0), HeaderFrameAttributes = new AttributesBuilder(0), HeaderGridBackgroundColor = new AttributesBuilder(0), HeaderGridAttributes = new AttributesBuilder(0), HeaderGridCompleteAttributes = new AttributesBuilder(0), HeaderRowAttributes = new AttributesBuilder(0), HeaderGridRowAttributes = new AttributesBuilder(0);
        /// <summary>
        /// Static ints start at 0. Header's ElementKey01 to ElementKey32 read HeaderKeyFortyTwo
        /// onward, plus HeaderChildCount and HeaderRowCount, each time they are accessed.
        /// </summary>
        internal static int HeaderKeyOne, HeaderKeyTwo, HeaderKeyThree, HeaderKeyFour, HeaderKeyFive, HeaderKeySix, HeaderKeySeven, HeaderKeyEight, HeaderKeyNine, HeaderKeyTen, HeaderKeyEleven, HeaderKeyTwelve, HeaderKeyThirteen, HeaderKeyFourteen, HeaderKeyFifteen, HeaderKeySixteen, HeaderKeySeventeen, HeaderKeyEighteen, HeaderKeyNineteen, HeaderKeyTwenty, HeaderKeyTwentyOne, HeaderKeyTwentyTwo, HeaderKeyTwentyThree, HeaderKeyTwentyFour, HeaderKeyTwentyFive, HeaderKeyTwentySix, HeaderKeyTwentySeven, HeaderKeyTwentyEight, HeaderKeyTwentyNine, HeaderKeyThirty, HeaderKeyThirtyOne, HeaderKeyThirtyTwo, HeaderKeyThirtyThree, HeaderKeyThirtyFour, HeaderKeyThirtyFive, HeaderKeyThirtySix, HeaderKeyThirtySeven, HeaderKeyThirtyEight, HeaderKeyThirtyNine, HeaderKeyForty, HeaderKeyFortyOne, HeaderKeyFortyTwo, HeaderKeyFortyThree, HeaderKeyFortyFour, HeaderKeyFortyFive, HeaderKeyFortySix, HeaderKeyFortySeven, HeaderKeyFortyEight, HeaderKeyFortyNine, HeaderKeyFifty, HeaderKeyFiftyOne, HeaderKeyFiftyTwo, HeaderKeyFiftyThree, HeaderKeyFiftyFour, HeaderKeyFiftyFive, HeaderKeyFiftySix, HeaderKeyFiftySeven, HeaderKeyFiftyEight, HeaderKeyFiftyNine, HeaderKeySixty, HeaderKeySixtyOne, HeaderKeySixtyTwo, HeaderKeySixtyThree, HeaderKeySixtyFour, HeaderKeySixtyFive, HeaderKeySixtySix, HeaderKeySixtySeven, HeaderKeySixtyEight, HeaderKeySixtyNine, HeaderChildCount, HeaderKeySeventy, HeaderKeySeventyOne, HeaderRowCount;
    }
}
