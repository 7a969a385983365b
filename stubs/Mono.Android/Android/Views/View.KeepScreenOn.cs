// Android host stand-in: View.KeepScreenOn and click listeners / clickable flag.
namespace Android.Views
{
	public partial class View
	{
		public bool KeepScreenOn { get; set; }
	}
}
