// Android host stand-in: android.content.Context's resources, system services, files and activity start (kept for the host); calls answer defaults.
using System;
using Android.Content.Res;

namespace Android.Content
{
	public abstract partial class Context
	{
		public const string NotificationService = "notification";
		public const string AlarmService = "alarm";
		public const string InputMethodService = "input_method";
		public const string SensorService = "sensor";
		public const string PowerService = "power";
		public const string AudioService = "audio";
		public const string VibratorService = "vibrator";
		public const string ClipboardService = "clipboard";
		public const string ConnectivityService = "connectivity";
		public const string TelecomService = "telecom";
		public const string LocationService = "location";

		static Resources defaultResources;
		public virtual Resources Resources => defaultResources ??= new Resources (new Configuration ());
		public virtual ContentResolver ContentResolver => ContentResolver.Host;
		public virtual string PackageName => "com.meldenex.messenger";
		public virtual Context ApplicationContext => Android.App.Application.Context;
		public virtual Java.IO.File FilesDir => Dir ("files");
		public virtual Java.IO.File CacheDir => Dir ("cache");
		public virtual Java.IO.File GetExternalFilesDir (string type) => Dir (type == null ? "external" : "external/" + type);
		// An activity started for another app (e.g. a VIEW intent that opens a file) is kept for the host to show.
		public virtual void StartActivity (Intent intent) => Started.Enqueue (intent);
		public static readonly System.Collections.Concurrent.ConcurrentQueue<Intent> Started = new System.Collections.Concurrent.ConcurrentQueue<Intent> ();
		// No receivers are registered on the host, so a broadcast reaches nobody.
		public virtual void SendBroadcast (Intent intent) { }
		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => FileSharedPreferences.Open (FilesDir.Path, name);
		public virtual Context CreateConfigurationContext (Configuration overrideConfiguration) => new ConfiguredContext (this, overrideConfiguration);

		public virtual Java.Lang.Object GetSystemService (string name) => name switch {
			NotificationService => new Android.App.NotificationManager (),
			AlarmService => Android.App.AlarmManager.Instance,
			AudioService => Android.Media.AudioManager.Instance,
			InputMethodService => new Android.Views.InputMethods.InputMethodManager (),
			SensorService => new Android.Hardware.SensorManager (),
			PowerService => new Android.OS.PowerManager (),
			TelecomService => Android.Telecom.TelecomManager.Instance,
			LocationService => new Android.Locations.LocationManager (),
			_ => null,
		};

		// The app's storage: a folder under the user's local data (MESSENGER_DATA overrides it).
		static Java.IO.File Dir (string name)
		{
			var root = Environment.GetEnvironmentVariable ("MESSENGER_DATA")
				?? System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "messenger");
			var path = System.IO.Path.Combine (root, name);
			System.IO.Directory.CreateDirectory (path);
			return new Java.IO.File (path);
		}

		sealed class ConfiguredContext : ContextWrapper
		{
			readonly Resources resources;
			public ConfiguredContext (Context context, Configuration configuration) : base (context) { resources = new Resources (configuration); }
			public override Resources Resources => resources;
		}
	}
}
