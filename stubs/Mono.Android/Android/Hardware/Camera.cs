// Android host stand-in: plain replacement of android.hardware.Camera; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Hardware
{
	[Register ("android/hardware/Camera", DoNotGenerateAcw = true)]
	public partial class Camera : Java.Lang.Object
	{
		protected Camera (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/hardware/Camera$PreviewCallback", "", "Android.Hardware.Camera/IPreviewCallbackInvoker")]
		public partial interface IPreviewCallback : IJavaObject
		{
			void OnPreviewFrame (byte [] data, Camera camera);
		}
	}
}
