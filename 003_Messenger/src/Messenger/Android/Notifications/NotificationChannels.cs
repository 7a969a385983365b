using Microsoft.FSharp.Core;

namespace Messenger.Android.Notifications
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class NotificationChannels
    {
        /// <summary>
        /// The Android notification channel of a kind ("1_Chat", "2_Group", "3_Channel") for one
        /// signed-in user, so each account keeps its own channel settings.
        /// </summary>
        public static string getChannelId(string channel, int userId) => userId + "_" + channel;
    }
}
