// Android host stand-in: plain replacement of androidx.lifecycle.Lifecycle and LifecycleOwner.
using System;
using Android.Runtime;

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/Lifecycle", DoNotGenerateAcw = true)]
	public abstract partial class Lifecycle : Java.Lang.Object
	{
		protected Lifecycle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("androidx/lifecycle/LifecycleOwner", "", "AndroidX.Lifecycle.ILifecycleOwnerInvoker")]
	public partial interface ILifecycleOwner : IJavaObject { }
}
