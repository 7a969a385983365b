// Android host stand-in: plain replacement of android.text.TextWatcher and Editable.
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
	[Register ("android/text/Editable", "", "Android.Text.IEditableInvoker")]
	public partial interface IEditable : ICharSequence { }

	[Register ("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
	public partial interface ITextWatcher : IJavaObject
	{
		void AfterTextChanged (IEditable s);
		void BeforeTextChanged (ICharSequence s, int start, int count, int after);
		void OnTextChanged (ICharSequence s, int start, int before, int count);
	}
}
