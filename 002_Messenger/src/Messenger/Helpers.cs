/*
 * Formats user and message data for display. It joins name parts, turns link strings into http or
 * https URIs, picks a localized label for a message's media or service action, packs the source of
 * a forward into one long id, and builds percentage strings. F# options arrive as FSharpOption,
 * whose None is null, so each option is null-checked before its Value is read. All helpers are
 * static and share no state.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static class UserHelpers
    {
        public static string fullname(FSharpOption<string> firstName, FSharpOption<string> lastName)
        {
            var parts = new List<string>();
            if (firstName != null)
            {
                parts.Add(firstName.Value);
            }
            if (lastName != null)
            {
                parts.Add(lastName.Value);
            }

            // Trim removes a separator left over when a part is empty. For example, Some "" and
            // Some "Doe" join to " Doe", which is returned as "Doe". Two Nones give "".
            return string.Join(" ", parts).Trim();
        }
    }

    public static class Uri
    {
        public static FSharpOption<System.Uri> createUri(string url)
        {
            try
            {
                // UriBuilder treats a string with no scheme as http. Any scheme other than http or
                // https, such as ftp, is replaced with https below.
                var builder = new UriBuilder(url);
                if (!(string.Equals(builder.Scheme, System.Uri.UriSchemeHttp) || string.Equals(builder.Scheme, System.Uri.UriSchemeHttps)))
                {
                    builder.Scheme = System.Uri.UriSchemeHttps;
                }

                return FSharpOption<System.Uri>.Some(builder.Uri);
            }
            catch (Exception)
            {
                // Input that UriBuilder cannot parse yields None instead of throwing.
                return null;
            }
        }
    }

    public static partial class DialogMessageText
    {
        public static string getUITextInternal(MessageMedia media)
        {
            // The checks run from most to least specific. GIF and video-attribute documents both
            // read as GIF before the plain video test. The generic document check comes last, so
            // voice and sticker documents keep their own labels.
            if (Messenger.Shared.SystemTypes.GifDocumentMedia(media) != null)
            {
                return Localization.Resources.Common_Gif;
            }

            if (Messenger.Shared.SystemTypes.VideoAttributeDocumentMedia(media) != null)
            {
                return Localization.Resources.Common_Gif;
            }

            if (Messenger.Shared.SystemTypes.VideoDocumentMedia(media) != null)
            {
                return Localization.Resources.Common_Video;
            }

            var stickerData = Messenger.Shared.SystemTypes.StickerData(media);
            if (stickerData != null)
            {
                DocumentAttributeSticker sticker = stickerData.Value.Item2;
                string alt = sticker.Alt;
                // A sticker with an emoji alt goes through the emoji format. A blank alt falls
                // back to the plain sticker label.
                return string.IsNullOrWhiteSpace(alt)
                    ? Localization.Resources.Common_Sticker
                    : string.Format(Localization.Resources.Common_StickerEmoji, alt);
            }

            if (Messenger.Shared.SystemTypes.VoiceDocumentMedia(media) != null)
            {
                return Localization.Resources.Common_Voice;
            }

            if (Messenger.Shared.SystemTypes.GeoMedia(media) != null)
            {
                return Localization.Resources.Common_Location;
            }

            if (media.IsMessageMediaPhoto)
            {
                return Localization.Resources.Common_Photo;
            }

            if (media.IsMessageMediaContact)
            {
                return Localization.Resources.Common_Contact;
            }

            if (media.IsMessageMediaDocument)
            {
                return Localization.Resources.Common_File;
            }

            // Media of any unlisted kind yields an empty string.
            return string.Empty;
        }

        public static string getUIText(Messenger.Shared.SystemTypes.DialogMessage message)
        {
            // Whitespace-only text counts as empty, so the media label is used instead. With no
            // media either, the result is empty.
            if (string.IsNullOrWhiteSpace(message.Text))
            {
                FSharpOption<MessageMedia> media = message.Media;
                return media != null ? getUITextInternal(media.Value) : string.Empty;
            }

            return message.Text;
        }

        /// <summary>A service message's line: who renamed the group (to its new title) or changed its photo; "" for other actions.</summary>
        public static string serviceText(Messenger.Shared.SystemTypes.DialogMessage message, string sender, string group) =>
            !(message.Message is Message.MessageService s) ? "" : s.Item.Action is MessageAction.MessageActionChatEditTitle t ? string.Format(Localization.Resources.NotificationEditedGroupName, sender, t.Item.Title)
            : s.Item.Action.IsMessageActionChatEditPhoto ? string.Format(Localization.Resources.NotificationEditedGroupPhoto, sender, group) : "";

        public static FSharpOption<long> forwardedFrom(Messenger.Shared.SystemTypes.DialogMessage msg)
        {
            FSharpOption<MessageFwdHeader> fwd = msg.FwdFrom;
            if (fwd == null)
            {
                return null;
            }

            FSharpOption<int> channelId = fwd.Value.ChannelId;
            FSharpOption<int> fromId = fwd.Value.FromId;
            // A channel id takes precedence over FromId when the header carries both.
            if (channelId == null)
            {
                return sourcePeer(msg.Peer, fromId);
            }

            // For example, channel id 5 becomes 0x300000005, which sets bits above the 32-bit id.
            return FSharpOption<long>.Some((long)channelId.Value | 0x300000000L);
        }

        // A forward without a channel comes from the user in FromId, or, where the header names
        // none, from the message's own peer.
        static FSharpOption<long> sourcePeer(long peer, FSharpOption<int> fromId) =>
            FSharpOption<long>.Some(fromId != null ? (long)(uint)fromId.Value | Messenger.Shared.SystemTypes.Peer.UserFlag : peer);

        public static string progressText(int progress)
        {
            // For example, 42 gives "42%".
            return string.Format("{0}%", progress);
        }

        public static string compressionProgressText(int progress)
        {
            // The localized compression label comes before the percentage, separated by one space.
            return string.Format("{0} {1}%", Localization.Resources.File_CompressionText, progress);
        }
    }
}
