/*
 * Wraps a Java LinearLayoutManager subclass so managed code can create it through any of four
 * constructor shapes and assign it to a RecyclerView. Each public constructor packs its arguments
 * into a stack buffer of JNI values and selects the Java constructor by exact signature. It then
 * binds the new Java object to this managed peer, finishes construction, and keeps every object
 * argument alive until the JNI calls return. No methods are bound here, so layout behaviour comes
 * from the Java object and the inherited LinearLayoutManager members.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils {

	// Metadata.xml XPath class reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='PeekingLinearLayoutManager']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/PeekingLinearLayoutManager", DoNotGenerateAcw=true)]
	public sealed partial class PeekingLinearLayoutManager : global::AndroidX.RecyclerView.Widget.LinearLayoutManager {

		/// <summary>
		/// Caches the Java class and constructor IDs for every instance. Each signature string
		/// below must match a Java constructor exactly, or the lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/PeekingLinearLayoutManager", typeof (PeekingLinearLayoutManager));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this peer binds.
		/// The base wrapper compares against these when deciding how to dispatch inherited calls.
		/// </summary>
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
		/// Lets the runtime wrap an existing Java reference. The transfer value decides whether
		/// this peer takes ownership of it.
		/// </summary>
		internal PeekingLinearLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='PeekingLinearLayoutManager']/constructor[@name='PeekingLinearLayoutManager' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe PeekingLinearLayoutManager (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and this peer is only being
			// attached to it. Continuing would create a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// The stack buffer only needs to last for this constructor, because both JNI calls
				// below finish before it returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
				// SetHandle comes between the two create calls so the Java object is mapped to
				// this peer before construction completes. TransferLocalRef gives the peer the
				// local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context wrapper reachable until the JNI calls finish, since the buffer
				// holds only its raw handle.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='PeekingLinearLayoutManager']/constructor[@name='PeekingLinearLayoutManager' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
		public unsafe PeekingLinearLayoutManager (global::Android.Content.Context? context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A null attrs, like a null context, becomes a zero handle, so Java receives null
				// for that parameter.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				__args [2] = new JniArgumentValue (defStyleAttr);
				__args [3] = new JniArgumentValue (defStyleRes);
				// This signature selects the four-argument Java constructor. The two ints pass
				// through unchanged as defStyleAttr and defStyleRes, with no check on this side.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				// attrs is kept alive for the same reason as context: only its raw handle was
				// stored in the buffer.
				GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='PeekingLinearLayoutManager']/constructor[@name='PeekingLinearLayoutManager' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;I)V", "")]
		public unsafe PeekingLinearLayoutManager (global::Android.Content.Context? context, int orientation) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// orientation passes through as a plain Java int. This wrapper does not validate
				// it and leaves that to the Java constructor.
				__args [1] = new JniArgumentValue (orientation);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;I)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;I)V", this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='PeekingLinearLayoutManager']/constructor[@name='PeekingLinearLayoutManager' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;IZ)V", "")]
		public unsafe PeekingLinearLayoutManager (global::Android.Content.Context? context, int orientation, bool reverseLayout) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (orientation);
				// The bool becomes a JNI boolean. The letter Z in the
				// (Landroid/content/Context;IZ)V signature is what ties this to the three-argument
				// Java constructor.
				__args [2] = new JniArgumentValue (reverseLayout);
				// Because the class is sealed, GetType() here is always this type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;IZ)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;IZ)V", this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}
	}
}
