using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// Keeps the user shown online while the app is in the foreground: tells the server "online"
    /// at once and then every minute, until stopped (then "offline" once).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SelfOnlineStatusManger
    {
        internal const string Tag = "Messenger/SelfOnlineStatus";

        static Timer timer;

        static void send(bool offline)
        {
            Shared.Client.MessengerClient client = Shared.Client.current;
            if (client == null)
                return;
            MtProto.Api.Scheme.Common.Bool value = offline ? MtProto.Api.Scheme.Common.Bool.BoolTrue : MtProto.Api.Scheme.Common.Bool.BoolFalse;
            FSharpAsync.Start(FSharpAsync.Ignore(MtProto.Client.Client.Request.executeAsync(client, MtProto.Client.Api.Account.updateStatus(value))), null);
        }

        public static void startSelfStatusUpdate()
        {
            lock (Tag)
            {
                timer?.Dispose();
                timer = new Timer(_ => send(false), null, 0, 60000);
            }
        }

        public static void stopSelfStatusUpdate()
        {
            lock (Tag)
            {
                if (timer == null)
                    return;
                timer.Dispose();
                timer = null;
            }
            send(true);
        }
    }
}
