/*
 * Turns photos and videos picked in the gallery into uploaded media and puts them in the message
 * queue, either as one album or as a single send. UploadGalleryMedia hashes the file, takes its
 * size and a fresh random id, then maps the storage file link into a photo or a document. The
 * send-as-file choice lives in an FSharpRef: ContextMenuChoiceHandler writes it from the chosen
 * menu text, and GalleryMediaToUpload reads it only when each upload is invoked, so the menu must
 * be answered first. The BindWith subclasses pair an upload with its queue send, and a send with
 * the message that follows it.
 */
using System;
using System.IO;
using System.Linq;
using Messenger.Platform;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    using Msg = Messenger.ChatPage.Model.Message;
    // The media to send, its random id, the file's name and its size.
    using UploadedMedia = Tuple<InputMedia, long, string, long>;

    /// <summary>Photos and videos picked in the gallery: each becomes uploaded media (the message queue
    /// uploads the file) and goes to the chat through the message queue.</summary>
    public static partial class ChatPage
    {
        /// <summary>
        /// Everything before the returned async runs as soon as this is called: the random id, the
        /// MD5 and the size come from the calling thread, and only the file-link lookup and the
        /// mapping wait until the async runs. A true asFile picks a document with no attributes
        /// over an uploaded photo.
        /// </summary>
        static FSharpAsync<UploadedMedia> UploadGalleryMedia(GalleryMedia media, bool asFile)
        {
            string path = media.Path, name = System.IO.Path.GetFileName(path);
            // Eight random bytes become the 64-bit random id, which keys the file link and later
            // goes out as the send's own random id (Item2 of the tuple).
            long randomId = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
            string md5;
            // The stream is closed before the link is requested; the digest is lowercased hex, 32
            // characters for MD5's 16 bytes, the same form SendPickedPhoto builds.
            using (var f = System.IO.File.OpenRead(path)) md5 = Convert.ToHexString(Messenger.Core.Hash.md5(f)).ToLowerInvariant();
            // A missing file has already thrown at OpenRead above, before any async is returned.
            long size = new FileInfo(path).Length;
            // A photo's input file entry holds the link's id, 0, the file name and the MD5; a
            // document's entry is built by the storage helper from the same name, MD5 and link.
            return global::Async.map(FSharpFunc<FileLink, UploadedMedia>.FromConverter(link => Tuple.Create(asFile
                    ? Messenger.Shared.Storage.Helpers.getInputMediaDocumentFromFileLink(name, md5, link, new DocumentAttribute[0])
                    : InputMedia.NewInputMediaUploadedPhoto(new InputMediaUploadedPhoto(InputFile.NewInputFileEntry(new InputFileEntry(link.Id, 0, name, md5)), null, null)),
                    randomId, name, size)),
                Messenger.Shared.Storage.Helpers.getFileLinkForMd5(randomId, name, path, asFile ? FileLinkType.Document : FileLinkType.Photo, md5));
        }

        /// <summary>
        /// asFile false: the picked item goes as an uploaded photo.
        /// </summary>
        static FSharpAsync<UploadedMedia> saveImageAndUpload(GalleryMedia media) => UploadGalleryMedia(media, false);

        /// <summary>
        /// asFile true: the picked item goes as a document, whatever its type.
        /// </summary>
        static FSharpAsync<UploadedMedia> saveImageToFileAndUpload(GalleryMedia media) => UploadGalleryMedia(media, true);

        internal sealed partial class MediaSendContinuation : FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Msg>>>
        {
            /// <summary>
            /// The state the continuation carries: the page model, the picked media and the
            /// send-as-file cell; it takes the input peer and yields an optional page message.
            /// </summary>
            public PageModel model;
            public FSharpList<GalleryMedia> _arg28;
            /// <summary>
            /// A reference cell, so a value written through any other holder of the same cell is
            /// seen here.
            /// </summary>
            public FSharpRef<bool> sendAsFile;
            internal MediaSendContinuation(PageModel model, FSharpList<GalleryMedia> _arg28, FSharpRef<bool> sendAsFile) { this.model = model; this._arg28 = _arg28; this.sendAsFile = sendAsFile; }
        }

        internal sealed class ReplyContextToId : FSharpFunc<Messenger.Models.ChatPage.ReplyContext, int>
        {
            /// <summary>
            /// The reply's message id, narrowed to int because the send requests take their reply
            /// id as an int.
            /// </summary>
            public override int Invoke(Messenger.Models.ChatPage.ReplyContext ctx) => (int)ctx.msg.Id;
        }

        internal sealed class GalleryMediaToUpload : FSharpFunc<GalleryMedia, FSharpAsync<UploadedMedia>>
        {
            public FSharpRef<bool> sendAsFile;
            internal GalleryMediaToUpload(FSharpRef<bool> sendAsFile) { this.sendAsFile = sendAsFile; }
            /// <summary>
            /// Reads sendAsFile.contents at invoke time rather than at construction, so a menu
            /// choice made after this closure is built but before it runs still applies.
            /// </summary>
            public override FSharpAsync<UploadedMedia> Invoke(GalleryMedia media) => UploadGalleryMedia(media, sendAsFile.contents);
        }

        internal sealed class RunParallelMediaUpload : BindWith<Unit, UploadedMedia[]>
        {
            /// <summary>
            /// c is the async that gives every upload's result as one array; b is the batch send it
            /// continues into.
            /// </summary>
            internal RunParallelMediaUpload(FSharpAsync<UploadedMedia[]> c, FSharpFunc<UploadedMedia[], FSharpAsync<Unit>> b) : base(c, b) { }
        }

        internal sealed class RunSingleMediaSend : BindWith<Unit, UploadedMedia>
        {
            /// <summary>
            /// c is one upload; b sends its result on its own.
            /// </summary>
            internal RunSingleMediaSend(FSharpAsync<UploadedMedia> c, FSharpFunc<UploadedMedia, FSharpAsync<Unit>> b) : base(c, b) { }
        }

        /// <summary>Several media go as one album.</summary>
        internal sealed class SendMediaBatchToPeer : FSharpFunc<UploadedMedia[], FSharpAsync<Unit>>
        {
            public InputPeer peer;
            public FSharpOption<int> replyTo;
            internal SendMediaBatchToPeer(InputPeer peer, FSharpOption<int> replyTo) { this.peer = peer; this.replyTo = replyTo; }
            /// <summary>
            /// Each item keeps its own random id from the upload and gets an empty text; the whole
            /// array goes into the queue as one request for the current client, with the reply id
            /// applying to the album.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(UploadedMedia[] media) =>
                Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMultiMedia(new Messages_SendMultiMedia(false, false, true, peer, replyTo,
                    media.Select(m => new InputSingleMedia(m.Item1, m.Item2, string.Empty, null)).ToArray(), null)), Messenger.Shared.Client.current);
        }

        internal sealed class SendSingleMediaToPeer : FSharpFunc<UploadedMedia, FSharpAsync<Unit>>
        {
            public InputPeer peer;
            public FSharpOption<int> replyTo;
            internal SendSingleMediaToPeer(InputPeer peer, FSharpOption<int> replyTo) { this.peer = peer; this.replyTo = replyTo; }
            /// <summary>
            /// The upload's random id becomes the request's random id and the text is empty; the
            /// reply id is passed through unchanged.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(UploadedMedia m) =>
                Messenger.Server.MessageQueue.putAsync(Messenger.Shared.MessageQueue.QueueItemType.NewSendMedia(new Messages_SendMedia(false, false, true, peer, replyTo, m.Item1, string.Empty, m.Item2, null, null, null)), Messenger.Shared.Client.current);
        }

        /// <summary>Once sent, the reply line closes (the media answered it).</summary>
        internal sealed class DeferredSendComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>>
        {
            /// <summary>
            /// Completes at once with CloseReply, whatever the send before it produced.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) => AsyncValue(FSharpOption<Msg>.Some(Msg.CloseReply));
        }

        internal sealed class DelayedSendWrapper : FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>>
        {
            public FSharpAsync<FSharpOption<Msg>> next;
            internal DelayedSendWrapper(FSharpAsync<FSharpOption<Msg>> next) { this.next = next; }
            /// <summary>
            /// Returns the same stored async on every call; it runs only when the caller starts it.
            /// </summary>
            public override FSharpAsync<FSharpOption<Msg>> Invoke(Unit unitVar) => next;
        }

        internal sealed class SendThenContinue : BindWith<FSharpOption<Msg>, Unit>
        {
            /// <summary>
            /// c is the queue send (unit result); b then gives the page's optional message.
            /// </summary>
            internal SendThenContinue(FSharpAsync<Unit> c, FSharpFunc<Unit, FSharpAsync<FSharpOption<Msg>>> b) : base(c, b) { }
        }

        internal sealed class ShowMenuThenHandle : BindWith<Unit, string>
        {
            /// <summary>
            /// c yields the chosen menu text; b handles it.
            /// </summary>
            internal ShowMenuThenHandle(FSharpAsync<string> c, FSharpFunc<string, FSharpAsync<Unit>> b) : base(c, b) { }
        }

        /// <summary>"Send as file" sends documents, "send as media" photos; anything else cancels.</summary>
        internal sealed class ContextMenuChoiceHandler : FSharpFunc<string, FSharpAsync<Unit>>
        {
            public FSharpRef<bool> sendAsFile;
            public FSharpRef<bool> cancelled;
            internal ContextMenuChoiceHandler(FSharpRef<bool> sendAsFile, FSharpRef<bool> cancelled) { this.sendAsFile = sendAsFile; this.cancelled = cancelled; }

            public override FSharpAsync<Unit> Invoke(string choice)
            {
                // Compares with the localized resource texts: "send as media" leaves both flags as
                // they were, and a null or any other text (such as a dismissed menu) sets
                // cancelled.
                if (choice == global::Localization.Resources.ChatPage_SendAsFile) sendAsFile.contents = true;
                else if (choice != global::Localization.Resources.ChatPage_SendAsMedia) cancelled.contents = true;
                // Zero completes with unit at once; the handler's whole effect is the flag writes
                // above.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class PickGalleryAsync : FSharpFunc<Unit, FSharpAsync<FSharpList<GalleryMedia>>>
        {
            public IGalleryPicker picker;
            internal PickGalleryAsync(IGalleryPicker picker) { this.picker = picker; }
            public override FSharpAsync<FSharpList<GalleryMedia>> Invoke(Unit unitVar) =>
                picker == null ? AsyncValue(FSharpList<GalleryMedia>.Empty) : picker.SelectMedia();
        }
    }
}
