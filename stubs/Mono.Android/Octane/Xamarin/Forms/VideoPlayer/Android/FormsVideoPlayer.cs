// Android host stand-in: Octane.Xamarin.Forms.VideoPlayer's Android entry point; Init only marks it initialized.
namespace Octane.Xamarin.Forms.VideoPlayer.Android
{
	public static partial class FormsVideoPlayer
	{
		public static bool IsInitialized { get; private set; }
		public static void Init () => IsInitialized = true;
		public static void Init (string licenseKey) => IsInitialized = true;
	}
}
