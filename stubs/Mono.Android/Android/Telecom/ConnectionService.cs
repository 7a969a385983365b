// Android host stand-in: android.telecom.ConnectionService and ConnectionRequest; the TelecomManager stand-in plays the
// system's part and asks the app's service for its connections.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Telecom
{
	[Register ("android/telecom/ConnectionService", DoNotGenerateAcw = true)]
	public abstract partial class ConnectionService : Android.App.Service
	{
		public const string ServiceInterface = "android.telecom.ConnectionService";

		/// <summary>
		/// Gives no binder here, unlike Android's ConnectionService, which returns the binder the
		/// telecom system uses; TelecomManager calls this class's methods directly instead.
		/// </summary>
		public override IBinder OnBind (Intent intent) => null;
		public virtual Connection OnCreateOutgoingConnection (PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request) => null;
		public virtual Connection OnCreateIncomingConnection (PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request) => null;
		public virtual void OnCreateOutgoingConnectionFailed (PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request) { }
		public virtual void OnCreateIncomingConnectionFailed (PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request) { }
	}

	[Register ("android/telecom/ConnectionRequest", DoNotGenerateAcw = true)]
	public sealed partial class ConnectionRequest : Java.Lang.Object
	{
		public ConnectionRequest (PhoneAccountHandle accountHandle, Android.Net.Uri handle, Bundle extras) { AccountHandle = accountHandle; Address = handle; Extras = extras; }
		public PhoneAccountHandle AccountHandle { get; }
		public Android.Net.Uri Address { get; }
		public Bundle Extras { get; }
	}
}
