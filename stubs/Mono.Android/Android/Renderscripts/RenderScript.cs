// Android host stand-in: android.renderscript.RenderScript (no compute on the host; named by a using only).
using System;
using Android.Runtime;

namespace Android.Renderscripts
{
	[Register ("android/renderscript/RenderScript", DoNotGenerateAcw = true)]
	public partial class RenderScript : Java.Lang.Object
	{
		protected RenderScript (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
