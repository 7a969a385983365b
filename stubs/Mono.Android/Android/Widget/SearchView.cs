// Android host stand-in: plain replacement of android.widget.SearchView; holds its query and hint.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/SearchView", DoNotGenerateAcw = true)]
	public partial class SearchView : LinearLayout
	{
		public SearchView (Context context) : base (context) { }
		protected SearchView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public string Query { get; private set; } = "";
		public string QueryHint { get; set; }
		public void SetQuery (string query, bool submit) => Query = query ?? "";
	}
}
