// Android host stand-in: the members of android.graphics.drawable.Drawable that 003's image renderers
// call; calls answer defaults.
namespace Android.Graphics.Drawables
{
	public partial class Drawable
	{
		public static Drawable CreateFromPath (string pathName) => null;
	}
}
