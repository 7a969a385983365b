// Android host stand-in: android.view.ViewGroup.MarginLayoutParams.
using System;
using Android.Runtime;

namespace Android.Views
{
	public abstract partial class ViewGroup
	{
		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			/// <summary>
			/// A null source gives WrapContent sizes here; Android throws NullPointerException.
			/// </summary>
			public MarginLayoutParams (LayoutParams source) : base (source?.Width ?? WrapContent, source?.Height ?? WrapContent) { }
			protected MarginLayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public int MarginStart { get; set; }
			public int MarginEnd { get; set; }
			public void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}
}
