/*
 * Wraps a Java class that is built from an AndroidX SwipeRefreshLayout and a SwipeManagerSource,
 * and reports whether a refresh is in progress. The constructor passes both objects' handles to
 * the Java constructor, and IsRefreshing asks the Java object directly. The class is sealed and
 * its wrapping constructor is internal, so code outside this assembly can create instances only
 * through the public constructor.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.Shared.Digest {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.digest']/class[@name='SwipeRefreshManager']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/digest/SwipeRefreshManager", DoNotGenerateAcw=true)]
	public sealed class SwipeRefreshManager : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/digest/SwipeRefreshManager", typeof (SwipeRefreshManager));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		internal SwipeRefreshManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.digest']/class[@name='SwipeRefreshManager']/constructor[@name='SwipeRefreshManager' and count(parameter)=2 and parameter[1][@type='androidx.swiperefreshlayout.widget.SwipeRefreshLayout'] and parameter[2][@type='ae.selvelia.shared.digest.SwipeManagerSource']]"
		[Register (".ctor", "(Landroidx/swiperefreshlayout/widget/SwipeRefreshLayout;Lae/selvelia/shared/digest/SwipeManagerSource;)V", "")]
		public unsafe SwipeRefreshManager (global::AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout layout, global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer already exists, so the Java constructor is
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroidx/swiperefreshlayout/widget/SwipeRefreshLayout;Lae/selvelia/shared/digest/SwipeManagerSource;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null arguments become null Java references. Otherwise each object's existing
				// handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue (layout == null ? IntPtr.Zero : ((global::Java.Lang.Object) layout).Handle);
				__args [1] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps layout and source reachable until the Java constructor has returned. Only
				// their raw handles were passed, so the collector could otherwise finalize them
				// during the call.
				global::System.GC.KeepAlive (layout);
				global::System.GC.KeepAlive (source);
			}
		}

		public unsafe bool IsRefreshing {
			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/class[@name='SwipeRefreshManager']/method[@name='isRefreshing' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isRefreshing", "()Z", "")]
			get {
				const string __id = "isRefreshing.()Z";
				// Makes a nonvirtual call on the Java SwipeRefreshManager class, looked up by the
				// name-and-signature key in __id.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

	}
}


#pragma warning restore 1591
