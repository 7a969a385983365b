/*
 * Wraps a Java object that implements the Java IViewFinder interface so managed code can call it.
 * It also supplies the native callbacks through which Java calls into a managed IViewFinder. Each
 * instance keeps a global reference to the wrapped object's own class in class_ref and resolves
 * method IDs against it lazily, caching them per instance. Each member has three parts: a cached
 * delegate getter, a static n_ callback that finds the managed IViewFinder for the Java this and
 * forwards the call, and an instance member that calls the Java method by ID. Dispose releases the
 * class reference before the base disposal runs.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;


namespace ME.Cydavia.Barcodescanner.Core {
	[Register ("me/cydavia/barcodescanner/core/IViewFinder", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Naming", "CA1711", MessageId="I", Justification="Xamarin/Java Interface")]
	internal class IViewFinderInvoker : global::Java.Lang.Object, IViewFinder {
		/// <summary>
		/// Keyed by the interface name; in this class it serves only the interface class check and
		/// the managed type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("me/cydavia/barcodescanner/core/IViewFinder", typeof (IViewFinderInvoker));

		/// <summary>
		/// Global reference to the wrapped object's actual class, not the interface. Every instance
		/// method ID below is resolved against it, so it must stay valid until Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The Java interface class itself, used only by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Answers with the object's own class, which becomes zero once Dispose has run.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed wrapper for the handle; transfer decides whether the caller's
		/// reference is taken over.
		/// </summary>
		public static IViewFinder GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IViewFinder> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor sees the handle, so a Java object that does not
			// implement the interface throws InvalidCastException naming its real class instead of
			// being wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "me.cydavia.barcodescanner.core.IViewFinder"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is zeroed after deletion, so a repeated Dispose does not delete the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IViewFinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that lasts only for the current native
			// frame. It is promoted to a global reference that lives as long as this wrapper, and
			// the local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getFramingRect;
		static Delegate GetGetFramingRectHandler ()
		{
			// The delegate is built once and kept in a static field, so the callback handed to JNI
			// stays reachable and is not collected.
			if (cb_getFramingRect == null)
				cb_getFramingRect = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetFramingRect));
			return cb_getFramingRect;
		}

		static IntPtr n_GetFramingRect (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller, so the wrapper must
			// not delete that reference.
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Rect goes back to Java as a new local reference; a null Rect becomes a zero
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.FramingRect);
		}

		/// <summary>
		/// Cached per instance rather than statically, because it is looked up on this object's own
		/// class_ref, which can differ between instances.
		/// </summary>
		IntPtr id_getFramingRect;
		public global::Android.Graphics.Rect FramingRect {
			get {
				if (id_getFramingRect == IntPtr.Zero)
					id_getFramingRect = JNIEnv.GetMethodID (class_ref, "getFramingRect", "()Landroid/graphics/Rect;");
				// The local reference that the call returns is taken over by GetObject, so nothing
				// is deleted here.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod (Handle, id_getFramingRect), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getHeight;
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetHeight));
			return cb_getHeight;
		}

		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed object's Height is forwarded as the JNI int result.
			return __this.Height;
		}

		IntPtr id_getHeight;
		public int Height {
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
				// A getter with no arguments needs no JValue array; the int comes straight from
				// Java.
				return JNIEnv.CallIntMethod (Handle, id_getHeight);
			}
		}

		static Delegate cb_getWidth;
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetWidth));
			return cb_getWidth;
		}

		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same pattern as n_GetHeight, forwarding the managed Width.
			return __this.Width;
		}

		IntPtr id_getWidth;
		public int Width {
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
				// If getWidth is missing or has a different descriptor on the object's class, the
				// lookup fails on the first call, not in the constructor.
				return JNIEnv.CallIntMethod (Handle, id_getWidth);
			}
		}

		static Delegate cb_setBorderAlpha_F;
		static Delegate GetSetBorderAlpha_FHandler ()
		{
			if (cb_setBorderAlpha_F == null)
				cb_setBorderAlpha_F = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, float> (n_SetBorderAlpha_F));
			return cb_setBorderAlpha_F;
		}

		static void n_SetBorderAlpha_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The float is a JNI primitive, so p0 is forwarded with no conversion.
			__this.SetBorderAlpha (p0);
		}

		IntPtr id_setBorderAlpha_F;
		public unsafe void SetBorderAlpha (float p0)
		{
			if (id_setBorderAlpha_F == IntPtr.Zero)
				id_setBorderAlpha_F = JNIEnv.GetMethodID (class_ref, "setBorderAlpha", "(F)V");
			// One stack-allocated JValue per argument; it disappears on return, so nothing is
			// freed. All the setters below follow this layout.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setBorderAlpha_F, __args);
		}

		static Delegate cb_setBorderColor_I;
		static Delegate GetSetBorderColor_IHandler ()
		{
			if (cb_setBorderColor_I == null)
				cb_setBorderColor_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetBorderColor_I));
			return cb_setBorderColor_I;
		}

		static void n_SetBorderColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int reaches the managed SetBorderColor unchanged; no color conversion happens on
			// either side.
			__this.SetBorderColor (p0);
		}

		IntPtr id_setBorderColor_I;
		public unsafe void SetBorderColor (int p0)
		{
			if (id_setBorderColor_I == IntPtr.Zero)
				id_setBorderColor_I = JNIEnv.GetMethodID (class_ref, "setBorderColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The value goes to Java exactly as given, with no range check here.
			JNIEnv.CallVoidMethod  (Handle, id_setBorderColor_I, __args);
		}

		static Delegate cb_setBorderCornerRadius_I;
		static Delegate GetSetBorderCornerRadius_IHandler ()
		{
			if (cb_setBorderCornerRadius_I == null)
				cb_setBorderCornerRadius_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetBorderCornerRadius_I));
			return cb_setBorderCornerRadius_I;
		}

		static void n_SetBorderCornerRadius_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the int to the managed implementation of the Java object bound to
			// native__this.
			__this.SetBorderCornerRadius (p0);
		}

		IntPtr id_setBorderCornerRadius_I;
		public unsafe void SetBorderCornerRadius (int p0)
		{
			if (id_setBorderCornerRadius_I == IntPtr.Zero)
				id_setBorderCornerRadius_I = JNIEnv.GetMethodID (class_ref, "setBorderCornerRadius", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setBorderCornerRadius_I, __args);
		}

		static Delegate cb_setBorderCornerRounded_Z;
		static Delegate GetSetBorderCornerRounded_ZHandler ()
		{
			if (cb_setBorderCornerRounded_Z == null)
				cb_setBorderCornerRounded_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetBorderCornerRounded_Z));
			return cb_setBorderCornerRounded_Z;
		}

		static void n_SetBorderCornerRounded_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java boolean arrives as a managed bool and is forwarded as is.
			__this.SetBorderCornerRounded (p0);
		}

		IntPtr id_setBorderCornerRounded_Z;
		public unsafe void SetBorderCornerRounded (bool p0)
		{
			if (id_setBorderCornerRounded_Z == IntPtr.Zero)
				id_setBorderCornerRounded_Z = JNIEnv.GetMethodID (class_ref, "setBorderCornerRounded", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// JValue stores the bool as a JNI boolean, which matches the (Z)V descriptor.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setBorderCornerRounded_Z, __args);
		}

		static Delegate cb_setBorderLineLength_I;
		static Delegate GetSetBorderLineLength_IHandler ()
		{
			if (cb_setBorderLineLength_I == null)
				cb_setBorderLineLength_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetBorderLineLength_I));
			return cb_setBorderLineLength_I;
		}

		static void n_SetBorderLineLength_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same forwarding pattern as the other int setters.
			__this.SetBorderLineLength (p0);
		}

		IntPtr id_setBorderLineLength_I;
		public unsafe void SetBorderLineLength (int p0)
		{
			if (id_setBorderLineLength_I == IntPtr.Zero)
				id_setBorderLineLength_I = JNIEnv.GetMethodID (class_ref, "setBorderLineLength", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setBorderLineLength_I, __args);
		}

		static Delegate cb_setBorderStrokeWidth_I;
		static Delegate GetSetBorderStrokeWidth_IHandler ()
		{
			if (cb_setBorderStrokeWidth_I == null)
				cb_setBorderStrokeWidth_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetBorderStrokeWidth_I));
			return cb_setBorderStrokeWidth_I;
		}

		static void n_SetBorderStrokeWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the stroke width unchanged; any units or limits are left to the
			// implementation.
			__this.SetBorderStrokeWidth (p0);
		}

		IntPtr id_setBorderStrokeWidth_I;
		public unsafe void SetBorderStrokeWidth (int p0)
		{
			if (id_setBorderStrokeWidth_I == IntPtr.Zero)
				id_setBorderStrokeWidth_I = JNIEnv.GetMethodID (class_ref, "setBorderStrokeWidth", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setBorderStrokeWidth_I, __args);
		}

		static Delegate cb_setLaserColor_I;
		static Delegate GetSetLaserColor_IHandler ()
		{
			if (cb_setLaserColor_I == null)
				cb_setLaserColor_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetLaserColor_I));
			return cb_setLaserColor_I;
		}

		static void n_SetLaserColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same int forwarding as SetBorderColor.
			__this.SetLaserColor (p0);
		}

		IntPtr id_setLaserColor_I;
		public unsafe void SetLaserColor (int p0)
		{
			if (id_setLaserColor_I == IntPtr.Zero)
				id_setLaserColor_I = JNIEnv.GetMethodID (class_ref, "setLaserColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setLaserColor_I, __args);
		}

		static Delegate cb_setLaserEnabled_Z;
		static Delegate GetSetLaserEnabled_ZHandler ()
		{
			if (cb_setLaserEnabled_Z == null)
				cb_setLaserEnabled_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetLaserEnabled_Z));
			return cb_setLaserEnabled_Z;
		}

		static void n_SetLaserEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the flag; the managed implementation decides how to react to it.
			__this.SetLaserEnabled (p0);
		}

		IntPtr id_setLaserEnabled_Z;
		public unsafe void SetLaserEnabled (bool p0)
		{
			if (id_setLaserEnabled_Z == IntPtr.Zero)
				id_setLaserEnabled_Z = JNIEnv.GetMethodID (class_ref, "setLaserEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setLaserEnabled_Z, __args);
		}

		static Delegate cb_setMaskColor_I;
		static Delegate GetSetMaskColor_IHandler ()
		{
			if (cb_setMaskColor_I == null)
				cb_setMaskColor_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetMaskColor_I));
			return cb_setMaskColor_I;
		}

		static void n_SetMaskColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same int forwarding as the other color setters.
			__this.SetMaskColor (p0);
		}

		IntPtr id_setMaskColor_I;
		public unsafe void SetMaskColor (int p0)
		{
			if (id_setMaskColor_I == IntPtr.Zero)
				id_setMaskColor_I = JNIEnv.GetMethodID (class_ref, "setMaskColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setMaskColor_I, __args);
		}

		static Delegate cb_setSquareViewFinder_Z;
		static Delegate GetSetSquareViewFinder_ZHandler ()
		{
			if (cb_setSquareViewFinder_Z == null)
				cb_setSquareViewFinder_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetSquareViewFinder_Z));
			return cb_setSquareViewFinder_Z;
		}

		static void n_SetSquareViewFinder_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the flag to the managed object looked up for native__this.
			__this.SetSquareViewFinder (p0);
		}

		IntPtr id_setSquareViewFinder_Z;
		public unsafe void SetSquareViewFinder (bool p0)
		{
			if (id_setSquareViewFinder_Z == IntPtr.Zero)
				id_setSquareViewFinder_Z = JNIEnv.GetMethodID (class_ref, "setSquareViewFinder", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setSquareViewFinder_Z, __args);
		}

		static Delegate cb_setViewFinderOffset_I;
		static Delegate GetSetViewFinderOffset_IHandler ()
		{
			if (cb_setViewFinderOffset_I == null)
				cb_setViewFinderOffset_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetViewFinderOffset_I));
			return cb_setViewFinderOffset_I;
		}

		static void n_SetViewFinderOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the offset unchanged, including negative values.
			__this.SetViewFinderOffset (p0);
		}

		IntPtr id_setViewFinderOffset_I;
		public unsafe void SetViewFinderOffset (int p0)
		{
			if (id_setViewFinderOffset_I == IntPtr.Zero)
				id_setViewFinderOffset_I = JNIEnv.GetMethodID (class_ref, "setViewFinderOffset", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setViewFinderOffset_I, __args);
		}

		static Delegate cb_setupViewFinder;
		static Delegate GetSetupViewFinderHandler ()
		{
			if (cb_setupViewFinder == null)
				cb_setupViewFinder = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_SetupViewFinder));
			return cb_setupViewFinder;
		}

		static void n_SetupViewFinder (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IViewFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Called from Java with no arguments; it forwards to SetupViewFinder on the managed
			// object bound to native__this.
			__this.SetupViewFinder ();
		}

		IntPtr id_setupViewFinder;
		public void SetupViewFinder ()
		{
			if (id_setupViewFinder == IntPtr.Zero)
				id_setupViewFinder = JNIEnv.GetMethodID (class_ref, "setupViewFinder", "()V");
			// The ()V descriptor takes no arguments, so CallVoidMethod is used without an argument
			// array.
			JNIEnv.CallVoidMethod  (Handle, id_setupViewFinder);
		}

	}
}
