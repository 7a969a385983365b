// Android host stand-in: android.graphics.drawable.BitmapDrawable, a drawable over a bitmap (kept, not drawn).
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Android.Content.Res.Resources res, Bitmap bitmap) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { Bitmap = bitmap; }
		protected BitmapDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Bitmap Bitmap { get; }
		public bool AntiAlias { get; private set; }
		public void SetAntiAlias (bool aa) => AntiAlias = aa;
		public override int Opacity => -3;
		public override void Draw (Canvas canvas) { }
		/// <summary>
		/// Alpha and colour filter are dropped, unlike Android, which keeps them on its paint.
		/// </summary>
		public override void SetAlpha (int alpha) { }
		public override void SetColorFilter (ColorFilter colorFilter) { }
	}
}
