// Android host stand-in: plain replacement of android.os.IBinder.
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/IBinder", DoNotGenerateAcw = true)]
	public partial interface IBinder : IJavaObject { }
}
