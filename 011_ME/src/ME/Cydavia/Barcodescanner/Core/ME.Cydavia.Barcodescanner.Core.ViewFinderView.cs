/*
 * Wraps a Java view class so managed code can create it, read and write its protected fields, and
 * call its methods, while managed subclasses can still override those methods. Every field and
 * method access goes through one shared static peer-members table keyed by the Java class name.
 * Calls from managed code go out through that table's invoke helpers. Calls coming back from Java
 * enter through the static n_ callbacks, which find the managed wrapper for the Java
 * this-reference and call the virtual member, so an override runs. Each callback reaches the
 * runtime through a lazily cached delegate whose getter is named in the member's Register
 * attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ME.Cydavia.Barcodescanner.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']"
	[global::Android.Runtime.Register ("me/cydavia/barcodescanner/core/ViewFinderView", DoNotGenerateAcw=true)]
	public class ViewFinderView : global::Android.Views.View, global::ME.Cydavia.Barcodescanner.Core.IViewFinder {
		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared peer-members table instead of
		/// being looked up on each use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this class's table, so base-class code resolves fields and methods
		/// against the Java class named in _members rather than against android.view.View.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper binds; the runtime compares them with the instance's actual type when it chooses
		/// how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes over the given reference or makes its own.
		/// </summary>
		protected ViewFinderView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// The one table shared by every instance and every static callback below. It caches field
		/// and method IDs under the name-and-signature keys used in this class, so this JNI class
		/// name must match the Java class exactly or those lookups cannot succeed.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("me/cydavia/barcodescanner/core/ViewFinderView", typeof (ViewFinderView));

		// Metadata.xml XPath field reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/field[@name='mBorderLineLength']"
		[Register ("mBorderLineLength")]
		protected int MBorderLineLength {
			get {
				return _members.InstanceFields.GetInt32Value ("mBorderLineLength.I", this);
			}
			set {
				// Writes straight into the Java object's field; no copy is kept on the managed
				// side, so the getter always reads the current Java value.
				_members.InstanceFields.SetValue ("mBorderLineLength.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/field[@name='mBorderPaint']"
		[Register ("mBorderPaint")]
		protected global::Android.Graphics.Paint MBorderPaint {
			get {
				// The field read yields a local reference, and TransferLocalRef lets the returned
				// wrapper take it over, so no separate delete is needed; a null field gives a zero
				// handle and a null result.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (_members.InstanceFields.GetObjectValue ("mBorderPaint.Landroid/graphics/Paint;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null Paint becomes a zero handle, which stores Java null in the field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java field keeps its own reference to the object, so the temporary local
					// reference is no longer needed once this call returns.
					_members.InstanceFields.SetValue ("mBorderPaint.Landroid/graphics/Paint;", this, new JniObjectReference (native_value));
				} finally {
					// Deleting in finally keeps each set from leaving a slot behind in the
					// thread's JNI local reference table, even when SetValue throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/field[@name='mFinderMaskPaint']"
		[Register ("mFinderMaskPaint")]
		protected global::Android.Graphics.Paint MFinderMaskPaint {
			// Same ownership rules as MBorderPaint: the getter's wrapper takes the local
			// reference, and the setter deletes its temporary one.
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (_members.InstanceFields.GetObjectValue ("mFinderMaskPaint.Landroid/graphics/Paint;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mFinderMaskPaint.Landroid/graphics/Paint;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/field[@name='mLaserPaint']"
		[Register ("mLaserPaint")]
		protected global::Android.Graphics.Paint MLaserPaint {
			// Same read and write pattern as MBorderPaint, with this field's own name in the key.
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (_members.InstanceFields.GetObjectValue ("mLaserPaint.Landroid/graphics/Paint;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mLaserPaint.Landroid/graphics/Paint;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/field[@name='mSquareViewFinder']"
		[Register ("mSquareViewFinder")]
		protected bool MSquareViewFinder {
			// Z is the JNI code for boolean; each access converts between the managed bool and the
			// Java boolean.
			get {
				return _members.InstanceFields.GetBooleanValue ("mSquareViewFinder.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mSquareViewFinder.Z", this, value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/constructor[@name='ViewFinderView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ViewFinderView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI constructor descriptor, used both to create the Java object and to find the
			// constructor to run.
			const string __id = "(Landroid/content/Context;)V";
			// A handle is already present when the runtime wraps an object that was created from
			// the Java side; returning here keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			// The argument array lives on the stack because it is needed only for the two calls
			// below.
			var __args = stackalloc JniArgumentValue [1];
			// Only the raw handle is passed, so a null context becomes Java null.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passing GetType() rather than this class lets a managed subclass be created as its
			// own Java class, so Java can reach its overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			// Taking ownership before FinishCreateInstance ties the handle to this wrapper before
			// any constructor code that the second call runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the managed context, and so its Java reference, alive until the JNI calls that
			// used its raw handle have returned.
			GC.KeepAlive (context);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/constructor[@name='ViewFinderView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe ViewFinderView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attributeSet) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same creation steps as the one-argument constructor, with the attribute set as a
			// second argument.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A null attribute set is passed as Java null, the same as a null context.
			__args [1] = new JniArgumentValue ((attributeSet == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attributeSet).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			GC.KeepAlive (context);
			// Both arguments are kept alive for the same reason as in the other constructor.
			GC.KeepAlive (attributeSet);
		}

		/// <summary>
		/// Cached marshaling delegate for getFramingRect; it starts null and is built on the first
		/// request.
		/// </summary>
		static Delegate cb_getFramingRect;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on FramingRect's getter, so the runtime calls it when it
		/// binds a managed override to the Java method; the delegate is created on the first call
		/// and reused while the field holds it.
		/// </summary>
		static Delegate GetGetFramingRectHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetFramingRect so that a managed exception
			// thrown during the call is handled by the runtime's wrapper instead of unwinding into
			// native code.
			if (cb_getFramingRect == null)
				cb_getFramingRect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFramingRect);
			return cb_getFramingRect;
		}

		/// <summary>
		/// Entered through JNI with the environment pointer and the Java this-reference.
		/// </summary>
		static IntPtr n_GetFramingRect (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI call; the wrapper found or
			// created for it must not delete it.
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property lets a managed override supply the Rect; the result
			// goes back to Java as a new local reference, or as zero, meaning null, when the
			// property returns null.
			return JNIEnv.ToLocalJniHandle (__this.FramingRect);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='getFramingRect' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Rect FramingRect {
			[Register ("getFramingRect", "()Landroid/graphics/Rect;", "GetGetFramingRectHandler")]
			get {
				// The key is the Java method name plus its descriptor: no parameters, returns a
				// Rect.
				const string __id = "getFramingRect.()Landroid/graphics/Rect;";
				try {
					// There are no arguments, so null is passed. The helper picks a virtual or
					// non-virtual Java call from this object's runtime type, so a managed override
					// that reads base.FramingRect reaches the Java implementation instead of
					// calling itself again.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned wrapper takes over the local reference; a Java null result
					// gives a null Rect.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_drawLaser_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the getFramingRect handler, for drawLaser; its delegate type adds
		/// one IntPtr for the canvas reference.
		/// </summary>
		static Delegate GetDrawLaser_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_drawLaser_Landroid_graphics_Canvas_ == null)
				cb_drawLaser_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrawLaser_Landroid_graphics_Canvas_);
			return cb_drawLaser_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Turns both incoming references into managed wrappers without taking ownership, then
		/// calls the possibly overridden DrawLaser.
		/// </summary>
		static void n_DrawLaser_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java canvas arrives as a zero handle and reaches DrawLaser as null.
			global::Android.Graphics.Canvas? native_canvas__local = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			__this.DrawLaser (native_canvas__local);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='drawLaser' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("drawLaser", "(Landroid/graphics/Canvas;)V", "GetDrawLaser_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void DrawLaser (global::Android.Graphics.Canvas? canvas)
		{
			// Descriptor: one Canvas parameter, void return.
			const string __id = "drawLaser.(Landroid/graphics/Canvas;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null canvas is forwarded as Java null rather than rejected here.
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The canvas wrapper must outlive the Java call because the call used only its raw
				// handle; finally holds it even when the call throws.
				GC.KeepAlive (canvas);
			}
		}

		static Delegate cb_drawViewFinderBorder_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the drawLaser handler, for drawViewFinderBorder.
		/// </summary>
		static Delegate GetDrawViewFinderBorder_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_drawViewFinderBorder_Landroid_graphics_Canvas_ == null)
				cb_drawViewFinderBorder_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrawViewFinderBorder_Landroid_graphics_Canvas_);
			return cb_drawViewFinderBorder_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Same callback shape as drawLaser's: borrowed references, then the virtual call.
		/// </summary>
		static void n_DrawViewFinderBorder_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas? native_canvas__local = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			__this.DrawViewFinderBorder (native_canvas__local);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='drawViewFinderBorder' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("drawViewFinderBorder", "(Landroid/graphics/Canvas;)V", "GetDrawViewFinderBorder_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void DrawViewFinderBorder (global::Android.Graphics.Canvas? canvas)
		{
			const string __id = "drawViewFinderBorder.(Landroid/graphics/Canvas;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Runs the Java drawViewFinderBorder or, on a managed subclass, its override
				// through the callback above.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (canvas);
			}
		}

		static Delegate cb_drawViewFinderMask_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the drawLaser handler, for drawViewFinderMask.
		/// </summary>
		static Delegate GetDrawViewFinderMask_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_drawViewFinderMask_Landroid_graphics_Canvas_ == null)
				cb_drawViewFinderMask_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrawViewFinderMask_Landroid_graphics_Canvas_);
			return cb_drawViewFinderMask_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Same borrowed-reference callback as drawLaser's, ending in DrawViewFinderMask.
		/// </summary>
		static void n_DrawViewFinderMask_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas? native_canvas__local = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			__this.DrawViewFinderMask (native_canvas__local);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='drawViewFinderMask' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("drawViewFinderMask", "(Landroid/graphics/Canvas;)V", "GetDrawViewFinderMask_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void DrawViewFinderMask (global::Android.Graphics.Canvas? canvas)
		{
			const string __id = "drawViewFinderMask.(Landroid/graphics/Canvas;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Dispatched like DrawLaser; the canvas is kept alive in finally for the same
				// reason.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (canvas);
			}
		}

		static Delegate cb_onDraw_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		static Delegate GetOnDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_onDraw_Landroid_graphics_Canvas_ == null)
				cb_onDraw_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDraw_Landroid_graphics_Canvas_);
			return cb_onDraw_Landroid_graphics_Canvas_;
		}

		static void n_OnDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			// A managed subclass's OnDraw runs here when Java draws the view.
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas? native_canvas__local = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			__this.OnDraw (native_canvas__local);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='onDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("onDraw", "(Landroid/graphics/Canvas;)V", "GetOnDraw_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void OnDraw (global::Android.Graphics.Canvas? canvas)
		{
			const string __id = "onDraw.(Landroid/graphics/Canvas;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// When a managed override calls base.OnDraw, the helper calls the Java onDraw
				// non-virtually, so the Java drawing runs once instead of looping back into the
				// override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (canvas);
			}
		}

		static Delegate cb_setBorderAlpha_F;
#pragma warning disable 0169
		static Delegate GetSetBorderAlpha_FHandler ()
		{
			// Unlike the canvas handlers, this delegate's third parameter is a float, not an
			// object handle.
			if (cb_setBorderAlpha_F == null)
				cb_setBorderAlpha_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetBorderAlpha_F);
			return cb_setBorderAlpha_F;
		}

		/// <summary>
		/// Primitive arguments arrive already converted, so only the this-reference needs a wrapper
		/// lookup.
		/// </summary>
		static void n_SetBorderAlpha_F (IntPtr jnienv, IntPtr native__this, float alpha)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderAlpha (alpha);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setBorderAlpha' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setBorderAlpha", "(F)V", "GetSetBorderAlpha_FHandler")]
		public virtual unsafe void SetBorderAlpha (float alpha)
		{
			const string __id = "setBorderAlpha.(F)V";
			// The float is passed by value, so no handle is involved and nothing has to be kept
			// alive, which is why there is no try/finally.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (alpha);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setBorderColor_I;
#pragma warning disable 0169
		static Delegate GetSetBorderColor_IHandler ()
		{
			if (cb_setBorderColor_I == null)
				cb_setBorderColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderColor_I);
			return cb_setBorderColor_I;
		}

		/// <summary>
		/// The color arrives as a plain Java int and is passed to the override unchanged.
		/// </summary>
		static void n_SetBorderColor_I (IntPtr jnienv, IntPtr native__this, int borderColor)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderColor (borderColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setBorderColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBorderColor", "(I)V", "GetSetBorderColor_IHandler")]
		public virtual unsafe void SetBorderColor (int borderColor)
		{
			const string __id = "setBorderColor.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// The int goes to Java as given; no range check or conversion is done on the managed
			// side.
			__args [0] = new JniArgumentValue (borderColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setBorderCornerRadius_I;
#pragma warning disable 0169
		static Delegate GetSetBorderCornerRadius_IHandler ()
		{
			if (cb_setBorderCornerRadius_I == null)
				cb_setBorderCornerRadius_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderCornerRadius_I);
			return cb_setBorderCornerRadius_I;
		}

		/// <summary>
		/// Same int-forwarding callback as setBorderColor, ending in SetBorderCornerRadius.
		/// </summary>
		static void n_SetBorderCornerRadius_I (IntPtr jnienv, IntPtr native__this, int borderCornersRadius)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderCornerRadius (borderCornersRadius);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setBorderCornerRadius' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBorderCornerRadius", "(I)V", "GetSetBorderCornerRadius_IHandler")]
		public virtual unsafe void SetBorderCornerRadius (int borderCornersRadius)
		{
			const string __id = "setBorderCornerRadius.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// The radius is sent unvalidated; a negative value reaches Java as given.
			__args [0] = new JniArgumentValue (borderCornersRadius);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setBorderCornerRounded_Z;
#pragma warning disable 0169
		static Delegate GetSetBorderCornerRounded_ZHandler ()
		{
			if (cb_setBorderCornerRounded_Z == null)
				cb_setBorderCornerRounded_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBorderCornerRounded_Z);
			return cb_setBorderCornerRounded_Z;
		}

		/// <summary>
		/// The Java boolean arrives as a managed bool through the delegate's Action&lt;IntPtr,
		/// IntPtr, bool&gt; type.
		/// </summary>
		static void n_SetBorderCornerRounded_Z (IntPtr jnienv, IntPtr native__this, bool isBorderCornersRounded)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderCornerRounded (isBorderCornersRounded);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setBorderCornerRounded' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBorderCornerRounded", "(Z)V", "GetSetBorderCornerRounded_ZHandler")]
		public virtual unsafe void SetBorderCornerRounded (bool isBorderCornersRounded)
		{
			const string __id = "setBorderCornerRounded.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			// Sent as a JNI boolean, matching the Z in the descriptor.
			__args [0] = new JniArgumentValue (isBorderCornersRounded);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setBorderLineLength_I;
#pragma warning disable 0169
		static Delegate GetSetBorderLineLength_IHandler ()
		{
			if (cb_setBorderLineLength_I == null)
				cb_setBorderLineLength_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderLineLength_I);
			return cb_setBorderLineLength_I;
		}

		/// <summary>
		/// Same int-forwarding callback, ending in SetBorderLineLength.
		/// </summary>
		static void n_SetBorderLineLength_I (IntPtr jnienv, IntPtr native__this, int borderLineLength)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderLineLength (borderLineLength);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setBorderLineLength' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBorderLineLength", "(I)V", "GetSetBorderLineLength_IHandler")]
		public virtual unsafe void SetBorderLineLength (int borderLineLength)
		{
			const string __id = "setBorderLineLength.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// Goes through the Java setter rather than the MBorderLineLength field accessor, so
			// whatever the Java method does besides storing the value is applied too.
			__args [0] = new JniArgumentValue (borderLineLength);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setBorderStrokeWidth_I;
#pragma warning disable 0169
		static Delegate GetSetBorderStrokeWidth_IHandler ()
		{
			if (cb_setBorderStrokeWidth_I == null)
				cb_setBorderStrokeWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderStrokeWidth_I);
			return cb_setBorderStrokeWidth_I;
		}

		/// <summary>
		/// Same int-forwarding callback, ending in SetBorderStrokeWidth.
		/// </summary>
		static void n_SetBorderStrokeWidth_I (IntPtr jnienv, IntPtr native__this, int borderStrokeWidth)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderStrokeWidth (borderStrokeWidth);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setBorderStrokeWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBorderStrokeWidth", "(I)V", "GetSetBorderStrokeWidth_IHandler")]
		public virtual unsafe void SetBorderStrokeWidth (int borderStrokeWidth)
		{
			const string __id = "setBorderStrokeWidth.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// The width goes to Java as a raw int with no unit conversion here.
			__args [0] = new JniArgumentValue (borderStrokeWidth);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setLaserColor_I;
#pragma warning disable 0169
		static Delegate GetSetLaserColor_IHandler ()
		{
			if (cb_setLaserColor_I == null)
				cb_setLaserColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLaserColor_I);
			return cb_setLaserColor_I;
		}

		/// <summary>
		/// Same int-forwarding callback, ending in SetLaserColor.
		/// </summary>
		static void n_SetLaserColor_I (IntPtr jnienv, IntPtr native__this, int laserColor)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLaserColor (laserColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setLaserColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLaserColor", "(I)V", "GetSetLaserColor_IHandler")]
		public virtual unsafe void SetLaserColor (int laserColor)
		{
			const string __id = "setLaserColor.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// Passed through unchanged, like the border color.
			__args [0] = new JniArgumentValue (laserColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setLaserEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetLaserEnabled_ZHandler ()
		{
			if (cb_setLaserEnabled_Z == null)
				cb_setLaserEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLaserEnabled_Z);
			return cb_setLaserEnabled_Z;
		}

		/// <summary>
		/// Same bool-forwarding callback as setBorderCornerRounded, ending in SetLaserEnabled.
		/// </summary>
		static void n_SetLaserEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isLaserEnabled)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLaserEnabled (isLaserEnabled);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setLaserEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLaserEnabled", "(Z)V", "GetSetLaserEnabled_ZHandler")]
		public virtual unsafe void SetLaserEnabled (bool isLaserEnabled)
		{
			const string __id = "setLaserEnabled.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			// Sent as a JNI boolean, matching the Z in the descriptor.
			__args [0] = new JniArgumentValue (isLaserEnabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setMaskColor_I;
#pragma warning disable 0169
		static Delegate GetSetMaskColor_IHandler ()
		{
			if (cb_setMaskColor_I == null)
				cb_setMaskColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaskColor_I);
			return cb_setMaskColor_I;
		}

		/// <summary>
		/// Same int-forwarding callback, ending in SetMaskColor.
		/// </summary>
		static void n_SetMaskColor_I (IntPtr jnienv, IntPtr native__this, int maskColor)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaskColor (maskColor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setMaskColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaskColor", "(I)V", "GetSetMaskColor_IHandler")]
		public virtual unsafe void SetMaskColor (int maskColor)
		{
			const string __id = "setMaskColor.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// Passed through unchanged, like the other color setters.
			__args [0] = new JniArgumentValue (maskColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setSquareViewFinder_Z;
#pragma warning disable 0169
		static Delegate GetSetSquareViewFinder_ZHandler ()
		{
			if (cb_setSquareViewFinder_Z == null)
				cb_setSquareViewFinder_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSquareViewFinder_Z);
			return cb_setSquareViewFinder_Z;
		}

		/// <summary>
		/// Same bool-forwarding callback, ending in SetSquareViewFinder.
		/// </summary>
		static void n_SetSquareViewFinder_Z (IntPtr jnienv, IntPtr native__this, bool @set)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSquareViewFinder (@set);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setSquareViewFinder' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setSquareViewFinder", "(Z)V", "GetSetSquareViewFinder_ZHandler")]
		public virtual unsafe void SetSquareViewFinder (bool @set)
		{
			const string __id = "setSquareViewFinder.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			// Calls the Java method, whereas the MSquareViewFinder property writes the Java field
			// without calling any method.
			__args [0] = new JniArgumentValue (@set);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setViewFinderOffset_I;
#pragma warning disable 0169
		static Delegate GetSetViewFinderOffset_IHandler ()
		{
			if (cb_setViewFinderOffset_I == null)
				cb_setViewFinderOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetViewFinderOffset_I);
			return cb_setViewFinderOffset_I;
		}

		/// <summary>
		/// Same int-forwarding callback, ending in SetViewFinderOffset.
		/// </summary>
		static void n_SetViewFinderOffset_I (IntPtr jnienv, IntPtr native__this, int offset)
		{
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewFinderOffset (offset);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setViewFinderOffset' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setViewFinderOffset", "(I)V", "GetSetViewFinderOffset_IHandler")]
		public virtual unsafe void SetViewFinderOffset (int offset)
		{
			const string __id = "setViewFinderOffset.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			// The offset is sent unvalidated; a zero or negative value reaches Java as given.
			__args [0] = new JniArgumentValue (offset);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setupViewFinder;
#pragma warning disable 0169
		static Delegate GetSetupViewFinderHandler ()
		{
			// This delegate takes only the environment and this-reference, matching the method's
			// empty parameter list.
			if (cb_setupViewFinder == null)
				cb_setupViewFinder = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetupViewFinder);
			return cb_setupViewFinder;
		}

		static void n_SetupViewFinder (IntPtr jnienv, IntPtr native__this)
		{
			// Only the this-reference needs a wrapper lookup before the virtual call.
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetupViewFinder ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='setupViewFinder' and count(parameter)=0]"
		[Register ("setupViewFinder", "()V", "GetSetupViewFinderHandler")]
		public virtual unsafe void SetupViewFinder ()
		{
			const string __id = "setupViewFinder.()V";
			// With no parameters, null is passed as the argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_updateFramingRect;
#pragma warning disable 0169
		static Delegate GetUpdateFramingRectHandler ()
		{
			// Same no-argument delegate shape as setupViewFinder's.
			if (cb_updateFramingRect == null)
				cb_updateFramingRect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateFramingRect);
			return cb_updateFramingRect;
		}

		static void n_UpdateFramingRect (IntPtr jnienv, IntPtr native__this)
		{
			// Lets a managed override of UpdateFramingRect run when Java calls updateFramingRect.
			global::ME.Cydavia.Barcodescanner.Core.ViewFinderView __this = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.ViewFinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFramingRect ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='me.cydavia.barcodescanner.core']/class[@name='ViewFinderView']/method[@name='updateFramingRect' and count(parameter)=0]"
		[Register ("updateFramingRect", "()V", "GetUpdateFramingRectHandler")]
		public virtual unsafe void UpdateFramingRect ()
		{
			const string __id = "updateFramingRect.()V";
			// Dispatched like SetupViewFinder: virtually, unless a managed override is calling its
			// base.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// An explicit interface member, so IViewFinder callers get View's Height, read through
		/// base.
		/// </summary>
		int global::ME.Cydavia.Barcodescanner.Core.IViewFinder.Height {
			get {
				return base.Height;
			}
		}

		/// <summary>
		/// Mirrors Height: IViewFinder callers get View's Width, read through base.
		/// </summary>
		int global::ME.Cydavia.Barcodescanner.Core.IViewFinder.Width {
			get {
				return base.Width;
			}
		}
	}
}
