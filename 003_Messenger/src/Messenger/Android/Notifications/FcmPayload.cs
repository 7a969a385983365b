using System;
using Messenger;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;

namespace Messenger.Android.Notifications
{
    /// <summary>
    /// The ids and values a push carries besides its text (the "custom" object of the push JSON);
    /// every field is optional.
    /// </summary>
    [Serializable]
    public sealed class CustomPayload
    {
        [JsonProperty("msg_id")] public FSharpOption<int> msgId;
        [JsonProperty("call_id")] public FSharpOption<string> callId;
        [JsonProperty("channel_id")] public FSharpOption<int> channelId;
        /// <summary>The sender inside a group or channel; unset for a channel's own post.</summary>
        [JsonProperty("chat_from_id")] public FSharpOption<int> chatFromId;
        [JsonProperty("call_access_hash")] public FSharpOption<long> callAccessHash;
        [JsonProperty("chat_id")] public FSharpOption<int> chatId;
        [JsonProperty("from_id")] public FSharpOption<int> fromId;
        [JsonProperty("encryption_id")] public FSharpOption<int> encryptionId;
        /// <summary>DC_UPDATE: the data centre's id and its "ip:port".</summary>
        [JsonProperty("dc")] public FSharpOption<int> dc;
        [JsonProperty("addr")] public FSharpOption<string> addr;
        [JsonProperty("mention")] public FSharpOption<int> mention;
        [JsonProperty("silent")] public FSharpOption<int> silent;
    }

    /// <summary>
    /// A push as FcmPushListenerService receives it (the JSON under the message's "p" key): the
    /// localization key of its text, the key's arguments, the sound and the custom ids.
    /// </summary>
    [Serializable]
    public sealed class FcmPayload
    {
        [JsonProperty("loc_args")] public string[] locArgs = new string[0];
        [JsonProperty("loc_key")] public string locKey;
        [JsonProperty("sound")] public FSharpOption<string> sound;
        [JsonProperty("custom")] public CustomPayload custom = new CustomPayload();

        /// <summary>A push without a localization key names no text to show or job to run.</summary>
        [JsonIgnore]
        public bool CanBeProcessed => !string.IsNullOrEmpty(locKey);

        /// <summary>The chat the push is about: its channel, chat, sender or secret chat id, in that order.</summary>
        [JsonIgnore]
        public FSharpOption<long> Peer => NotificationActions.getPeerId(custom.channelId, custom.chatId, custom.fromId, custom.encryptionId, FSharpOption<string>.Some(locKey));
    }
}
