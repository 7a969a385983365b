/*
 * Lets managed code create the Java StickHeaderItemDecoration, a RecyclerView item decoration,
 * around a StickyHeaderInterface listener. The constructor hands the listener's Java handle to the
 * Java constructor; every other member only reports the JNI class and managed type the runtime
 * uses to match this peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils.Sticky_header {

	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/class[@name='StickHeaderItemDecoration']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/sticky_header/StickHeaderItemDecoration", DoNotGenerateAcw=true)]
	public sealed partial class StickHeaderItemDecoration : global::AndroidX.RecyclerView.Widget.RecyclerView.ItemDecoration {

		internal static new IntPtr class_ref {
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

		/// <summary>
		/// Wraps a Java object that already exists instead of constructing a new one.
		/// </summary>
		internal StickHeaderItemDecoration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/class[@name='StickHeaderItemDecoration']/constructor[@name='StickHeaderItemDecoration' and count(parameter)=1 and parameter[1][@type='ae.selvelia.sport.ui.utils.sticky_header.StickyHeaderInterface']]"
		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface;)V", "")]
		public unsafe StickHeaderItemDecoration (global::AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface listener)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Returns early when a handle is already set, so the Java object is not created twice.
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The listener is passed by its Java handle, and a null listener becomes a null Java
			// reference.
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// The signature string selects the Java constructor that takes the interface; the
			// local reference it returns is then owned by this peer through SetHandle.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface;)V", this, __args);
		} finally {
			// Keeps the listener reachable until the Java constructor has received its handle,
			// even if construction throws.
			global::System.GC.KeepAlive (listener);
		}
	}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/sticky_header/StickHeaderItemDecoration", typeof (StickHeaderItemDecoration));
	}
}
