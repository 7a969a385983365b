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
        [JsonProperty("msg_id")] public FSharpOption<int> amt;
        [JsonProperty("call_id")] public FSharpOption<string> amu;
        [JsonProperty("channel_id")] public FSharpOption<int> amv;
        /// <summary>The sender inside a group or channel; unset for a channel's own post.</summary>
        [JsonProperty("chat_from_id")] public FSharpOption<int> amw;
        [JsonProperty("call_access_hash")] public FSharpOption<long> amx;
        [JsonProperty("chat_id")] public FSharpOption<int> amy;
        [JsonProperty("from_id")] public FSharpOption<int> amz;
        [JsonProperty("encryption_id")] public FSharpOption<int> ana;
        /// <summary>DC_UPDATE: the data centre's id and its "ip:port".</summary>
        [JsonProperty("dc")] public FSharpOption<int> anb;
        [JsonProperty("addr")] public FSharpOption<string> anc;
        [JsonProperty("mention")] public FSharpOption<int> ane;
        [JsonProperty("silent")] public FSharpOption<int> anf;
    }

    /// <summary>
    /// A push as FcmPushListenerService receives it (the JSON under the message's "p" key): the
    /// localization key of its text, the key's arguments, the sound and the custom ids.
    /// </summary>
    [Serializable]
    public sealed class FcmPayload
    {
        [JsonProperty("loc_args")] public string[] ani = new string[0];
        [JsonProperty("loc_key")] public string anj;
        [JsonProperty("sound")] public FSharpOption<string> anl;
        [JsonProperty("custom")] public CustomPayload anm = new CustomPayload();

        /// <summary>A push without a localization key names no text to show or job to run.</summary>
        [JsonIgnore]
        public bool CanBeProcessed => !string.IsNullOrEmpty(anj);

        /// <summary>The chat the push is about: its channel, chat, sender or secret chat id, in that order.</summary>
        [JsonIgnore]
        public FSharpOption<long> Peer => NotificationActions.getPeerId(anm.amv, anm.amy, anm.amz, anm.ana, FSharpOption<string>.Some(anj));
    }
}
