// Android host stand-in: plain replacement of com.google.firebase.FirebaseApp; one default app, nothing reaches Firebase.
using System;
using Android.Runtime;

namespace Firebase
{
	[Register ("com/google/firebase/FirebaseApp", DoNotGenerateAcw = true)]
	public partial class FirebaseApp : Java.Lang.Object
	{
		static readonly FirebaseApp instance = new FirebaseApp ();
		public static FirebaseApp Instance => instance;
		public static FirebaseApp InitializeApp (Android.Content.Context context) => instance;
	}
}
