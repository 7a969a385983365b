// Android host stand-in: android.Manifest.permission's names.
namespace Android
{
	public partial class Manifest
	{
		public partial class Permission
		{
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string Camera = "android.permission.CAMERA";
			public const string ReadContacts = "android.permission.READ_CONTACTS";
			public const string WriteContacts = "android.permission.WRITE_CONTACTS";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
			public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
			public const string RecordAudio = "android.permission.RECORD_AUDIO";
		}
	}
}
