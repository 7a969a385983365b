// Android host stand-in: android.content.res.Resources.NotFoundException, thrown for an id the app's resources lack.
namespace Android.Content.Res
{
	public partial class Resources
	{
		public partial class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException () { }
			public NotFoundException (string name) : base (name) { }
		}
	}
}
