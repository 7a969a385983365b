// Android host stand-in: android.text's ISpanned and ISpannable (text with markup spans).
using Android.Runtime;

namespace Android.Text
{
	[Register ("android/text/Spanned", "", "Android.Text.ISpannedInvoker")]
	public partial interface ISpanned : Java.Lang.ICharSequence
	{
		Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type);
		int GetSpanStart (Java.Lang.Object tag);
		int GetSpanEnd (Java.Lang.Object tag);
	}

	[Register ("android/text/Spannable", "", "Android.Text.ISpannableInvoker")]
	public partial interface ISpannable : ISpanned
	{
		void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags);
		void RemoveSpan (Java.Lang.Object what);
	}

	[System.Flags]
	public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18 }
}
