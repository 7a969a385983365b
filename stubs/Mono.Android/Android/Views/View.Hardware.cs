// Android host stand-in: View.IsHardwareAccelerated (the host has no GPU: false).
namespace Android.Views
{
	public partial class View
	{
		public bool IsHardwareAccelerated => false;
	}
}
