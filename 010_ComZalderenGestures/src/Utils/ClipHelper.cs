/*
 * Wraps the Java class com/zalderen/gestures/utils/ClipHelper, which is built from an Android View
 * and exposed as the managed IClipView interface. The constructor creates the Java object and
 * binds it to this wrapper. ClipView, OnPreDraw and OnPostDraw forward their arguments to the Java
 * methods of the same names. Each also has an n_ callback so that Java calls reach a managed
 * override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures.utils']/class[@name='ClipHelper']"
	[global::Android.Runtime.Register ("com/zalderen/gestures/utils/ClipHelper", DoNotGenerateAcw=true)]
	public class ClipHelper : global::Java.Lang.Object, global::Com.Zalderen.Gestures.Views.Interfaces.IClipView {
		/// <summary>
		/// Member table keyed by this class's JNI name; it supplies the constructor id and the
		/// method ids that the __id strings name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/utils/ClipHelper", typeof (ClipHelper));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets the Invoke helpers call the Java implementation non-virtually when this is a
		/// managed subclass, so a base call from an override does not loop.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java ClipHelper that already exists, without running the Java constructor.
		/// </summary>
		protected ClipHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.utils']/class[@name='ClipHelper']/constructor[@name='ClipHelper' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe ClipHelper (global::Android.Views.View view) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the runtime is building this object for a Java
			// instance that already exists, so creating a second Java object must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/view/View;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			// Passes the runtime type, so a managed subclass gets its own Java class rather than
			// plain ClipHelper.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// The handle must be set before FinishCreateInstance runs the Java constructor, so any
			// callback made during that constructor can find this managed peer. TransferLocalRef
			// makes this wrapper own the new reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the view alive until the Java constructor has run with its handle.
			GC.KeepAlive (view);
		}

		static Delegate cb_clipView_Landroid_graphics_RectF_F;
#pragma warning disable 0169
		static Delegate GetClipView_Landroid_graphics_RectF_FHandler ()
		{
			if (cb_clipView_Landroid_graphics_RectF_F == null)
				cb_clipView_Landroid_graphics_RectF_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_ClipView_Landroid_graphics_RectF_F);
			return cb_clipView_Landroid_graphics_RectF_F;
		}

		static void n_ClipView_Landroid_graphics_RectF_F (IntPtr jnienv, IntPtr native__this, IntPtr native_rect, float rotation)
		{
			global::Com.Zalderen.Gestures.Utils.ClipHelper __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Utils.ClipHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null rect handle becomes a null RectF for the override.
			global::Android.Graphics.RectF rect = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_rect, JniHandleOwnership.DoNotTransfer);
			__this.ClipView (rect, rotation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.utils']/class[@name='ClipHelper']/method[@name='clipView' and count(parameter)=2 and parameter[1][@type='android.graphics.RectF'] and parameter[2][@type='float']]"
		[Register ("clipView", "(Landroid/graphics/RectF;F)V", "GetClipView_Landroid_graphics_RectF_FHandler")]
		public virtual unsafe void ClipView (global::Android.Graphics.RectF rect, float rotation)
		{
			const string __id = "clipView.(Landroid/graphics/RectF;F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// rect is sent as a handle (null becomes zero) and rotation is sent by value.
			__args [0] = new JniArgumentValue ((rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rect).Handle);
			__args [1] = new JniArgumentValue (rotation);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps rect alive through the call; rotation needs no such step.
			GC.KeepAlive (rect);
		}

		static Delegate cb_onPostDraw_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		static Delegate GetOnPostDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_onPostDraw_Landroid_graphics_Canvas_ == null)
				cb_onPostDraw_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPostDraw_Landroid_graphics_Canvas_);
			return cb_onPostDraw_Landroid_graphics_Canvas_;
		}

		static void n_OnPostDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			global::Com.Zalderen.Gestures.Utils.ClipHelper __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Utils.ClipHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			// Lets a managed override handle Java's onPostDraw; the Canvas is wrapped without
			// taking ownership.
			__this.OnPostDraw (canvas);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.utils']/class[@name='ClipHelper']/method[@name='onPostDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("onPostDraw", "(Landroid/graphics/Canvas;)V", "GetOnPostDraw_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void OnPostDraw (global::Android.Graphics.Canvas canvas)
		{
			const string __id = "onPostDraw.(Landroid/graphics/Canvas;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
			// The canvas is sent to Java's onPostDraw; a null canvas is sent as a null handle.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (canvas);
		}

		static Delegate cb_onPreDraw_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		static Delegate GetOnPreDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_onPreDraw_Landroid_graphics_Canvas_ == null)
				cb_onPreDraw_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPreDraw_Landroid_graphics_Canvas_);
			return cb_onPreDraw_Landroid_graphics_Canvas_;
		}

		static void n_OnPreDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			global::Com.Zalderen.Gestures.Utils.ClipHelper __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Utils.ClipHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			// Sends Java's onPreDraw to the managed virtual method, in the same way as
			// n_OnPostDraw.
			__this.OnPreDraw (canvas);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.utils']/class[@name='ClipHelper']/method[@name='onPreDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("onPreDraw", "(Landroid/graphics/Canvas;)V", "GetOnPreDraw_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void OnPreDraw (global::Android.Graphics.Canvas canvas)
		{
			const string __id = "onPreDraw.(Landroid/graphics/Canvas;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
			// Forwards the canvas to Java's onPreDraw; nothing here makes callers pair it with
			// OnPostDraw.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (canvas);
		}
	}
}
