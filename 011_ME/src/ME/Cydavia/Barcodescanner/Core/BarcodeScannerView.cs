/*
 * Presents a Java barcode-scanner view to managed code as an abstract Android FrameLayout that
 * also serves as the camera's preview-frame callback. Calls go both ways. Managed calls reach the
 * matching Java method through the shared _members table, keyed by a "name.signature" string. Java
 * calls to overridable methods enter through the static n_ handlers, which find the managed object
 * and call its virtual member, so managed overrides take effect. A constructor must attach a Java
 * peer before any other member is used, and a subclass must implement OnPreviewFrame. Byte arrays
 * are copied across the boundary in both directions so that in-place edits on either side survive
 * the call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ME.Cydavia.Barcodescanner.Core {
	/// <summary>
	/// Binds this type to the Java class of the same path. DoNotGenerateAcw marks that class as
	/// already existing in Java, so the build emits no separate Java wrapper for this type. A
	/// managed subclass still gets its own Java wrapper, and that wrapper extends this Java class.
	/// </summary>
	[Register ("me/cydavia/barcodescanner/core/BarcodeScannerView", DoNotGenerateAcw=true)]
	public abstract class BarcodeScannerView : global::Android.Widget.FrameLayout, global::Android.Hardware.Camera.IPreviewCallback, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// JNI class handle for the bound Java class. It hides the base class's own class_ref, so
		/// code in this type resolves to this class and not to FrameLayout. It is read from
		/// _members on every access and is not cached separately.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base object this type's lookup table, so base-class peer operations use the
		/// same Java class and method cache as the members below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells the base Java.Lang.Object which Java class this binding level stands for. It comes
		/// from _members, so it always matches the class used for the method lookups in this file.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type that pairs with ThresholdClass. Peer invocation compares the runtime type
		/// of this object against it to tell a plain instance of this binding from a managed
		/// subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime uses it when a Java reference must
		/// be mapped to a managed object; transfer says whether this wrapper takes over or only
		/// borrows the reference.
		/// </summary>
		protected BarcodeScannerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		/// <summary>
		/// Base is called with IntPtr.Zero and DoNotTransfer, so the managed object starts with no
		/// Java peer, and the body creates one.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe BarcodeScannerView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a peer is already attached, as when the Java side
			// created the object first and is now activating its managed half. Building a second
			// Java object would orphan one of the two.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			const string __id = "(Landroid/content/Context;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as IntPtr.Zero, which Java receives as null; no managed check
			// rejects it.
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passes the runtime type and not BarcodeScannerView, so a managed subclass gets an
			// instance of its own Java wrapper class, whose native methods point back to its
			// overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes ownership of the returned local reference before the Java constructor body
			// runs. Any callback fired during that constructor can then find this managed object
			// by handle. Without it, the callback would create a second, unrelated wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor with the same signature and arguments; it must come after
			// SetHandle for the reason above.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}
		/// <summary>
		/// Layout-inflation form of the constructor; it follows the same steps as the one-argument
		/// version. A null attributeSet is passed on to Java as null.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe BarcodeScannerView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attributeSet) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (((global::Java.Lang.Object) attributeSet) == null ? IntPtr.Zero : ((global::Java.Lang.Object) attributeSet).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getFlash. It starts null and is filled
		/// once, on first request.
		/// </summary>
		static Delegate cb_getFlash;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by the name in the Register attribute on the Flash getter, so renaming this
		/// method breaks native registration for managed subclasses. CreateDelegate wraps
		/// n_GetFlash so that a managed exception is routed to the runtime's exception handling and
		/// does not unwind through JNI frames.
		/// </summary>
		static Delegate GetGetFlashHandler ()
		{
			if (cb_getFlash == null)
				cb_getFlash = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetFlash);
			return cb_getFlash;
		}

		/// <summary>
		/// Entry point when Java calls getFlash on an instance whose Java class is a managed
		/// subclass's wrapper. It returns the managed Flash value, which may come from an override.
		/// </summary>
		static bool n_GetFlash (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference belongs to the JNI call frame, so the wrapper only
			// borrows it and must not delete it.
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Flash;
		}
#pragma warning restore 0169

		static Delegate cb_setFlash_Z;
#pragma warning disable 0169
		static Delegate GetSetFlash_ZHandler ()
		{
			if (cb_setFlash_Z == null)
				cb_setFlash_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFlash_Z);
			return cb_setFlash_Z;
		}

		/// <summary>
		/// Java-side setFlash on a managed subclass lands here and is routed to the managed setter,
		/// so an overriding setter sees the new value.
		/// </summary>
		static void n_SetFlash_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Flash = flag;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reading and writing both go straight to Java each time; no managed field holds the flash
		/// state. The getter and setter each have their own Register attribute and connector, so
		/// they can be overridden separately.
		/// </summary>
		public virtual unsafe bool Flash {
			[Register ("getFlash", "()Z", "GetGetFlashHandler")]
			get {
				const string __id = "getFlash.()Z";
				try {
					// InvokeVirtual calls through Java virtual dispatch only when this object is
					// exactly BarcodeScannerView; for a managed subclass it calls the Java
					// implementation non-virtually. An override that calls base.Flash therefore
					// reaches Java's getFlash and does not bounce back into n_GetFlash without
					// end.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setFlash", "(Z)V", "GetSetFlash_ZHandler")]
			set {
				const string __id = "setFlash.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool becomes a JNI boolean argument; the "(Z)V" signature in __id must match
				// it exactly, or method lookup fails on first use.
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector cache for the read-only RotationCount; there is no setter, so only a getter
		/// handler exists.
		/// </summary>
		static Delegate cb_getRotationCount;
#pragma warning disable 0169
		static Delegate GetGetRotationCountHandler ()
		{
			if (cb_getRotationCount == null)
				cb_getRotationCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRotationCount);
			return cb_getRotationCount;
		}

		static int n_GetRotationCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RotationCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only int fetched from Java on every access. Nothing in this file caches it or
		/// limits its range.
		/// </summary>
		public virtual unsafe int RotationCount {
			[Register ("getRotationCount", "()I", "GetGetRotationCountHandler")]
			get {
				const string __id = "getRotationCount.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_createViewFinderView_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetCreateViewFinderView_Landroid_content_Context_Handler ()
		{
			if (cb_createViewFinderView_Landroid_content_Context_ == null)
				cb_createViewFinderView_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateViewFinderView_Landroid_content_Context_);
			return cb_createViewFinderView_Landroid_content_Context_;
		}

		/// <summary>
		/// Java asks a managed subclass for a view finder through this handler. The Context
		/// reference is borrowed, and the result is handed back as a new local reference.
		/// </summary>
		static IntPtr n_CreateViewFinderView_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a fresh local reference for Java to own. The managed wrapper
			// keeps its own reference, so neither side frees the other's.
			return JNIEnv.ToLocalJniHandle (__this.CreateViewFinderView (context));
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected and overridable. A subclass can supply its own view finder, and Java calls
		/// that reach n_CreateViewFinderView will use the override.
		/// </summary>
		[Register ("createViewFinderView", "(Landroid/content/Context;)Lme/cydavia/barcodescanner/core/IViewFinder;", "GetCreateViewFinderView_Landroid_content_Context_Handler")]
		protected virtual unsafe global::ME.Cydavia.Barcodescanner.Core.IViewFinder CreateViewFinderView (global::Android.Content.Context context)
		{
			const string __id = "createViewFinderView.(Landroid/content/Context;)Lme/cydavia/barcodescanner/core/IViewFinder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The local reference returned by Java is handed to the wrapper with
				// TransferLocalRef, so the wrapper becomes its owner and no separate delete is
				// needed.
				return global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.IViewFinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getFramingRectInPreview_II;
#pragma warning disable 0169
		static Delegate GetGetFramingRectInPreview_IIHandler ()
		{
			if (cb_getFramingRectInPreview_II == null)
				cb_getFramingRectInPreview_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_GetFramingRectInPreview_II);
			return cb_getFramingRectInPreview_II;
		}

		/// <summary>
		/// Both ints are passed straight through from Java to the managed method. The Rect that
		/// comes back is converted to a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetFramingRectInPreview_II (IntPtr jnienv, IntPtr native__this, int previewWidth, int previewHeight)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetFramingRectInPreview (previewWidth, previewHeight));
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java-computed Rect for the given preview size. Nothing here checks the two
		/// sizes; zero or negative values go to Java as they are.
		/// </summary>
		[Register ("getFramingRectInPreview", "(II)Landroid/graphics/Rect;", "GetGetFramingRectInPreview_IIHandler")]
		public virtual unsafe global::Android.Graphics.Rect GetFramingRectInPreview (int previewWidth, int previewHeight)
		{
			const string __id = "getFramingRectInPreview.(II)Landroid/graphics/Rect;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (previewWidth);
			__args [1] = new JniArgumentValue (previewHeight);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getRotatedData_arrayBLandroid_hardware_Camera_;
#pragma warning disable 0169
		static Delegate GetGetRotatedData_arrayBLandroid_hardware_Camera_Handler ()
		{
			if (cb_getRotatedData_arrayBLandroid_hardware_Camera_ == null)
				cb_getRotatedData_arrayBLandroid_hardware_Camera_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetRotatedData_arrayBLandroid_hardware_Camera_);
			return cb_getRotatedData_arrayBLandroid_hardware_Camera_;
		}

		/// <summary>
		/// The Java byte[] is copied into a new managed array before the call, so the override
		/// works on a managed copy and not on Java memory.
		/// </summary>
		static IntPtr n_GetRotatedData_arrayBLandroid_hardware_Camera_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, IntPtr native_camera)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var data = (byte[]) global::Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var camera = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera> (native_camera, JniHandleOwnership.DoNotTransfer);
			// The returned managed array is copied into a new Java array before the copy-back
			// below, so the result can't be changed by that later step.
			var __ret = JNIEnv.NewArray (__this.GetRotatedData (data, camera));
			// Copies managed edits back into the caller's Java array. If an override changes
			// data[0] from 1 to 9, the Java caller sees 9 after the call returns. A null Java
			// array arrives as null and skips this step.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Copy-in, copy-out marshaling: data is duplicated into a Java array for the call, and the
		/// returned Java array becomes a new managed array.
		/// </summary>
		[Register ("getRotatedData", "([BLandroid/hardware/Camera;)[B", "GetGetRotatedData_arrayBLandroid_hardware_Camera_Handler")]
		public virtual unsafe byte[] GetRotatedData (byte[] data, global::Android.Hardware.Camera camera)
		{
			const string __id = "getRotatedData.([BLandroid/hardware/Camera;)[B";
			// Allocates a Java byte[] holding a copy of data. For a null data this handle is
			// IntPtr.Zero, and Java receives null.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object) camera) == null ? IntPtr.Zero : ((global::Java.Lang.Object) camera).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is copied out into a fresh managed byte[], and the local reference
				// returned by Java is released through TransferLocalRef.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even when the Java call throws. Any writes Java made into the passed array
				// are copied back into data, so a caller holding data sees them. The temporary
				// local reference is then deleted, because long frame loops would otherwise fill
				// the JNI local-reference table.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
			}
		}

		static Delegate cb_resumeCameraPreview;
#pragma warning disable 0169
		static Delegate GetResumeCameraPreviewHandler ()
		{
			if (cb_resumeCameraPreview == null)
				cb_resumeCameraPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResumeCameraPreview);
			return cb_resumeCameraPreview;
		}

		/// <summary>
		/// Java-side resumeCameraPreview on a managed subclass is routed here to the managed
		/// override.
		/// </summary>
		static void n_ResumeCameraPreview (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResumeCameraPreview ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so only this class and its subclasses can call it. It takes no arguments and
		/// forwards to Java's resumeCameraPreview.
		/// </summary>
		[Register ("resumeCameraPreview", "()V", "GetResumeCameraPreviewHandler")]
		protected virtual unsafe void ResumeCameraPreview ()
		{
			const string __id = "resumeCameraPreview.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_setAspectTolerance_F;
#pragma warning disable 0169
		static Delegate GetSetAspectTolerance_FHandler ()
		{
			if (cb_setAspectTolerance_F == null)
				cb_setAspectTolerance_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetAspectTolerance_F);
			return cb_setAspectTolerance_F;
		}

		static void n_SetAspectTolerance_F (IntPtr jnienv, IntPtr native__this, float aspectTolerance)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAspectTolerance (aspectTolerance);
		}
#pragma warning restore 0169

		/// <summary>
		/// The float passes to Java unchanged; no range is enforced on the managed side.
		/// </summary>
		[Register ("setAspectTolerance", "(F)V", "GetSetAspectTolerance_FHandler")]
		public virtual unsafe void SetAspectTolerance (float aspectTolerance)
		{
			const string __id = "setAspectTolerance.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (aspectTolerance);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setAutoFocus_Z;
#pragma warning disable 0169
		static Delegate GetSetAutoFocus_ZHandler ()
		{
			if (cb_setAutoFocus_Z == null)
				cb_setAutoFocus_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAutoFocus_Z);
			return cb_setAutoFocus_Z;
		}

		static void n_SetAutoFocus_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAutoFocus (state);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the bool to Java's setAutoFocus; this class keeps no managed copy of the state
		/// to read back.
		/// </summary>
		[Register ("setAutoFocus", "(Z)V", "GetSetAutoFocus_ZHandler")]
		public virtual unsafe void SetAutoFocus (bool state)
		{
			const string __id = "setAutoFocus.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setBorderAlpha_F;
#pragma warning disable 0169
		static Delegate GetSetBorderAlpha_FHandler ()
		{
			if (cb_setBorderAlpha_F == null)
				cb_setBorderAlpha_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetBorderAlpha_F);
			return cb_setBorderAlpha_F;
		}

		static void n_SetBorderAlpha_F (IntPtr jnienv, IntPtr native__this, float borderAlpha)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderAlpha (borderAlpha);
		}
#pragma warning restore 0169

		/// <summary>
		/// Float alpha passes through unchecked. Limiting it to a range, if one applies, is left to
		/// the Java method.
		/// </summary>
		[Register ("setBorderAlpha", "(F)V", "GetSetBorderAlpha_FHandler")]
		public virtual unsafe void SetBorderAlpha (float borderAlpha)
		{
			const string __id = "setBorderAlpha.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (borderAlpha);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setBorderColor_I;
#pragma warning disable 0169
		static Delegate GetSetBorderColor_IHandler ()
		{
			if (cb_setBorderColor_I == null)
				cb_setBorderColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderColor_I);
			return cb_setBorderColor_I;
		}

		static void n_SetBorderColor_I (IntPtr jnienv, IntPtr native__this, int borderColor)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderColor (borderColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// The colour travels as a raw 32-bit Java int with no conversion, so the caller must pass
		/// it in the form Java expects.
		/// </summary>
		[Register ("setBorderColor", "(I)V", "GetSetBorderColor_IHandler")]
		public virtual unsafe void SetBorderColor (int borderColor)
		{
			const string __id = "setBorderColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (borderColor);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setBorderCornerRadius_I;
#pragma warning disable 0169
		static Delegate GetSetBorderCornerRadius_IHandler ()
		{
			if (cb_setBorderCornerRadius_I == null)
				cb_setBorderCornerRadius_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderCornerRadius_I);
			return cb_setBorderCornerRadius_I;
		}

		static void n_SetBorderCornerRadius_I (IntPtr jnienv, IntPtr native__this, int borderCornerRadius)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderCornerRadius (borderCornerRadius);
		}
#pragma warning restore 0169

		/// <summary>
		/// Int passed straight through; a zero or negative radius is not rejected here.
		/// </summary>
		[Register ("setBorderCornerRadius", "(I)V", "GetSetBorderCornerRadius_IHandler")]
		public virtual unsafe void SetBorderCornerRadius (int borderCornerRadius)
		{
			const string __id = "setBorderCornerRadius.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (borderCornerRadius);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setBorderLineLength_I;
#pragma warning disable 0169
		static Delegate GetSetBorderLineLength_IHandler ()
		{
			if (cb_setBorderLineLength_I == null)
				cb_setBorderLineLength_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderLineLength_I);
			return cb_setBorderLineLength_I;
		}

		static void n_SetBorderLineLength_I (IntPtr jnienv, IntPtr native__this, int borderLineLength)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderLineLength (borderLineLength);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pass-through as the other int setters: one JNI int argument with an "(I)V"
		/// signature.
		/// </summary>
		[Register ("setBorderLineLength", "(I)V", "GetSetBorderLineLength_IHandler")]
		public virtual unsafe void SetBorderLineLength (int borderLineLength)
		{
			const string __id = "setBorderLineLength.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (borderLineLength);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setBorderStrokeWidth_I;
#pragma warning disable 0169
		static Delegate GetSetBorderStrokeWidth_IHandler ()
		{
			if (cb_setBorderStrokeWidth_I == null)
				cb_setBorderStrokeWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderStrokeWidth_I);
			return cb_setBorderStrokeWidth_I;
		}

		static void n_SetBorderStrokeWidth_I (IntPtr jnienv, IntPtr native__this, int borderStrokeWidth)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderStrokeWidth (borderStrokeWidth);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stroke width goes to Java unchecked, exactly as given.
		/// </summary>
		[Register ("setBorderStrokeWidth", "(I)V", "GetSetBorderStrokeWidth_IHandler")]
		public virtual unsafe void SetBorderStrokeWidth (int borderStrokeWidth)
		{
			const string __id = "setBorderStrokeWidth.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (borderStrokeWidth);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setIsBorderCornerRounded_Z;
#pragma warning disable 0169
		static Delegate GetSetIsBorderCornerRounded_ZHandler ()
		{
			if (cb_setIsBorderCornerRounded_Z == null)
				cb_setIsBorderCornerRounded_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetIsBorderCornerRounded_Z);
			return cb_setIsBorderCornerRounded_Z;
		}

		static void n_SetIsBorderCornerRounded_Z (IntPtr jnienv, IntPtr native__this, bool isBorderCornerRounded)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetIsBorderCornerRounded (isBorderCornerRounded);
		}
#pragma warning restore 0169

		/// <summary>
		/// The bool maps to JNI Z. Like every setter in this file, it has a connector so managed
		/// subclasses can override it.
		/// </summary>
		[Register ("setIsBorderCornerRounded", "(Z)V", "GetSetIsBorderCornerRounded_ZHandler")]
		public virtual unsafe void SetIsBorderCornerRounded (bool isBorderCornerRounded)
		{
			const string __id = "setIsBorderCornerRounded.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isBorderCornerRounded);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setLaserColor_I;
#pragma warning disable 0169
		static Delegate GetSetLaserColor_IHandler ()
		{
			if (cb_setLaserColor_I == null)
				cb_setLaserColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLaserColor_I);
			return cb_setLaserColor_I;
		}

		static void n_SetLaserColor_I (IntPtr jnienv, IntPtr native__this, int laserColor)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLaserColor (laserColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Raw int colour, sent unchanged to Java.
		/// </summary>
		[Register ("setLaserColor", "(I)V", "GetSetLaserColor_IHandler")]
		public virtual unsafe void SetLaserColor (int laserColor)
		{
			const string __id = "setLaserColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (laserColor);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setLaserEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetLaserEnabled_ZHandler ()
		{
			if (cb_setLaserEnabled_Z == null)
				cb_setLaserEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLaserEnabled_Z);
			return cb_setLaserEnabled_Z;
		}

		static void n_SetLaserEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isLaserEnabled)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLaserEnabled (isLaserEnabled);
		}
#pragma warning restore 0169

		/// <summary>
		/// Bool forwarded to Java; no managed state is updated.
		/// </summary>
		[Register ("setLaserEnabled", "(Z)V", "GetSetLaserEnabled_ZHandler")]
		public virtual unsafe void SetLaserEnabled (bool isLaserEnabled)
		{
			const string __id = "setLaserEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isLaserEnabled);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setMaskColor_I;
#pragma warning disable 0169
		static Delegate GetSetMaskColor_IHandler ()
		{
			if (cb_setMaskColor_I == null)
				cb_setMaskColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaskColor_I);
			return cb_setMaskColor_I;
		}

		static void n_SetMaskColor_I (IntPtr jnienv, IntPtr native__this, int maskColor)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaskColor (maskColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Raw int colour for the mask, sent unchanged to Java.
		/// </summary>
		[Register ("setMaskColor", "(I)V", "GetSetMaskColor_IHandler")]
		public virtual unsafe void SetMaskColor (int maskColor)
		{
			const string __id = "setMaskColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maskColor);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setShouldScaleToFill_Z;
#pragma warning disable 0169
		static Delegate GetSetShouldScaleToFill_ZHandler ()
		{
			if (cb_setShouldScaleToFill_Z == null)
				cb_setShouldScaleToFill_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShouldScaleToFill_Z);
			return cb_setShouldScaleToFill_Z;
		}

		static void n_SetShouldScaleToFill_Z (IntPtr jnienv, IntPtr native__this, bool shouldScaleToFill)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetShouldScaleToFill (shouldScaleToFill);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the bool to Java's setShouldScaleToFill.
		/// </summary>
		[Register ("setShouldScaleToFill", "(Z)V", "GetSetShouldScaleToFill_ZHandler")]
		public virtual unsafe void SetShouldScaleToFill (bool shouldScaleToFill)
		{
			const string __id = "setShouldScaleToFill.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (shouldScaleToFill);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setSquareViewFinder_Z;
#pragma warning disable 0169
		static Delegate GetSetSquareViewFinder_ZHandler ()
		{
			if (cb_setSquareViewFinder_Z == null)
				cb_setSquareViewFinder_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSquareViewFinder_Z);
			return cb_setSquareViewFinder_Z;
		}

		static void n_SetSquareViewFinder_Z (IntPtr jnienv, IntPtr native__this, bool isSquareViewFinder)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSquareViewFinder (isSquareViewFinder);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the bool to Java's setSquareViewFinder.
		/// </summary>
		[Register ("setSquareViewFinder", "(Z)V", "GetSetSquareViewFinder_ZHandler")]
		public virtual unsafe void SetSquareViewFinder (bool isSquareViewFinder)
		{
			const string __id = "setSquareViewFinder.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isSquareViewFinder);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_;
#pragma warning disable 0169
		static Delegate GetSetupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_Handler ()
		{
			if (cb_setupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_ == null)
				cb_setupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_);
			return cb_setupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_;
		}

		/// <summary>
		/// The CameraWrapper reference is borrowed from the JNI frame and wrapped for the managed
		/// override; null arrives as null.
		/// </summary>
		static void n_SetupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cameraWrapper)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var cameraWrapper = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.CameraWrapper> (native_cameraWrapper, JniHandleOwnership.DoNotTransfer);
			__this.SetupCameraPreview (cameraWrapper);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the wrapper's Java handle, or Java null when cameraWrapper is null. Overridable
		/// from both sides, like the other virtual members.
		/// </summary>
		[Register ("setupCameraPreview", "(Lme/cydavia/barcodescanner/core/CameraWrapper;)V", "GetSetupCameraPreview_Lme_cydavia_barcodescanner_core_CameraWrapper_Handler")]
		public virtual unsafe void SetupCameraPreview (global::ME.Cydavia.Barcodescanner.Core.CameraWrapper cameraWrapper)
		{
			const string __id = "setupCameraPreview.(Lme/cydavia/barcodescanner/core/CameraWrapper;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) cameraWrapper) == null ? IntPtr.Zero : ((global::Java.Lang.Object) cameraWrapper).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// The empty third Register argument means no connector: Java calls to setupLayout never
		/// reach managed code, and this method is not virtual.
		/// </summary>
		[Register ("setupLayout", "(Lme/cydavia/barcodescanner/core/CameraWrapper;)V", "")]
		public unsafe void SetupLayout (global::ME.Cydavia.Barcodescanner.Core.CameraWrapper cameraWrapper)
		{
			const string __id = "setupLayout.(Lme/cydavia/barcodescanner/core/CameraWrapper;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) cameraWrapper) == null ? IntPtr.Zero : ((global::Java.Lang.Object) cameraWrapper).Handle);
			try {
				// A nonvirtual call always runs the Java setupLayout declared on this Java class.
				// A Java subclass's override of setupLayout is bypassed for calls made from here.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_startCamera;
#pragma warning disable 0169
		static Delegate GetStartCameraHandler ()
		{
			if (cb_startCamera == null)
				cb_startCamera = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartCamera);
			return cb_startCamera;
		}

		static void n_StartCamera (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartCamera ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Overload with signature "()V". It has its own handler and delegate cache, separate from
		/// the int overload, because the two Java methods are registered by signature.
		/// </summary>
		[Register ("startCamera", "()V", "GetStartCameraHandler")]
		public virtual unsafe void StartCamera ()
		{
			const string __id = "startCamera.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_startCamera_I;
#pragma warning disable 0169
		static Delegate GetStartCamera_IHandler ()
		{
			if (cb_startCamera_I == null)
				cb_startCamera_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_StartCamera_I);
			return cb_startCamera_I;
		}

		static void n_StartCamera_I (IntPtr jnienv, IntPtr native__this, int cameraId)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartCamera (cameraId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Overload that passes cameraId to Java unchanged; nothing here checks it against the
		/// number of cameras on the device.
		/// </summary>
		[Register ("startCamera", "(I)V", "GetStartCamera_IHandler")]
		public virtual unsafe void StartCamera (int cameraId)
		{
			const string __id = "startCamera.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (cameraId);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_stopCamera;
#pragma warning disable 0169
		static Delegate GetStopCameraHandler ()
		{
			if (cb_stopCamera == null)
				cb_stopCamera = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopCamera);
			return cb_stopCamera;
		}

		static void n_StopCamera (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopCamera ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's stopCamera; routing for subclasses matches the other virtual members.
		/// </summary>
		[Register ("stopCamera", "()V", "GetStopCameraHandler")]
		public virtual unsafe void StopCamera ()
		{
			const string __id = "stopCamera.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_stopCameraPreview;
#pragma warning disable 0169
		static Delegate GetStopCameraPreviewHandler ()
		{
			if (cb_stopCameraPreview == null)
				cb_stopCameraPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopCameraPreview);
			return cb_stopCameraPreview;
		}

		static void n_StopCameraPreview (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopCameraPreview ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's stopCameraPreview.
		/// </summary>
		[Register ("stopCameraPreview", "()V", "GetStopCameraPreviewHandler")]
		public virtual unsafe void StopCameraPreview ()
		{
			const string __id = "stopCameraPreview.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_toggleFlash;
#pragma warning disable 0169
		static Delegate GetToggleFlashHandler ()
		{
			if (cb_toggleFlash == null)
				cb_toggleFlash = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ToggleFlash);
			return cb_toggleFlash;
		}

		static void n_ToggleFlash (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ToggleFlash ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's toggleFlash. Because Flash reads Java each time, a later read of
		/// Flash reflects whatever this call changed on the Java side.
		/// </summary>
		[Register ("toggleFlash", "()V", "GetToggleFlashHandler")]
		public virtual unsafe void ToggleFlash ()
		{
			const string __id = "toggleFlash.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Connector cache for the preview-frame callback that Camera.IPreviewCallback requires;
		/// managed implementations are reached through it.
		/// </summary>
		static Delegate cb_onPreviewFrame_arrayBLandroid_hardware_Camera_;
#pragma warning disable 0169
		[Obsolete]
		static Delegate GetOnPreviewFrame_arrayBLandroid_hardware_Camera_Handler ()
		{
			if (cb_onPreviewFrame_arrayBLandroid_hardware_Camera_ == null)
				cb_onPreviewFrame_arrayBLandroid_hardware_Camera_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPreviewFrame_arrayBLandroid_hardware_Camera_);
			return cb_onPreviewFrame_arrayBLandroid_hardware_Camera_;
		}

		/// <summary>
		/// Java delivers each preview frame here. The frame bytes are copied into a managed array
		/// before the call and written back afterwards.
		/// </summary>
		[Obsolete]
		static void n_OnPreviewFrame_arrayBLandroid_hardware_Camera_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, IntPtr native_camera)
		{
			var __this = global::Java.Lang.Object.GetObject<ME.Cydavia.Barcodescanner.Core.BarcodeScannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var data = (byte[]) global::Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var camera = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera> (native_camera, JniHandleOwnership.DoNotTransfer);
			// Runs the subclass's OnPreviewFrame with the managed copy; the camera reference is
			// borrowed.
			__this.OnPreviewFrame (data, camera);
			// Copies managed changes back into the Java frame buffer, so any buffer Java reuses
			// holds what the managed code left in it. Skipped when Java passed a null array.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract: every concrete subclass must implement it to receive frames. The only way in
		/// is the Java callback through n_OnPreviewFrame, because no managed call into Java exists
		/// for this method.
		/// </summary>
		[Register ("onPreviewFrame", "([BLandroid/hardware/Camera;)V", "GetOnPreviewFrame_arrayBLandroid_hardware_Camera_Handler")]
		public abstract void OnPreviewFrame (byte[] data, global::Android.Hardware.Camera camera);

		/// <summary>
		/// Shared by every member above. It maps this type to its Java class and caches method IDs
		/// keyed by the __id strings, so each "name.signature" must match the Java method exactly
		/// or the lookup fails on first use. It is static and readonly, so it is built once per
		/// type before any member is used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("me/cydavia/barcodescanner/core/BarcodeScannerView", typeof (BarcodeScannerView));

	}
}
