// Android host stand-in: android.content's sync adapter types (AbstractThreadedSyncAdapter, ContentProviderClient, SyncResult); nothing syncs.
using System;
using Android.Accounts;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/AbstractThreadedSyncAdapter", DoNotGenerateAcw = true)]
	public abstract partial class AbstractThreadedSyncAdapter : Java.Lang.Object
	{
		protected AbstractThreadedSyncAdapter (Context context, bool autoInitialize) { Context = context; }
		protected AbstractThreadedSyncAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Context Context { get; }
		/// <summary>
		/// Always null here; Android returns the binder the sync system calls into.
		/// </summary>
		public IBinder SyncAdapterBinder => null;
		public abstract void OnPerformSync (Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult);
	}

	[Register ("android/content/ContentProviderClient", DoNotGenerateAcw = true)]
	public partial class ContentProviderClient : Java.Lang.Object { }

	[Register ("android/content/SyncResult", DoNotGenerateAcw = true)]
	public partial class SyncResult : Java.Lang.Object { }
}
