// Android host stand-in: plain replacement of android.widget.EditText.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public partial class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public int SelectionStart { get; private set; }
		public int SelectionEnd { get; private set; }
		/// <summary>
		/// There is no range check here; Android throws IndexOutOfBoundsException for an index
		/// outside the text.
		/// </summary>
		public void SetSelection (int index) => SelectionStart = SelectionEnd = index;
		public void SetSelection (int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
	}
}
