// Android host stand-in: android.widget.Toast; Show writes the toast's text to the console.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }

	[Register ("android/widget/Toast", DoNotGenerateAcw = true)]
	public partial class Toast : Java.Lang.Object
	{
		public Toast (Context context) { }
		public string Text { get; private set; }
		public ToastLength Duration { get; set; }
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (context) { Text = text, Duration = duration };
		/// <summary>
		/// The id's digits become the text (42 gives "42"); Android loads the string resource
		/// instead.
		/// </summary>
		public static Toast MakeText (Context context, int resId, ToastLength duration) => MakeText (context, resId.ToString (), duration);
		public virtual void Show () => Console.WriteLine ("[toast] " + Text);
		public virtual void Cancel () { }
	}
}
