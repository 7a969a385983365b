/*
 * Helpers for the outgoing message queue. They build upload descriptors for files, turn outgoing
 * input media into the message media kept locally, and handle failed sends and uploads. On
 * failure, the temporary file record stored under the request's random id is removed or marked
 * unused before an error result is produced. Almost every method returns an F# async built with
 * Delay or MakeAsync, so its work runs only when the caller starts that async; CreateInputFile
 * computes its descriptor at call time. The logs in HandleUploadMediaFailure are written at call
 * time, and Tag labels them.
 */
using System;
using System.Threading;
using Fabulous.XamarinForms;
using Messenger.Shared;
using Messenger.Shared.Storage;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        /// <summary>
        /// Log category passed to Log.kprintf by the failure handlers below.
        /// </summary>
        internal const string Tag = "MtProto/MessageQueue";
        /// <summary>
        /// Returns a deferred async whose body comes from a FailedMessageInUnsentDelay closure
        /// capturing id. F# Delay calls that closure each time the async is started, so nothing is
        /// looked up at call time and a second start runs the lookup again.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Unsent.Data>> getFailedMessageInUnsentAsync(long id) {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Unsent.Data>> delayed = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Unsent.Data>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Unsent.Data>>>) new MessageQueue.FailedMessageInUnsentDelay(id));
            return delayed;
        }

        /// <summary>
        /// Builds an upload descriptor from a file's length and optional hash. The part count is
        /// ceil(length / 65536), capped at 3000. Both branches compute the count the same way; only
        /// the descriptor type differs. The descriptor is fully built before the async is created,
        /// so the returned async just hands it back when started.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputFile> CreateInputFile(long temporaryId, Messenger.Shared.Storage.Types.FileLink link, long length, Microsoft.FSharp.Core.FSharpOption<string> hash, Microsoft.FSharp.Core.Unit unitVar) {
            string name = link.Name;
            MtProto.Api.Scheme.Common.InputFile file;
            long parts;
            // F# represents None as null, so a missing hash gives an InputFileBig with no hash,
            // and Some gives an InputFileEntry carrying the hash string.
            if (hash == null) {
                long id = temporaryId;
                long parts1;
                // Rounds up to whole 64 KiB parts. For example, length 200,000 leaves remainder
                // 3,392, so 200,000 / 65536 = 3 and one more part gives 4. A length of 0 gives 0
                // parts.
                if (length % 65536L != 0L) {
                    long fileSize = length;
                    parts1 = fileSize / 65536L + 1L;
                } else {
                    long fileSize = length;
                    parts1 = fileSize / 65536L;
                }
                parts = parts1;
                Tuple<long, long> patternInput;
                // Files up to 3000 × 65536 = 196,608,000 bytes keep 64 KiB parts, so the pair is
                // (parts, 65536), e.g. (4, 65536).
                if (parts <= 3000L) {
                    patternInput = new Tuple<long, long>(parts, 65536L);
                } else {
                    // Above the cap the count is fixed at 3000 and the part size grows instead.
                    // 300,000,000 bytes divides evenly by 3000, giving 100,000. 300,000,001 does
                    // not, so it is divided by 2999, giving 100,033, which leaves room for a final
                    // shorter part.
                    long partSize;
                    if (length % 3000L != 0L) {
                        long fileSize = length;
                        partSize = fileSize / 2999L;
                    } else {
                        long fileSize = length;
                        partSize = fileSize / 3000L;
                    }
                    patternInput = new Tuple<long, long>(3000L, partSize);
                }

                // Only Item1, the part count, goes into the descriptor. It is at most 3000, so the
                // int cast cannot overflow.
                file = MtProto.Api.Scheme.Common.InputFile.NewInputFileBig(
                    new MtProto.Api.Scheme.Common.InputFileBig(id, (int) patternInput.Item1, name));
            } else {
                // Value is read only on this Some branch, since a None hash went to the branch
                // above.
                Microsoft.FSharp.Core.FSharpOption<string> unwrappedHash = hash;
                string t = unwrappedHash.Value;
                long id = temporaryId;
                long parts1;
                // Same part-count rule as the no-hash branch: round up to 64 KiB parts, then cap
                // at 3000.
                if (length % 65536L != 0L) {
                    long fileSize = length;
                    parts1 = fileSize / 65536L + 1L;
                } else {
                    long fileSize = length;
                    parts1 = fileSize / 65536L;
                }

                parts = parts1;
                Tuple<long, long> patternInput;
                if (parts <= 3000L) {
                    patternInput = new Tuple<long, long>(parts, 65536L);
                } else {
                    long partSize;
                    if (length % 3000L != 0L) {
                        long fileSize = length;
                        partSize = fileSize / 2999L;
                    } else {
                        long fileSize = length;
                        partSize = fileSize / 3000L;
                    }

                    patternInput = new Tuple<long, long>(3000L, partSize);
                }

                // Uses the same part count and name as InputFileBig, with the hash string added.
                file = MtProto.Api.Scheme.Common.InputFile.NewInputFileEntry(
                    new MtProto.Api.Scheme.Common.InputFileEntry(id, (int) patternInput.Item1, name, t));
            }

            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                new MessageQueue.FileItemSuccessReturn(file));
        }

        /// <summary>
        /// Deferred upload. An OpenFileLinkStream closure captures the optional link, the temporary
        /// id and the cancellation source, and runs each time the returned async is started. The
        /// caller keeps ownership of cts and cancels through it.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputFile>
            uploadInputFileAsync(Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.FileLink> link,
                long temporaryId, System.Threading.CancellationTokenSource cts) {
            Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputFile> delayed =
                Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder
                    .Delay<MtProto.Api.Scheme.Common.InputFile>(
                        (Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                            Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputFile>>) new
                            MessageQueue.OpenFileLinkStream(link, temporaryId, cts));
            return delayed;
        }

        /// <summary>
        /// Builds the local MessageMedia for an outgoing InputMedia, switching on the union Tag. It
        /// returns None (null) for cases with no local counterpart, or when a needed inner value is
        /// not an entry. doc supplies the document for the document cases, and rndId supplies the
        /// id for freshly uploaded photos and documents.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>
            getMessageMediaFromInputMediaWithDoc(Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.DocumentEntry> doc, MtProto.Api.Scheme.Common.InputMedia inputMedia,
                Microsoft.FSharp.Core.FSharpOption<long> rndId) {
            // Cases 0, 12, 13 and any unknown tag return None. Case 11 also returns None on both
            // of its paths.
            switch (inputMedia.Tag) {
                case 0:
                    return null;
                // Builds a placeholder photo with no server data: the id is rndId or 0, the access
                // hash is 0, the file reference is empty, there are no sizes, and the date is the
                // current Unix time.
                case 1: {
                    long id = Microsoft.FSharp.Core.OptionModule.DefaultValue(0L, rndId);
                    int date = Date.getUnixTimestamp();
                    MtProto.Api.Scheme.Common.PhotoSize[] sizes = new MtProto.Api.Scheme.Common.PhotoSize[0] {};
                    MtProto.Api.Scheme.Common.Photo media = MtProto.Api.Scheme.Common.Photo.NewPhotoEntry(
                        new MtProto.Api.Scheme.Common.PhotoEntry(false, id, 0L,
                            new byte[0] {}, date, sizes, 0));
                    Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Photo> photo =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Photo>.Some(media);
                    return Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                        MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaPhoto(
                            new MtProto.Api.Scheme.Common.MessageMediaPhoto(photo, (Microsoft.FSharp.Core.FSharpOption<int>) null)));
                }
                // Keeps the referenced photo's real id and access hash. The other fields are
                // placeholders, as in case 1.
                case 2: {
                    var photoMedia = ((MtProto.Api.Scheme.Common.InputMedia.InputMediaPhoto) inputMedia).Item;
                    // A photo id that is not an InputPhotoEntry gives None rather than a photo
                    // with an unknown id.
                    if (photoMedia.Id is MtProto.Api.Scheme.Common.InputPhoto.InputPhotoEntry photoEntry) {
                        var wrappedPhoto = photoEntry.Item;
                        long id = wrappedPhoto.Id;
                        long accessHash = wrappedPhoto.AccessHash;
                        int date = Date.getUnixTimestamp();
                        MtProto.Api.Scheme.Common.PhotoSize[] sizes = new MtProto.Api.Scheme.Common.PhotoSize[0] {};
                        MtProto.Api.Scheme.Common.Photo media = MtProto.Api.Scheme.Common.Photo.NewPhotoEntry(
                            new MtProto.Api.Scheme.Common.PhotoEntry(false, id, accessHash,
                                new byte[0] {}, date, sizes, 0));
                        var wrappedMedia = Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Photo>.Some(
                            media);
                        return Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                            MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaPhoto(
                                new MtProto.Api.Scheme.Common.MessageMediaPhoto(wrappedMedia, (Microsoft.FSharp.Core.FSharpOption<int>) null)));
                    }
                    return null;
                }
                // Copies longitude and latitude into a GeoPoint with access hash 0. A geo point
                // that is not an entry gives None.
                case 3: {
                    var geoPointMedia =
                        ((MtProto.Api.Scheme.Common.InputMedia.InputMediaGeoPoint) inputMedia).Item;
                    if (geoPointMedia.GeoPoint is MtProto.Api.Scheme.Common.InputGeoPoint.InputGeoPointEntry geoPointEntry) {
                        var geoPoint = geoPointEntry.Item;
                        MtProto.Api.Scheme.Common.GeoPoint media =
                            MtProto.Api.Scheme.Common.GeoPoint.NewGeoPointEntry(
                                new MtProto.Api.Scheme.Common.GeoPointEntry(geoPoint.Long,
                                    geoPoint.Lat, 0L));
                        var wrappedMedia =
                            Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                                MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaGeo(
                                    new MtProto.Api.Scheme.Common.MessageMediaGeo(media)));
                        return wrappedMedia;
                    }
                    return null;
                }
                // Contact fields are copied straight across, with 0 in the last constructor
                // argument. This case always returns Some.
                case 4: {
                    var contactMedia =
                        ((MtProto.Api.Scheme.Common.InputMedia.InputMediaContact) inputMedia).Item;
                    MtProto.Api.Scheme.Common.MessageMedia media =
                        MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaContact(
                            new MtProto.Api.Scheme.Common.MessageMediaContact(contactMedia.PhoneNumber,
                                contactMedia.FirstName, contactMedia.LastName, contactMedia.Vcard, 0));
                    var someMessageMedia = Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                        media);
                    return someMessageMedia;
                }
                // Builds a local document for an uploaded file. The id is rndId or 0 (0 when rndId
                // is None). The mime type and attributes are copied, and the TTL is passed through
                // to the media.
                case 5: {
                    var docMedia =
                        ((MtProto.Api.Scheme.Common.InputMedia.InputMediaUploadedDocument) inputMedia).Item;
                    long id = Microsoft.FSharp.Core.OptionModule.DefaultValue(0L, rndId);
                    const long accessHash = 0L;
                    byte[] fileReference = new byte[0] {};
                    // Unlike the photo cases, the date here stays 0 rather than the current
                    // timestamp. The thumbs, dc id and access hash are also left empty or zero.
                    int date = 0;
                    string mimeType = docMedia.MimeType;
                    Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.PhotoSize[]> thumbs = null;
                    int dcId = 0;
                    MtProto.Api.Scheme.Common.DocumentAttribute[] attributes = docMedia.Attributes;
                    MtProto.Api.Scheme.Common.Document document =
                        MtProto.Api.Scheme.Common.Document.NewDocumentEntry(
                            new MtProto.Api.Scheme.Common.DocumentEntry(id, accessHash, fileReference, date,
                                mimeType, 0, thumbs, dcId, attributes));
                    Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Document> wrappedDocument =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Document>.Some(document);
                    var wrappedMedia =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                            MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaDocument(
                                new MtProto.Api.Scheme.Common.MessageMediaDocument(wrappedDocument, docMedia.TtlSeconds)));
                    return wrappedMedia;
                }
                // Only an InputDocumentEntry id produces media. The document itself comes from the
                // doc argument through DocumentEntryConverter, so a None doc still yields Some
                // media holding no document, with no TTL.
                case 6: {
                    var docMedia =
                        ((MtProto.Api.Scheme.Common.InputMedia.InputMediaDocument) inputMedia).Item;
                    if (docMedia.Id is MtProto.Api.Scheme.Common.InputDocument.InputDocumentEntry) {
                        var wrappedMedia =
                            Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                                MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaDocument(
                                    new MtProto.Api.Scheme.Common.MessageMediaDocument(
                                        Microsoft.FSharp.Core.OptionModule.Map<MtProto.Api.Scheme.Common.DocumentEntry, MtProto.Api.Scheme.Common.Document>(
                                            new MessageQueue.DocumentEntryConverter(), doc), null)));
                        return wrappedMedia;
                    }
                    return null;
                }
                // Venue media needs an entry geo point. Its coordinates get access hash 0, and the
                // title, address, provider, venue id and venue type are copied unchanged.
                case 7: {
                    MtProto.Api.Scheme.Common.InputMedia.InputMediaVenue venue =
                        (MtProto.Api.Scheme.Common.InputMedia.InputMediaVenue) inputMedia;
                    MtProto.Api.Scheme.Common.InputMediaVenue media = venue.Item;
                    if (media.GeoPoint is MtProto.Api.Scheme.Common.InputGeoPoint.InputGeoPointEntry geoPointEntry) {
                        var geoPoint = geoPointEntry.Item;
                        MtProto.Api.Scheme.Common.GeoPoint geoMedia =
                            MtProto.Api.Scheme.Common.GeoPoint.NewGeoPointEntry(
                                new MtProto.Api.Scheme.Common.GeoPointEntry(geoPoint.Long,
                                    geoPoint.Lat, 0L));
                        var wrappedMedia =
                            Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                                MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaVenue(
                                    new MtProto.Api.Scheme.Common.MessageMediaVenue(geoMedia, media.Title,
                                        media.Address, media.Provider, media.VenueId, media.VenueType)));
                        return wrappedMedia;
                    }
                    return null;
                }
                // Always returns Some. The document is taken from doc through
                // DocumentEntryConverterAlt and is None when doc is None.
                case 8: {
                    var wrappedMedia =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                            MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaDocument(
                                new MtProto.Api.Scheme.Common.MessageMediaDocument(
                                    Microsoft.FSharp.Core.OptionModule.Map<MtProto.Api.Scheme.Common.DocumentEntry, MtProto.Api.Scheme.Common.Document>(
                                        new MessageQueue.DocumentEntryConverterAlt(), doc),
                                    null)));
                    return wrappedMedia;
                }
                // Builds the same placeholder photo as case 1: the id comes from rndId and the
                // date is the current time.
                case 9: {
                    long id = Microsoft.FSharp.Core.OptionModule.DefaultValue(0L, rndId);
                    int date = Date.getUnixTimestamp();
                    MtProto.Api.Scheme.Common.PhotoSize[] sizes = new MtProto.Api.Scheme.Common.PhotoSize[0] {};
                    MtProto.Api.Scheme.Common.Photo media = MtProto.Api.Scheme.Common.Photo.NewPhotoEntry(
                        new MtProto.Api.Scheme.Common.PhotoEntry(false, id, 0L,
                            new byte[0] {}, date, sizes, 0));
                    Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Photo> photo =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Photo>.Some(media);
                    var wrappedMedia =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                            MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaPhoto(
                                new MtProto.Api.Scheme.Common.MessageMediaPhoto(photo, (Microsoft.FSharp.Core.FSharpOption<int>) null)));
                    return wrappedMedia;
                }
                // Like case 8, but maps doc through DocumentEntryAltMapper.
                case 10: {
                    var wrappedMedia =
                        Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>.Some(
                            MtProto.Api.Scheme.Common.MessageMedia.NewMessageMediaDocument(
                                new MtProto.Api.Scheme.Common.MessageMediaDocument(
                                    Microsoft.FSharp.Core.OptionModule.Map<MtProto.Api.Scheme.Common.DocumentEntry, MtProto.Api.Scheme.Common.Document>(
                                        new MessageQueue.DocumentEntryAltMapper(), doc),
                                    null)));
                    return wrappedMedia;
                }
                // Game media yields None whether or not the id is a short name.
                case 11: {
                    var gameMedia =
                        ((MtProto.Api.Scheme.Common.InputMedia.InputMediaGame) inputMedia).Item;
                    if (gameMedia.Id is MtProto.Api.Scheme.Common.InputGame.InputGameShortName) {
                        return null;
                    }
                    return null;
                }
                case 12:
                    return null;
                case 13:
                    return null;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Curried function from InputMedia and an optional random id to optional MessageMedia.
        /// Each read of the property returns the function held by App.Layout.MessageMediaConverter.
        /// </summary>
        internal
            static Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.InputMedia, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<long>, Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.MessageMedia>>>
                getMessageMediaFromInputMedia {
                    get { return global::App.Layout.MessageMediaConverter.getMessageMediaFromInputMedia; }
                }

        /// <summary>
        /// Deferred media upload. A TemporaryMediaUploader closure captures the temporary id, the
        /// media and the cancellation source, and builds the work each time the async is started.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputMedia>
            uploadMediaAsync(long temporaryId, MtProto.Api.Scheme.Common.InputMedia media, System.Threading.CancellationTokenSource cts) {
            Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputMedia> delayed =
                Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder
                    .Delay<MtProto.Api.Scheme.Common.InputMedia>(
                        (Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                            Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputMedia>>) new
                            MessageQueue.TemporaryMediaUploader(temporaryId, media, cts));
            return delayed;
        }

        /// <summary>
        /// Wraps error as Error in an already-built result, so starting the async does no further
        /// work before yielding it.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>> ErrorResultAsync(System.Exception error) {
            Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception> result =
                Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>.NewError(error);
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                new MessageQueue.BytesResultCompletion(result));
        }

        /// <summary>
        /// Handles a failed Messages_SendMedia request. It first runs a temp-file cleanup keyed by
        /// request.RandomId, then yields a result built from error. The cleanup async is composed
        /// first and the error result second, so storage is updated before the caller sees the
        /// failure.
        /// </summary>
        internal
            static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>>
            HandleSendMediaFailure(MtProto.Api.Scheme.Params.Messages_SendMedia request, System.Exception error) {
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> removalAsync;
                // On cancellation the temporary file record is removed outright, and the follow-up
                // step is SendMediaNoopContinuation.
                if (error is System.OperationCanceledException) {
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> removalAsync1 =
                        Messenger.Shared.Storage.FileLink
                            .removeTemporaryByIdAsync(request.RandomId);
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> finished =
                        new MessageQueue.SendMediaNoopContinuation();
                    removalAsync = Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                        new MessageQueue.SendMediaCancelActivation(removalAsync1, finished));
                } else {
                    // On any other failure the record is kept but marked isUnused. The follow-up
                    // step MediaSendStatusStep receives the whole request.
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> removalAsync1 =
                        Messenger.Shared.Storage.FileLink
                            .setTempStates(new long[] {request.RandomId},
                                Messenger.Shared.Storage.Types.TempFileState.isUnused);
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> finished =
                        new MessageQueue.MediaSendStatusStep(request);
                    removalAsync = Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                        new MessageQueue.SendMediaSuccessActivation(removalAsync1, finished));
                }

                // Deferred so that the error result is built only after the cleanup chosen above
                // has finished.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>> result =
                    Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder
                        .Delay<Microsoft.FSharp.Core
                            .FSharpResult<byte[], System.Exception>>((
                            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core
                                    .FSharpResult<byte[], System.Exception>>>) new
                            MessageQueue.ErrorResultFactory(error));
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>>>
                    result1 = new MessageQueue.SendMediaRetryBind(result);
                // Runs removalAsync, then continues into SendMediaRetryBind with the deferred
                // result. Nothing executes until the returned async is started.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                    new MessageQueue.BytesResultBindStep(removalAsync, result1));
            }

        /// <summary>
        /// Handles a failed media upload for one InputSingleMedia. A cancellation, or an
        /// AggregateException containing one that AggregateCancelPredicate accepts, removes the
        /// temp record. Any other error marks the record unused. Each path then continues into its
        /// own error thunk.
        /// </summary>
        internal
            static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputMedia, System.Exception>> HandleUploadMediaFailure(MtProto.Api.Scheme.Common.InputSingleMedia media, System.Exception error) {
            // The trace line with the random id and error message is written at call time, before
            // the returned async is started.
            Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>> logFailure =
                Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>>(MessageQueue.Tag,
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Tuple<long, string>>(
                        "Uploading media with random id %i failed: %s"),
                    Log.LogType.Trace);
            Microsoft.FSharp.Core.FSharpFunc<long, string>.InvokeFast<Microsoft.FSharp.Core.Unit>(
                new MessageQueue.LongToStringActionFunc(logFailure), media.RandomId, error.Message);
            // A direct OperationCanceledException removes the temporary record, and
            // MediaErrorThunk then builds the result from error.
            if (error is System.OperationCanceledException) {
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> removalAsync =
                    Messenger.Shared.Storage.FileLink.removeTemporaryByIdAsync(media.RandomId);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputMedia, System.Exception>>> handleResult =
                    new MessageQueue.MediaErrorThunk(error);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                    new MessageQueue.BindUnitToMediaContinuation(removalAsync, handleResult));
            }

            // A wrapped cancellation is recognised when any inner exception passes
            // AggregateCancelPredicate. The aggregate itself is passed on to
            // AggregateCancelContinuation.
            if (error is System.AggregateException aggregateException &&
                Microsoft.FSharp.Collections.SeqModule.Exists<System.Exception>(
                    new MessageQueue.AggregateCancelPredicate(), aggregateException.InnerExceptions)) {
                System.AggregateException aggregate = aggregateException;
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> removalAsync =
                    Messenger.Shared.Storage.FileLink.removeTemporaryByIdAsync(media.RandomId);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputMedia, System.Exception>>> handleResult =
                    new MessageQueue.AggregateCancelContinuation(aggregate);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                    new MessageQueue.AggregateCancelActivation(removalAsync, handleResult));
            }

            // Only failures other than cancellation reach here. The full exception is logged with
            // %A, also at call time.
            Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>>(MessageQueue.Tag,
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, System.Exception>(
                    "Exception on uploading media: %A"),
                Log.LogType.Trace).Invoke(error);
            // The record is kept, marked isUnused, rather than deleted as in the cancellation
            // paths.
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> removalAsync1 =
                Messenger.Shared.Storage.FileLink.setTempStates(new long[] {media.RandomId},
                    Messenger.Shared.Storage.Types.TempFileState.isUnused);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.InputMedia, System.Exception>>> handleResult1 =
                new MessageQueue.SingleMediaErrorThunk(media, error);
            // Runs the state change first, then SingleMediaErrorThunk with the media and the
            // error.
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                new MessageQueue.AsyncMediaBindStep(removalAsync1, handleResult1));
        }

        /// <summary>
        /// Deferred payload build for a queued message. The PayloadDataDelay closure captures only
        /// message and runs each time the returned async is started, yielding either the payload
        /// bytes or an exception.
        /// </summary>
        internal
            static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>>
            getPayloadDataForMessageAsync<a>(
                Messenger.Shared.MessageQueue.QueueItemType message, a client) {
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<byte[], System.Exception>> delayed =
                Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder
                    .Delay<Microsoft.FSharp.Core
                        .FSharpResult<byte[], System.Exception>>((
                        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core
                                .FSharpResult<byte[], System.Exception>>>) new
                        MessageQueue.PayloadDataDelay(message));
            return delayed;
        }
    }
}
