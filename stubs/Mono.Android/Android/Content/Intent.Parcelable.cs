// Android host stand-in: android.content.Intent's parcelable extras (a shared stream's uri, a list of them).
namespace Android.Content
{
	public partial class Intent
	{
		public Java.Lang.Object GetParcelableExtra (string name) => extras?.Raw (name) as Java.Lang.Object;
		public System.Collections.Generic.IList<Android.OS.IParcelable> GetParcelableArrayListExtra (string name) =>
			extras?.Raw (name) as System.Collections.Generic.IList<Android.OS.IParcelable>;
	}
}
