using Android.Accounts;
using Android.Content;
using Android.OS;

namespace Messenger.Android
{
    /// <summary>
    /// The contacts sync adapter bound by ContactsSyncAdapterService: a sync sends the address book to
    /// the server and stores the users it matched (on the sync thread, so it waits for them).
    /// </summary>
    public class SyncAdapter : AbstractThreadedSyncAdapter
    {
        public SyncAdapter(Context context, bool autoInitialize) : base(context, autoInitialize)
        {
        }

        public override void OnPerformSync(Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult)
        {
            global::Log.trace("Messenger/Android/SyncAdapter").Invoke("OnPerformSync");
            Microsoft.FSharp.Control.FSharpAsync.RunSynchronously(Messenger.Shared.Contacts.import(Messenger.Shared.Client.current), null, null);
        }
    }
}
