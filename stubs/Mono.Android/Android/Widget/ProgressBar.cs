// Android host stand-in: plain replacement of android.widget.ProgressBar; holds its progress.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public partial class ProgressBar : Android.Views.View
	{
		public ProgressBar (Context context) : base (context) { }
		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int Max { get; set; } = 100;
		/// <summary>
		/// Progress is not clamped to 0..Max here, unlike Android, which clamps it.
		/// </summary>
		public virtual int Progress { get; set; }
		public virtual bool Indeterminate { get; set; }
	}
}
