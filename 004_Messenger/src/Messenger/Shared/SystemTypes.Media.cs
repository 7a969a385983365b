/*
 * Classifies the media of a message by looking at the document it carries. Every query first
 * unwraps the document with documentOf, then looks for particular document attributes, and returns
 * what it finds as an F# option, where null is None. Stickers, GIFs, videos, voice notes and audio
 * are told apart by the sticker, animated, video and audio attributes and by the MIME type.
 * plainDocument is whatever none of those claims. The file also extracts geo points, has small
 * helpers over users and sticker sets, and converts chat participants into
 * CommunicationParticipant.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared
{
    /// <summary>What kind of media a message carries, read from its document attributes.</summary>
    public static partial class SystemTypes
    {
        static FSharpOption<a> some<a>(a x) => FSharpOption<a>.Some(x);

        /// <summary>
        /// Returns null unless the media is a document message whose document is a full
        /// DocumentEntry. As a result, every query below returns None for photos, empty documents
        /// and any other media.
        /// </summary>
        static DocumentEntry documentOf(MessageMedia media) =>
            media is MessageMedia.MessageMediaDocument d && d.Item.Document != null && d.Item.Document.Value is Document.DocumentEntry e ? e.Item : null;

        /// <summary>
        /// Each of these helpers returns the first attribute of its kind, or null when the document
        /// is null or has no such attribute.
        /// </summary>
        static DocumentAttributeVideo videoOf(DocumentEntry doc) => doc?.Attributes.OfType<DocumentAttribute.DocumentAttributeVideo>().Select(x => x.Item).FirstOrDefault();
        static DocumentAttributeAudio audioOf(DocumentEntry doc) => doc?.Attributes.OfType<DocumentAttribute.DocumentAttributeAudio>().Select(x => x.Item).FirstOrDefault();
        static DocumentAttributeSticker stickerOf(DocumentEntry doc) => doc?.Attributes.OfType<DocumentAttribute.DocumentAttributeSticker>().Select(x => x.Item).FirstOrDefault();
        static DocumentAttributeImageSize sizeOf(DocumentEntry doc) => doc?.Attributes.OfType<DocumentAttribute.DocumentAttributeImageSize>().Select(x => x.Item).FirstOrDefault();

        /// <summary>
        /// Tells whether the document has the animated attribute; a null document gives false.
        /// </summary>
        static bool animated(DocumentEntry doc) => doc != null && doc.Attributes.Any(x => x.IsDocumentAttributeAnimated);

        /// <summary>A document played as video (it has a video attribute).</summary>
        public static FSharpOption<DocumentEntry> TryGetDocument(MessageMedia media) => documentOf(media) is DocumentEntry d && videoOf(d) != null ? some(d) : null;

        /// <summary>
        /// Returns any document at all, whatever its attributes.
        /// </summary>
        public static FSharpOption<DocumentEntry> document(MessageMedia media) => documentOf(media) is DocumentEntry d ? some(d) : null;

        /// <summary>(document, sticker attribute, its size, whether it has a thumbnail of its own).</summary>
        public static FSharpOption<Tuple<DocumentEntry, DocumentAttributeSticker, DocumentAttributeImageSize, bool>> TryGetSticker(MessageMedia media)
        {
            var doc = documentOf(media);
            var sticker = stickerOf(doc);
            // Also returns None when there is no document, because stickerOf gives null in that
            // case.
            if (sticker == null) return null;
            // A sticker without a size attribute is treated as 512 by 512.
            var size = sizeOf(doc) ?? new DocumentAttributeImageSize(512, 512);
            // The flag is true only when the thumbs list is present and not empty.
            return some(Tuple.Create(doc, sticker, size, doc.Thumbs != null && doc.Thumbs.Value.Length > 0));
        }

        /// <summary>
        /// The sticker query without the size and the thumbnail flag.
        /// </summary>
        public static FSharpOption<Tuple<DocumentEntry, DocumentAttributeSticker>> StickerData(MessageMedia media) =>
            TryGetSticker(media) is { } s ? some(Tuple.Create(s.Value.Item1, s.Value.Item2)) : null;

        public static FSharpOption<Tuple<DocumentEntry, DocumentAttributeSticker>> sticker(MessageMedia media) => StickerData(media);

        /// <summary>A GIF: an animated document (or a GIF image).</summary>
        public static FSharpOption<DocumentEntry> GifDocumentMedia(MessageMedia media) =>
            documentOf(media) is DocumentEntry d && (animated(d) || d.MimeType == "image/gif") ? some(d) : null;

        public static FSharpOption<DocumentEntry> gif(MessageMedia media) => GifDocumentMedia(media);

        /// <summary>A silent looping video sent as a GIF: an animated document with video attributes.</summary>
        public static FSharpOption<Tuple<DocumentEntry, DocumentAttributeVideo>> VideoAttributeDocumentMedia(MessageMedia media)
        {
            var doc = documentOf(media);
            var video = videoOf(doc);
            // A document with a video attribute lands here when it is animated and in
            // VideoDocumentMedia when it is not, so it never matches both.
            return video != null && animated(doc) ? some(Tuple.Create(doc, video)) : null;
        }

        /// <summary>
        /// Matches a real video: a video attribute without the animated attribute.
        /// </summary>
        public static FSharpOption<Tuple<DocumentEntry, DocumentAttributeVideo>> VideoDocumentMedia(MessageMedia media)
        {
            var doc = documentOf(media);
            var video = videoOf(doc);
            return video != null && !animated(doc) ? some(Tuple.Create(doc, video)) : null;
        }

        public static FSharpOption<Tuple<DocumentEntry, DocumentAttributeVideo>> video(MessageMedia media) => VideoDocumentMedia(media);

        /// <summary>
        /// Matches only audio whose Voice flag is set, while audio below also returns voice notes.
        /// </summary>
        public static FSharpOption<Tuple<DocumentAttributeAudio, DocumentEntry>> VoiceDocumentMedia(MessageMedia media)
        {
            var doc = documentOf(media);
            var audio = audioOf(doc);
            return audio != null && audio.Voice ? some(Tuple.Create(audio, doc)) : null;
        }

        /// <summary>
        /// Matches any audio attribute, whether voice or music. The tuple puts the attribute first
        /// and the document second.
        /// </summary>
        public static FSharpOption<Tuple<DocumentAttributeAudio, DocumentEntry>> audio(MessageMedia media)
        {
            var doc = documentOf(media);
            var a = audioOf(doc);
            return a != null ? some(Tuple.Create(a, doc)) : null;
        }

        /// <summary>A document that is none of the above (no sticker, GIF, video or audio).</summary>
        public static FSharpOption<DocumentEntry> plainDocument(MessageMedia media) =>
            documentOf(media) is DocumentEntry d && TryGetSticker(media) == null && GifDocumentMedia(media) == null
                && videoOf(d) == null && audioOf(d) == null ? some(d) : null;

        /// <summary>
        /// Both plain geo messages and venues carry a point; an empty geo point gives None.
        /// </summary>
        public static FSharpOption<GeoPointEntry> TryGetGeoPoint(MessageMedia media)
        {
            var geo = media is MessageMedia.MessageMediaGeo g ? g.Item.Geo : media is MessageMedia.MessageMediaVenue v ? v.Item.Geo : null;
            return geo is GeoPoint.GeoPointEntry e ? some(e.Item) : null;
        }

        public static FSharpOption<GeoPointEntry> GeoMedia(MessageMedia media) => TryGetGeoPoint(media);

        public static FSharpOption<GeoPointEntry> geoPoint(MessageMedia media) => TryGetGeoPoint(media);

        public static class UserModule
        {
            public static FSharpOption<UserEntry> toUserEntry(MtProto.Api.Scheme.Common.User user) => user is MtProto.Api.Scheme.Common.User.UserEntry e ? some(e.Item) : null;
        }

        public static class StickerSetCovered
        {
            public static StickerSet getStickerSetEntry(MtProto.Api.Scheme.Common.StickerSetCovered covered) => covered.Set.Set;
        }

        /// <summary>
        /// getPreviewSticker skips documents that are not entries, and gives None when the set has
        /// no document entry.
        /// </summary>
        public static class Messages_StickerSet
        {
            /// <summary>The first sticker of the set, shown for the whole set.</summary>
            public static FSharpOption<DocumentEntry> getPreviewSticker(MtProto.Api.Scheme.Messages.StickerSet set) =>
                set.Documents.OfType<Document.DocumentEntry>().Select(d => d.Item).FirstOrDefault() is DocumentEntry d ? some(d) : null;
        }

        /// <summary>A member of a group or channel.</summary>
        public sealed record CommunicationParticipant(int Id, bool IsAdmin, bool IsCreator, int Date, int InviterId);

        public static class CommunicationParticipantModule
        {
            /// <summary>
            /// A creator is both admin and creator, with date and inviter set to 0. Admins and
            /// ordinary members keep their join date and inviter. Any other participant kind throws
            /// ArgumentException.
            /// </summary>
            public static CommunicationParticipant ofChatParticipant(ChatParticipant participant) => participant switch
            {
                ChatParticipant.ChatParticipantCreator c => new CommunicationParticipant(c.Item.UserId, true, true, 0, 0),
                ChatParticipant.ChatParticipantAdmin a => new CommunicationParticipant(a.Item.UserId, true, false, a.Item.Date, a.Item.InviterId),
                ChatParticipant.ChatParticipantEntry e => new CommunicationParticipant(e.Item.UserId, false, false, e.Item.Date, e.Item.InviterId),
                _ => throw new ArgumentException("Unknown participant"),
            };
        }
    }
}
