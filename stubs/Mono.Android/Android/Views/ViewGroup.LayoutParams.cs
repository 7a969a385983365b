// Android host stand-in: plain replacement of android.view.ViewGroup.LayoutParams and a view's LayoutParameters.
using System;
using Android.Runtime;

namespace Android.Views
{
	public abstract partial class ViewGroup
	{
		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public int Width { get; set; }
			public int Height { get; set; }
		}
	}

	public partial class View
	{
		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
	}
}
