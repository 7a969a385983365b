// Android host stand-in: plain replacement of androidx.lifecycle.Observer.
using Android.Runtime;

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/Observer", "", "AndroidX.Lifecycle.IObserverInvoker")]
	public partial interface IObserver : IJavaObject { }
}
