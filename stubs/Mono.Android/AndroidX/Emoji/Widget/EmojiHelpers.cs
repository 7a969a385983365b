// Android host stand-in: androidx.emoji.widget's EmojiTextViewHelper / EmojiEditTextHelper. The host shows emoji as text, so the
// helpers hand back what they are given (filters, key listener, input connection).
using System;
using Android.Runtime;
using Android.Text;
using Android.Widget;

namespace AndroidX.Emoji.Widget
{
	[Register ("androidx/emoji/widget/EmojiTextViewHelper", DoNotGenerateAcw = true)]
	public sealed partial class EmojiTextViewHelper : Java.Lang.Object
	{
		public EmojiTextViewHelper (TextView textView) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public IInputFilter [] GetFilters (IInputFilter [] filters) => filters;
		public void SetAllCaps (bool allCaps) { }
		public void UpdateTransformationMethod () { }
	}

	[Register ("androidx/emoji/widget/EmojiEditTextHelper", DoNotGenerateAcw = true)]
	public sealed partial class EmojiEditTextHelper : Java.Lang.Object
	{
		public EmojiEditTextHelper (EditText editText) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public Android.Text.Method.IKeyListener GetKeyListener (Android.Text.Method.IKeyListener keyListener) => keyListener;
		public Android.Views.InputMethods.IInputConnection OnCreateInputConnection (Android.Views.InputMethods.IInputConnection inputConnection, Android.Views.InputMethods.EditorInfo outAttrs) => inputConnection;
	}
}
