// Android host stand-in: androidx.appcompat.app.AlertDialog and its Builder; Show writes the dialog to the console.
using System;
using Android.Content;
using Android.Runtime;

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
	public partial class AlertDialog : Java.Lang.Object
	{
		public string Title { get; internal set; }
		public string Message { get; internal set; }
		public bool Cancelable { get; internal set; } = true;
		public void Show () => Console.WriteLine ($"[dialog] {Title}: {Message}");
		public void Dismiss () { }

		public partial class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new AlertDialog ();
			public Builder (Context context) { }
			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetMessage (string message) { dialog.Message = message; return this; }
			public Builder SetCancelable (bool cancelable) { dialog.Cancelable = cancelable; return this; }
			/// <summary>
			/// Each Create returns the same AlertDialog, so later setters change it too; AndroidX
			/// builds a new dialog per call.
			/// </summary>
			public AlertDialog Create () => dialog;
			public AlertDialog Show () { dialog.Show (); return dialog; }
		}
	}
}
