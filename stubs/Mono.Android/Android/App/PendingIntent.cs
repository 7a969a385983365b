// Android host stand-in: android.app.PendingIntent. Send delivers it as the host can: a broadcast to a new instance of the
// receiver type its intent names (OnReceive on the main looper); an activity or service start goes to the context.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed partial class PendingIntent : Java.Lang.Object
	{
		enum Kind { Activity, Broadcast, Service }
		readonly Kind kind;

		PendingIntent (Context context, Intent intent, int requestCode, Kind kind) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef)
		{
			Context = context; Intent = intent; RequestCode = requestCode; this.kind = kind;
		}

		public Context Context { get; }
		public Intent Intent { get; }
		public int RequestCode { get; }

		/// <summary>
		/// The flags are ignored, so each call makes a new PendingIntent; Android may return or
		/// update an existing one and honours NoCreate, OneShot and CancelCurrent.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, intent, requestCode, Kind.Activity);
		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, intent, requestCode, Kind.Broadcast);
		public static PendingIntent GetService (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, intent, requestCode, Kind.Service);

		/// <summary>
		/// A service PendingIntent delivers nothing here.
		/// </summary>
		public void Send ()
		{
			new Handler (Looper.MainLooper).Post (() => {
				if (kind == Kind.Broadcast && Intent?.Component != null && typeof (BroadcastReceiver).IsAssignableFrom (Intent.Component))
					((BroadcastReceiver) Activator.CreateInstance (Intent.Component)).OnReceive (Context, Intent);
				else if (kind == Kind.Activity)
					Context?.StartActivity (Intent);
			});
		}

		/// <summary>
		/// Android matches by Intent.filterEquals, which also compares data, type and categories.
		/// </summary>
		public override bool Equals (object obj) => obj is PendingIntent other && other.kind == kind && other.RequestCode == RequestCode && other.Intent?.Component == Intent?.Component && other.Intent?.Action == Intent?.Action;
		public override int GetHashCode () => HashCode.Combine (kind, RequestCode, Intent?.Component, Intent?.Action);
	}
}
