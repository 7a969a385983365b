// Android host stand-in: plain replacement of androidx.navigation.NavDirections and NavArgs.
using Android.Runtime;

namespace AndroidX.Navigation
{
	[Register ("androidx/navigation/NavDirections", "", "AndroidX.Navigation.INavDirectionsInvoker")]
	public partial interface INavDirections : IJavaObject { }

	[Register ("androidx/navigation/NavArgs", "", "AndroidX.Navigation.INavArgsInvoker")]
	public partial interface INavArgs : IJavaObject { }
}
