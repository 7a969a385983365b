/*
 * Wraps a Java RecyclerView item decoration class so managed code can build it through JNI and
 * pass it to a RecyclerView as an ItemDecoration. A static member cache resolves the Java class
 * and its constructors by JNI signature. Each public constructor looks up its signature, creates
 * the Java object, binds the handle to this managed peer and then completes construction. The
 * nested Companion type only wraps existing Java references and adds no members.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils {

	// Metadata.xml XPath class reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='DividerItemDecoration']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/DividerItemDecoration", DoNotGenerateAcw=true)]
	public sealed partial class DividerItemDecoration : global::AndroidX.RecyclerView.Widget.RecyclerView.ItemDecoration {
		/// <summary>
		/// Shared by all instances and by the static class_ref, this caches the Java class and the
		/// method IDs looked up by signature. Each constructor string must match the Java
		/// declaration exactly, or the lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/DividerItemDecoration", typeof (DividerItemDecoration));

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
		/// The runtime uses this to wrap a Java object that already exists. The transfer value says
		/// whether this peer takes over the given JNI reference or leaves it with the caller.
		/// </summary>
		internal DividerItemDecoration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='DividerItemDecoration']/constructor[@name='DividerItemDecoration' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe DividerItemDecoration (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is being attached to a Java object created first
			// on the Java side. Creating another one would leave two Java objects behind one peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
				// The handle is bound before FinishCreateInstance, so the Java object is already
				// mapped to this peer when construction completes. TransferLocalRef hands the
				// local reference from StartCreateInstance over to the peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context wrapper reachable until the JNI calls return. Only its raw
				// handle sits in the argument buffer, so a collected wrapper could release that
				// handle mid-call.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='DividerItemDecoration']/constructor[@name='DividerItemDecoration' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;I)V", "")]
		public unsafe DividerItemDecoration (global::Android.Content.Context? context, int resId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The resource id passes through unchanged as a Java int; the
				// (Landroid/content/Context;I)V signature is what routes this to the two-argument
				// Java constructor.
				__args [1] = new JniArgumentValue (resId);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;I)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;I)V", this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/DividerItemDecoration$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/DividerItemDecoration$Companion", typeof (Companion));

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

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
