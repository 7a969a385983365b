// Android host stand-in: plain replacement of androidx.lifecycle.LiveData and MutableLiveData; calls
// answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/LiveData", DoNotGenerateAcw = true)]
	public partial class LiveData : Java.Lang.Object
	{
		protected LiveData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		/// <summary>
		/// Observe and SetValue store and call nothing here; androidx keeps the value and hands it
		/// to active observers.
		/// </summary>
		public virtual void Observe (ILifecycleOwner owner, IObserver observer) { }
	}

	[Register ("androidx/lifecycle/MutableLiveData", DoNotGenerateAcw = true)]
	public partial class MutableLiveData : LiveData
	{
		protected MutableLiveData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void SetValue (Java.Lang.Object value) { }
	}
}
