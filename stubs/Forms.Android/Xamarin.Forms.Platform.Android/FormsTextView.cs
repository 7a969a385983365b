// Xamarin.Forms.Platform.Android stand-in: FormsTextView, the native text view of a Label.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public partial class FormsTextView : global::Android.Widget.TextView
	{
		public FormsTextView (Context context) : base (context) { }
	}
}
