/*
 * Exposes a Java gesture-helper object to managed code as a peer. Each public member forwards over
 * JNI to the Java method of the same name. Each virtual member is also registered with a static
 * handler, so a managed subclass that overrides it receives the calls Java makes. The public
 * constructor creates the Java instance from a View and a GestureController. Callers then pass it
 * callbacks named after scroll, fling, scale, rotation and up-or-cancel, and read IsExitDetected.
 * Every lookup goes through the single static _members table, which is keyed by the Java class
 * name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Internal {
	/// <summary>
	/// <para>Helps to detect when user tries to exit current <see cref="!:android.view.View" />. If exit is detected, <see cref="P:Com.Zalderen.Gestures.Internal.ExitController.IsExitDetected" /> will be true.</para>
	/// </summary>
	/// <java-name>com/zalderen/gestures/internal/ExitController</java-name>
	[global::Android.Runtime.Register ("com/zalderen/gestures/internal/ExitController", DoNotGenerateAcw=true)]
	public class ExitController : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class reference already held by _members instead of looking the class up
		/// again on each access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives Java.Interop the member table that resolves every method id in this class. Because
		/// it is one static instance, all ExitController objects share a single lookup cache.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Android runtime which Java class and managed
		/// type mark this binding's level in the hierarchy. This lets calls from a managed subclass
		/// be told apart from calls on this exact type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. transfer
		/// says whether this peer takes over the given reference or leaves it with the caller.
		/// </summary>
		protected ExitController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/constructor[@name='ExitController' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='com.zalderen.gestures.GestureController']]"
		[Register (".ctor", "(Landroid/view/View;Lcom/zalderen/gestures/GestureController;)V", "")]
		public unsafe ExitController (global::Android.Views.View view, global::Com.Zalderen.Gestures.GestureController gestureController) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object was already created and attached, for
			// example when Java constructed a managed subclass. In that case no second Java
			// instance may be created.
			if (Handle != IntPtr.Zero)
				return;

			// JNI constructor descriptor: two object parameters, a View and a GestureController,
			// with a void result.
			const string __id = "(Landroid/view/View;Lcom/zalderen/gestures/GestureController;)V";
			try {
				// The argument array lives on the stack only for this call; stackalloc needs the
				// unsafe context declared on the constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null view or controller is passed as a zero handle, which Java receives as
				// null; this wrapper does not reject nulls itself.
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new JniArgumentValue ((gestureController == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gestureController).Handle);
				// Passing the runtime type rather than typeof(ExitController) lets Java.Interop
				// create the Java class that matches a managed subclass when this constructor runs
				// for one.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef makes this peer take ownership of the reference returned by the
				// allocation. SetHandle must run before FinishCreateInstance, because that call
				// works on this object's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// KeepAlive keeps both arguments reachable until the Java call has returned, so
				// the raw handles read from them cannot be released by a collection partway
				// through.
				global::System.GC.KeepAlive (view);
				global::System.GC.KeepAlive (gestureController);
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of isExitDetected. It is built on first
		/// request and then reused.
		/// </summary>
		static Delegate cb_isExitDetected;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on IsExitDetected names this method. The runtime looks it up by
		/// that name when a managed subclass overrides the member.
		/// </summary>
		static Delegate GetIsExitDetectedHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_IsExitDetected so that a managed exception
			// thrown inside it is handled at the JNI boundary instead of unwinding into Java.
			if (cb_isExitDetected == null)
				cb_isExitDetected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExitDetected);
			return cb_isExitDetected;
		}

		/// <summary>
		/// Entry point that Java calls with its JNI environment and its this reference.
		/// </summary>
		static bool n_IsExitDetected (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference owned by the JNI frame. GetObject finds or
			// creates the managed peer, so the virtual call that follows reaches any managed
			// override.
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsExitDetected;
		}
#pragma warning restore 0169

		static Delegate cb_applyZoomPatch;
#pragma warning disable 0169
		static Delegate GetApplyZoomPatchHandler ()
		{
			if (cb_applyZoomPatch == null)
				cb_applyZoomPatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ApplyZoomPatch);
			return cb_applyZoomPatch;
		}

		static void n_ApplyZoomPatch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ApplyZoomPatch ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='applyZoomPatch' and count(parameter)=0]"
		[Register ("applyZoomPatch", "()V", "GetApplyZoomPatchHandler")]
		public virtual unsafe void ApplyZoomPatch ()
		{
			// A member id joins the Java method name and its JNI descriptor; ()V means no
			// parameters and no return value.
			const string __id = "applyZoomPatch.()V";
			// Java.Interop makes a virtual JNI call when this object's type is exactly
			// ExitController, and otherwise a non-virtual call to the Java method. As a result, a
			// managed override that calls base does not loop back into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onFling;
#pragma warning disable 0169
		static Delegate GetOnFlingHandler ()
		{
			if (cb_onFling == null)
				cb_onFling = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnFling);
			return cb_onFling;
		}

		/// <summary>
		/// The boolean from the managed OnFling, overridden or not, goes back to Java as a JNI
		/// boolean.
		/// </summary>
		static bool n_OnFling (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnFling ();
		}
#pragma warning restore 0169

		static Delegate cb_onRotate;
#pragma warning disable 0169
		static Delegate GetOnRotateHandler ()
		{
			if (cb_onRotate == null)
				cb_onRotate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnRotate);
			return cb_onRotate;
		}

		static bool n_OnRotate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnRotate ();
		}
#pragma warning restore 0169

		static Delegate cb_onRotationBegin;
#pragma warning disable 0169
		static Delegate GetOnRotationBeginHandler ()
		{
			if (cb_onRotationBegin == null)
				cb_onRotationBegin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRotationBegin);
			return cb_onRotationBegin;
		}

		static void n_OnRotationBegin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRotationBegin ();
		}
#pragma warning restore 0169

		static Delegate cb_onRotationEnd;
#pragma warning disable 0169
		static Delegate GetOnRotationEndHandler ()
		{
			if (cb_onRotationEnd == null)
				cb_onRotationEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRotationEnd);
			return cb_onRotationEnd;
		}

		static void n_OnRotationEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRotationEnd ();
		}
#pragma warning restore 0169

		/// <summary>
		/// OnScale is the only callback here with a parameter, so its delegate type adds a float to
		/// the environment and this pointers.
		/// </summary>
		static Delegate cb_onScale_F;
#pragma warning disable 0169
		static Delegate GetOnScale_FHandler ()
		{
			if (cb_onScale_F == null)
				cb_onScale_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, bool>) n_OnScale_F);
			return cb_onScale_F;
		}

		/// <summary>
		/// scaleFactor arrives from Java as a primitive float and is passed through unchanged.
		/// </summary>
		static bool n_OnScale_F (IntPtr jnienv, IntPtr native__this, float scaleFactor)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnScale (scaleFactor);
		}
#pragma warning restore 0169

		static Delegate cb_onScaleBegin;
#pragma warning disable 0169
		static Delegate GetOnScaleBeginHandler ()
		{
			if (cb_onScaleBegin == null)
				cb_onScaleBegin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnScaleBegin);
			return cb_onScaleBegin;
		}

		static void n_OnScaleBegin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnScaleBegin ();
		}
#pragma warning restore 0169

		static Delegate cb_onScaleEnd;
#pragma warning disable 0169
		static Delegate GetOnScaleEndHandler ()
		{
			if (cb_onScaleEnd == null)
				cb_onScaleEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnScaleEnd);
			return cb_onScaleEnd;
		}

		static void n_OnScaleEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnScaleEnd ();
		}
#pragma warning restore 0169

		static Delegate cb_onScroll_FF;
#pragma warning disable 0169
		static Delegate GetOnScroll_FFHandler ()
		{
			if (cb_onScroll_FF == null)
				cb_onScroll_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, bool>) n_OnScroll_FF);
			return cb_onScroll_FF;
		}

		/// <summary>
		/// dx and dy are forwarded in the same order Java supplied them.
		/// </summary>
		static bool n_OnScroll_FF (IntPtr jnienv, IntPtr native__this, float dx, float dy)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnScroll (dx, dy);
		}
#pragma warning restore 0169

		static Delegate cb_onUpOrCancel;
#pragma warning disable 0169
		static Delegate GetOnUpOrCancelHandler ()
		{
			if (cb_onUpOrCancel == null)
				cb_onUpOrCancel = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnUpOrCancel);
			return cb_onUpOrCancel;
		}

		static void n_OnUpOrCancel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnUpOrCancel ();
		}
#pragma warning restore 0169

		/// <summary>
		/// StopDetection follows the same void pattern as the other begin, end and cancel handlers;
		/// Java reaches a managed override through this cached delegate.
		/// </summary>
		static Delegate cb_stopDetection;
#pragma warning disable 0169
		static Delegate GetStopDetectionHandler ()
		{
			if (cb_stopDetection == null)
				cb_stopDetection = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopDetection);
			return cb_stopDetection;
		}

		static void n_StopDetection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Internal.ExitController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Internal.ExitController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopDetection ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only property bound to the Java method isExitDetected. The getter carries the
		/// Register attribute because Java sees it as a method, not a field.
		/// </summary>
		public virtual unsafe bool IsExitDetected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='isExitDetected' and count(parameter)=0]"
			[Register ("isExitDetected", "()Z", "GetIsExitDetectedHandler")]
			get {
				const string __id = "isExitDetected.()Z";
				// ()Z takes no arguments and returns a boolean, so null is passed for the empty
				// argument list.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onFling' and count(parameter)=0]"
		[Register ("onFling", "()Z", "GetOnFlingHandler")]
		public virtual unsafe bool OnFling ()
		{
			const string __id = "onFling.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onRotate' and count(parameter)=0]"
		[Register ("onRotate", "()Z", "GetOnRotateHandler")]
		public virtual unsafe bool OnRotate ()
		{
			const string __id = "onRotate.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onRotationBegin' and count(parameter)=0]"
		[Register ("onRotationBegin", "()V", "GetOnRotationBeginHandler")]
		public virtual unsafe void OnRotationBegin ()
		{
			const string __id = "onRotationBegin.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onRotationEnd' and count(parameter)=0]"
		[Register ("onRotationEnd", "()V", "GetOnRotationEndHandler")]
		public virtual unsafe void OnRotationEnd ()
		{
			const string __id = "onRotationEnd.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onScale' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onScale", "(F)Z", "GetOnScale_FHandler")]
		public virtual unsafe bool OnScale (float scaleFactor)
		{
			// (F)Z takes one float and returns a boolean.
			const string __id = "onScale.(F)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The float is stored by value in the argument slot, so no KeepAlive is needed,
				// unlike the object-typed constructor arguments.
				__args [0] = new JniArgumentValue (scaleFactor);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onScaleBegin' and count(parameter)=0]"
		[Register ("onScaleBegin", "()V", "GetOnScaleBeginHandler")]
		public virtual unsafe void OnScaleBegin ()
		{
			const string __id = "onScaleBegin.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onScaleEnd' and count(parameter)=0]"
		[Register ("onScaleEnd", "()V", "GetOnScaleEndHandler")]
		public virtual unsafe void OnScaleEnd ()
		{
			const string __id = "onScaleEnd.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onScroll' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("onScroll", "(FF)Z", "GetOnScroll_FFHandler")]
		public virtual unsafe bool OnScroll (float dx, float dy)
		{
			// (FF)Z takes two floats, dx then dy, and returns a boolean.
			const string __id = "onScroll.(FF)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (dx);
				__args [1] = new JniArgumentValue (dy);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='onUpOrCancel' and count(parameter)=0]"
		[Register ("onUpOrCancel", "()V", "GetOnUpOrCancelHandler")]
		public virtual unsafe void OnUpOrCancel ()
		{
			// The id must match the Java name onUpOrCancel and the descriptor exactly, or the
			// method lookup fails.
			const string __id = "onUpOrCancel.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='ExitController']/method[@name='stopDetection' and count(parameter)=0]"
		[Register ("stopDetection", "()V", "GetStopDetectionHandler")]
		public virtual unsafe void StopDetection ()
		{
			const string __id = "stopDetection.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// The string is the Java class name in JNI slash form, and the Type ties it to this
		/// managed binding. class_ref, both thresholds and every method call above depend on this
		/// table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/internal/ExitController", typeof (ExitController));
	}
}
