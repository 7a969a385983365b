// Android host stand-in: android.text.method.KeyListener and TextView.KeyListener / OnCreateInputConnection.
using Android.Runtime;

namespace Android.Text.Method
{
	[Register ("android/text/method/KeyListener", "", "Android.Text.Method.IKeyListenerInvoker")]
	public partial interface IKeyListener : IJavaObject
	{
	}
}

namespace Android.Widget
{
	public partial class TextView
	{
		/// <summary>
		/// Android's TextView returns an input connection when its text is editable; here the
		/// answer is always null.
		/// </summary>
		public Android.Text.Method.IKeyListener KeyListener { get; set; }
		public virtual Android.Views.InputMethods.IInputConnection OnCreateInputConnection (Android.Views.InputMethods.EditorInfo outAttrs) => null;
	}
}
