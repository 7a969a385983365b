// Android host stand-in: plain replacement of android.content.ComponentName; names a component by its class.
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public partial class ComponentName : Java.Lang.Object
	{
		readonly Java.Lang.Class cls;
		public ComponentName (Context pkg, Java.Lang.Class cls) { this.cls = cls; }
		public string ClassName => cls?.Type?.FullName;
	}
}
