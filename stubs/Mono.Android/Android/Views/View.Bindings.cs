// Android host stand-in: the members of android.view.View that the Java-library bindings (001, 009,
// 010, 011) and their callers in 003 use; calls answer defaults.
using System;
using Android.Runtime;

namespace Android.Views
{
	public partial class View
	{
		public int Height => 0;
		public int Width => 0;
		public void SetOnClickListener (IOnClickListener l) => clickListener = l;

		[Register ("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
		public partial interface IOnClickListener : IJavaObject
		{
			void OnClick (View v);
		}
	}
}
