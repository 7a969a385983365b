/*
 * Exposes a Java coordinator class, generic in a type parameter ID, to managed code by forwarding
 * every property getter and method to the Java object through JNI, and lets Java call back into
 * managed overrides. Each Java member has three parts: a managed wrapper that packs arguments into
 * a stack array and invokes the Java method by its name-and-signature key; a static n_ callback
 * that turns incoming JNI handles back into managed peers and calls that virtual wrapper; and a
 * getter that builds and caches the callback delegate on first use. The static _members table,
 * shared by all instances, resolves the Java class and method IDs for those keys. Nested invoker
 * classes wrap Java objects that implement the two listener interfaces. The implementor classes
 * let managed event handlers stand behind those interfaces, receiving the ID in an EventArgs
 * object. IDs travel as Java.Lang.Object because the Java type parameter erases to
 * java.lang.Object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Transition
{
	/// <summary>
	/// Binds this managed type to the Java class named here; DoNotGenerateAcw tells the build not
	/// to create a Java wrapper class for it, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/zalderen/gestures/transition/ViewsCoordinator", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] { "ID" })]
	public class ViewsCoordinator : global::Java.Lang.Object {
		// Cached delegates for the n_ callbacks, one per Java method. Each is built the first time
		// its Get...Handler method is asked for it and is then reused for every later
		// registration; a null entry only means that handler has not been requested yet.
		static Delegate cb_getFromPos;
		static Delegate cb_getFromView;
		static Delegate cb_isReady;
		static Delegate cb_getRequestedId;
		static Delegate cb_getToView;
		static Delegate cb_cleanupRequest;
		static Delegate cb_onFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_;
		static Delegate cb_onToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_;
		static Delegate cb_onViewsReady_Ljava_lang_Object_;
		static Delegate cb_request_Ljava_lang_Object_;
		static Delegate cb_setFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_;
		static Delegate cb_setFromNone_Ljava_lang_Object_;
		static Delegate cb_setFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_;
		static Delegate cb_setFromView_Ljava_lang_Object_Landroid_view_View_;
		static Delegate cb_setReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_;
		static Delegate cb_setToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_;
		static Delegate cb_setToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_;

		// Raw JNI handle of the Java class, read from the shared _members table; ThresholdClass
		// returns the same handle.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

#pragma warning disable 0169
		// Named in the Register attribute of FromPos, so the runtime finds it by that name when a
		// managed subclass overrides the getter; that is how Java calls to getFromPos reach
		// managed code. The delegate is created once and kept in cb_getFromPos.
		static Delegate GetGetFromPosHandler ()
		{
			if (cb_getFromPos == null)
				cb_getFromPos = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFromPos);
			return cb_getFromPos;
		}

		// Java-to-managed entry for getFromPos. It looks up the managed peer for the Java this
		// without taking ownership of the incoming reference, then reads the possibly overridden
		// FromPos. It hands Java a fresh local reference, which the Java caller then owns; a null
		// FromPos becomes a null handle.
		static IntPtr n_GetFromPos (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FromPos);
		}
#pragma warning restore 0169

		// InvokeVirtualObjectMethod makes a virtual call when this object is exactly a
		// ViewsCoordinator, and a non-virtual call on this Java class for a managed subclass, so
		// an override that calls base.FromPos does not loop back into itself. TransferLocalRef
		// makes the returned wrapper own and release the local reference Java returned; a null
		// result comes back as null.
		public virtual unsafe global::Com.Zalderen.Gestures.Animation.ViewPosition FromPos {
			[Register ("getFromPos", "()Lcom/zalderen/gestures/animation/ViewPosition;", "GetGetFromPosHandler")]
			get {
				const string __id = "getFromPos.()Lcom/zalderen/gestures/animation/ViewPosition;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPosition> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		// Supplies the cached callback delegate for getFromView, using the same create-once
		// pattern as the other handler getters.
		static Delegate GetGetFromViewHandler ()
		{
			if (cb_getFromView == null)
				cb_getFromView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFromView);
			return cb_getFromView;
		}

		// Managed side of getFromView as called from Java: the View returned by FromView becomes a
		// new local JNI reference for the caller.
		static IntPtr n_GetFromView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FromView);
		}
#pragma warning restore 0169

		// Reads the Java view through getFromView; the signature ()Landroid/view/View; means no
		// arguments and an android.view.View result. The peer lookup reuses a managed wrapper if
		// the runtime already tracks one for that Java object.
		public virtual unsafe global::Android.Views.View FromView {
			[Register ("getFromView", "()Landroid/view/View;", "GetGetFromViewHandler")]
			get {
				const string __id = "getFromView.()Landroid/view/View;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		// Handler getter for isReady; Func<IntPtr, IntPtr, bool> matches the JNI shape of a
		// no-argument method that returns a Java boolean (signature ()Z).
		static Delegate GetIsReadyHandler ()
		{
			if (cb_isReady == null)
				cb_isReady = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsReady);
			return cb_isReady;
		}

		// Returns the managed IsReady value straight to Java; a bool needs no reference
		// conversion, unlike the callbacks that return objects.
		static bool n_IsReady (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReady;
		}
#pragma warning restore 0169

		// Asks the Java object for isReady with no arguments, passing null for the argument
		// pointer; the result comes back as a plain bool with nothing to release.
		public virtual unsafe bool IsReady {
			[Register ("isReady", "()Z", "GetIsReadyHandler")]
			get {
				const string __id = "isReady.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		// Caches the callback used when Java calls getRequestedId on a managed subclass.
		static Delegate GetGetRequestedIdHandler ()
		{
			if (cb_getRequestedId == null)
				cb_getRequestedId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestedId);
			return cb_getRequestedId;
		}

		// Turns the managed RequestedId into a new local reference for Java; because the ID
		// parameter is erased, any Java object can pass through here.
		static IntPtr n_GetRequestedId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RequestedId);
		}
#pragma warning restore 0169

		// Reads the current requested ID from Java as an untyped Java.Lang.Object, since the
		// signature's return type is java.lang.Object; callers that stored a more specific peer
		// type convert the result themselves.
		public virtual unsafe global::Java.Lang.Object RequestedId {
			[Register ("getRequestedId", "()Ljava/lang/Object;", "GetGetRequestedIdHandler")]
			get {
				const string __id = "getRequestedId.()Ljava/lang/Object;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		// Handler getter for getToView, whose result type is the AnimatorView interface rather
		// than a class.
		static Delegate GetGetToViewHandler ()
		{
			if (cb_getToView == null)
				cb_getToView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToView);
			return cb_getToView;
		}

		// Converts the managed ToView back into a local reference that the Java caller owns.
		static IntPtr n_GetToView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToView);
		}
#pragma warning restore 0169

		// Returns the Java toView as IAnimatorView; because that is an interface type, GetObject
		// supplies a peer that implements it. Null from Java gives null.
		public virtual unsafe global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView ToView {
			[Register ("getToView", "()Lcom/zalderen/gestures/views/interfaces/AnimatorView;", "GetGetToViewHandler")]
			get {
				const string __id = "getToView.()Lcom/zalderen/gestures/views/interfaces/AnimatorView;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		// Handler getter for cleanupRequest; it is an Action delegate because the Java method
		// takes no arguments and returns void.
		static Delegate GetCleanupRequestHandler ()
		{
			if (cb_cleanupRequest == null)
				cb_cleanupRequest = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CleanupRequest);
			return cb_cleanupRequest;
		}

		// Lets Java reach an overriding CleanupRequest in a managed subclass; the incoming
		// reference stays owned by the Java caller.
		static void n_CleanupRequest (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CleanupRequest ();
		}
#pragma warning restore 0169

		// Protected, so only subclasses can trigger or override the Java cleanupRequest; the base
		// implementation runs the Java method with no argument array.
		[Register ("cleanupRequest", "()V", "GetCleanupRequestHandler")]
		protected virtual unsafe void CleanupRequest ()
		{
			const string __id = "cleanupRequest.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		// Builds the delegate for onFromViewChanged with four IntPtr parameters: the JNI
		// environment, the Java this, and the two object arguments.
		static Delegate GetOnFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_Handler ()
		{
			if (cb_onFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_ == null)
				cb_onFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_);
			return cb_onFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_;
		}

		// Wraps both Java arguments as managed peers without taking ownership, then calls the
		// virtual OnFromViewChanged so a subclass override receives a View and a ViewPosition;
		// either one may arrive as null.
		static void n_OnFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fromView, IntPtr native_fromPos)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_fromView, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Animation.ViewPosition p1 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPosition> (native_fromPos, JniHandleOwnership.DoNotTransfer);
			__this.OnFromViewChanged (p0, p1);
		}
#pragma warning restore 0169

		// Overridable hook that forwards to Java onFromViewChanged. The two arguments sit in a
		// stack-allocated array, so no heap allocation happens per call. They are passed by their
		// existing handles, so no references are made or released; a null argument becomes
		// IntPtr.Zero, which Java receives as null.
		[Register ("onFromViewChanged", "(Landroid/view/View;Lcom/zalderen/gestures/animation/ViewPosition;)V", "GetOnFromViewChanged_Landroid_view_View_Lcom_zalderen_gestures_animation_ViewPosition_Handler")]
		protected virtual unsafe void OnFromViewChanged (global::Android.Views.View fromView, global::Com.Zalderen.Gestures.Animation.ViewPosition fromPos)
		{
			const string __id = "onFromViewChanged.(Landroid/view/View;Lcom/zalderen/gestures/animation/ViewPosition;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (fromView == null ? IntPtr.Zero : ((global::Java.Lang.Object) fromView).Handle);
				__args [1] = new JniArgumentValue ((fromPos == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fromPos).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps both managed peers reachable until the Java call has returned, so the
				// collector cannot release their handles while Java still uses them.
				GC.KeepAlive (fromView);
				GC.KeepAlive (fromPos);
			}
		}

#pragma warning disable 0169
		// Callback delegate for onToViewChanged, created on first request and reused afterwards.
		static Delegate GetOnToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Handler ()
		{
			if (cb_onToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ == null)
				cb_onToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_);
			return cb_onToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_;
		}

		// Entry from Java carrying the previous and the new AnimatorView; both are wrapped as
		// borrowed interface peers before the managed override runs.
		static void n_OnToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_old, IntPtr native_view)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView p0 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView> (native_old, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView p1 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.OnToViewChanged (p0, p1);
		}
#pragma warning restore 0169

		// Forwards the old and new AnimatorView to Java onToViewChanged. The order in __args must
		// match the JNI signature, where old comes first: with old null and view set, Java
		// receives null and then the view's handle.
		[Register ("onToViewChanged", "(Lcom/zalderen/gestures/views/interfaces/AnimatorView;Lcom/zalderen/gestures/views/interfaces/AnimatorView;)V", "GetOnToViewChanged_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Handler")]
		protected virtual unsafe void OnToViewChanged (global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView old, global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView view)
		{
			const string __id = "onToViewChanged.(Lcom/zalderen/gestures/views/interfaces/AnimatorView;Lcom/zalderen/gestures/views/interfaces/AnimatorView;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (old == null ? IntPtr.Zero : ((global::Java.Lang.Object) old).Handle);
				__args [1] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds both arguments alive across the JNI call, the same guard OnFromViewChanged
				// uses.
				GC.KeepAlive (old);
				GC.KeepAlive (view);
			}
		}

#pragma warning disable 0169
		// Handler getter for onViewsReady on a managed subclass of the coordinator; it is separate
		// from the listener interface's handler that has the same Java name.
		static Delegate GetOnViewsReady_Ljava_lang_Object_Handler ()
		{
			if (cb_onViewsReady_Ljava_lang_Object_ == null)
				cb_onViewsReady_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnViewsReady_Ljava_lang_Object_);
			return cb_onViewsReady_Ljava_lang_Object_;
		}

		// Wraps the incoming ID as a borrowed peer and passes it to the overridable OnViewsReady.
		static void n_OnViewsReady_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_id, JniHandleOwnership.DoNotTransfer);
			__this.OnViewsReady (p0);
		}
#pragma warning restore 0169

		// Unlike the view arguments, the ID is passed as a new local reference made by
		// ToLocalJniHandle rather than by its raw Handle. That reference belongs to this method,
		// and the finally block deletes it even if the Java call throws, so repeated calls do not
		// pile up local references.
		[Register ("onViewsReady", "(Ljava/lang/Object;)V", "GetOnViewsReady_Ljava_lang_Object_Handler")]
		protected virtual unsafe void OnViewsReady (global::Java.Lang.Object id)
		{
			IntPtr native_id = JNIEnv.ToLocalJniHandle (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				// The name-and-signature key is written inline here; _members resolves it to a
				// method ID on the Java class, so it must match the Java declaration exactly.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onViewsReady.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (id);
			}
		}

#pragma warning disable 0169
		// Supplies the callback for Java request(ID) calls on a managed subclass.
		static Delegate GetRequest_Ljava_lang_Object_Handler ()
		{
			if (cb_request_Ljava_lang_Object_ == null)
				cb_request_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Request_Ljava_lang_Object_);
			return cb_request_Ljava_lang_Object_;
		}

		// Forwards a Java request call to the managed Request, with the ID borrowed from the Java
		// caller.
		static void n_Request_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_id, JniHandleOwnership.DoNotTransfer);
			__this.Request (p0);
		}
#pragma warning restore 0169

		// Public entry that sends an ID to Java request. Request(x) makes one local reference for
		// x, invokes request with it, and deletes that reference in finally. Request(null) passes
		// a zero handle, so Java sees null.
		[Register ("request", "(Ljava/lang/Object;)V", "GetRequest_Ljava_lang_Object_Handler")]
		public virtual unsafe void Request (global::Java.Lang.Object id)
		{
			IntPtr native_id = JNIEnv.ToLocalJniHandle (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("request.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (id);
			}
		}

#pragma warning disable 0169
		// Handler getter for setFromListener, used when a managed subclass overrides
		// SetFromListener.
		static Delegate GetSetFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_Handler ()
		{
			if (cb_setFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_ == null)
				cb_setFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_);
			return cb_setFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_;
		}

		// Wraps the Java listener as IOnRequestViewListener; the interface's Register attribute
		// names IOnRequestViewListenerInvoker as the wrapper for Java objects that have no managed
		// peer.
		static void n_SetFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener p0 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetFromListener (p0);
		}
#pragma warning restore 0169

		// Hands a listener to Java setFromListener by its existing handle; null sends a null
		// listener. A managed implementor is passed by the handle of its own Java peer, so Java
		// calls on it reach its Handler.
		[Register ("setFromListener", "(Lcom/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener;)V", "GetSetFromListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_Handler")]
		public virtual unsafe void SetFromListener (global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener listener)
		{
			const string __id = "setFromListener.(Lcom/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		// Handler getter for setFromNone.
		static Delegate GetSetFromNone_Ljava_lang_Object_Handler ()
		{
			if (cb_setFromNone_Ljava_lang_Object_ == null)
				cb_setFromNone_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFromNone_Ljava_lang_Object_);
			return cb_setFromNone_Ljava_lang_Object_;
		}

		// Wraps the borrowed ID from Java and passes it to the managed SetFromNone.
		static void n_SetFromNone_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_id, JniHandleOwnership.DoNotTransfer);
			__this.SetFromNone (p0);
		}
#pragma warning restore 0169

		// Sends only an ID to Java setFromNone, with no view or position, using the same
		// create-then-delete local reference pattern as Request.
		[Register ("setFromNone", "(Ljava/lang/Object;)V", "GetSetFromNone_Ljava_lang_Object_Handler")]
		public virtual unsafe void SetFromNone (global::Java.Lang.Object id)
		{
			IntPtr native_id = JNIEnv.ToLocalJniHandle (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setFromNone.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (id);
			}
		}

#pragma warning disable 0169
		// Builds the four-argument callback delegate for setFromPos on first request.
		static Delegate GetSetFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_Handler ()
		{
			if (cb_setFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_ == null)
				cb_setFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_);
			return cb_setFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_;
		}

		// Receives an ID and a ViewPosition from Java; both handles stay owned by the caller.
		static void n_SetFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_fromPos)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_id, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Animation.ViewPosition p1 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPosition> (native_fromPos, JniHandleOwnership.DoNotTransfer);
			__this.SetFromPos (p0, p1);
		}
#pragma warning restore 0169

		// Passes an ID and a ViewPosition to Java setFromPos, handling the two differently. The ID
		// gets a temporary local reference that is deleted in finally, while fromPos is passed by
		// its handle and only kept alive. For SetFromPos(id, null), __args holds the ID's
		// reference and a zero handle.
		[Register ("setFromPos", "(Ljava/lang/Object;Lcom/zalderen/gestures/animation/ViewPosition;)V", "GetSetFromPos_Ljava_lang_Object_Lcom_zalderen_gestures_animation_ViewPosition_Handler")]
		public virtual unsafe void SetFromPos (global::Java.Lang.Object id, global::Com.Zalderen.Gestures.Animation.ViewPosition fromPos)
		{
			IntPtr native_id = JNIEnv.ToLocalJniHandle (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue ((fromPos == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fromPos).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setFromPos.(Ljava/lang/Object;Lcom/zalderen/gestures/animation/ViewPosition;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (id);
				GC.KeepAlive (fromPos);
			}
		}

#pragma warning disable 0169
		// Handler getter for setFromView.
		static Delegate GetSetFromView_Ljava_lang_Object_Landroid_view_View_Handler ()
		{
			if (cb_setFromView_Ljava_lang_Object_Landroid_view_View_ == null)
				cb_setFromView_Ljava_lang_Object_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFromView_Ljava_lang_Object_Landroid_view_View_);
			return cb_setFromView_Ljava_lang_Object_Landroid_view_View_;
		}

		// Unwraps the ID and the source View from Java, borrowing both, before calling the managed
		// SetFromView.
		static void n_SetFromView_Ljava_lang_Object_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_fromView)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_id, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p1 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_fromView, JniHandleOwnership.DoNotTransfer);
			__this.SetFromView (p0, p1);
		}
#pragma warning restore 0169

		// Registers a source View for an ID through Java setFromView, following the SetFromPos
		// argument pattern with a View in the second slot.
		[Register ("setFromView", "(Ljava/lang/Object;Landroid/view/View;)V", "GetSetFromView_Ljava_lang_Object_Landroid_view_View_Handler")]
		public virtual unsafe void SetFromView (global::Java.Lang.Object id, global::Android.Views.View fromView)
		{
			IntPtr native_id = JNIEnv.ToLocalJniHandle (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (fromView == null ? IntPtr.Zero : ((global::Java.Lang.Object) fromView).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setFromView.(Ljava/lang/Object;Landroid/view/View;)V", this, __args);
			} finally {
				// Releases only the extra reference made above; the managed id object itself stays
				// usable and is still kept alive below.
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (id);
				GC.KeepAlive (fromView);
			}
		}

#pragma warning disable 0169
		// Handler getter for setReadyListener.
		static Delegate GetSetReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_Handler ()
		{
			if (cb_setReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_ == null)
				cb_setReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_);
			return cb_setReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_;
		}

		// Converts the Java ready listener into an IOnViewsReadyListener peer before calling the
		// managed SetReadyListener.
		static void n_SetReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnViewsReadyListener p0 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnViewsReadyListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetReadyListener (p0);
		}
#pragma warning restore 0169

		// Passes the ready listener to Java by its handle; the JNI signature names the nested Java
		// interface with a $ separator, ViewsCoordinator$OnViewsReadyListener.
		[Register ("setReadyListener", "(Lcom/zalderen/gestures/transition/ViewsCoordinator$OnViewsReadyListener;)V", "GetSetReadyListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnViewsReadyListener_Handler")]
		public virtual unsafe void SetReadyListener (global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnViewsReadyListener listener)
		{
			const string __id = "setReadyListener.(Lcom/zalderen/gestures/transition/ViewsCoordinator$OnViewsReadyListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		// Handler getter for setToListener, which takes the same listener type as setFromListener.
		static Delegate GetSetToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_Handler ()
		{
			if (cb_setToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_ == null)
				cb_setToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_);
			return cb_setToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_;
		}

		// Wraps the Java listener for setToListener, with the same ownership rules as the
		// setFromListener callback.
		static void n_SetToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener p0 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetToListener (p0);
		}
#pragma warning restore 0169

		// Same shape as SetFromListener, but it calls Java setToListener, so the listener is
		// stored on the Java side's other slot.
		[Register ("setToListener", "(Lcom/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener;)V", "GetSetToListener_Lcom_zalderen_gestures_transition_ViewsCoordinator_OnRequestViewListener_Handler")]
		public virtual unsafe void SetToListener (global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener listener)
		{
			const string __id = "setToListener.(Lcom/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		// Handler getter for setToView.
		static Delegate GetSetToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Handler ()
		{
			if (cb_setToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ == null)
				cb_setToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_);
			return cb_setToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_;
		}

		// Unwraps the ID and the target AnimatorView from Java, both borrowed, and calls the
		// managed SetToView.
		static void n_SetToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_toView)
		{
			global::Com.Zalderen.Gestures.Transition.ViewsCoordinator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_id, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView p1 = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView> (native_toView, JniHandleOwnership.DoNotTransfer);
			__this.SetToView (p0, p1);
		}
#pragma warning restore 0169

		// Pairs an ID with an AnimatorView in Java setToView. The view is cast to Java.Lang.Object
		// to get its handle, so an IAnimatorView implementation that does not derive from
		// Java.Lang.Object throws InvalidCastException there.
		[Register ("setToView", "(Ljava/lang/Object;Lcom/zalderen/gestures/views/interfaces/AnimatorView;)V", "GetSetToView_Ljava_lang_Object_Lcom_zalderen_gestures_views_interfaces_AnimatorView_Handler")]
		public virtual unsafe void SetToView (global::Java.Lang.Object id, global::Com.Zalderen.Gestures.Views.Interfaces.IAnimatorView toView)
		{
			IntPtr native_id = JNIEnv.ToLocalJniHandle (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (toView == null ? IntPtr.Zero : ((global::Java.Lang.Object) toView).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setToView.(Ljava/lang/Object;Lcom/zalderen/gestures/views/interfaces/AnimatorView;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (id);
				GC.KeepAlive (toView);
			}
		}

		// Shared member table for this class: it maps each name-and-signature key to a cached Java
		// method ID and holds the class reference. It is created during type initialization,
		// before any wrapper runs.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/ViewsCoordinator", typeof (ViewsCoordinator));

		// Returns the shared table, so base-class code resolves members against this Java class.
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType give the bridge the Java class and the managed type
		// this binding represents.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		// takes over the given reference.
		protected ViewsCoordinator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Creates a new Java object through its no-argument constructor.
		[Register (".ctor", "()V", "")]
		public unsafe ViewsCoordinator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Returns early when a handle is already set, which is the case when the Java side
			// created the object first and the runtime is attaching this managed peer; this avoids
			// creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Uses the runtime type rather than typeof(ViewsCoordinator), so a managed subclass
			// gets its own Java peer class. SetHandle sits between the two create calls so this
			// wrapper owns the new local reference before FinishCreateInstance uses it.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Managed view of the Java OnRequestViewListener, generic in ID like its outer class; the
		// Register attribute names IOnRequestViewListenerInvoker as the type that wraps Java
		// objects implementing it.
		[Register ("com/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener", "", "Com.Zalderen.Gestures.Transition.ViewsCoordinator/IOnRequestViewListenerInvoker")]
		[global::Java.Interop.JavaTypeParameters (new string [] { "ID" })]
		public interface IOnRequestViewListener : IJavaObject, IJavaPeerable {

			// The handler string names the invoker class and its assembly, so a managed
			// implementation called from Java is dispatched through the invoker's n_ callback.
			[Register ("onRequestView", "(Ljava/lang/Object;)V", "GetOnRequestView_Ljava_lang_Object_Handler:Com.Zalderen.Gestures.Transition.ViewsCoordinator/IOnRequestViewListenerInvoker, SybeNia")]
			void OnRequestView (global::Java.Lang.Object p0);

		}

		// Wraps a Java object that implements OnRequestViewListener so managed code can call it
		// through the interface; it calls the Java method by a method ID looked up on the object's
		// own class.
		[Register ("com/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener", DoNotGenerateAcw=true)]
		internal class IOnRequestViewListenerInvoker : global::Java.Lang.Object, IOnRequestViewListener {

			/// <summary>
			/// Separate member table for the listener interface; inside this class it shadows the
			/// outer class's table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/ViewsCoordinator$OnRequestViewListener", typeof (IOnRequestViewListenerInvoker));

			/// <summary>
			/// Class handle of the interface itself, used only by Validate for the instance check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped object, not the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete class. Inside this class it hides
			/// the outer static class_ref property; it is set in the constructor, then released and
			/// zeroed in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the peer the runtime tracks for the handle, creating a wrapper if there is
			/// none; ownership of the handle follows transfer.
			/// </summary>
			public static  IOnRequestViewListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnRequestViewListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor. A handle that does not implement the interface is
			/// rejected with InvalidCastException naming its actual Java class, before any wrapper
			/// state exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.transition.ViewsCoordinator.OnRequestViewListener"));
				return handle;
			}

			/// <summary>
			/// Zeroing class_ref after deleting it means a second Dispose call skips the delete
			/// rather than releasing the global reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference. It is promoted to a global one so it
			/// outlives the current JNI frame, and then the local one is deleted.
			/// </summary>
			public IOnRequestViewListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for the onRequestView callback, shared by all invoker instances.
			/// </summary>
			static Delegate cb_onRequestView_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetOnRequestView_Ljava_lang_Object_Handler ()
			{
				if (cb_onRequestView_Ljava_lang_Object_ == null)
					cb_onRequestView_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRequestView_Ljava_lang_Object_);
				return cb_onRequestView_Ljava_lang_Object_;
			}

			/// <summary>
			/// Reached when Java calls onRequestView on a managed implementation; the Java this is
			/// looked up as the interface, so any managed implementor receives the call.
			/// </summary>
			static void n_OnRequestView_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnRequestViewListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnRequestView (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for onRequestView, looked up on the first call and kept per instance
			/// because it comes from that instance's concrete class.
			/// </summary>
			IntPtr id_onRequestView_Ljava_lang_Object_;
			/// <summary>
			/// Calls the Java listener with a temporary local reference to the argument, deleted
			/// after the call. Unlike the outer class's wrappers, it uses JNIEnv.CallVoidMethod
			/// with a JValue array directly, not the shared member table.
			/// </summary>
			public unsafe void OnRequestView (global::Java.Lang.Object p0)
			{
				if (id_onRequestView_Ljava_lang_Object_ == IntPtr.Zero)
					id_onRequestView_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onRequestView", "(Ljava/lang/Object;)V");
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_onRequestView_Ljava_lang_Object_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		// Carries the ID from an onRequestView call to managed event handlers, exposed unchanged
		// as P0.
		public class RequestViewEventArgs : global::System.EventArgs
		{
			public RequestViewEventArgs (global::Java.Lang.Object p0)
			{
				this.p0 = p0;
			}
			global::Java.Lang.Object p0;
			public global::Java.Lang.Object P0
			{
				get { return p0; }
			}
		}
		// Java peer class that implements OnRequestViewListener and routes each call to a managed
		// EventHandler, so code can subscribe a delegate instead of writing a listener class.
		[global::Android.Runtime.Register ("mono/com/zalderen/gestures/transition/ViewsCoordinator_OnRequestViewListenerImplementor")]
		internal sealed class IOnRequestViewListenerImplementor : global::Java.Lang.Object, IOnRequestViewListener
		{

			/// <summary>
			/// Object reported as sender to every handler; it is fixed when the implementor is
			/// built.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java peer through its no-argument constructor in two steps; this wrapper
			/// owns the local reference from StartCreateInstance.
			/// </summary>
			public IOnRequestViewListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/zalderen/gestures/transition/ViewsCoordinator_OnRequestViewListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Delegate invoked for each onRequestView call; it may hold several combined handlers
			/// or none.
			/// </summary>
			public global::System.EventHandler<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.RequestViewEventArgs> Handler;
#pragma warning restore 0649

			/// <summary>
			/// Copies Handler into a local before the null check, so a handler removed between the
			/// check and the call cannot cause a null invocation. With no handlers the call does
			/// nothing and no EventArgs object is created.
			/// </summary>
			public void OnRequestView (global::Java.Lang.Object p0)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.RequestViewEventArgs (p0));
			}

			/// <summary>
			/// True when no handler remains, that is once every subscribed delegate has been
			/// removed from Handler.
			/// </summary>
			internal static bool __IsEmpty (IOnRequestViewListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Managed view of the Java OnViewsReadyListener, the listener type that SetReadyListener
		// accepts; Java objects implementing it are wrapped by IOnViewsReadyListenerInvoker.
		[Register ("com/zalderen/gestures/transition/ViewsCoordinator$OnViewsReadyListener", "", "Com.Zalderen.Gestures.Transition.ViewsCoordinator/IOnViewsReadyListenerInvoker")]
		[global::Java.Interop.JavaTypeParameters (new string [] { "ID" })]
		public interface IOnViewsReadyListener : IJavaObject, IJavaPeerable {

			// Receives the ID whose views are ready, typed as Java.Lang.Object because the ID
			// parameter is erased.
			[Register ("onViewsReady", "(Ljava/lang/Object;)V", "GetOnViewsReady_Ljava_lang_Object_Handler:Com.Zalderen.Gestures.Transition.ViewsCoordinator/IOnViewsReadyListenerInvoker, SybeNia")]
			void OnViewsReady (global::Java.Lang.Object p0);

		}

		// Invoker for OnViewsReadyListener, built like IOnRequestViewListenerInvoker but bound to
		// onViewsReady.
		[Register ("com/zalderen/gestures/transition/ViewsCoordinator$OnViewsReadyListener", DoNotGenerateAcw=true)]
		internal class IOnViewsReadyListenerInvoker : global::Java.Lang.Object, IOnViewsReadyListener {

			/// <summary>
			/// Member table for the ready-listener interface, separate from both the outer class's
			/// table and the other invoker's table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/ViewsCoordinator$OnViewsReadyListener", typeof (IOnViewsReadyListenerInvoker));

			/// <summary>
			/// Interface class handle that Validate checks instances against.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Gives the wrapped object's concrete class, held in class_ref, as the threshold
			/// class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Instance global reference to the wrapped object's class, released once in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the tracked peer for the handle, or a new wrapper when there is none.
			/// </summary>
			public static  IOnViewsReadyListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnViewsReadyListener> (handle, transfer);
			}

			/// <summary>
			/// Checks the handle against the OnViewsReadyListener interface before the base
			/// constructor takes it, so the exception names the actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.transition.ViewsCoordinator.OnViewsReadyListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference at most once, because it is zeroed right after
			/// the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Keeps a global reference to the object's class for later method-ID lookups and drops
			/// the temporary local one.
			/// </summary>
			public IOnViewsReadyListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Shared cache for the callback delegate used when Java calls onViewsReady on a
			/// managed listener.
			/// </summary>
			static Delegate cb_onViewsReady_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetOnViewsReady_Ljava_lang_Object_Handler ()
			{
				if (cb_onViewsReady_Ljava_lang_Object_ == null)
					cb_onViewsReady_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnViewsReady_Ljava_lang_Object_);
				return cb_onViewsReady_Ljava_lang_Object_;
			}

			/// <summary>
			/// Reached from Java; wraps the borrowed ID and calls OnViewsReady on whichever managed
			/// implementation backs the Java this.
			/// </summary>
			static void n_OnViewsReady_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnViewsReadyListener __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.IOnViewsReadyListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnViewsReady (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, resolved against class_ref on the first OnViewsReady call.
			/// </summary>
			IntPtr id_onViewsReady_Ljava_lang_Object_;
			/// <summary>
			/// Forwards the ID to the Java listener; the local reference made for it lives only for
			/// this call.
			/// </summary>
			public unsafe void OnViewsReady (global::Java.Lang.Object p0)
			{
				if (id_onViewsReady_Ljava_lang_Object_ == IntPtr.Zero)
					id_onViewsReady_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onViewsReady", "(Ljava/lang/Object;)V");
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_onViewsReady_Ljava_lang_Object_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		// Event data for onViewsReady, holding the ID passed by Java.
		public class ViewsReadyEventArgs : global::System.EventArgs
		{
			public ViewsReadyEventArgs (global::Java.Lang.Object p0)
			{
				this.p0 = p0;
			}
			global::Java.Lang.Object p0;
			public global::Java.Lang.Object P0
			{
				get { return p0; }
			}
		}
		// Java-visible listener that turns each onViewsReady call into a call of the managed
		// Handler.
		[global::Android.Runtime.Register ("mono/com/zalderen/gestures/transition/ViewsCoordinator_OnViewsReadyListenerImplementor")]
		internal sealed class IOnViewsReadyListenerImplementor : global::Java.Lang.Object, IOnViewsReadyListener
		{

			/// <summary>
			/// Sender passed to every ViewsReady handler, set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// Builds the Java peer with its no-argument constructor and records the sender.
			/// </summary>
			public IOnViewsReadyListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/zalderen/gestures/transition/ViewsCoordinator_OnViewsReadyListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Handler delegate for ready notifications; null means nobody is subscribed.
			/// </summary>
			public global::System.EventHandler<global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.ViewsReadyEventArgs> Handler;
#pragma warning restore 0649

			/// <summary>
			/// Reads Handler once into a local so the null check and the call see the same
			/// delegate; with no handlers nothing is invoked.
			/// </summary>
			public void OnViewsReady (global::Java.Lang.Object p0)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Zalderen.Gestures.Transition.ViewsCoordinator.ViewsReadyEventArgs (p0));
			}

			/// <summary>
			/// Reports true once Handler is null, meaning no subscriber is left.
			/// </summary>
			internal static bool __IsEmpty (IOnViewsReadyListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

	}
}
