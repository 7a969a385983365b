/*
 * Holds one compile-time constant, the OpenChat extra key, shared as an F#-style module literal.
 */
using Microsoft.FSharp.Core;

namespace Messenger.Android.Notifications
{
    [RequireQualifiedAccess]
    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class NotificationSettings
    {
        [Literal]
        public const string OpenChatExtra = "OpenChat";
    }
}
