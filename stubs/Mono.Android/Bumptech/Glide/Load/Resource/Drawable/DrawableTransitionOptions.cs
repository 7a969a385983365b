// Android host stand-in: com.bumptech.glide.load.resource.drawable.DrawableTransitionOptions (no transitions are shown).
namespace Bumptech.Glide.Load.Resource.Drawable
{
	public sealed partial class DrawableTransitionOptions : Java.Lang.Object
	{
		DrawableTransitionOptions () { }
		public static DrawableTransitionOptions WithCrossFade () => new DrawableTransitionOptions ();
	}
}
