// Android host stand-in: plain replacement of android.content.res.AssetFileDescriptor; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/AssetFileDescriptor", DoNotGenerateAcw = true)]
	public partial class AssetFileDescriptor : Java.Lang.Object
	{
		protected AssetFileDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
