// Android host stand-in: android.os.Build; the host reports Android 12 (API 31).
namespace Android.OS
{
	public partial class Build
	{
		/// <summary>
		/// Fixed names; Android reports the device's own values.
		/// </summary>
		public static string Manufacturer => "Host";
		public static string Model => "Headless";
		public static string Brand => "host";
		public static string Device => "headless";

		public partial class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.S;
			public static string Release => "12";
		}
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33,
	}
}
