/*
 * Lets managed code call a Java object that implements StickyHeaderInterface, and lets Java call
 * into a managed implementation. Outbound, each public method caches its JNI method ID against
 * class_ref, packs its arguments into a stackalloc JValue array and calls through JNIEnv;
 * class_ref is the object's own class, held as a global reference taken in the constructor.
 * Inbound, each Get...Handler builds and caches a delegate for its n_ method, which finds the
 * managed object behind the Java receiver and forwards the arguments. The constructor checks the
 * handle against the interface before wrapping it, and Dispose frees class_ref.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils.Sticky_header {

	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface", DoNotGenerateAcw=true)]
	internal partial class IStickyHeaderInterfaceInvoker : global::Java.Lang.Object, IStickyHeaderInterface {
		/// <summary>
		/// Holds peer data for the Java interface type; java_class_ref and ThresholdType read from
		/// it, while the method calls use the per-instance class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface", typeof (IStickyHeaderInterfaceInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the handle of the interface class itself, which Validate uses to check that a
		/// handle implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the wrapped object's concrete class captured in the constructor, not the
		/// interface class held by java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class, against which every method ID below is
		/// looked up; it is set in the constructor and released and zeroed in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed IStickyHeaderInterface for a JNI handle; transfer controls whether
		/// the given reference is taken over.
		/// </summary>
		public static IStickyHeaderInterface GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IStickyHeaderInterface> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects any handle whose object does not implement the interface and names its
			// actual Java class in the exception; this runs before the base constructor wraps the
			// handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.sport.ui.utils.sticky_header.StickyHeaderInterface"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference at most once, because zeroing it afterwards makes
			// a repeated Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStickyHeaderInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is promoted to a global one so it
			// stays valid for later calls, and then the local reference is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Builds the native-callable delegate for n_BindHeaderData on first request and caches it
		/// in the static field, so later requests reuse it.
		/// </summary>
		static Delegate GetBindHeaderData_Landroid_view_View_IHandler ()
		{
			if (cb_bindHeaderData_Landroid_view_View_I == null)
				cb_bindHeaderData_Landroid_view_View_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_BindHeaderData_Landroid_view_View_I);
			return cb_bindHeaderData_Landroid_view_View_I;
		}

		static void n_BindHeaderData_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_header, int headerPosition)
		{
			// Resolves the managed object behind the Java receiver without taking over its
			// reference, then forwards the call; the header view is wrapped the same way.
			global::AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View header = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_header, JniHandleOwnership.DoNotTransfer)!;
			__this.BindHeaderData (header, headerPosition);
		}

#pragma warning disable 0169
		/// <summary>
		/// Shared by all instances and null until GetBindHeaderData_Landroid_view_View_IHandler
		/// first runs.
		/// </summary>
		static Delegate cb_bindHeaderData_Landroid_view_View_I;
#pragma warning restore 0169

		/// <summary>
		/// Caches the method ID, filled on the first call; zero means it has not been looked up
		/// yet.
		/// </summary>
		IntPtr id_bindHeaderData_Landroid_view_View_I;
		public unsafe void BindHeaderData (global::Android.Views.View header, int headerPosition)
		{
			if (id_bindHeaderData_Landroid_view_View_I == IntPtr.Zero)
				id_bindHeaderData_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "bindHeaderData", "(Landroid/view/View;I)V");
			JValue* __args = stackalloc JValue [2];
			// A null header is passed to Java as a null reference.
			__args [0] = new JValue (header == null ? IntPtr.Zero : ((global::Java.Lang.Object) header).Handle);
			__args [1] = new JValue (headerPosition);
			// Calls the Java method on the wrapped object with the cached ID and the two packed
			// arguments.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_bindHeaderData_Landroid_view_View_I, __args);
		}

		static Delegate GetGetHeaderLayout_IHandler ()
		{
			if (cb_getHeaderLayout_I == null)
				cb_getHeaderLayout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetHeaderLayout_I);
			return cb_getHeaderLayout_I;
		}

		/// <summary>
		/// Serves as the Java-to-managed entry for getHeaderLayout: it finds the managed
		/// implementation for the receiver and returns its layout value unchanged.
		/// </summary>
		static int n_GetHeaderLayout_I (IntPtr jnienv, IntPtr native__this, int headerPosition)
		{
			global::AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetHeaderLayout (headerPosition);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_getHeaderLayout_I;
#pragma warning restore 0169

		IntPtr id_getHeaderLayout_I;
		public unsafe int GetHeaderLayout (int headerPosition)
		{
			if (id_getHeaderLayout_I == IntPtr.Zero)
				id_getHeaderLayout_I = JNIEnv.GetMethodID (class_ref, "getHeaderLayout", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (headerPosition);
			int __ret = JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_getHeaderLayout_I, __args);
			return __ret;
		}

		static Delegate GetGetHeaderPositionForItem_IHandler ()
		{
			if (cb_getHeaderPositionForItem_I == null)
				cb_getHeaderPositionForItem_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetHeaderPositionForItem_I);
			return cb_getHeaderPositionForItem_I;
		}

		/// <summary>
		/// Works as the inbound counterpart of GetHeaderPositionForItem; it does the same receiver
		/// lookup as the other n_ callbacks and returns the managed result as it is.
		/// </summary>
		static int n_GetHeaderPositionForItem_I (IntPtr jnienv, IntPtr native__this, int itemPosition)
		{
			global::AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetHeaderPositionForItem (itemPosition);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_getHeaderPositionForItem_I;
#pragma warning restore 0169

		IntPtr id_getHeaderPositionForItem_I;
		/// <summary>
		/// Follows the same lookup-and-call pattern as GetHeaderLayout; for example, itemPosition 5
		/// is sent as one int and the Java method's int reply is returned.
		/// </summary>
		public unsafe int GetHeaderPositionForItem (int itemPosition)
		{
			if (id_getHeaderPositionForItem_I == IntPtr.Zero)
				id_getHeaderPositionForItem_I = JNIEnv.GetMethodID (class_ref, "getHeaderPositionForItem", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (itemPosition);
			int __ret = JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_getHeaderPositionForItem_I, __args);
			return __ret;
		}

		static Delegate GetIsHeader_IHandler ()
		{
			if (cb_isHeader_I == null)
				cb_isHeader_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsHeader_I);
			return cb_isHeader_I;
		}

		/// <summary>
		/// Inbound isHeader returns the managed bool to Java as its boolean result.
		/// </summary>
		static bool n_IsHeader_I (IntPtr jnienv, IntPtr native__this, int itemPosition)
		{
			global::AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.IsHeader (itemPosition);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_isHeader_I;
#pragma warning restore 0169

		IntPtr id_isHeader_I;
		/// <summary>
		/// Caches the ID for isHeader with signature (I)Z and returns the Java boolean from
		/// CallBooleanMethod.
		/// </summary>
		public unsafe bool IsHeader (int itemPosition)
		{
			if (id_isHeader_I == IntPtr.Zero)
				id_isHeader_I = JNIEnv.GetMethodID (class_ref, "isHeader", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (itemPosition);
			bool __ret = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_isHeader_I, __args);
			return __ret;
		}

	}

}
