// Android host stand-in: plain replacement of android.util.DisplayMetrics, a 1080x2340 phone screen at density 2.75.
using System;
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public DisplayMetrics () { }
		protected DisplayMetrics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		/// <summary>
		/// Preset here; Android's new DisplayMetrics holds zeros until a display fills it.
		/// </summary>
		public float Density { get; set; } = 2.75f;
		public float ScaledDensity { get; set; } = 2.75f;
		public int WidthPixels { get; set; } = 1080;
		public int HeightPixels { get; set; } = 2340;
		public float Xdpi { get; set; } = 440;
		public float Ydpi { get; set; } = 440;
	}
}
