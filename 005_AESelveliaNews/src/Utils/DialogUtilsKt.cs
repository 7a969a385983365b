/*
 * Exposes two static Java dialog helpers, showConfirmDialog and showErrorDialog, which take the
 * same four arguments. Those are a Fragment, an optional Integer title, a message string and a
 * Kotlin Function0 button callback. Both methods convert the message into a new Java string and
 * pass each object argument as its JNI handle or a null reference. They then call the static Java
 * method. Afterwards they free the string and keep the managed arguments alive until the call has
 * ended.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Utils
{

	[global::Android.Runtime.RegisterAttribute("ae/selvelia/news/utils/DialogUtilsKt", DoNotGenerateAcw=true)]
	public sealed partial class DialogUtilsKt : global::Java.Lang.Object {

		/// <summary>
		/// Static methods of the Java class are found through this table by name plus JNI
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/DialogUtilsKt", typeof (DialogUtilsKt));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// No public constructor exists; this one only wraps an existing Java reference.
		/// </summary>
		internal DialogUtilsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='DialogUtilsKt']/method[@name='showConfirmDialog' and count(parameter)=4 and parameter[1][@type='androidx.fragment.app.Fragment'] and parameter[2][@type='java.lang.Integer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function0']]"
		[Register ("showConfirmDialog", "(Landroidx/fragment/app/Fragment;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", "")]
		public static unsafe void ShowConfirmDialog (global::AndroidX.Fragment.App.Fragment? obj, global::Java.Lang.Integer? title, string? message, global::Kotlin.Jvm.Functions.IFunction0? buttonAction)
		{
			// This local Java string is owned by the method and deleted in the finally block,
			// including when the Java call throws.
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// title is a boxed Java Integer, so a null title reaches Java as null rather than
				// as zero.
				__args [1] = new global::Java.Interop.JniArgumentValue ((title == null) ? IntPtr.Zero : ((global::Java.Lang.Object) title).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				__args [3] = new global::Java.Interop.JniArgumentValue ((buttonAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buttonAction).Handle);
				// Static call, so no instance is needed; the target is the class that _members
				// refers to.
				_members.StaticMethods.InvokeVoidMethod ("showConfirmDialog.(Landroidx/fragment/app/Fragment;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				// Only handles were passed, so these keep the managed wrappers from being
				// collected before the Java method returns.
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (title);
				global::System.GC.KeepAlive (buttonAction);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='DialogUtilsKt']/method[@name='showErrorDialog' and count(parameter)=4 and parameter[1][@type='androidx.fragment.app.Fragment'] and parameter[2][@type='java.lang.Integer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function0']]"
		[Register ("showErrorDialog", "(Landroidx/fragment/app/Fragment;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", "")]
		public static unsafe void ShowErrorDialog (global::AndroidX.Fragment.App.Fragment? obj, global::Java.Lang.Integer? title, string? message, global::Kotlin.Jvm.Functions.IFunction0? buttonAction)
		{
			// Same marshalling as ShowConfirmDialog; only the Java method name in the id string
			// differs, so a signature change must be mirrored in both id strings.
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((title == null) ? IntPtr.Zero : ((global::Java.Lang.Object) title).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				__args [3] = new global::Java.Interop.JniArgumentValue ((buttonAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buttonAction).Handle);
				_members.StaticMethods.InvokeVoidMethod ("showErrorDialog.(Landroidx/fragment/app/Fragment;Ljava/lang/Integer;Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (title);
				global::System.GC.KeepAlive (buttonAction);
			}
		}
		
	}
}
