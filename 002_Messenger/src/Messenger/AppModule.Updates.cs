using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using ConnectionState = MtProto.Client.Client.ConnectionState;
using MessengerClient = Messenger.Shared.Client.MessengerClient;

namespace Messenger
{
    public static partial class AppModule
    {
        static MessengerClient updatesClient;
        static IDisposable updatesSubscription;
        static bool wasConnected;
        static readonly object updatesLock = new object();

        /// <summary>
        /// The updates the current client receives unasked go to Update.handleUpdates; each time
        /// the current client (re)connects signed in, the difference since the stored state is
        /// loaded, so what came while offline arrives.
        /// </summary>
        static partial void startUpdates()
        {
            ObservableModule.Subscribe(FuncConvert.FromAction((ConnectionState _) =>
            {
                MessengerClient client = Shared.Client.current;
                if (client == null)
                    return;
                lock (updatesLock)
                {
                    subscribeUpdates(client);
                    bool connected = client.ConnectionState.IsConnected;
                    bool reconnected = connected && !wasConnected;
                    wasConnected = connected;
                    if (!reconnected || Shared.Config.Current.SelfId == 0)
                        return;
                }
                Differences.LoadDifferences((FSharpOption<int>)null, client).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                        Log.error(Tag).Invoke("Loading the difference failed: " + t.Exception);
                });
            }), ConnectionState.Connected.Observe());
            subscribeUpdates(Shared.Client.current);
        }

        static void subscribeUpdates(MessengerClient client)
        {
            lock (updatesLock)
            {
                if (client == null || ReferenceEquals(client, updatesClient))
                    return;
                updatesSubscription?.Dispose();
                updatesClient = client;
                updatesSubscription = client.UpdatesStream.Sub(FuncConvert.FromAction((Updates updates) => Update.handleUpdates(updates)));
            }
        }
    }
}
