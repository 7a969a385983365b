/*
 * Saves a new push token in the settings and then, if a client is signed in, registers the stored
 * FCM token with the server. The request is started in the background and its reply is not used.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared;

namespace Messenger
{
    /// <summary>
    /// The push token of this device: kept in the settings and registered with the server for the
    /// signed-in user.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class PushTokenApi
    {
        internal const string Tag = "Messenger/PushTokenApi";

        public static void setNewToken(TokenType type, string token)
        {
            Config.Current.SetPushToken(type, token);
            // Registration runs each time a token is set, using the current client, which may be
            // null.
            registerDeviceForPushNotifications(Shared.Client.current);
        }

        public static void registerDeviceForPushNotifications(Shared.Client.MessengerClient client)
        {
            FSharpOption<string> token = Config.Current.TryGetPushToken(TokenType.FCM);
            // None is null in .NET, so this returns without a request when no client is signed in
            // or no FCM token is stored.
            if (client == null || token == null)
                return;
            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Registering the push token"), Log.LogType.Trace);
            // Started with no cancellation token and wrapped in Ignore, so the caller returns at
            // once and the server's reply is discarded.
            FSharpAsync.Start(FSharpAsync.Ignore(MtProto.Client.Client.Request.executeAsync(client,
                MtProto.Client.Api.Account.registerDevice(false, (int)TokenType.FCM, token.Value, MtProto.Api.Scheme.Common.Bool.BoolFalse, new byte[0], new int[0]))), null);
        }
    }
}
