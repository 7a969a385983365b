// Android host stand-in: android.provider.Settings' actions and extras.
namespace Android.Provider
{
	public partial class Settings
	{
		public const string ActionChannelNotificationSettings = "android.settings.CHANNEL_NOTIFICATION_SETTINGS";
		public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
		public const string ExtraAppPackage = "android.provider.extra.APP_PACKAGE";
		public const string ExtraChannelId = "android.provider.extra.CHANNEL_ID";
	}
}
