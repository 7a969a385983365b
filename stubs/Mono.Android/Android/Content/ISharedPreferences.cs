// Android host stand-in: plain replacement of android.content.SharedPreferences.
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
	public partial interface ISharedPreferences : IJavaObject { }
}
