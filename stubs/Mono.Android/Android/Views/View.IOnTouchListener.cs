// Android host stand-in: plain replacement of android.view.View.OnTouchListener.
using Android.Runtime;

namespace Android.Views
{
	public partial class View
	{
		[Register ("android/view/View$OnTouchListener", "", "Android.Views.View/IOnTouchListenerInvoker")]
		public partial interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}
	}
}
