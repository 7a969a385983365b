// Xamarin.Forms.Platform.Android stand-in: FormsEditText, the native text field of Entry and Editor.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public partial class FormsEditText : global::Android.Widget.EditText
	{
		public FormsEditText (Context context) : base (context) { }
	}
}
