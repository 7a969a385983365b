// Android host stand-in: android.text.SpannableString, a text with its spans (kept in order; nothing is rendered).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Text
{
	[Register ("android/text/SpannableString", DoNotGenerateAcw = true)]
	public partial class SpannableString : Java.Lang.Object, ISpannable
	{
		readonly string text;
		readonly List<(Java.Lang.Object What, int Start, int End)> spans = new List<(Java.Lang.Object, int, int)> ();

		public SpannableString (string source) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { text = source ?? ""; }
		public SpannableString (Java.Lang.ICharSequence source) : this (source?.ToString ()) { }

		public int Length () => text.Length;
		public override string ToString () => text;

		public Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type)
			=> spans.Where (s => s.Start <= end && s.End >= start && (type?.Type == null || type.Type.IsInstanceOfType (s.What))).Select (s => s.What).ToArray ();
		/// <summary>
		/// A tag that was never set gives 0 here, unlike Android, which returns -1.
		/// </summary>
		public int GetSpanStart (Java.Lang.Object tag) => spans.FirstOrDefault (s => s.What == tag).Start;
		public int GetSpanEnd (Java.Lang.Object tag) => spans.FirstOrDefault (s => s.What == tag).End;
		/// <summary>
		/// Flags are ignored and the range is not checked here, unlike Android, which throws
		/// IndexOutOfBoundsException for a range outside the text.
		/// </summary>
		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags) { RemoveSpan (what); spans.Add ((what, start, end)); }
		public void RemoveSpan (Java.Lang.Object what) => spans.RemoveAll (s => s.What == what);
	}
}
