// Android host stand-in: com.google.android.gms.common's GoogleApiAvailability and ConnectionResult; services report available.
using System;
using Android.Runtime;

namespace Android.Gms.Common
{
	[Register ("com/google/android/gms/common/GoogleApiAvailability", DoNotGenerateAcw = true)]
	public partial class GoogleApiAvailability : Java.Lang.Object
	{
		static readonly GoogleApiAvailability instance = new GoogleApiAvailability ();
		public static GoogleApiAvailability Instance => instance;
		public int IsGooglePlayServicesAvailable (Android.Content.Context context) => ConnectionResult.Success;
		/// <summary>
		/// Always false; the library says true for ServiceMissing, ServiceVersionUpdateRequired and
		/// ServiceDisabled.
		/// </summary>
		public bool IsUserResolvableError (int errorCode) => false;
		public string GetErrorString (int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "ERROR " + errorCode;
	}

	[Register ("com/google/android/gms/common/ConnectionResult", DoNotGenerateAcw = true)]
	public sealed partial class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
		public const int ServiceVersionUpdateRequired = 2;
		public const int ServiceDisabled = 3;
	}
}
