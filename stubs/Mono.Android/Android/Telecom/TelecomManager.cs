// Android host stand-in: android.telecom.TelecomManager. It plays the telecom system: it keeps the registered phone
// accounts and, for a placed or an incoming call, creates the account's ConnectionService (one instance per service
// class, found by the ComponentName's class name) and asks it for the connection on a worker thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;

namespace Android.Telecom
{
	[Register ("android/telecom/TelecomManager", DoNotGenerateAcw = true)]
	public partial class TelecomManager : Java.Lang.Object
	{
		public const string ExtraPhoneAccountHandle = "android.telecom.extra.PHONE_ACCOUNT_HANDLE";
		public const string ExtraOutgoingCallExtras = "android.telecom.extra.OUTGOING_CALL_EXTRAS";
		public const string ExtraIncomingCallExtras = "android.telecom.extra.INCOMING_CALL_EXTRAS";

		internal static readonly TelecomManager Instance = new TelecomManager ();
		readonly Dictionary<PhoneAccountHandle, PhoneAccount> accounts = new Dictionary<PhoneAccountHandle, PhoneAccount> ();
		readonly Dictionary<string, ConnectionService> services = new Dictionary<string, ConnectionService> ();

		TelecomManager () { }

		public void RegisterPhoneAccount (PhoneAccount account) { lock (accounts) accounts [account.AccountHandle] = account; }
		public void UnregisterPhoneAccount (PhoneAccountHandle accountHandle) { lock (accounts) accounts.Remove (accountHandle); }
		public PhoneAccount GetPhoneAccount (PhoneAccountHandle account) { lock (accounts) return accounts.TryGetValue (account, out var a) ? a : null; }

		public void PlaceCall (Android.Net.Uri address, Bundle extras)
		{
			// Without a handle in the extras, ServiceOf throws here, where Android falls back to a
			// default outgoing account.
			var handle = extras?.Get (ExtraPhoneAccountHandle) as PhoneAccountHandle;
			var request = new ConnectionRequest (handle, address, extras?.GetBundle (ExtraOutgoingCallExtras) ?? new Bundle ());
			var service = ServiceOf (handle);
			// The service is called on a thread-pool task here, whereas Android calls
			// ConnectionService on its main thread.
			Task.Run (() => {
				if (service.OnCreateOutgoingConnection (handle, request) == null)
					service.OnCreateOutgoingConnectionFailed (handle, request);
			});
		}

		public void AddNewIncomingCall (PhoneAccountHandle phoneAccount, Bundle extras)
		{
			var request = new ConnectionRequest (phoneAccount, null, extras?.GetBundle (ExtraIncomingCallExtras) ?? new Bundle ());
			var service = ServiceOf (phoneAccount);
			Task.Run (() => {
				if (service.OnCreateIncomingConnection (phoneAccount, request) == null)
					service.OnCreateIncomingConnectionFailed (phoneAccount, request);
			});
		}

		ConnectionService ServiceOf (PhoneAccountHandle handle)
		{
			if (handle == null || GetPhoneAccount (handle) == null)
				throw new System.Security.SecurityException ("This PhoneAccountHandle is not registered for this user: " + handle?.Id);
			var name = handle.ComponentName.ClassName;
			lock (services) {
				if (!services.TryGetValue (name, out var service)) {
					var type = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name)).First (t => t != null);
					services [name] = service = (ConnectionService) Activator.CreateInstance (type);
					service.OnCreate ();
				}
				return service;
			}
		}
	}
}
