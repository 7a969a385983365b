// Android host stand-in: plain replacement of android.content.res.AssetManager; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed partial class AssetManager : Java.Lang.Object
	{
		internal AssetManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
