/*
 * Declares the .NET face of a Java interface with four position-based methods, plus an invoker for
 * Java objects that implement it. Calls from Java into .NET arrive through the static n_ handlers,
 * which look up the managed implementer and call it. Calls from .NET into Java go through the
 * invoker's instance methods, which look up a JNI method ID once per invoker and call it on the
 * Java object. Each invoker holds a global reference to its object's Java class from construction
 * until Dispose releases it.
 */
using Android.Runtime;
using Android.Views;
using Java.Interop;

using System;

namespace AE.Selvelia.Sport.UI.Utils.Sticky_header {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']"
	[Register ("ae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface", "", "AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker")]
	public interface IStickyHeaderInterface : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='bindHeaderData' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[Register ("bindHeaderData", "(Landroid/view/View;I)V", "GetBindHeaderData_Landroid_view_View_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		void BindHeaderData (global::Android.Views.View header, int headerPosition);

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='getHeaderLayout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHeaderLayout", "(I)I", "GetGetHeaderLayout_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		int GetHeaderLayout (int headerPosition);

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='getHeaderPositionForItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHeaderPositionForItem", "(I)I", "GetGetHeaderPositionForItem_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		int GetHeaderPositionForItem (int itemPosition);

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='isHeader' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isHeader", "(I)Z", "GetIsHeader_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		bool IsHeader (int itemPosition);

	}

	/// <summary>
	/// Used to wrap Java objects that implement the interface without a managed implementation
	/// behind them.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface", DoNotGenerateAcw=true)]
	internal class IStickyHeaderInterfaceInvoker : global::Java.Lang.Object, IStickyHeaderInterface {

		/// <summary>
		/// Looked up once, when the type is initialized. Validate checks every handle against it
		/// before an invoker is built.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("ae/selvelia/sport/ui/utils/sticky_header/StickyHeaderInterface", true);

		/// <summary>
		/// Holds the class of this particular object, not the interface. Method IDs are taken from
		/// it, so they resolve to this object's implementation.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed peer for the handle, or a new wrapper. The new modifier
		/// hides the inherited Java.Lang.Object.GetObject.
		/// </summary>
		public static new IStickyHeaderInterface? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IStickyHeaderInterface> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor receives the handle. An object that does not implement
		/// the interface therefore fails with an InvalidCastException naming its Java class, and no
		/// wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.sport.ui.utils.sticky_header.StickyHeaderInterface"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and zeroes the field, so a second Dispose skips the
		/// delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStickyHeaderInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid briefly. It is promoted
			// to a global reference that lasts for the invoker's lifetime, and the local reference
			// is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Shared by all invokers. It is created on the first request to the handler getter and
		/// reused after that.
		/// </summary>
		static Delegate? cb_bindHeaderData_Landroid_view_View_I;
#pragma warning disable 0169
		/// <summary>
		/// This getter is named in the Register strings. The runtime calls it to get the native
		/// callback for bindHeaderData.
		/// </summary>
		static Delegate GetBindHeaderData_Landroid_view_View_IHandler ()
		{
			if (cb_bindHeaderData_Landroid_view_View_I == null)
				cb_bindHeaderData_Landroid_view_View_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_BindHeaderData_Landroid_view_View_I);
			return cb_bindHeaderData_Landroid_view_View_I;
		}

		/// <summary>
		/// Java's bindHeaderData call lands here. The managed implementer and the header view are
		/// found without taking ownership of their references, and the view and position are passed
		/// on unchanged.
		/// </summary>
		static void n_BindHeaderData_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_header, int headerPosition)
		{
			IStickyHeaderInterface? __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View? header = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_header, JniHandleOwnership.DoNotTransfer)!;
			__this!.BindHeaderData (header, headerPosition);
		}
#pragma warning restore 0169

		static Delegate? cb_getHeaderLayout_I;
#pragma warning disable 0169
		static Delegate GetGetHeaderLayout_IHandler ()
		{
			if (cb_getHeaderLayout_I == null)
				cb_getHeaderLayout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetHeaderLayout_I);
			return cb_getHeaderLayout_I;
		}

		/// <summary>
		/// Returns the managed implementer's int result directly to Java as the JNI return value.
		/// </summary>
		static int n_GetHeaderLayout_I (IntPtr jnienv, IntPtr native__this, int headerPosition)
		{
			IStickyHeaderInterface? __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this!.GetHeaderLayout (headerPosition);
		}
#pragma warning restore 0169

		static Delegate? cb_getHeaderPositionForItem_I;
#pragma warning disable 0169
		static Delegate GetGetHeaderPositionForItem_IHandler ()
		{
			if (cb_getHeaderPositionForItem_I == null)
				cb_getHeaderPositionForItem_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetHeaderPositionForItem_I);
			return cb_getHeaderPositionForItem_I;
		}

		/// <summary>
		/// For example, if the implementer returns 0 for item 3, Java receives 0. Nothing is
		/// changed on the way.
		/// </summary>
		static int n_GetHeaderPositionForItem_I (IntPtr jnienv, IntPtr native__this, int itemPosition)
		{
			IStickyHeaderInterface? __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this!.GetHeaderPositionForItem (itemPosition);
		}
#pragma warning restore 0169

		static Delegate? cb_isHeader_I;
#pragma warning disable 0169
		static Delegate GetIsHeader_IHandler ()
		{
			if (cb_isHeader_I == null)
				cb_isHeader_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsHeader_I);
			return cb_isHeader_I;
		}

		/// <summary>
		/// The managed bool becomes the JNI boolean returned to Java.
		/// </summary>
		static bool n_IsHeader_I (IntPtr jnienv, IntPtr native__this, int itemPosition)
		{
			IStickyHeaderInterface? __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this!.IsHeader (itemPosition);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stays zero until the first BindHeaderData call on this invoker. Each invoker does its
		/// own single lookup.
		/// </summary>
		IntPtr id_bindHeaderData_Landroid_view_View_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='bindHeaderData' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[Register ("bindHeaderData", "(Landroid/view/View;I)V", "GetBindHeaderData_Landroid_view_View_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		public unsafe void BindHeaderData (global::Android.Views.View header, int headerPosition)
		{
			// The lookup needs class_ref from the constructor, so these methods must not be called
			// after Dispose has cleared it.
			if (id_bindHeaderData_Landroid_view_View_I == IntPtr.Zero)
				id_bindHeaderData_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "bindHeaderData", "(Landroid/view/View;I)V");
			// Makes a local reference for the view, which is deleted in the finally block even if
			// the Java call throws.
			IntPtr native_header = JNIEnv.ToLocalJniHandle (header);
			try {
				// The argument order must match the signature: the view reference first, then the
				// int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_header);
				__args [1] = new JValue (headerPosition);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_bindHeaderData_Landroid_view_View_I, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_header);
			}
		}

		IntPtr id_getHeaderLayout_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='getHeaderLayout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHeaderLayout", "(I)I", "GetGetHeaderLayout_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		public unsafe int GetHeaderLayout (int headerPosition)
		{
			// The ID is looked up once, the first time this invoker's GetHeaderLayout is called.
			if (id_getHeaderLayout_I == IntPtr.Zero)
				id_getHeaderLayout_I = JNIEnv.GetMethodID (class_ref, "getHeaderLayout", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (headerPosition);
			// For example, GetHeaderLayout(2) sends 2 and returns whatever int the Java method
			// returns, unchanged.
			var __rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getHeaderLayout_I, __args);
			return __rm;
		}

		IntPtr id_getHeaderPositionForItem_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='getHeaderPositionForItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHeaderPositionForItem", "(I)I", "GetGetHeaderPositionForItem_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		public unsafe int GetHeaderPositionForItem (int itemPosition)
		{
			// Uses the same lazy per-invoker lookup for getHeaderPositionForItem.
			if (id_getHeaderPositionForItem_I == IntPtr.Zero)
				id_getHeaderPositionForItem_I = JNIEnv.GetMethodID (class_ref, "getHeaderPositionForItem", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (itemPosition);
			// The result goes back to the caller unchanged; no range check is made here.
			var __rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getHeaderPositionForItem_I, __args);
			return __rm;
		}

		IntPtr id_isHeader_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.utils.sticky_header']/interface[@name='StickyHeaderInterface']/method[@name='isHeader' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isHeader", "(I)Z", "GetIsHeader_IHandler:AE.Selvelia.Sport.UI.Utils.Sticky_header.IStickyHeaderInterfaceInvoker, Messenger.Widgets.Android.Sport")]
		public unsafe bool IsHeader (int itemPosition)
		{
			// The ID is looked up on the first IsHeader call and reused after that.
			if (id_isHeader_I == IntPtr.Zero)
				id_isHeader_I = JNIEnv.GetMethodID (class_ref, "isHeader", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (itemPosition);
			// The JNI boolean comes back as a bool.
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isHeader_I, __args);
			return __rm;
		}

	}
}
