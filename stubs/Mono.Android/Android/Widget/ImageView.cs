// Android host stand-in: plain replacement of android.widget.ImageView; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public partial class ImageView : Android.Views.View
	{
		public ImageView (Android.Content.Context context) : base (context) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		/// <summary>
		/// Android's setImageDrawable also re-measures and redraws the view; this stub just assigns
		/// Drawable.
		/// </summary>
		public virtual void SetImageDrawable (Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;
	}
}
