// Xamarin.Forms.Platform.Android stand-in: Xamarin.Forms.Platform.Android.AppLinks' AndroidAppLinks; app links are only kept in memory.
using Android.App;

namespace Xamarin.Forms.Platform.Android.AppLinks
{
	public partial class AndroidAppLinks
	{
		public static bool IsInitialized { get; private set; }
		public static void Init (Activity activity) => IsInitialized = true;
	}
}
