/*
 * Wraps a Java class built from a Settings object and exposes its methods to managed code over
 * JNI. Java calls are routed back to any managed override through cached handlers. Results come
 * back through caller-supplied output objects: Restrict writes into a PointF and GetExternalBounds
 * writes into a RectF. Set takes a State and returns a MovementBounds, so calls can be chained.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Internal {
	/// <java-name>com/zalderen/gestures/internal/MovementBounds</java-name>
	[global::Android.Runtime.Register ("com/zalderen/gestures/internal/MovementBounds", DoNotGenerateAcw=true)]
	public class MovementBounds : global::Java.Lang.Object {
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
		/// Wraps a Java object that already exists; transfer decides whether this peer takes over
		/// the reference.
		/// </summary>
		protected MovementBounds (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='MovementBounds']/constructor[@name='MovementBounds' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.Settings']]"
		[Register (".ctor", "(Lcom/zalderen/gestures/Settings;)V", "")]
		public unsafe MovementBounds (global::Com.Zalderen.Gestures.Settings settings) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java side created this object, so another
			// Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/zalderen/gestures/Settings;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null settings becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The handle is set before FinishCreateInstance because that step works on this
				// object's handle.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// KeepAlive holds settings reachable until Java has finished using its raw handle.
				global::System.GC.KeepAlive (settings);
			}
		}

		/// <summary>
		/// Cached delegate that lets Java's extend(FF)V reach a managed override; it is created on
		/// first request.
		/// </summary>
		static Delegate cb_extend_FF;
#pragma warning disable 0169
		static Delegate GetExtend_FFHandler ()
		{
			if (cb_extend_FF == null)
				cb_extend_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_Extend_FF);
			return cb_extend_FF;
		}

		static void n_Extend_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Zalderen.Gestures.Internal.MovementBounds __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.MovementBounds> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Extend (x, y);
		}
#pragma warning restore 0169

		static Delegate cb_getExternalBounds_Landroid_graphics_RectF_;
#pragma warning disable 0169
		static Delegate GetGetExternalBounds_Landroid_graphics_RectF_Handler ()
		{
			if (cb_getExternalBounds_Landroid_graphics_RectF_ == null)
				cb_getExternalBounds_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetExternalBounds_Landroid_graphics_RectF_);
			return cb_getExternalBounds_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// native__out is the RectF Java passed in. Wrapping it with DoNotTransfer hands the
		/// managed override the same Java object to fill, so its writes are visible to the Java
		/// caller.
		/// </summary>
		static void n_GetExternalBounds_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native__out)
		{
			global::Com.Zalderen.Gestures.Internal.MovementBounds __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.MovementBounds> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.RectF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native__out, JniHandleOwnership.DoNotTransfer);
			__this.GetExternalBounds (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The three- and five-parameter overloads share the Java name restrict, so each needs its
		/// own delegate and handler, told apart by descriptor.
		/// </summary>
		static Delegate cb_restrict_FFLandroid_graphics_PointF_;
#pragma warning disable 0169
		static Delegate GetRestrict_FFLandroid_graphics_PointF_Handler ()
		{
			if (cb_restrict_FFLandroid_graphics_PointF_ == null)
				cb_restrict_FFLandroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, IntPtr>) n_Restrict_FFLandroid_graphics_PointF_);
			return cb_restrict_FFLandroid_graphics_PointF_;
		}

		static void n_Restrict_FFLandroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, float x, float y, IntPtr native__out)
		{
			global::Com.Zalderen.Gestures.Internal.MovementBounds __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.MovementBounds> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native__out, JniHandleOwnership.DoNotTransfer);
			__this.Restrict (x, y, p2);
		}
#pragma warning restore 0169

		static Delegate cb_restrict_FFFFLandroid_graphics_PointF_;
#pragma warning disable 0169
		static Delegate GetRestrict_FFFFLandroid_graphics_PointF_Handler ()
		{
			if (cb_restrict_FFFFLandroid_graphics_PointF_ == null)
				cb_restrict_FFFFLandroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, float, IntPtr>) n_Restrict_FFFFLandroid_graphics_PointF_);
			return cb_restrict_FFFFLandroid_graphics_PointF_;
		}

		/// <summary>
		/// Arguments arrive in Java order, x, y, extraX, extraY and then the output point, and are
		/// passed on in that order.
		/// </summary>
		static void n_Restrict_FFFFLandroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, float x, float y, float extraX, float extraY, IntPtr native__out)
		{
			global::Com.Zalderen.Gestures.Internal.MovementBounds __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.MovementBounds> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF p4 = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native__out, JniHandleOwnership.DoNotTransfer);
			__this.Restrict (x, y, extraX, extraY, p4);
		}
#pragma warning restore 0169

		static Delegate cb_set_Lcom_zalderen_gestures_State_;
#pragma warning disable 0169
		static Delegate GetSet_Lcom_zalderen_gestures_State_Handler ()
		{
			if (cb_set_Lcom_zalderen_gestures_State_ == null)
				cb_set_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Lcom_zalderen_gestures_State_);
			return cb_set_Lcom_zalderen_gestures_State_;
		}

		/// <summary>
		/// The managed result is returned as a new local JNI reference that Java owns for the rest
		/// of its frame; a null result becomes a null reference.
		/// </summary>
		static IntPtr n_Set_Lcom_zalderen_gestures_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Zalderen.Gestures.Internal.MovementBounds __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.MovementBounds> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Internal.MovementBounds __ret = __this.Set (state);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='MovementBounds']/method[@name='extend' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("extend", "(FF)V", "GetExtend_FFHandler")]
		public virtual unsafe void Extend (float x, float y)
		{
			// (FF)V takes two floats and returns nothing.
			const string __id = "extend.(FF)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='MovementBounds']/method[@name='getExternalBounds' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[Register ("getExternalBounds", "(Landroid/graphics/RectF;)V", "GetGetExternalBounds_Landroid_graphics_RectF_Handler")]
		public virtual unsafe void GetExternalBounds (global::Android.Graphics.RectF @out)
		{
			// The descriptor names android.graphics.RectF in slash form; the rectangle is an
			// output argument that the Java method fills.
			const string __id = "getExternalBounds.(Landroid/graphics/RectF;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null out is passed to Java as null; this wrapper does not check it.
				__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps the RectF peer, and so its handle, alive until Java has finished
				// writing into it.
				global::System.GC.KeepAlive (@out);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='MovementBounds']/method[@name='restrict' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='android.graphics.PointF']]"
		[Register ("restrict", "(FFLandroid/graphics/PointF;)V", "GetRestrict_FFLandroid_graphics_PointF_Handler")]
		public virtual unsafe void Restrict (float x, float y, global::Android.Graphics.PointF @out)
		{
			const string __id = "restrict.(FFLandroid/graphics/PointF;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				// The output point is the third slot, after both coordinates, matching the
				// (FFL...) descriptor.
				__args [2] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (@out);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='MovementBounds']/method[@name='restrict' and count(parameter)=5 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='android.graphics.PointF']]"
		[Register ("restrict", "(FFFFLandroid/graphics/PointF;)V", "GetRestrict_FFFFLandroid_graphics_PointF_Handler")]
		public virtual unsafe void Restrict (float x, float y, float extraX, float extraY, global::Android.Graphics.PointF @out)
		{
			const string __id = "restrict.(FFFFLandroid/graphics/PointF;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				__args [2] = new JniArgumentValue (extraX);
				__args [3] = new JniArgumentValue (extraY);
				// The output PointF goes last, after both coordinates and both extra amounts, in
				// the fifth of the five slots.
				__args [4] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (@out);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='MovementBounds']/method[@name='set' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.State']]"
		[Register ("set", "(Lcom/zalderen/gestures/State;)Lcom/zalderen/gestures/internal/MovementBounds;", "GetSet_Lcom_zalderen_gestures_State_Handler")]
		public virtual unsafe global::Com.Zalderen.Gestures.Internal.MovementBounds Set (global::Com.Zalderen.Gestures.State state)
		{
			// The descriptor's return type is an object, MovementBounds, which is why the result
			// is read with InvokeVirtualObjectMethod.
			const string __id = "set.(Lcom/zalderen/gestures/State;)Lcom/zalderen/gestures/internal/MovementBounds;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				// TransferLocalRef makes GetObject take over and release the local reference Java
				// returned. GetObject returns a managed peer already registered for that Java
				// object if there is one, and null for a null reference.
				global::Com.Zalderen.Gestures.Internal.MovementBounds __rm = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.MovementBounds> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (state);
			}
		}

		/// <summary>
		/// Member table for the Java MovementBounds class; every constructor and method call above
		/// resolves its id through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/internal/MovementBounds", typeof (MovementBounds));
	}
}
