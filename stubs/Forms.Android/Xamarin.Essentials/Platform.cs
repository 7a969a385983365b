// Xamarin.Essentials stand-in: the Android-only members of Xamarin.Essentials.Platform. The served Xamarin.Essentials 1.8.1
// is its netstandard build, which has no Platform type at all (it lives only in the monoandroid build), so declaring
// Xamarin.Essentials.Platform here, in another assembly, clashes with nothing (no CS0433). It keeps the current activity; Init also installs the host's part of Essentials (Platform.Host.cs).
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
	public static partial class Platform
	{
		public static Activity CurrentActivity { get; private set; }
		public static Android.Content.Context AppContext => Android.App.Application.Context;
		public static void Init (Activity activity, Bundle bundle)
		{
			CurrentActivity = activity;
			InstallHost ();
		}
		public static void Init (Android.App.Application application) { }
		// Nothing waits on Essentials' own permission requests here (the netstandard Permissions never ask), so there is nothing to complete.
		public static void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults) { }
	}
}
