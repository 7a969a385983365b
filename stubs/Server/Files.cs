// Messenger server replacement: media in chats. messages.sendMedia / sendMultiMedia / uploadMedia turn uploaded files (their parts
// came by upload.saveFilePart), known photos and documents (stickers), locations and contacts into message media;
// upload.getFile serves the stored photos, documents, profile photos and sticker set thumbs by location, in slices.
// Sticker sets are made from the image files of a folder (MESSENGER_SERVER_STICKERS: one set per subfolder, one sticker
// per file); every user starts with all of them installed, and uninstalls and installs them again.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MessagesNs = MtProto.Api.Scheme.Messages;
using UploadNs = MtProto.Api.Scheme.Upload;

namespace Messenger.Server
{
    /// <summary>A sticker set the server serves: its description and sticker documents.</summary>
    public sealed class StickerSetRecord
    {
        public StickerSetEntry Set;
        public DocumentEntry[] Stickers;
    }

    public sealed partial class Store
    {
        /// <summary>Documents sent in chats and sticker documents, with their bytes, by document id.</summary>
        public readonly ConcurrentDictionary<long, (DocumentEntry Doc, byte[] Bytes)> Documents = new ConcurrentDictionary<long, (DocumentEntry, byte[])>();
        /// <summary>Photos sent in chats, by photo id (their bytes are in PhotoFiles).</summary>
        public readonly ConcurrentDictionary<long, PhotoEntry> Photos = new ConcurrentDictionary<long, PhotoEntry>();
        /// <summary>The ids of the sticker sets each user installed (see Installed).</summary>
        public readonly ConcurrentDictionary<int, List<long>> InstalledStickerSets = new ConcurrentDictionary<int, List<long>>();
        List<StickerSetRecord> stickerSets;

        /// <summary>The sticker sets read once from MESSENGER_SERVER_STICKERS.</summary>
        public List<StickerSetRecord> StickerSets
        {
            get
            {
                if (stickerSets != null) return stickerSets;
                var dir = Environment.GetEnvironmentVariable("MESSENGER_SERVER_STICKERS");
                var sets = new List<StickerSetRecord>();
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                    foreach (var folder in Directory.GetDirectories(dir).OrderBy(x => x))
                    {
                        long id = NewId(), hash = NewId();
                        var files = Directory.GetFiles(folder).Where(f => Rpc.MimeOf(f).StartsWith("image/")).OrderBy(f => f).ToArray();
                        var name = Path.GetFileName(folder);
                        var docs = files.Select(f => Rpc.NewDocument(this, File.ReadAllBytes(f), Rpc.MimeOf(f), new[]
                        {
                            DocumentAttribute.NewDocumentAttributeSticker(new DocumentAttributeSticker("😀", InputStickerSet.NewInputStickerSetID(new InputStickerSetID(id, hash)))),
                            DocumentAttribute.NewDocumentAttributeFilename(new DocumentAttributeFilename(Path.GetFileName(f))),
                        })).ToArray();
                        sets.Add(new StickerSetRecord { Set = new StickerSetEntry(null, id, hash, name, name, docs.Length, 0), Stickers = docs });
                    }
                return stickerSets = sets;
            }
        }

        public List<long> Installed(UserRecord u) => InstalledStickerSets.GetOrAdd(u.Id, _ => StickerSets.Select(s => s.Set.Id).ToList());

        public static long NewId() => BitConverter.ToInt64(RandomNumberGenerator.GetBytes(8)) & long.MaxValue;
    }

    public sealed partial class Rpc
    {
        object AnswerFiles(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Messages_SendMedia r: return SendMedia(c, me, r);
                case Messages_SendMultiMedia r: return SendMultiMedia(c, me, r);
                case Messages_UploadMedia r: return MediaOf(me, r.Media);
                case Upload_GetFile r:
                    var bytes = FileOf(me, r.Location);
                    if (bytes == null) return Error(400, "LOCATION_INVALID");
                    // The offset is only clamped into the file, and a limit of zero or less means
                    // 524288 bytes; no slice is refused. Telegram instead rejects an offset or
                    // limit not divisible by 4096, a limit that does not divide 1048576, and a
                    // slice that crosses a 1 MB boundary.
                    int offset = Math.Clamp(r.Offset, 0, bytes.Length), limit = r.Limit > 0 ? r.Limit : 524288;
                    return new UploadNs.File(Now, bytes.Skip(offset).Take(limit).ToArray());
                case Messages_GetAllStickers _:
                    // The request's hash is not looked at, so the full list is sent each time with
                    // hash 0. Telegram answers messages.allStickersNotModified when the client's
                    // hash matches.
                    var installed = store.Installed(me);
                    lock (installed)
                        return new MessagesNs.AllStickers(0, installed.Select(id => store.StickerSets.FirstOrDefault(s => s.Set.Id == id)).Where(s => s != null).Select(s => SetOf(me, s)).ToArray());
                case Messages_GetFeaturedStickers _:
                    return new MessagesNs.FeaturedStickers(0, store.StickerSets.Where(s => s.Stickers.Length > 0)
                        .Select(s => new StickerSetCovered(Make.Of<MessagesNs.StickerSet>(new { Set = SetOf(me, s) }), Document.NewDocumentEntry(s.Stickers[0]))).ToArray(), new long[0]);
                case Messages_GetStickerSet r:
                    return StickerSetOf(r.Stickerset) is StickerSetRecord set ? Make.Of<MessagesNs.StickerSet>(new
                    {
                        Set = SetOf(me, set), Documents = set.Stickers.Select(Document.NewDocumentEntry).ToArray(),
                        Packs = set.Stickers.GroupBy(d => AltOf(d)).Select(g => new StickerPack(g.Key, g.Select(d => d.Id).ToArray())).ToArray(),
                    }) : Error(400, "STICKERSET_INVALID");
                case Messages_InstallStickerSet r:
                    if (!(StickerSetOf(r.Stickerset) is StickerSetRecord add)) return Error(400, "STICKERSET_INVALID");
                    var mine = store.Installed(me);
                    lock (mine) if (!mine.Contains(add.Set.Id)) mine.Insert(0, add.Set.Id);
                    return new MessagesNs.StickerSetInstallResult();
                case Messages_UninstallStickerSet r:
                    if (!(StickerSetOf(r.Stickerset) is StickerSetRecord remove)) return Error(400, "STICKERSET_INVALID");
                    var list = store.Installed(me);
                    lock (list) return list.Remove(remove.Set.Id) ? Bool.BoolTrue : Bool.BoolFalse;
                default: return null;
            }
        }

        /// <summary>Sends a message with media (and a caption); the answer carries the new message in full.</summary>
        object SendMedia(RpcContext c, UserRecord me, Messages_SendMedia r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey to)) return Error(400, "PEER_ID_INVALID");
            var m = Send(c, me, to, r.Media, r.Message, r.ReplyToMsgId, r.RandomId, out int pts);
            return m is MessageRecord sent ? SentUpdates(me, new[] { (sent, r.RandomId, pts) }) : m;
        }

        /// <summary>An album: each media goes as its own message, all in one answer.</summary>
        object SendMultiMedia(RpcContext c, UserRecord me, Messages_SendMultiMedia r)
        {
            if (!(Resolve(r.Peer, me) is PeerKey to)) return Error(400, "PEER_ID_INVALID");
            var sent = new List<(MessageRecord, long, int)>();
            foreach (var x in r.MultiMedia)
            {
                // Each media is sent as a plain message, and nothing here gives them a common
                // grouped_id. Telegram gives an album's messages a shared grouped_id.
                var m = Send(c, me, to, x.Media, x.Message, r.ReplyToMsgId, x.RandomId, out int pts);
                if (!(m is MessageRecord record)) return m;
                sent.Add((record, x.RandomId, pts));
            }
            return SentUpdates(me, sent);
        }

        /// <summary>The message sent with this random id (sent now unless it was already): a MessageRecord with the sender's
        /// pts after it, or an RpcError.</summary>
        object Send(RpcContext c, UserRecord me, PeerKey to, InputMedia input, string text, Microsoft.FSharp.Core.FSharpOption<int> replyTo, long randomId, out int pts)
        {
            pts = to.Kind == 2 ? store.Chats[to.Id].Pts : me.Pts;
            if (me.RandomIds.TryGetValue(randomId, out var m)) return m;
            var err = CanWrite(me, to);
            if (err != null) return err;
            var media = MediaOf(me, input);
            if (media is RpcError e) return e;
            m = new MessageRecord { FromId = me.Id, To = to, Text = text ?? "", ReplyTo = Opt(replyTo), Media = media };
            pts = Deliver(c, me, m).pts;
            me.RandomIds[randomId] = m;
            return m;
        }

        object SentUpdates(UserRecord me, IEnumerable<(MessageRecord m, long randomId, int pts)> sent)
        {
            var refs = new Refs();
            var updates = new List<Update>();
            foreach (var (m, randomId, pts) in sent)
            {
                refs.Add(m);
                updates.Add(Make.Case<Update>("UpdateMessageID", new { Id = m.Id, RandomId = randomId }));
                updates.Add(NewMessageUpdate(m, me.Id, pts, 1));
            }
            return UpdatesOf(me, updates, refs);
        }

        /// <summary>The message media for an input media (an RpcError when its file or document is unknown).</summary>
        object MediaOf(UserRecord me, InputMedia media)
        {
            switch (media)
            {
                case InputMedia.InputMediaUploadedPhoto p:
                    var photo = store.TakeUpload(me.Id, Make.Get(p.Item.File, "Id") is long pid ? pid : 0) is byte[] pb ? NewPhoto(pb) : null;
                    return photo == null ? Error(400, "FILE_PARTS_INVALID") : Make.Case<MessageMedia>("MessageMediaPhoto", new { Photo = Photo.NewPhotoEntry(photo), TtlSeconds = p.Item.TtlSeconds });
                case InputMedia.InputMediaPhoto p:
                    return Make.Get(p.Item.Id, "Id") is long known && store.Photos.TryGetValue(known, out var kp)
                        ? Make.Case<MessageMedia>("MessageMediaPhoto", new { Photo = Photo.NewPhotoEntry(kp) }) : Error(400, "MEDIA_INVALID");
                case InputMedia.InputMediaUploadedDocument d:
                    var bytes = store.TakeUpload(me.Id, Make.Get(d.Item.File, "Id") is long did ? did : 0);
                    if (d.Item.Thumb != null) store.TakeUpload(me.Id, Make.Get(d.Item.Thumb.Value, "Id") is long tid ? tid : 0);
                    if (bytes == null) return Error(400, "FILE_PARTS_INVALID");
                    var attributes = d.Item.Attributes;
                    if (!attributes.Any(a => a.IsDocumentAttributeFilename))
                        attributes = attributes.Append(DocumentAttribute.NewDocumentAttributeFilename(new DocumentAttributeFilename((Make.Get(d.Item.File, "Name") as string) ?? "file"))).ToArray();
                    return DocumentMedia(NewDocument(store, bytes, d.Item.MimeType, attributes));
                case InputMedia.InputMediaDocument d:
                    return store.Documents.TryGetValue(d.Item.Id.Item.Id, out var kd) ? DocumentMedia(kd.Doc) : Error(400, "MEDIA_INVALID");
                case InputMedia.InputMediaGeoPoint g:
                    return Make.Case<MessageMedia>("MessageMediaGeo", new { Geo = GeoOf(g.Item.GeoPoint) });
                case InputMedia.InputMediaVenue v:
                    return Make.Case<MessageMedia>("MessageMediaVenue", new { Geo = GeoOf(v.Item.GeoPoint), v.Item.Title, v.Item.Address, v.Item.Provider, v.Item.VenueId, v.Item.VenueType });
                case InputMedia.InputMediaContact k:
                    var x = k.Item;
                    return Make.Case<MessageMedia>("MessageMediaContact", new { x.PhoneNumber, x.FirstName, x.LastName, x.Vcard, UserId = store.FindByPhone(x.PhoneNumber)?.Id ?? 0 });
                default: return Error(400, "MEDIA_INVALID");
            }
        }

        static GeoPoint GeoOf(InputGeoPoint p) =>
            p is InputGeoPoint.InputGeoPointEntry e ? GeoPoint.NewGeoPointEntry(new GeoPointEntry(e.Item.Long, e.Item.Lat, 0)) : GeoPoint.GeoPointEmpty;

        static MessageMedia DocumentMedia(DocumentEntry d) => Make.Case<MessageMedia>("MessageMediaDocument", new { Document = Document.NewDocumentEntry(d) });

        /// <summary>Stores a photo: one full size "x" and a preview size "m", both served from the same bytes.</summary>
        PhotoEntry NewPhoto(byte[] bytes)
        {
            long id = Store.NewId();
            var (w, h) = ImageSize(bytes);
            int mw = Math.Min(w, 320), mh = w == 0 ? h : h * mw / w;
            store.PhotoFiles[id] = bytes;
            // Both sizes point at the same stored bytes, so the "m" size only claims a width of at
            // most 320. Telegram stores an actually scaled-down image for each size.
            var sizes = new[] { ("m", mw, mh, 1), ("x", w, h, 2) }.Select(s => Make.Case<PhotoSize>("PhotoSizeEntry",
                new { Type = s.Item1, W = s.Item2, H = s.Item3, Size = bytes.Length, Location = new { VolumeId = id, LocalId = s.Item4 } })).ToArray();
            var photo = new PhotoEntry(false, id, Store.NewId(), new byte[0], Now, sizes, store.DcId);
            store.Photos[id] = photo;
            return photo;
        }

        internal static DocumentEntry NewDocument(Store store, byte[] bytes, string mime, DocumentAttribute[] attributes)
        {
            var (w, h) = mime.StartsWith("image/") ? ImageSize(bytes) : (0, 0);
            if (w > 0 && !attributes.Any(a => a.IsDocumentAttributeImageSize))
                attributes = attributes.Append(DocumentAttribute.NewDocumentAttributeImageSize(new DocumentAttributeImageSize(w, h))).ToArray();
            var d = new DocumentEntry(Store.NewId(), Store.NewId(), new byte[0], Now, mime ?? "application/octet-stream", bytes.Length, null, store.DcId, attributes);
            store.Documents[d.Id] = (d, bytes);
            return d;
        }

        internal static string MimeOf(string file) => Path.GetExtension(file).ToLowerInvariant() switch
        {
            ".png" => "image/png", ".jpg" or ".jpeg" => "image/jpeg", ".gif" => "image/gif", ".webp" => "image/webp", ".tgs" => "application/x-tgsticker",
            _ => "application/octet-stream",
        };

        static string AltOf(DocumentEntry d) => d.Attributes.OfType<DocumentAttribute.DocumentAttributeSticker>().Select(a => a.Item.Alt).FirstOrDefault() ?? "";

        /// <summary>Width and height read from a PNG, GIF or JPEG header ((0, 0) for anything else).</summary>
        static (int, int) ImageSize(byte[] b)
        {
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P') return ((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
            if (b.Length > 10 && b[0] == 'G' && b[1] == 'I') return (b[6] | (b[7] << 8), b[8] | (b[9] << 8));
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length; i += 2 + ((b[i + 2] << 8) | b[i + 3]))
                if (b[i] == 0xFF && b[i + 1] >= 0xC0 && b[i + 1] <= 0xCF && b[i + 1] != 0xC4 && b[i + 1] != 0xC8 && b[i + 1] != 0xCC)
                    return ((b[i + 7] << 8) | b[i + 8], (b[i + 5] << 8) | b[i + 6]);
            return (0, 0);
        }

        /// <summary>The bytes a location names: a photo (a message photo or a profile photo), a document, a peer's current
        /// profile photo, or the first sticker of a set as its thumb.</summary>
        byte[] FileOf(UserRecord me, InputFileLocation location)
        {
            switch (location)
            {
                // Only the photo id is used and the requested thumb size is ignored, so every size
                // of a photo returns the full bytes. Telegram serves the size that was asked for.
                case InputFileLocation.InputPhotoFileLocation p: return store.PhotoFiles.TryGetValue(p.Item.Id, out var b) ? b : null;
                case InputFileLocation.InputDocumentFileLocation d: return store.Documents.TryGetValue(d.Item.Id, out var x) ? x.Bytes : null;
                case InputFileLocation.InputFileLocationEntry f: return store.PhotoFiles.TryGetValue(f.Item.VolumeId, out var fb) ? fb : null;
                case InputFileLocation.InputPeerPhotoFileLocation pp:
                    if (store.PhotoFiles.TryGetValue(pp.Item.VolumeId, out var vb)) return vb;
                    var u = Resolve(pp.Item.Peer, me) is PeerKey k && k.Kind == 0 ? store.Users[k.Id] : null;
                    var photos = u == null ? null : store.Account(u).Photos;
                    return photos?.Count > 0 && store.PhotoFiles.TryGetValue(photos[0].Id, out var pb) ? pb : null;
                case InputFileLocation.InputStickerSetThumb t:
                    var set = StickerSetOf(t.Item.Stickerset);
                    return set?.Stickers.Length > 0 ? store.Documents[set.Stickers[0].Id].Bytes : null;
                default: return null;
            }
        }

        StickerSetRecord StickerSetOf(InputStickerSet s) => s switch
        {
            InputStickerSet.InputStickerSetID i => store.StickerSets.FirstOrDefault(x => x.Set.Id == i.Item.Id),
            InputStickerSet.InputStickerSetShortName n => store.StickerSets.FirstOrDefault(x => string.Equals(x.Set.ShortName, n.Item.ShortName, StringComparison.OrdinalIgnoreCase)),
            _ => null,
        };

        /// <summary>The set as user me sees it (with the date me installed it).</summary>
        StickerSet SetOf(UserRecord me, StickerSetRecord s)
        {
            bool installed = store.Installed(me).Contains(s.Set.Id);
            // The installed date is the time of this call, not of the install. Telegram reports
            // when the user installed the set.
            return StickerSet.NewStickerSetEntry(s.Set with { InstalledDate = installed ? Microsoft.FSharp.Core.FSharpOption<int>.Some(Now) : null });
        }
    }
}
