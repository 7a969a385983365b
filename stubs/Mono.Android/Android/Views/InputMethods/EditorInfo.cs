// Android host stand-in: android.view.inputmethod's EditorInfo and InputConnection (the host's keyboard types text directly).
using System;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Register ("android/view/inputmethod/EditorInfo", DoNotGenerateAcw = true)]
	public partial class EditorInfo : Java.Lang.Object
	{
		public EditorInfo () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
	}

	[Register ("android/view/inputmethod/InputConnection", "", "Android.Views.InputMethods.IInputConnectionInvoker")]
	public partial interface IInputConnection : IJavaObject
	{
	}
}
