/*
 * Exposes the Java class com/zalderen/gestures/transition/GestureTransitions to C# by forwarding
 * each call through JNI. The static From overloads and FromNone call Java static factories and
 * wrap the returned local reference in a managed object. That object offers two Into overloads,
 * each returning a ViewsTransitionAnimator. Every call finds its Java method through the shared
 * _members table by a name-and-signature string, passes object arguments as raw handles with null
 * sent as a zero handle, and keeps the managed argument alive until the call returns. The n_
 * callbacks work in the other direction, letting Java reach a C# subclass's override of Into
 * through delegates built on first request.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Transition {
	/// <summary>
	/// DoNotGenerateAcw = true stops the build from emitting a Java wrapper class, because the Java
	/// class already exists; JavaTypeParameters records the Java generic parameter ID, which the C#
	/// type does not carry.
	/// </summary>
	[global::Android.Runtime.Register ("com/zalderen/gestures/transition/GestureTransitions", DoNotGenerateAcw = true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"ID"})]
	public class GestureTransitions : global::Java.Lang.Object {

		// Registered as the Java static from(View); the JNI signature must match the Java
		// declaration exactly, or the method lookup fails when the call is made.
		[global::Android.Runtime.Register ("from", "(Landroid/view/View;)Lcom/zalderen/gestures/transition/GestureTransitions;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"ID"})]
		public static unsafe GestureTransitions From (global::Android.Views.View view)
		{
			// __id joins the Java method name and the JNI signature with a dot; _members uses it
			// both to look up and to cache the static method ID.
			const string __id = "from.(Landroid/view/View;)Lcom/zalderen/gestures/transition/GestureTransitions;";
			try {
				// A single argument slot is allocated on the stack, so the call needs no heap
				// allocation or pinning.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null view is passed as IntPtr.Zero, which Java receives as null; otherwise the
				// view's existing handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which takes
				// ownership of it and is then responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.GestureTransitions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps view reachable until the native call has finished, so the GC cannot
				// collect it and release the handle while Java is still using it.
				GC.KeepAlive (view);
			}
		}

		// Follows the same steps as From(View). The two Java overloads differ only in the
		// parameter type written in the signature string.
		[global::Android.Runtime.Register ("from", "(Lcom/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener;)Lcom/zalderen/gestures/transition/GestureTransitions;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"ID"})]
		public static unsafe GestureTransitions From (global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator.RequestListener listener)
		{
			const string __id = "from.(Lcom/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener;)Lcom/zalderen/gestures/transition/GestureTransitions;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.GestureTransitions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		// Calls the parameterless Java factory, so null is passed in place of an argument array
		// and the empty finally block has nothing to keep alive.
		[global::Android.Runtime.Register ("fromNone", "()Lcom/zalderen/gestures/transition/GestureTransitions;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"ID"})]
		public static unsafe GestureTransitions FromNone ()
		{
			const string __id = "fromNone.()Lcom/zalderen/gestures/transition/GestureTransitions;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.GestureTransitions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for the Java-to-C# path of Into(RequestListener); it is built once and
		// then reused.
		static Delegate cb_into_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_;
#pragma warning disable 0169
		// Named in the Register attribute on Into(RequestListener), so the runtime asks for it
		// when a C# subclass that overrides Into is registered with Java; the null check creates
		// the delegate lazily.
		static Delegate GetInto_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_Handler ()
		{
			if (cb_into_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_ == null)
				cb_into_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Into_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_);
			return cb_into_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_;
		}

		// Runs when Java calls into on an object backed by a C# subclass: jnienv and native__this
		// come from JNI, and native_listener is the Java argument.
		static IntPtr n_Into_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// DoNotTransfer is used because both incoming handles belong to the JNI caller, so the
			// wrappers must not release them.
			global::Com.Zalderen.Gestures.Transition.GestureTransitions __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.GestureTransitions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator.RequestListener listener = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator.RequestListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Converts the C# result into a new local reference that Java then owns; a null result
			// becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.Into (listener));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='GestureTransitions']/method[@name='into' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.transition.ViewsTransitionAnimator.RequestListener']]"
		[global::Android.Runtime.Register ("into", "(Lcom/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener;)Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;", "GetInto_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_RequestListener_Handler")]
		public virtual unsafe global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator Into (global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator.RequestListener listener)
		{
			// Unlike the factories, this is an instance call on this. When this is a C# subclass,
			// InvokeVirtualObjectMethod calls the Java method nonvirtually, so an override that
			// calls base.Into reaches Java and does not loop back through n_Into.
			const string __id = "into.(Lcom/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener;)Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		// Cached delegate for the Java-to-C# path of Into(IAnimatorView); it works like the
		// RequestListener one above.
		static Delegate cb_into_Lcom_zalderen_gestures_views_interfaces_AnimatorView_;
#pragma warning disable 0169
		static Delegate GetInto_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Handler ()
		{
			if (cb_into_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ == null)
				cb_into_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Into_Lcom_zalderen_gestures_views_interfaces_AnimatorView_);
			return cb_into_Lcom_zalderen_gestures_views_interfaces_AnimatorView_;
		}

		// Entry point for Java calls to into(AnimatorView) on a C# subclass; its handles follow
		// the same ownership rules as the RequestListener callback.
		static IntPtr n_Into_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Zalderen.Gestures.Transition.GestureTransitions __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.GestureTransitions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject for an interface type returns a managed object for the Java instance that
			// implements AnimatorView.
			global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView view = (global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView)global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView> (native_view, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Into (view));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='GestureTransitions']/method[@name='into' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.views.interfaces.AnimatorView']]"
		[global::Android.Runtime.Register ("into", "(Lcom/zalderen/gestures/views/interfaces/AnimatorView;)Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;", "GetInto_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Handler")]
		public virtual unsafe global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator Into (global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView view)
		{
			// Matches the RequestListener overload apart from the parameter type in the signature;
			// both return a ViewsTransitionAnimator.
			const string __id = "into.(Lcom/zalderen/gestures/views/interfaces/AnimatorView;)Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsTransitionAnimator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (view);
			}
		}

		// Holds the Java class name and caches the class reference and the method IDs found
		// through the __id strings; every call in this type goes through it.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/GestureTransitions", typeof (GestureTransitions));

		// The new keyword hides the inherited class_ref. The returned handle is owned by _members,
		// so callers must not delete it.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType tell the Java.Lang.Object base class which Java class
		// and C# type this wrapper stands for.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used when the runtime wraps an existing Java instance, such as the result of From;
		// transfer says whether the wrapper takes over javaReference.
		protected GestureTransitions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
