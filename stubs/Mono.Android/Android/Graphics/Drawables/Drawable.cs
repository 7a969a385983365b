// Android host stand-in: plain replacement of android.graphics.drawable.Drawable.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract partial class Drawable : Java.Lang.Object
	{
		protected Drawable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract int Opacity { get; }
		public abstract void Draw (Canvas canvas);
		public abstract void SetAlpha (int alpha);
		public abstract void SetColorFilter (ColorFilter colorFilter);
	}
}
