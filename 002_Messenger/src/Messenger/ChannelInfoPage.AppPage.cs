using Microsoft.FSharp.Core;

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tag of a channel's info page (after the tags of AppPage.Tags, SettingsTags and CallTags).</summary>
        public static class ContactsTags
        {
            public const int ChannelInfo = 60;
        }

        public static AppPage NewChannelInfo(int channelId, long accessHash, string title, FSharpOption<string> link) => new ChannelInfo(channelId, accessHash, title, link);

        /// <summary>A channel's info (ChannelInfoPage): the channel, its title and (when known) its link.</summary>
        public sealed class ChannelInfo : AppPage
        {
            public readonly int channelId;
            public readonly long accessHash;
            public readonly string title;
            public readonly FSharpOption<string> link;
            internal ChannelInfo(int channelId, long accessHash, string title, FSharpOption<string> link) : base(ContactsTags.ChannelInfo, "channel_info_page")
            {
                this.channelId = channelId; this.accessHash = accessHash; this.title = title; this.link = link;
            }
            public override string Key => StaticKey + "_" + channelId;
        }
    }
}
