// Android host stand-in: FragmentActivity.SupportFragmentManager, whose containers are the views of the activity's content.
namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity
	{
		FragmentManager supportFragmentManager;

		public FragmentManager SupportFragmentManager
			=> supportFragmentManager ??= new HostFragmentManager (this, id => Window?.DecorView?.FindViewById (id), () => this);
	}
}
