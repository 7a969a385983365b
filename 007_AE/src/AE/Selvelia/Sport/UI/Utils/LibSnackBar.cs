/*
 * Exposes a Java singleton's two snackbar helpers to managed code. Callers get the shared Java
 * instance through Instance and call CannotLoadItems or SnackBarError on it. Each method converts
 * its managed arguments into JNI values and invokes the Java method by exact signature, without
 * virtual dispatch. It then wraps the returned Java Snackbar as a managed object, or returns null
 * when Java returned null.
 */
using System;
using Google.Android.Material.Snackbar;
using Kotlin.Jvm.Functions;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils {

	// Metadata.xml XPath class reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='LibSnackBar']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/LibSnackBar", DoNotGenerateAcw=true)]
	public sealed partial class LibSnackBar : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/LibSnackBar", typeof (LibSnackBar));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Only the runtime creates this wrapper, around an existing Java reference; with no public
		/// constructor, Instance is how callers obtain one.
		/// </summary>
		internal LibSnackBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='LibSnackBar']/field[@name='INSTANCE']"
		[Register ("INSTANCE")]
		public static global::AE.Selvelia.Sport.UI.Utils.LibSnackBar Instance {
			get {
				const string __id = "INSTANCE.Lae/selvelia/sport/ui/utils/LibSnackBar;";
				// Reads the static INSTANCE field on every access. GetObject then takes over the
				// returned local reference and reuses or creates the managed wrapper for it.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Sport.UI.Utils.LibSnackBar> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='LibSnackBar']/method[@name='cannotLoadItems' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='kotlin.jvm.functions.Function0']]"
		[global::Android.Runtime.Register ("cannotLoadItems", "(Landroid/view/View;Lkotlin/jvm/functions/Function0;)Lcom/google/android/material/snackbar/Snackbar;", "")]
		public unsafe global::Google.Android.Material.Snackbar.Snackbar? CannotLoadItems (global::Android.Views.View? view, global::Kotlin.Jvm.Functions.IFunction0? onRetry)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				// A null onRetry reaches Java as null. A non-null one must derive from
				// Java.Lang.Object, or the cast throws, because only its handle is passed.
				__args [1] = new JniArgumentValue ((onRetry == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onRetry).Handle);
				// The non-virtual invocation calls this class's own Java method directly. Because
				// the class is sealed, no managed override sits in between.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("cannotLoadItems.(Landroid/view/View;Lkotlin/jvm/functions/Function0;)Lcom/google/android/material/snackbar/Snackbar;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Google.Android.Material.Snackbar.Snackbar> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (view);
				GC.KeepAlive (onRetry);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='LibSnackBar']/method[@name='snackBarError' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("snackBarError", "(Landroid/view/View;Ljava/lang/String;)Lcom/google/android/material/snackbar/Snackbar;", "")]
		public unsafe global::Google.Android.Material.Snackbar.Snackbar? SnackBarError (global::Android.Views.View? view, string? @string)
		{
			// Creates a Java string local reference holding the text; a null string gives a zero
			// handle, which Java sees as null. It is made outside the try, so the finally only
			// deletes a reference that exists.
			IntPtr native_string = JNIEnv.NewString (@string);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new JniArgumentValue (native_string);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("snackBarError.(Landroid/view/View;Ljava/lang/String;)Lcom/google/android/material/snackbar/Snackbar;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Google.Android.Material.Snackbar.Snackbar> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the local reference in finally frees it whether the call returns or
				// throws. The managed string needs no KeepAlive because only the Java string is
				// passed.
				JNIEnv.DeleteLocalRef (native_string);
				GC.KeepAlive (view);
			}
		}
	}
}
