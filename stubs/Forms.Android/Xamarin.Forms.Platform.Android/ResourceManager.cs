// Xamarin.Forms.Platform.Android stand-in: ResourceManager's lookup of the app's drawables by name; the host ships no
// drawable files, so there is none to find.
using Android.Content;
using Android.Graphics.Drawables;

namespace Xamarin.Forms.Platform.Android
{
	public static partial class ResourceManager
	{
		public static Drawable GetDrawable (Context context, string name) => null;
		public static int GetDrawableByName (string name) => 0;
	}
}
