/*
 * Exposes two static Java overloads of findNavController, each returning a NavController. One
 * takes an Activity plus a view id; the other takes a Fragment. The overloads share a Java name,
 * so only the JNI signature in each id string tells them apart. Both pass the argument handle,
 * call the static method and wrap the returned reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Utils
{

	[global::Android.Runtime.RegisterAttribute("ae/selvelia/news/utils/NavigationUtilsKt", DoNotGenerateAcw=true)]
	public sealed partial class NavigationUtilsKt : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/NavigationUtilsKt", typeof (NavigationUtilsKt));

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

		internal NavigationUtilsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='NavigationUtilsKt']/method[@name='findNavController' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='int']]"
		[Register ("findNavController", "(Landroid/app/Activity;I)Landroidx/navigation/NavController;", "")]
		public static unsafe global::AndroidX.Navigation.NavController? FindNavController (global::Android.App.Activity? obj, int viewId)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null Activity is sent as a Java null; viewId goes through unchanged as an int.
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (viewId);
				// The signature picks the (Activity, int) overload; any edit to the parameter list
				// needs the same change in this string.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("findNavController.(Landroid/app/Activity;I)Landroidx/navigation/NavController;", __args);
				// The returned local reference becomes a managed NavController peer, or null when
				// Java returns null.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.NavController> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps obj alive until the Java call has returned.
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='NavigationUtilsKt']/method[@name='findNavController' and count(parameter)=1 and parameter[1][@type='androidx.fragment.app.Fragment']]"
		[Register ("findNavController", "(Landroidx/fragment/app/Fragment;)Landroidx/navigation/NavController;", "")]
		public static unsafe global::AndroidX.Navigation.NavController? FindNavController (global::AndroidX.Fragment.App.Fragment? obj)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The one-parameter Fragment signature selects the other overload of the same Java
				// name.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("findNavController.(Landroidx/fragment/app/Fragment;)Landroidx/navigation/NavController;", __args);
				// Wrapped the same way as the Activity overload, with null mapped to null.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.NavController> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}
		
	}
}
