// Xamarin.Forms.Platform.Android stand-in: PlatformEffect, the base of the Android effects (container and control are Android views).
namespace Xamarin.Forms.Platform.Android
{
	public abstract partial class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, global::Android.Views.View>
	{
	}
}
