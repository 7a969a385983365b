using Android.Accounts;
using Android.Content;
using Android.OS;

namespace Messenger.Android
{
    /// <summary>
    /// The contacts sync adapter bound by ContactsSyncAdapterService. Address-book contacts are read
    /// on demand by the app, so a sync request has nothing more to do.
    /// </summary>
    public class SyncAdapter : AbstractThreadedSyncAdapter
    {
        public SyncAdapter(Context context, bool autoInitialize) : base(context, autoInitialize)
        {
        }

        public override void OnPerformSync(Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult)
        {
            global::Log.trace("Messenger/Android/SyncAdapter").Invoke("OnPerformSync");
        }
    }
}
