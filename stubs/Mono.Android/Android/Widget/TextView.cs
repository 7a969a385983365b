// Android host stand-in: plain replacement of android.widget.TextView; holds its text and hint.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : Android.Views.View
	{
		public TextView (Context context) : base (context) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual string Text { get; set; } = "";
		public virtual string Hint { get; set; }
		public void SetText (string text, BufferType type) => Text = text;
		public bool TextIsSelectable { get; private set; }
		/// <summary>
		/// Counts '\n'-separated parts, so "a\nb" gives 2; Android counts laid-out lines, wrapping
		/// included, and gives 0 before layout.
		/// </summary>
		public int LineCount => string.IsNullOrEmpty (Text) ? 0 : Text.Split ('\n').Length;
		public bool AllCaps { get; private set; }
		public Android.Text.IInputFilter [] Filters { get; private set; } = new Android.Text.IInputFilter [0];
		public void SetTextIsSelectable (bool selectable) => TextIsSelectable = selectable;
		public virtual void SetAllCaps (bool allCaps) => AllCaps = allCaps;
		public virtual void SetFilters (Android.Text.IInputFilter [] filters) => Filters = filters;

		public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
	}
}
