// Android host stand-in: android.content.BroadcastReceiver: OnReceive runs when a broadcast PendingIntent naming the receiver's
// type is sent; GoAsync hands back a PendingResult whose Finish ends the broadcast.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver () { }
		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract void OnReceive (Context context, Intent intent);

		/// <summary>
		/// Each call here gives a new PendingResult, unlike Android, whose goAsync hands it out
		/// once and then returns null.
		/// </summary>
		public PendingResult GoAsync () => new PendingResult ();

		[Register ("android/content/BroadcastReceiver$PendingResult", DoNotGenerateAcw = true)]
		public partial class PendingResult : Java.Lang.Object
		{
			internal PendingResult () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
			public bool Finished { get; private set; }
			public void Finish () => Finished = true;
		}
	}
}

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Name { get; set; }
		public string Label { get; set; }
		public string Permission { get; set; }
	}
}
