/*
 * Calls the static Java helpers getScreenOrientation and getScreenResolution of the Java
 * DisplayUtils class. Each takes an Android Context, and they return an int and an
 * android.graphics.Point. Each static method ID is resolved against the shared class reference on
 * first call, then cached in a static field and reused. A public constructor can also create a new
 * Java instance through the no-argument Java constructor. The two helpers are static and need no
 * instance.
 */
using System;
using Android.Runtime;


namespace ME.Cydavia.Barcodescanner.Core {

	[global::Android.Runtime.Register ("me/cydavia/barcodescanner/core/DisplayUtils", DoNotGenerateAcw=true)]
	public class DisplayUtils : global::Java.Lang.Object {

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("me/cydavia/barcodescanner/core/DisplayUtils", typeof (DisplayUtils));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DisplayUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DisplayUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already bound to this object, so no second
			// Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The Java object is created for the runtime type of this, so a managed subclass gets
			// a matching peer. SetHandle binds the new reference before FinishCreateInstance
			// completes construction.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static IntPtr id_getScreenOrientation_Landroid_content_Context_;
		[Register ("getScreenOrientation", "(Landroid/content/Context;)I", "")]
		public unsafe static int GetScreenOrientation (global::Android.Content.Context context)
		{
			// If the name or descriptor does not match the Java method, the lookup fails on the
			// first call, not when the class loads.
			if (id_getScreenOrientation_Landroid_content_Context_ == IntPtr.Zero)
				id_getScreenOrientation_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getScreenOrientation", "(Landroid/content/Context;)I");
			// Arguments go in a stack-allocated JValue array that disappears on return, so nothing
			// has to be freed; the JValue holds only the context's handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// The int is returned exactly as the Java method produces it, with no mapping on this
			// side.
			int __ret = JNIEnv.CallStaticIntMethod (class_ref, id_getScreenOrientation_Landroid_content_Context_, __args);
			// Keeps the managed context reachable until Java has returned, since only its raw
			// handle was passed.
			GC.KeepAlive (context);
			return __ret;
		}

		static IntPtr id_getScreenResolution_Landroid_content_Context_;
		[Register ("getScreenResolution", "(Landroid/content/Context;)Landroid/graphics/Point;", "")]
		public unsafe static global::Android.Graphics.Point GetScreenResolution (global::Android.Content.Context context)
		{
			if (id_getScreenResolution_Landroid_content_Context_ == IntPtr.Zero)
				id_getScreenResolution_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getScreenResolution", "(Landroid/content/Context;)Landroid/graphics/Point;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// The Point comes back as a local reference that GetObject takes over; a zero handle
			// yields null.
			global::Android.Graphics.Point __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getScreenResolution_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (context);
			return __ret;
		}

	}
}
