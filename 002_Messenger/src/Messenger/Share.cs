/*
 * Turns a chat message's photo or document into a file path on the device plus a MIME type that
 * can be shared. The result is an F# async that yields None when there is nothing to share. For a
 * photo, the largest sized entry is always downloaded through MediaStorage and reported as
 * image/jpeg. For a document, a copy already in document storage is reused; otherwise the document
 * is downloaded to that storage's path and keeps its own MIME type.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
using SharedStorage = Messenger.Shared.Storage.Storage;

namespace Messenger
{
    /// <summary>Sharing messages out to other apps.</summary>
    public static class Share
    {
        /// <summary>
        /// The message's photo or document as a file on the device (fetched first when it is not
        /// there yet) with its MIME type; None for a message without one or when the fetch fails.
        /// </summary>
        public static FSharpAsync<FSharpOption<TypedShareableContent>> tryGetShareableAttachmentAsync(DialogMessage message, MtProtoClient client)
        {
            // Every branch builds its async with this one builder, so all the results compose the
            // same way.
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Maps a download Result to the option. An Ok path becomes Some with the given MIME
            // type, and an Error becomes None (null), so a failed fetch is returned as None and
            // nothing is thrown.
            FSharpAsync<FSharpOption<TypedShareableContent>> fromResult(FSharpAsync<FSharpResult<string, Exception>> download, string mimeType) =>
                builder.Bind(download, FuncConvert.FromFunc((FSharpResult<string, Exception> result) =>
                    builder.Return(result.IsOk
                        ? FSharpOption<TypedShareableContent>.Some(new TypedShareableContent(ShareableContent.NewFilePath(result.ResultValue), mimeType))
                        : null)));
            // media is null when the message is not a MessageEntry or has no media. Null matches
            // neither pattern below, so the method falls through to None.
            var media = message.Message is Message.MessageEntry entry && entry.Item.Media != null ? entry.Item.Media.Value : null;
            if (media is MessageMedia.MessageMediaPhoto photo && photo.Item.Photo != null && photo.Item.Photo.Value is Photo.PhotoEntry p)
            {
                // Only PhotoSizeEntry items are ranked, largest Size first. For example, sizes
                // 2000, 80000 and 15000 pick the 80000 entry.
                PhotoSizeEntry largest = p.Item.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Select(s => s.Item).OrderByDescending(s => s.Size).FirstOrDefault();
                // When no sized entry exists, the photo branch is skipped. The media is then not a
                // document either, so the result is None.
                if (largest != null)
                    return fromResult(global::Messenger.Storage.MediaStorage.downloadPhotoSize(SharedStorage.Images, largest, p.Item.Id, p.Item.AccessHash,
                        new ChatPage.ImageView.PhotoFileLocationFactory(), new CancellationTokenSource(), client), "image/jpeg");
            }
            if (media is MessageMedia.MessageMediaDocument document && document.Item.Document != null && document.Item.Document.Value is Document.DocumentEntry d)
            {
                // The document id as text is the storage key, used both for the lookup and for the
                // download path.
                var key = d.Item.Id.ToString();
                var stored = SharedStorage.Documents.Get(key);
                // A stored copy is returned at once, without using the client.
                if (stored != null)
                    return builder.Return(FSharpOption<TypedShareableContent>.Some(new TypedShareableContent(ShareableContent.NewFilePath(stored.Value), d.Item.MimeType)));
                // The id, access hash and file reference identify the document to the server for
                // the download.
                var location = InputFileLocation.NewInputDocumentFileLocation(new InputDocumentFileLocation(d.Item.Id, d.Item.AccessHash, d.Item.FileReference, ""));
                var path = SharedStorage.Documents.GetPath(key);
                // FileApi.download yields null (None) when it fails, and that maps to None here.
                // Otherwise its FilePath is shared.
                return builder.Bind(Messenger.Shared.FileApi.download(client, location, d.Item.Size, path, new CancellationTokenSource()),
                    FuncConvert.FromFunc((FSharpOption<Messenger.Shared.FileResult> result) =>
                        builder.Return(result == null ? null
                            : FSharpOption<TypedShareableContent>.Some(new TypedShareableContent(ShareableContent.NewFilePath(result.Value.FilePath), d.Item.MimeType)))));
            }
            // Reached for a message with no media, for other media kinds, and for an empty photo
            // or document field.
            return builder.Return((FSharpOption<TypedShareableContent>)null);
        }
    }
}
