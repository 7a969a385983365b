// Messenger server replacement: a group's or channel's photo and title: messages.editChatPhoto/editChatTitle,
// channels.editPhoto/editTitle, from the in-memory store; the members get the service message (with the changed chat) as updates.
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;

namespace Messenger.Server
{
    public sealed partial class Rpc
    {
        object AnswerChatPhotos(RpcContext c, UserRecord me, object request)
        {
            switch (request)
            {
                case Messages_EditChatPhoto r: return EditChat(c, me, store.Chats.TryGetValue(r.ChatId, out var g) && !g.IsChannel ? g : null, null, r.Photo);
                case Messages_EditChatTitle r: return EditChat(c, me, store.Chats.TryGetValue(r.ChatId, out var t) && !t.IsChannel ? t : null, r.Title, null);
                case Channels_EditPhoto r: return EditChat(c, me, ChannelOf(r.Channel), null, r.Photo);
                case Channels_EditTitle r: return EditChat(c, me, ChannelOf(r.Channel), r.Title, null);
                default: return null;
            }
        }

        /// <summary>A member of a group (of a channel: its creator) sets its title, or its photo from an uploaded file.</summary>
        object EditChat(RpcContext c, UserRecord me, ChatRecord g, string title, InputChatPhoto photo)
        {
            if (g == null) return Error(400, "CHAT_ID_INVALID");
            if (!g.Members.ContainsKey(me.Id) || g.IsChannel && g.CreatorId != me.Id) return Error(403, "CHAT_ADMIN_REQUIRED");
            var before = g.IsChannel ? new[] { Make.Case<Update>("UpdateChannel", new { ChannelId = g.Id }) } : new Update[0];
            if (photo == null)
            {
                if (string.IsNullOrWhiteSpace(title)) return Error(400, "CHAT_TITLE_EMPTY");
                g.Title = title.Trim();
                return Service(c, me, g, "MessageActionChatEditTitle", new { Title = g.Title }, before);
            }
            var bytes = store.TakeUpload(me.Id, Make.Get(photo.File, "Id") is long fileId ? fileId : 0);
            if (bytes == null) return Error(400, "FILE_PARTS_INVALID");
            var id = BitConverter.ToInt64(RandomNumberGenerator.GetBytes(8));
            store.PhotoFiles[id] = bytes;
            store.ChatPhotos[g.Id] = Make.Of<PhotoEntry>(new
            {
                Id = id, AccessHash = id ^ g.AccessHash, FileReference = new byte[0], Date = Now, DcId = store.DcId,
                Sizes = new[] { Make.Case<PhotoSize>("PhotoSizeEntry", new { Type = "x", W = 640, H = 640, Size = bytes.Length, Location = new { VolumeId = id, LocalId = 1 } }) },
            });
            return Service(c, me, g, "MessageActionChatEditPhoto", new { Photo = Photo.NewPhotoEntry(store.ChatPhotos[g.Id]) }, before);
        }

        /// <summary>The chat's photo as chats carry it (its file: the photo's id as volume), or null when it has none.</summary>
        object ChatPhotoOf(ChatRecord g) => store.ChatPhotos.TryGetValue(g.Id, out var p)
            ? new { PhotoSmall = new { VolumeId = p.Id, LocalId = 1 }, PhotoBig = new { VolumeId = p.Id, LocalId = 1 }, DcId = p.DcId } : null;
    }

    public sealed partial class Store
    {
        /// <summary>Groups' and channels' current photos: chat id to photo (the bytes are in PhotoFiles).</summary>
        public readonly ConcurrentDictionary<int, PhotoEntry> ChatPhotos = new ConcurrentDictionary<int, PhotoEntry>();
    }
}
