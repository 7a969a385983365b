// Android host stand-in: plain replacement of android.app.Service; calls answer defaults.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract partial class Service : ContextWrapper
	{
		protected Service () : base ((Context) null) { }
		protected Service (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract IBinder OnBind (Intent intent);
		public virtual void OnCreate () { }
		public virtual void OnDestroy () { }
	}
}
