/*
 * Does for photos what the document part does for documents, and also builds album requests.
 * uploadPhoto reads from a path and uploadPhotoFromStream reads from a stream the caller passes
 * in. Both hash, rewind, upload 64 KiB chunks through UploadPhotoFileFunc, resolve the peer and
 * send uploadMedia with an uploaded-photo media, then pass the reply through
 * MapPhotoUploadResultFunc. sendAlbumAsync sends each SendPhoto as its own sendMedia request in
 * list order. SendAlbum instead builds the photos into a single Messages_SendMultiMedia request
 * without sending it. Builder and Fun come from the MediaApi part in Document.cs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MessagesApi = MtProto.Client.Api.Messages;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;
using SchemePhoto = MtProto.Api.Scheme.Common.Photo;
using UpdatesRequest = MtProto.Client.Client.Request<MtProto.Api.Scheme.Common.Updates, MtProto.Client.Client.RequestError>;
using PhotoUploadOutcome = Microsoft.FSharp.Core.FSharpResult<Messenger.Shared.ApiExtensions.MediaApi.Photo.UploadPhotoResult, Microsoft.FSharp.Core.FSharpChoice<MtProto.Client.Client.RequestError, MtProto.Api.Scheme.Common.MessageMedia>>;

namespace Messenger.Shared.ApiExtensions
{
    using MessageEntity = MtProto.Api.Scheme.Common.MessageEntity;

    public static partial class MediaApi
    {
        public static partial class Photo
        {
            /// <summary>
            /// Curried chunk uploader handed to FileApi.upload; it forwards the chunk data and then
            /// the connection to Upload.uploadFile.
            /// </summary>
            private static readonly FSharpFunc<SystemTypes.FileUpload, FSharpFunc<Client.ProtoConnection, FSharpAsync<FSharpResult<Bool, RequestError>>>> UploadPhotoFileFunc =
                Fun((SystemTypes.FileUpload data) => Fun((Client.ProtoConnection connection) => Upload.uploadFile(data, connection)));

            /// <summary>
            /// A photo media that holds a PhotoEntry becomes Ok, with its TTL. Other media kinds
            /// become Error Choice2Of2 carrying the media. A photo media without a PhotoEntry
            /// throws.
            /// </summary>
            private static readonly FSharpFunc<MessageMedia, PhotoUploadOutcome> ExtractPhotoFunc =
                Fun((MessageMedia media) =>
                {
                    if (media is MessageMedia.MessageMediaPhoto mediaPhoto)
                    {
                        var item = mediaPhoto.Item;
                        if (item.Photo != null && item.Photo.Value is SchemePhoto.PhotoEntry entry)
                        {
                            return PhotoUploadOutcome.NewOk(new UploadPhotoResult(entry.Item, item.TtlSeconds));
                        }
                        throw new Exception("PhotoEntry not found.");
                    }
                    return PhotoUploadOutcome.NewError(FSharpChoice<RequestError, MessageMedia>.NewChoice2Of2(media));
                });

            /// <summary>
            /// Request errors go on the first choice branch, beside the unexpected-media branch.
            /// </summary>
            private static readonly FSharpFunc<RequestError, FSharpChoice<RequestError, MessageMedia>> WrapPhotoRequestErrorFunc =
                Fun((RequestError error) => FSharpChoice<RequestError, MessageMedia>.NewChoice1Of2(error));

            /// <summary>
            /// A request error is mapped and bypasses ExtractPhotoFunc; only an Ok media is checked
            /// for a photo.
            /// </summary>
            private static readonly FSharpFunc<FSharpResult<MessageMedia, RequestError>, FSharpAsync<PhotoUploadOutcome>> MapPhotoUploadResultFunc =
                Fun((FSharpResult<MessageMedia, RequestError> result) =>
                    Builder.Return(ResultModule.Bind(ExtractPhotoFunc, ResultModule.MapError(WrapPhotoRequestErrorFunc, result))));

            /// <summary>
            /// Surrounding quotes are trimmed from filePath. The file stays open until uploadMedia
            /// has returned and is disposed afterwards.
            /// </summary>
            public static FSharpAsync<PhotoUploadOutcome> uploadPhoto(long peer, string filePath, Client.ProtoConnection client)
            {
                return Builder.Delay(Fun((Unit unitVar) =>
                    Builder.Using(File.OpenRead(filePath.Trim('"')), Fun((FileStream fileStream) =>
                    {
                        // Read before hashing, since the part count is derived from it.
                        long length = fileStream.Length;
                        long fileId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                        // MD5 as 32 upper-case hex characters, with the dashes from BitConverter
                        // removed.
                        string hash = BitConverter.ToString(Messenger.Core.Hash.md5(fileStream)).Replace("-", string.Empty);
                        // Rewound because hashing has read the stream.
                        fileStream.Seek(0L, SeekOrigin.Begin);
                        var upload = FileApi.upload(65536L, fileId, fileStream, UploadPhotoFileFunc, new CancellationTokenSource(), client);
                        return Builder.Bind(upload, Fun((FSharpResult<bool, string> uploaded) =>
                            Builder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(peer), Fun((InputPeer inputPeer) =>
                            {
                                // Ceiling of length / 65536; for example, 65537 bytes gives 2
                                // parts.
                                long parts = length % 65536L == 0L ? length / 65536L : length / 65536L + 1L;
                                // Only the first element is kept, which caps the part count at
                                // 3000.
                                var (partCount, _) = parts <= 3000L
                                    ? (parts, 65536L)
                                    : (3000L, length % 3000L == 0L ? length / 3000L : length / 2999L);
                                // The name field of the file entry gets only the extension of
                                // filePath; for example, "pics/cat.jpg" sends ".jpg".
                                var request = MessagesApi.uploadMedia(
                                    inputPeer,
                                    InputMedia.NewInputMediaUploadedPhoto(
                                        new InputMediaUploadedPhoto(
                                            InputFile.NewInputFileEntry(new InputFileEntry(fileId, (int)partCount, Path.GetExtension(filePath), hash)),
                                            null,
                                            null)));
                                // client must be an MtProtoClient at run time, or the cast throws.
                                return Builder.Bind(RequestApi.executeAsync((MtProtoClient)client, request), MapPhotoUploadResultFunc);
                            }))));
                    }))));
            }

            /// <summary>
            /// Takes ownership of the stream: Using disposes it once the workflow finishes. The
            /// stream must support Length and Seek, or those calls throw NotSupportedException.
            /// </summary>
            public static FSharpAsync<PhotoUploadOutcome> uploadPhotoFromStream(long peer, string nameFile, Stream fileStream, Client.ProtoConnection client)
            {
                return Builder.Delay(Fun((Unit unitVar) =>
                    Builder.Using(fileStream, Fun((Stream stream) =>
                    {
                        // The length is taken before hashing moves the position.
                        long length = stream.Length;
                        long fileId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                        string hash = BitConverter.ToString(Messenger.Core.Hash.md5(stream)).Replace("-", string.Empty);
                        // Rewinds to the start of the stream, so the chunk upload reads from
                        // offset 0.
                        stream.Seek(0L, SeekOrigin.Begin);
                        var upload = FileApi.upload(65536L, fileId, stream, UploadPhotoFileFunc, new CancellationTokenSource(), client);
                        return Builder.Bind(upload, Fun((FSharpResult<bool, string> uploaded) =>
                            Builder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(peer), Fun((InputPeer inputPeer) =>
                            {
                                // Same part count rule as the path version: the ceiling of length
                                // / 65536, capped at 3000.
                                long parts = length % 65536L == 0L ? length / 65536L : length / 65536L + 1L;
                                var (partCount, _) = parts <= 3000L
                                    ? (parts, 65536L)
                                    : (3000L, length % 3000L == 0L ? length / 3000L : length / 2999L);
                                // The name field of the file entry gets the caller's nameFile
                                // unchanged.
                                var request = MessagesApi.uploadMedia(
                                    inputPeer,
                                    InputMedia.NewInputMediaUploadedPhoto(
                                        new InputMediaUploadedPhoto(
                                            InputFile.NewInputFileEntry(new InputFileEntry(fileId, (int)partCount, nameFile, hash)),
                                            null,
                                            null)));
                                return Builder.Bind(RequestApi.executeAsync((MtProtoClient)client, request), MapPhotoUploadResultFunc);
                            }))));
                    }))));
            }

            /// <summary>
            /// Builds a sendMedia request that refers to an existing photo by id and access hash,
            /// with an empty byte array as the last field of the reference. The caption and
            /// entities come from msg, and an empty entity list becomes null.
            /// </summary>
            public static UpdatesRequest sendPhoto(InputPeer peer, SendPhoto msg)
            {
                var photo = InputMedia.NewInputMediaPhoto(
                    new InputMediaPhoto(
                        InputPhoto.NewInputPhotoEntry(new InputPhotoEntry(msg.PhotoId, msg.AccessHash, new byte[0])),
                        null));
                var entities = msg.Entities.IsEmpty
                    ? null
                    : FSharpOption<MessageEntity[]>.Some(ArrayModule.OfList(msg.Entities));
                return MessagesApi.sendMedia(false, false, true, peer, null, photo, msg.Message, msg.Id, null, entities, null);
            }

            /// <summary>
            /// The peer is resolved once, then each photo is sent as a separate sendMedia request,
            /// one after another in list order. Each reply is ignored, so a RequestError result
            /// does not stop the loop, but a thrown exception ends the workflow. An empty list
            /// sends nothing.
            /// </summary>
            public static FSharpAsync<Unit> sendAlbumAsync(long peer, FSharpList<SendPhoto> photos, MtProtoClient client)
            {
                return Builder.Delay(Fun((Unit unitVar) =>
                    Builder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(peer), Fun((InputPeer inputPeer) =>
                        Builder.For(photos, Fun((SendPhoto photo) =>
                            Builder.Bind(
                                FSharpAsync.Ignore(RequestApi.executeAsync(client, sendPhoto(inputPeer, photo))),
                                Fun((Unit sent) => Builder.Return<Unit>(null)))))))));
            }

            /// <summary>
            /// The PhotoEntry returned by uploadMedia, with its optional TTL. Instances are ordered
            /// by the entry and then by the TTL, where None sorts before any Some.
            /// </summary>
            [Serializable]
            public sealed class UploadPhotoResult : IEquatable<UploadPhotoResult>, IComparable<UploadPhotoResult>, IComparable
            {
                internal readonly PhotoEntry photoEntry;
                internal readonly FSharpOption<int> ttl;

                public UploadPhotoResult(PhotoEntry photo, FSharpOption<int> ttlSeconds)
                {
                    photoEntry = photo;
                    ttl = ttlSeconds;
                }

                public PhotoEntry Photo => photoEntry;
                public FSharpOption<int> TtlSeconds => ttl;

                public override string ToString() =>
                    $"{{ Photo = {Photo}\n  TtlSeconds = {TtlSeconds} }}";

                public int CompareTo(UploadPhotoResult obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }
                    // The photo entries are compared structurally with the F# generic comparer.
                    int result = photoEntry.CompareTo(obj.photoEntry, LanguagePrimitives.GenericComparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, ttl, obj.ttl);
                }

                public int CompareTo(object obj) => CompareTo((UploadPhotoResult)obj);

                /// <summary>
                /// Equality matches the fields that ordering and GetHashCode use.
                /// </summary>
                public bool Equals(UploadPhotoResult obj) =>
                    obj != null
                    && photoEntry.Equals(obj.photoEntry)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ttl, obj.ttl);

                public override bool Equals(object obj) => Equals(obj as UploadPhotoResult);

                public override int GetHashCode() => HashCode.Combine(photoEntry, ttl);
            }

            /// <summary>
            /// Immutable per-photo send request. Comparison goes by id, photo id, access hash,
            /// ordinal caption, then entities; a null argument sorts first.
            /// </summary>
            [Serializable]
            public sealed class SendPhoto : IEquatable<SendPhoto>, IComparable<SendPhoto>, IComparable
            {
                internal readonly long messageId;
                internal readonly long photoKey;
                internal readonly long photoAccess;
                internal readonly string caption;
                internal readonly FSharpList<MessageEntity> textEntities;

                public SendPhoto(long id, long photoId, long accessHash, string message, FSharpList<MessageEntity> entities)
                {
                    messageId = id;
                    photoKey = photoId;
                    photoAccess = accessHash;
                    caption = message;
                    textEntities = entities;
                }

                public long Id => messageId;
                public long PhotoId => photoKey;
                public long AccessHash => photoAccess;
                public string Message => caption;
                public FSharpList<MessageEntity> Entities => textEntities;

                public override string ToString() =>
                    $"{{ Id = {Id}\n  PhotoId = {PhotoId}\n  AccessHash = {AccessHash}\n  Message = \"{Message}\"\n  Entities = {Entities} }}";

                public int CompareTo(SendPhoto obj)
                {
                    // Any instance sorts after null.
                    if (obj == null)
                    {
                        return 1;
                    }
                    int result = messageId.CompareTo(obj.messageId);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = photoKey.CompareTo(obj.photoKey);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = photoAccess.CompareTo(obj.photoAccess);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Ordinal, culture-independent caption comparison.
                    result = string.CompareOrdinal(caption, obj.caption);
                    if (result != 0)
                    {
                        return result;
                    }
                    return textEntities.CompareTo(obj.textEntities, LanguagePrimitives.GenericComparer);
                }

                /// <summary>
                /// Throws InvalidCastException for an object of another type.
                /// </summary>
                public int CompareTo(object obj) => CompareTo((SendPhoto)obj);

                /// <summary>
                /// Compares the same five fields as CompareTo.
                /// </summary>
                public bool Equals(SendPhoto obj) =>
                    obj != null
                    && messageId == obj.messageId
                    && photoKey == obj.photoKey
                    && photoAccess == obj.photoAccess
                    && string.Equals(caption, obj.caption)
                    && textEntities.Equals(obj.textEntities);

                public override bool Equals(object obj) => Equals(obj as SendPhoto);

                /// <summary>
                /// Hashes the same fields that Equals compares.
                /// </summary>
                public override int GetHashCode() =>
                    HashCode.Combine(messageId, photoKey, photoAccess, caption, textEntities);
            }

            public static partial class SendAlbum
            {
                /// <summary>
                /// Turns each (photo id, access hash) pair into an item with createItem. Only the
                /// first item is then rebuilt with message as its caption, keeping its id, photo
                /// id, access hash and entities. Later items stay as createItem built them, and an
                /// empty ids sequence gives an empty list.
                /// </summary>
                public static FSharpList<SendPhoto> createAlbum(string message, IEnumerable<Tuple<long, long>> ids)
                {
                    var album = ids
                        .Select(id => createItem(id.Item1, id.Item2))
                        .Select((p, index) => index == 0
                            ? new SendPhoto(p.Id, p.PhotoId, p.AccessHash, message, p.Entities)
                            : p);
                    // Materialises the lazy LINQ query, so createItem runs once per pair at this
                    // point.
                    return SeqModule.ToList(album);
                }

                /// <summary>
                /// Converts one SendPhoto into an album entry: the photo reference, the item's Id,
                /// its caption, and its entities, or null when there are none.
                /// </summary>
                public static InputSingleMedia itemToScheme(SendPhoto item)
                {
                    var media = InputMedia.NewInputMediaPhoto(
                        new InputMediaPhoto(
                            InputPhoto.NewInputPhotoEntry(new InputPhotoEntry(item.PhotoId, item.AccessHash, new byte[0])),
                            null));
                    var entities = item.Entities.IsEmpty
                        ? null
                        : FSharpOption<MessageEntity[]>.Some(ArrayModule.OfList(item.Entities));
                    return new InputSingleMedia(media, item.Id, item.Message, entities);
                }

                /// <summary>
                /// Only builds the multi-media request after resolving the peer; sending it is left
                /// to the caller.
                /// </summary>
                public static FSharpAsync<Messages_SendMultiMedia> toSchemeAsync(long peer, FSharpList<SendPhoto> photos)
                {
                    return Builder.Delay(Fun((Unit unitVar) =>
                        Builder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(peer), Fun((InputPeer inputPeer) =>
                        {
                            // The album entries keep the order of the photos list; the three
                            // leading flags are fixed to false.
                            var request = new Messages_SendMultiMedia(false, false, false, inputPeer, null, photos.Select(itemToScheme).ToArray(), null);
                            return Builder.Return(request);
                        }))));
                }
            }
        }
    }
}
