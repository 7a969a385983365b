// Android host stand-in: android.widget.ImageView's drawable (getDrawable), the one SetImageDrawable set.
namespace Android.Widget
{
	public partial class ImageView
	{
		public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
	}
}
