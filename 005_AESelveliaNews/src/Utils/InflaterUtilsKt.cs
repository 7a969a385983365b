/*
 * Exposes the static Java helper inflate. It takes a parent ViewGroup, a layout resource id and an
 * attach flag, passes each argument straight through JNI, and wraps the returned View.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Utils
{

	[global::Android.Runtime.RegisterAttribute("ae/selvelia/news/utils/InflaterUtilsKt", DoNotGenerateAcw=true)]
	public sealed partial class InflaterUtilsKt : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/InflaterUtilsKt", typeof (InflaterUtilsKt));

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

		internal InflaterUtilsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='InflaterUtilsKt']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.ViewGroup'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[Register ("inflate", "(Landroid/view/ViewGroup;IZ)Landroid/view/View;", "")]
		public static unsafe global::Android.Views.View? Inflate (global::Android.Views.ViewGroup? obj, int layout, bool attach)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// The parent goes as a handle, or a Java null when obj is null; layout and attach
				// are passed as a JNI int and boolean.
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (layout);
				__args [2] = new global::Java.Interop.JniArgumentValue (attach);
				// The signature string selects the (ViewGroup, int, boolean) overload returning
				// View; it must match the Java method exactly.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/ViewGroup;IZ)Landroid/view/View;", __args);
				// The returned local reference is handed to the managed View peer; a null result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps obj reachable until inflate returns.
				global::System.GC.KeepAlive (obj);
			}
		}
		
	}
}
