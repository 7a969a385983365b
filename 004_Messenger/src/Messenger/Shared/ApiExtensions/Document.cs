/*
 * Uploads a local file as a document and sends documents that already exist on the server, with
 * every step built from C# as an F# async workflow. uploadDocument hashes and rewinds the file,
 * then streams it in 64 KiB chunks through FileApi.upload with UploadFileFunc. It then resolves
 * the peer, sends a messages.uploadMedia request, and passes the reply through
 * MapUploadMediaResultFunc to get either an UploadDocumentResult or an error choice. sendDocuments
 * resolves the peer once, builds one sendMedia request per (document id, access hash) pair through
 * sendDocument, runs them one at a time and reduces the outcome to a unit result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MessagesApi = MtProto.Client.Api.Messages;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;
using SchemeDocument = MtProto.Api.Scheme.Common.Document;
using UpdatesRequest = MtProto.Client.Client.Request<MtProto.Api.Scheme.Common.Updates, MtProto.Client.Client.RequestError>;
using DocumentUploadOutcome = Microsoft.FSharp.Core.FSharpResult<Messenger.Shared.ApiExtensions.MediaApi.Document.UploadDocumentResult, Microsoft.FSharp.Core.FSharpChoice<MtProto.Client.Client.RequestError, MtProto.Api.Scheme.Common.MessageMedia>>;

namespace Messenger.Shared.ApiExtensions
{
    using MessageEntity = MtProto.Api.Scheme.Common.MessageEntity;

    public static partial class MediaApi
    {
        /// <summary>
        /// The shared default F# async builder, so that every Delay, Bind, Using, For and Return
        /// call in MediaApi, Photo included, goes through the same instance.
        /// </summary>
        private static FSharpAsyncBuilder Builder => ExtraTopLevelOperators.DefaultAsyncBuilder;

        /// <summary>
        /// Wraps a C# delegate as an F# function value, because the F# async, Result and Seq APIs
        /// called here take FSharpFunc arguments rather than delegates.
        /// </summary>
        private static FSharpFunc<T, TResult> Fun<T, TResult>(Converter<T, TResult> function) =>
            FSharpFunc<T, TResult>.FromConverter(function);

        public static class Document
        {
            /// <summary>
            /// Curried adapter in the shape FileApi.upload expects: it takes the chunk data first
            /// and the connection second, then forwards both to Upload.uploadFile.
            /// </summary>
            private static readonly FSharpFunc<SystemTypes.FileUpload, FSharpFunc<Client.ProtoConnection, FSharpAsync<FSharpResult<Bool, RequestError>>>> UploadFileFunc =
                Fun((SystemTypes.FileUpload data) => Fun((Client.ProtoConnection connection) => Upload.uploadFile(data, connection)));

            /// <summary>
            /// A document media that holds a DocumentEntry becomes Ok, with the entry and its TTL.
            /// Any other media kind becomes Error Choice2Of2 and carries the media back to the
            /// caller. A document media whose document is absent or not a DocumentEntry throws
            /// instead, so that exception travels out through the async workflow.
            /// </summary>
            private static readonly FSharpFunc<MessageMedia, DocumentUploadOutcome> ExtractDocumentFunc =
                Fun((MessageMedia media) =>
                {
                    if (media is MessageMedia.MessageMediaDocument mediaDocument)
                    {
                        var item = mediaDocument.Item;
                        if (item.Document != null && item.Document.Value is SchemeDocument.DocumentEntry entry)
                        {
                            return DocumentUploadOutcome.NewOk(new UploadDocumentResult(entry.Item, item.TtlSeconds));
                        }
                        throw new Exception("DocumentEntry not found.");
                    }
                    return DocumentUploadOutcome.NewError(FSharpChoice<RequestError, MessageMedia>.NewChoice2Of2(media));
                });

            /// <summary>
            /// Puts request errors on the first choice branch, so that a failed request and
            /// unexpected media share one error type.
            /// </summary>
            private static readonly FSharpFunc<RequestError, FSharpChoice<RequestError, MessageMedia>> WrapRequestErrorFunc =
                Fun((RequestError error) => FSharpChoice<RequestError, MessageMedia>.NewChoice1Of2(error));

            /// <summary>
            /// MapError runs first, so a RequestError turns into Choice1Of2 and Bind skips
            /// ExtractDocumentFunc. Only an Ok media reaches the media check. The outcome is
            /// returned as an already completed async step.
            /// </summary>
            private static readonly FSharpFunc<FSharpResult<MessageMedia, RequestError>, FSharpAsync<DocumentUploadOutcome>> MapUploadMediaResultFunc =
                Fun((FSharpResult<MessageMedia, RequestError> result) =>
                    Builder.Return(ResultModule.Bind(ExtractDocumentFunc, ResultModule.MapError(WrapRequestErrorFunc, result))));

            /// <summary>
            /// Only an exception caught by FSharpAsync.Catch becomes Error. The per-request results
            /// in the array, RequestError values included, are dropped and give Ok.
            /// </summary>
            private static readonly FSharpFunc<FSharpChoice<FSharpResult<Updates, RequestError>[], Exception>, FSharpResult<Unit, Exception>> ToUnitResultFunc =
                Fun((FSharpChoice<FSharpResult<Updates, RequestError>[], Exception> outcome) =>
                    outcome is FSharpChoice<FSharpResult<Updates, RequestError>[], Exception>.Choice2Of2 failure
                        ? FSharpResult<Unit, Exception>.NewError(failure.Item)
                        : FSharpResult<Unit, Exception>.NewOk(null));

            /// <summary>
            /// Surrounding double quotes are trimmed from filePath before it is opened. Using keeps
            /// the stream open until the whole bound chain has finished, uploadMedia included, and
            /// then disposes it.
            /// </summary>
            public static FSharpAsync<DocumentUploadOutcome> uploadDocument(long peer, string fileName, string filePath, Client.ProtoConnection client)
            {
                return Builder.Delay(Fun((Unit unitVar) =>
                    Builder.Using(File.OpenRead(filePath.Trim('"')), Fun((FileStream fileStream) =>
                    {
                        // The length is read before hashing, and it later sets the part count.
                        long length = fileStream.Length;
                        // A random id built from 8 random bytes and made non-negative. The same id
                        // links the uploaded chunks to the InputFileEntry in the uploadMedia
                        // request.
                        long fileId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                        // BitConverter.ToString gives pairs such as "AB-CD"; removing the dashes
                        // leaves 32 upper-case hex characters.
                        string hash = BitConverter.ToString(Messenger.Core.Hash.md5(fileStream)).Replace("-", string.Empty);
                        // Hashing reads the stream, so it is rewound here; otherwise the chunk
                        // upload would begin past the data.
                        fileStream.Seek(0L, SeekOrigin.Begin);
                        // The chunk size is 65536 bytes. The token source is created here and not
                        // kept, so nothing in this method cancels the upload.
                        var upload = FileApi.upload(65536L, fileId, fileStream, UploadFileFunc, new CancellationTokenSource(), client);
                        // Resolving the peer waits until the chunk upload workflow has completed.
                        return Builder.Bind(upload, Fun((FSharpResult<bool, string> uploaded) =>
                            Builder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(peer), Fun((InputPeer inputPeer) =>
                            {
                                // Ceiling of length / 65536. Example: 200000 bytes is 3 full
                                // chunks plus 3392 bytes, giving 4 parts; an empty file gives 0.
                                long parts = length % 65536L == 0L ? length / 65536L : length / 65536L + 1L;
                                // Only the first tuple element is used, so the part count reported
                                // to the server is at most 3000. Example: 200,000,000 bytes needs
                                // 3052 chunks and is reported as 3000.
                                var (partCount, _) = parts <= 3000L
                                    ? (parts, 65536L)
                                    : (3000L, length % 3000L == 0L ? length / 3000L : length / 2999L);
                                // The uploaded file is described by its id, part count, given file
                                // name and MD5 hex. The MIME type is looked up from the file
                                // name's extension, and a single filename attribute carries the
                                // name.
                                var request = MessagesApi.uploadMedia(
                                    inputPeer,
                                    InputMedia.NewInputMediaUploadedDocument(
                                        new InputMediaUploadedDocument(
                                            false,
                                            InputFile.NewInputFileEntry(new InputFileEntry(fileId, (int)partCount, fileName, hash)),
                                            null,
                                            MimeTypes.getMimeType(Path.GetExtension(fileName)),
                                            new[] { DocumentAttribute.NewDocumentAttributeFilename(new DocumentAttributeFilename(fileName)) },
                                            null,
                                            null)));
                                // ProtoConnection is cast to MtProtoClient, so passing any other
                                // connection type throws InvalidCastException when this step runs.
                                return Builder.Bind(RequestApi.executeAsync((MtProtoClient)client, request), MapUploadMediaResultFunc);
                            }))));
                    }))));
            }

            /// <summary>
            /// Builds a sendMedia request for an uploaded item by id and access hash. The media is
            /// built as InputMediaDocument.
            /// </summary>
            internal static UpdatesRequest sendDocument(InputPeer peer, SendDocument msg)
            {
                // The document reference passes an empty byte array as its last field.
                var document = InputMedia.NewInputMediaDocument(
                    new InputMediaDocument(
                        InputDocument.NewInputDocumentEntry(new InputDocumentEntry(msg.DocumentId, msg.AccessHash, new byte[0]))));
                // An empty entity list becomes null, so the optional field is left out; otherwise
                // the list is copied into an array.
                var entities = msg.Entities.IsEmpty
                    ? null
                    : FSharpOption<MessageEntity[]>.Some(ArrayModule.OfList(msg.Entities));
                // The caption and Id from msg go into the request together with the media; the
                // three leading flags are fixed.
                return MessagesApi.sendMedia(false, false, true, peer, null, document, msg.Message, msg.Id, null, entities, null);
            }

            /// <summary>
            /// Each tuple is (document id, access hash). Every message gets a fresh random id, an
            /// empty caption and no entities.
            /// </summary>
            public static FSharpAsync<FSharpResult<Unit, Exception>> sendDocuments(long peerId, IEnumerable<Tuple<long, long>> items, MtProtoClient client)
            {
                return Builder.Delay(Fun((Unit unitVar) =>
                    Builder.Bind(Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId), Fun((InputPeer inputPeer) =>
                    {
                        // SeqModule.Map is lazy, so these requests are only built when
                        // FSharpAsync.Parallel enumerates the sequence.
                        var requests = SeqModule.Map(Fun((Tuple<long, long> item) =>
                            RequestApi.executeAsync(client, sendDocument(inputPeer, new SendDocument(
                                Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0)),
                                item.Item1,
                                item.Item2,
                                string.Empty,
                                FSharpList<MessageEntity>.Empty)))), items);
                        // A maximum degree of 1 makes Parallel run the sends one at a time in
                        // input order. Catch turns a thrown exception into Choice2Of2, which
                        // ToUnitResultFunc then maps.
                        return Async.map(ToUnitResultFunc, FSharpAsync.Catch(FSharpAsync.Parallel(requests, FSharpOption<int>.Some(1))));
                    }))));
            }

            /// <summary>
            /// Immutable send request. Ordering and equality go field by field in this order: id,
            /// document id, access hash, caption, entities.
            /// </summary>
            [Serializable]
            internal sealed class SendDocument : IEquatable<SendDocument>, IComparable<SendDocument>, IComparable
            {
                internal readonly long messageId;
                internal readonly long documentKey;
                internal readonly long documentAccess;
                internal readonly string caption;
                internal readonly FSharpList<MessageEntity> textEntities;

                internal SendDocument(long id, long documentId, long accessHash, string message, FSharpList<MessageEntity> entities)
                {
                    messageId = id;
                    documentKey = documentId;
                    documentAccess = accessHash;
                    caption = message;
                    textEntities = entities;
                }

                internal long Id => messageId;
                internal long DocumentId => documentKey;
                internal long AccessHash => documentAccess;
                internal string Message => caption;
                internal FSharpList<MessageEntity> Entities => textEntities;

                public override string ToString() =>
                    $"{{ Id = {Id}\n  DocumentId = {DocumentId}\n  AccessHash = {AccessHash}\n  Message = \"{Message}\"\n  Entities = {Entities} }}";

                public int CompareTo(SendDocument obj)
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
                    result = documentKey.CompareTo(obj.documentKey);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = documentAccess.CompareTo(obj.documentAccess);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Ordinal comparison, so the result does not depend on culture.
                    result = string.CompareOrdinal(caption, obj.caption);
                    if (result != 0)
                    {
                        return result;
                    }
                    // The entity lists are compared element by element with the F# generic
                    // comparer.
                    return textEntities.CompareTo(obj.textEntities, LanguagePrimitives.GenericComparer);
                }

                /// <summary>
                /// The non-generic overload casts, so an object of another type throws
                /// InvalidCastException, while null yields 1.
                /// </summary>
                public int CompareTo(object obj) => CompareTo((SendDocument)obj);

                /// <summary>
                /// Compares the same five fields as CompareTo, keeping equality in line with
                /// ordering and with GetHashCode.
                /// </summary>
                public bool Equals(SendDocument obj) =>
                    obj != null
                    && messageId == obj.messageId
                    && documentKey == obj.documentKey
                    && documentAccess == obj.documentAccess
                    && string.Equals(caption, obj.caption)
                    && textEntities.Equals(obj.textEntities);

                public override bool Equals(object obj) => Equals(obj as SendDocument);

                /// <summary>
                /// Hashes the same five fields that Equals compares, so equal instances always hash
                /// alike.
                /// </summary>
                public override int GetHashCode() =>
                    HashCode.Combine(messageId, documentKey, documentAccess, caption, textEntities);
            }

            /// <summary>
            /// The DocumentEntry returned by uploadMedia, with its optional TTL. Instances are
            /// ordered by the entry first and then by the TTL.
            /// </summary>
            [Serializable]
            public sealed class UploadDocumentResult : IEquatable<UploadDocumentResult>, IComparable<UploadDocumentResult>, IComparable
            {
                internal readonly DocumentEntry documentEntry;
                internal readonly FSharpOption<int> ttl;

                public UploadDocumentResult(DocumentEntry document, FSharpOption<int> ttlSeconds)
                {
                    documentEntry = document;
                    ttl = ttlSeconds;
                }

                public DocumentEntry Document => documentEntry;
                public FSharpOption<int> TtlSeconds => ttl;

                public override string ToString() =>
                    $"{{ Document = {Document}\n  TtlSeconds = {TtlSeconds} }}";

                public int CompareTo(UploadDocumentResult obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }
                    // The entry is compared structurally with the F# generic comparer.
                    int result = documentEntry.CompareTo(obj.documentEntry, LanguagePrimitives.GenericComparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    // F# generic comparison puts None before any Some value.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, ttl, obj.ttl);
                }

                public int CompareTo(object obj) => CompareTo((UploadDocumentResult)obj);

                /// <summary>
                /// The TTL options are compared structurally, so two None values are equal.
                /// </summary>
                public bool Equals(UploadDocumentResult obj) =>
                    obj != null
                    && documentEntry.Equals(obj.documentEntry)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ttl, obj.ttl);

                public override bool Equals(object obj) => Equals(obj as UploadDocumentResult);

                /// <summary>
                /// Combines the same two fields that Equals uses.
                /// </summary>
                public override int GetHashCode() => HashCode.Combine(documentEntry, ttl);
            }
        }
    }
}
