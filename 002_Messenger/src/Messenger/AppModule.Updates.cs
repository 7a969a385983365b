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
                    // In the background the sync task loads the difference itself.
                    if (!reconnected || Shared.Config.Current.SelfId == 0 || mode.IsBackground)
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

        /// <summary>
        /// The background sync the alarm runs (Platform.IBackgroundSync): while the app is in the background and signed
        /// in, the client connects, the difference since the stored state is loaded (its messages notified), and the
        /// client stops again unless the app came back meanwhile.
        /// </summary>
        static readonly FSharpAsync<FSharpResult<Platform.BackgroundSyncSuccess, Exception>> backgroundSyncTask =
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => FSharpAsync.AwaitTask(syncInBackground())));

        static async System.Threading.Tasks.Task<FSharpResult<Platform.BackgroundSyncSuccess, Exception>> syncInBackground()
        {
            try
            {
                if (!mode.IsBackground || Shared.Config.Current.SelfId == 0)
                    return FSharpResult<Platform.BackgroundSyncSuccess, Exception>.NewOk(new Platform.BackgroundSyncSuccess());
                await FSharpAsync.StartAsTask(Shared.Client.startCurrent(new DropStreamPublisher()), null, null);
                subscribeUpdates(Shared.Client.current);
                await Differences.LoadDifferences((FSharpOption<int>)null, Shared.Client.current);
                return FSharpResult<Platform.BackgroundSyncSuccess, Exception>.NewOk(new Platform.BackgroundSyncSuccess());
            }
            catch (Exception e)
            {
                return FSharpResult<Platform.BackgroundSyncSuccess, Exception>.NewError(e);
            }
            finally
            {
                if (mode.IsBackground)
                    Shared.Client.stopCurrent();
            }
        }

        /// <summary>
        /// The incoming messages a difference brought are notified while the app is in the background (in the
        /// foreground the chats show them).
        /// </summary>
        internal static FSharpAsync<Unit> notifyInBackground(FSharpAsync<Unit> processing, System.Collections.Generic.IEnumerable<Message> messages) =>
            !mode.IsBackground ? processing : ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(processing, FuncConvert.FromFunc((Unit _) =>
                FSharpAsync.Ignore(FSharpAsync.Sequential(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(messages,
                    m => Update.handleLocalNotificationAsync(Shared.SystemTypes.DialogMessageModule.map(m))))))));

        static void subscribeUpdates(MessengerClient client)
        {
            lock (updatesLock)
            {
                if (client == null || ReferenceEquals(client, updatesClient))
                    return;
                updatesSubscription?.Dispose();
                updatesClient = client;
                updatesSubscription = client.UpdatesStream.Sub(FuncConvert.FromAction((Updates updates) => { Update.handleUpdates(updates); CallManager.CallSession.handleUpdates(updates); }));
            }
        }
    }
}
