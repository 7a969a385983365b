// Android host stand-in: com.google.firebase.messaging's service and message. The host has no Firebase: a push reaches the
// service when the host (the start example, or the server replacement's push path) creates a RemoteMessage and calls OnMessageReceived.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Firebase.Messaging
{
	[Register ("com/google/firebase/messaging/FirebaseMessagingService", DoNotGenerateAcw = true)]
	public partial class FirebaseMessagingService : Android.App.Service
	{
		public override IBinder OnBind (Intent intent) => null;
		public virtual void OnNewToken (string token) { }
		public virtual void OnMessageReceived (RemoteMessage message) { }
	}

	[Register ("com/google/firebase/messaging/RemoteMessage", DoNotGenerateAcw = true)]
	public sealed partial class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage (IDictionary<string, string> data) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { Data = data; }
		public IDictionary<string, string> Data { get; }
	}
}
