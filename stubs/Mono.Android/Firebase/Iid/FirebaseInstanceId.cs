// Android host stand-in: com.google.firebase.iid's FirebaseInstanceId and IInstanceIdResult; the instance id and token are local values.
using System;
using Android.Runtime;

namespace Firebase.Iid
{
	[Register ("com/google/firebase/iid/FirebaseInstanceId", DoNotGenerateAcw = true)]
	public partial class FirebaseInstanceId : Java.Lang.Object
	{
		static readonly FirebaseInstanceId instance = new FirebaseInstanceId ();
		public static FirebaseInstanceId Instance => instance;
		public static FirebaseInstanceId GetInstance (FirebaseApp app) => instance;
		/// <summary>
		/// A new 32-hex-digit id is made for each process run, whereas Firebase keeps one id across
		/// app launches.
		/// </summary>
		public string Id { get; } = Guid.NewGuid ().ToString ("N");
		public Android.Gms.Tasks.Task GetInstanceId () => Android.Gms.Tasks.Task.FromResult (new InstanceIdResult (Id));

		sealed class InstanceIdResult : Java.Lang.Object, IInstanceIdResult
		{
			public InstanceIdResult (string id) { Id = id; Token = "local-" + id; }
			public string Id { get; }
			public string Token { get; }
		}
	}

	[Register ("com/google/firebase/iid/InstanceIdResult", DoNotGenerateAcw = true)]
	public partial interface IInstanceIdResult : IJavaObject
	{
		string Id { get; }
		string Token { get; }
	}
}
