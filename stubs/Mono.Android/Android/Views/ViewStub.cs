// Android host stand-in: plain replacement of android.view.ViewStub (an empty placeholder view).
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewStub", DoNotGenerateAcw = true)]
	public sealed partial class ViewStub : View
	{
		public ViewStub (Context context) : base (context) { }
	}
}
