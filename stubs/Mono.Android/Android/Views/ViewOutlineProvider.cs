// Android host stand-in: android.view.ViewOutlineProvider / android.graphics.Outline, the shape a view clips to (kept, not drawn).
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewOutlineProvider", DoNotGenerateAcw = true)]
	public abstract partial class ViewOutlineProvider : Java.Lang.Object
	{
		protected ViewOutlineProvider () { }
		protected ViewOutlineProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract void GetOutline (View view, Android.Graphics.Outline outline);
	}

	public partial class View
	{
		/// <summary>
		/// Null by default here, unlike Android, whose default is ViewOutlineProvider.Background.
		/// </summary>
		public ViewOutlineProvider OutlineProvider { get; set; }
		public bool ClipToOutline { get; set; }
		public void SetClipToOutline (bool clipToOutline) => ClipToOutline = clipToOutline;
	}
}

namespace Android.Graphics
{
	[Register ("android/graphics/Outline", DoNotGenerateAcw = true)]
	public sealed partial class Outline : Java.Lang.Object
	{
		public Outline () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public Rect Rect { get; private set; }
		public float Radius { get; private set; }
		public void SetRoundRect (Rect rect, float radius) { Rect = rect; Radius = radius; }
	}
}
