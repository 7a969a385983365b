/*
 * Lets C# code drive a Java animator object. Each property and method of the outer class, apart
 * from the PositionUpdate event, packs its arguments into JNI values and invokes the Java method
 * of the same name on the peer object. The static n_ callbacks go the other way: Java calls them
 * through delegates that the Get...Handler methods named in each Register attribute build lazily,
 * and they forward to the virtual C# members so C# overrides run. The shared _members table
 * resolves and caches the Java class and method ids for all outgoing calls. Listeners cross the
 * boundary as Java handles. The PositionUpdate event hides this by registering one Java-side
 * implementor through AddPositionUpdateListener and relaying its callbacks to C# handlers as
 * PositionUpdateEventArgs.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Animation {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']"
	[global::Android.Runtime.Register ("com/zalderen/gestures/animation/ViewPositionAnimator", DoNotGenerateAcw=true)]
	public class ViewPositionAnimator : global::Java.Lang.Object {
		/// <summary>
		/// Member table keyed by the Java class name. Every instance call below looks up its method
		/// id through it, so the name must match the Java class exactly or each lookup fails at
		/// runtime.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/animation/ViewPositionAnimator", typeof (ViewPositionAnimator));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the member table. The nested invoker
		/// declares its own instance field with this name, which hides this one inside that class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's table makes base-class dispatch resolve methods against this Java
		/// class rather than a parent's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and managed type this
		/// wrapper stands for. The InvokeVirtual calls compare them with the runtime object to
		/// choose between a direct and a virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. The transfer flag says
		/// whether this wrapper takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected ViewPositionAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/constructor[@name='ViewPositionAnimator' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.views.interfaces.GestureView']]"
		[Register (".ctor", "(Lcom/zalderen/gestures/views/interfaces/GestureView;)V", "")]
		public unsafe ViewPositionAnimator (global::Com.Zalderen.Gestures.Views.Interfaces.IGestureView to) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when the Java side created the object first and this C#
			// instance is being attached to it. Building another Java instance here would leave
			// two Java objects for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// The JNI signature picks the single-argument constructor that takes a GestureView and
			// returns void (V).
			const string __id = "(Lcom/zalderen/gestures/views/interfaces/GestureView;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null view is passed as a null Java reference. Otherwise the interface is cast to
			// Java.Lang.Object to reach its handle, and that cast throws InvalidCastException for
			// an implementation that is not a Java.Lang.Object.
			__args [0] = new JniArgumentValue (to == null ? IntPtr.Zero : ((global::Java.Lang.Object) to).Handle);
			// Passing GetType() rather than this fixed type lets a derived C# class be built
			// through its own Java counterpart.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			// TransferLocalRef hands the fresh local reference to this wrapper, which replaces it
			// with its own reference and frees the local one.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Must follow SetHandle: finishing the construction needs this wrapper already bound
			// to the new Java object.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the argument reachable until the Java constructor has returned, so the handle
			// placed in the argument array stays valid for the whole call.
			GC.KeepAlive (to);
		}

		/// <summary>
		/// Cached callback delegate for getDuration. It stays null until the runtime first asks for
		/// it through the handler method below.
		/// </summary>
		static Delegate cb_getDuration;
#pragma warning disable 0169, 0618
		/// <summary>
		/// Marked obsolete to match the deprecated Duration property it serves.
		/// </summary>
		[Obsolete]
		static Delegate GetGetDurationHandler ()
		{
			// Builds the delegate on first use only. Later requests get the same instance, which
			// also keeps it from being garbage-collected while Java holds a pointer to it.
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Entry point Java calls for getDuration on an object that has a C# peer.
		/// </summary>
		[Obsolete]
		static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer looks up or wraps the peer without taking ownership of the caller's
			// reference, which stays valid only for this call.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property means a C# subclass override supplies the value
			// returned to Java.
			return __this.Duration;
		}
#pragma warning restore 0169, 0618
		
		/// <summary>
		/// Cached callback delegate for setDuration, built on first request.
		/// </summary>
		static Delegate cb_setDuration_J;
#pragma warning disable 0169, 0618
		[Obsolete]
		static Delegate GetSetDuration_JHandler ()
		{
			// Lazily wraps the setter callback. The Action signature (env, this, long) must match
			// the Java parameter list "(J)V".
			if (cb_setDuration_J == null)
				cb_setDuration_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetDuration_J);
			return cb_setDuration_J;
		}

		[Obsolete]
		static void n_SetDuration_J (IntPtr jnienv, IntPtr native__this, long duration)
		{
			// Finds the C# wrapper for the Java receiver without taking ownership of its
			// reference.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigning through the virtual property lets a C# override of the setter handle the
			// Java call.
			__this.Duration = duration;
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath property reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/property[@name='duration']"
		[Obsolete ("deprecated")]
		public virtual unsafe long Duration {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='getDuration' and count(parameter)=0]"
			[Register ("getDuration", "()J", "GetGetDurationHandler")]
			get {
				// Method key is the Java name plus its JNI signature. J marks a 64-bit long
				// return, which matches the C# long.
				const string __id = "getDuration.()J";
				
				// No arguments, so null is passed. The call is virtual, so a Java subclass
				// override answers.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='setDuration' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setDuration", "(J)V", "GetSetDuration_JHandler")]
			set {
				// Signature "(J)V" takes one long and returns nothing.
				const string __id = "setDuration.(J)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The value is passed as a 64-bit JNI argument. A C# long maps one-to-one onto a
				// Java long, so nothing is truncated.
				__args [0] = new JniArgumentValue (value);
				// Forwards the assignment to the Java setter. The property itself keeps no C#
				// state.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback delegate for isAnimating, built on first request.
		/// </summary>
		static Delegate cb_isAnimating;
#pragma warning disable 0169, 0618
		static Delegate GetIsAnimatingHandler ()
		{
			// Builds the delegate once. Its return type is bool because the Java method returns a
			// boolean (Z).
			if (cb_isAnimating == null)
				cb_isAnimating = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAnimating);
			return cb_isAnimating;
		}

		static bool n_IsAnimating (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the C# wrapper for the Java object whose isAnimating was called.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Answers from the virtual property, so a C# override decides the value Java sees.
			return __this.IsAnimating;
		}
#pragma warning restore 0169, 0618

		/// <summary>
		/// Read-only: only isAnimating is bound, and no setter exists.
		/// </summary>
		public virtual unsafe bool IsAnimating {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='isAnimating' and count(parameter)=0]"
			[Register ("isAnimating", "()Z", "GetIsAnimatingHandler")]
			get {
				// Z in the signature is the JNI code for boolean.
				const string __id = "isAnimating.()Z";
				
				// Reads the current flag from the Java object on every access. Nothing is cached
				// on the C# side.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback delegate for isLeaving, built on first request.
		/// </summary>
		static Delegate cb_isLeaving;
#pragma warning disable 0169, 0618
		static Delegate GetIsLeavingHandler ()
		{
			if (cb_isLeaving == null)
				cb_isLeaving = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLeaving);
			return cb_isLeaving;
		}

		static bool n_IsLeaving (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the Java receiver without taking ownership of its reference.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Delegates to the virtual property so a C# override answers Java.
			return __this.IsLeaving;
		}
#pragma warning restore 0169, 0618

		/// <summary>
		/// Read-only flag forwarded to Java isLeaving on each read.
		/// </summary>
		public virtual unsafe bool IsLeaving {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='isLeaving' and count(parameter)=0]"
			[Register ("isLeaving", "()Z", "GetIsLeavingHandler")]
			get {
				const string __id = "isLeaving.()Z";
				
				// Boolean result read fresh from the Java object at every call.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback delegate for getPosition, built on first request.
		/// </summary>
		static Delegate cb_getPosition;
#pragma warning disable 0169, 0618
		static Delegate GetGetPositionHandler ()
		{
			// The delegate returns float because the Java signature ends in F (32-bit float).
			if (cb_getPosition == null)
				cb_getPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPosition);
			return cb_getPosition;
		}

		static float n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the C# peer for the Java object that received the call.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the virtual Position so a derived class can supply it.
			return __this.Position;
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath property reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/property[@name='position']"
		public virtual unsafe float Position {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='getPosition' and count(parameter)=0]"
			[Register ("getPosition", "()F", "GetGetPositionHandler")]
			get {
				// F marks a 32-bit float result, which matches the C# float.
				const string __id = "getPosition.()F";
				
				// Single is the JNI-level name for a 32-bit float. The value is fetched anew on
				// each read.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback delegate for getPositionState, built on first request.
		/// </summary>
		static Delegate cb_getPositionState;
#pragma warning disable 0169, 0618
		[Obsolete]
		static Delegate GetGetPositionStateHandler ()
		{
			// Builds the delegate once and reuses it afterwards.
			if (cb_getPositionState == null)
				cb_getPositionState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPositionState);
			return cb_getPositionState;
		}

		[Obsolete]
		static float n_GetPositionState (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the C# peer for the Java receiver.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the obsolete virtual property on purpose, so an override of PositionState
			// still answers Java.
			return __this.PositionState;
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath property reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/property[@name='positionState']"
		[Obsolete ("deprecated")]
		public virtual unsafe float PositionState {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='getPositionState' and count(parameter)=0]"
			[Register ("getPositionState", "()F", "GetGetPositionStateHandler")]
			get {
				// Float-returning accessor with no parameters.
				const string __id = "getPositionState.()F";
				
				// Forwards each read to the deprecated Java getter.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback delegate for getToPosition, built on first request.
		/// </summary>
		static Delegate cb_getToPosition;
#pragma warning disable 0169, 0618
		static Delegate GetGetToPositionHandler ()
		{
			if (cb_getToPosition == null)
				cb_getToPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetToPosition);
			return cb_getToPosition;
		}

		static float n_GetToPosition (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the Java receiver without owning its reference.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the virtual ToPosition so a C# override is used.
			return __this.ToPosition;
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath property reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/property[@name='toPosition']"
		public virtual unsafe float ToPosition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='getToPosition' and count(parameter)=0]"
			[Register ("getToPosition", "()F", "GetGetToPositionHandler")]
			get {
				// No-argument getter returning a float (F).
				const string __id = "getToPosition.()F";
				
				// Value read live from the Java object on every access.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback delegate for the Java addPositionUpdateListener entry point.
		/// </summary>
		static Delegate cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
#pragma warning disable 0169, 0618
		static Delegate GetAddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler ()
		{
			// Builds the delegate once. It takes three IntPtr values: the environment, the
			// receiver and the listener handle.
			if (cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ == null)
				cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_);
			return cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
		}

		static void n_AddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// Resolves the animator peer that Java called into.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener arrives as a raw handle. If it has no C# peer, the runtime wraps it in
			// the invoker class named on the interface's Register attribute.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener listener = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a C# override runs. The base version passes the
			// listener straight back to Java.
			__this.AddPositionUpdateListener (listener);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='addPositionUpdateListener' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.animation.ViewPositionAnimator.PositionUpdateListener']]"
		[Register ("addPositionUpdateListener", "(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V", "GetAddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler")]
		public virtual unsafe void AddPositionUpdateListener (global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener listener)
		{
			// The $ in the signature marks PositionUpdateListener as a nested Java type.
			const string __id = "addPositionUpdateListener.(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null listener becomes a null Java reference. A listener that is not a
			// Java.Lang.Object fails the cast with InvalidCastException before Java is reached.
			__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// Registration itself happens only in Java. This wrapper keeps no list of listeners.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the listener alive until Java has received its handle.
			GC.KeepAlive (listener);
		}

		/// <summary>
		/// Cached callback delegate for enter(View, boolean).
		/// </summary>
		static Delegate cb_enter_Landroid_view_View_Z;
#pragma warning disable 0169, 0618
		static Delegate GetEnter_Landroid_view_View_ZHandler ()
		{
			// Builds the delegate once. Its parameters mirror "(Landroid/view/View;Z)V": a view
			// handle and a flag.
			if (cb_enter_Landroid_view_View_Z == null)
				cb_enter_Landroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Enter_Landroid_view_View_Z);
			return cb_enter_Landroid_view_View_Z;
		}

		static void n_Enter_Landroid_view_View_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_from, bool withAnimation)
		{
			// Finds the C# peer for the Java animator.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming view handle without taking ownership of it.
			global::Android.Views.View from = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_from, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual overload so a C# override handles Java's call.
			__this.Enter (from, withAnimation);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='enter' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='boolean']]"
		[Register ("enter", "(Landroid/view/View;Z)V", "GetEnter_Landroid_view_View_ZHandler")]
		public virtual unsafe void Enter (global::Android.Views.View from, bool withAnimation)
		{
			// This signature separates the View overload from the boolean-only and ViewPosition
			// overloads of enter.
			const string __id = "enter.(Landroid/view/View;Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null view is sent as a null Java reference. Otherwise the view's JNI handle is
			// sent.
			__args [0] = new JniArgumentValue (from == null ? IntPtr.Zero : ((global::Java.Lang.Object) from).Handle);
			// The boolean is passed as a JNI boolean in the second slot, matching the order in the
			// signature.
			__args [1] = new JniArgumentValue (withAnimation);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the view reachable until the Java call returns.
			GC.KeepAlive (from);
		}

		/// <summary>
		/// Cached callback delegate for enter(boolean).
		/// </summary>
		static Delegate cb_enter_Z;
#pragma warning disable 0169, 0618
		static Delegate GetEnter_ZHandler ()
		{
			// Builds the delegate once. It carries only the flag besides the environment and
			// receiver.
			if (cb_enter_Z == null)
				cb_enter_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Enter_Z);
			return cb_enter_Z;
		}

		static void n_Enter_Z (IntPtr jnienv, IntPtr native__this, bool withAnimation)
		{
			// Finds the C# peer of the Java receiver.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual one-argument overload.
			__this.Enter (withAnimation);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='enter' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enter", "(Z)V", "GetEnter_ZHandler")]
		public virtual unsafe void Enter (bool withAnimation)
		{
			// The overload with no source, taking a single boolean (Z).
			const string __id = "enter.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only argument slot: the flag.
			__args [0] = new JniArgumentValue (withAnimation);
			// Forwards to Java. With no object arguments, nothing needs GC.KeepAlive.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached callback delegate for enter(ViewPosition, boolean).
		/// </summary>
		static Delegate cb_enter_Lcom_zalderen_gestures_animation_ViewPosition_Z;
#pragma warning disable 0169, 0618
		static Delegate GetEnter_Lcom_zalderen_gestures_animation_ViewPosition_ZHandler ()
		{
			if (cb_enter_Lcom_zalderen_gestures_animation_ViewPosition_Z == null)
				cb_enter_Lcom_zalderen_gestures_animation_ViewPosition_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Enter_Lcom_zalderen_gestures_animation_ViewPosition_Z);
			return cb_enter_Lcom_zalderen_gestures_animation_ViewPosition_Z;
		}

		static void n_Enter_Lcom_zalderen_gestures_animation_ViewPosition_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_fromPos, bool withAnimation)
		{
			// Resolves the animator peer.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the ViewPosition handle without taking ownership.
			global::Com.Zalderen.Gestures.Animation.ViewPosition fromPos = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPosition> (native_fromPos, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual overload, so the C# override for this signature runs.
			__this.Enter (fromPos, withAnimation);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='enter' and count(parameter)=2 and parameter[1][@type='com.zalderen.gestures.animation.ViewPosition'] and parameter[2][@type='boolean']]"
		[Register ("enter", "(Lcom/zalderen/gestures/animation/ViewPosition;Z)V", "GetEnter_Lcom_zalderen_gestures_animation_ViewPosition_ZHandler")]
		public virtual unsafe void Enter (global::Com.Zalderen.Gestures.Animation.ViewPosition fromPos, bool withAnimation)
		{
			// Source given as a ViewPosition object rather than a View.
			const string __id = "enter.(Lcom/zalderen/gestures/animation/ViewPosition;Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null fromPos is sent as a null Java reference.
			__args [0] = new JniArgumentValue (fromPos == null ? IntPtr.Zero : ((global::Java.Lang.Object) fromPos).Handle);
			__args [1] = new JniArgumentValue (withAnimation);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps fromPos alive until the Java call has finished with its handle.
			GC.KeepAlive (fromPos);
		}

		/// <summary>
		/// Cached callback delegate for exit(boolean).
		/// </summary>
		static Delegate cb_exit_Z;
#pragma warning disable 0169, 0618
		static Delegate GetExit_ZHandler ()
		{
			// Builds the delegate once for the (boolean) signature.
			if (cb_exit_Z == null)
				cb_exit_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Exit_Z);
			return cb_exit_Z;
		}

		static void n_Exit_Z (IntPtr jnienv, IntPtr native__this, bool withAnimation)
		{
			// Finds the C# peer for the Java receiver.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual Exit so an override runs.
			__this.Exit (withAnimation);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='exit' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("exit", "(Z)V", "GetExit_ZHandler")]
		public virtual unsafe void Exit (bool withAnimation)
		{
			// Signature "(Z)V": one boolean, no return value.
			const string __id = "exit.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (withAnimation);
			// Passes the flag to the Java exit method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached callback delegate for removePositionUpdateListener.
		/// </summary>
		static Delegate cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
#pragma warning disable 0169, 0618
		static Delegate GetRemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler ()
		{
			// Builds the delegate once. It shares the shape of the add callback: environment,
			// receiver and listener handle.
			if (cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ == null)
				cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_);
			return cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
		}

		static void n_RemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// Resolves the animator peer.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the listener handle, using the invoker when the listener has no C# peer.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener listener = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method so a C# override sees the removal.
			__this.RemovePositionUpdateListener (listener);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='removePositionUpdateListener' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.animation.ViewPositionAnimator.PositionUpdateListener']]"
		[Register ("removePositionUpdateListener", "(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V", "GetRemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler")]
		public virtual unsafe void RemovePositionUpdateListener (global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener listener)
		{
			// Matches the add method's signature, so the same listener type is accepted.
			const string __id = "removePositionUpdateListener.(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The same handle conversion as in adding, so Java can match the listener by identity.
			__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the listener reachable for the duration of the Java call.
			GC.KeepAlive (listener);
		}

		/// <summary>
		/// Cached callback delegate for setState(float, boolean, boolean).
		/// </summary>
		static Delegate cb_setState_FZZ;
#pragma warning disable 0169, 0618
		static Delegate GetSetState_FZZHandler ()
		{
			// The delegate's parameters must follow "(FZZ)V": one float, then two booleans.
			if (cb_setState_FZZ == null)
				cb_setState_FZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool, bool>) n_SetState_FZZ);
			return cb_setState_FZZ;
		}

		static void n_SetState_FZZ (IntPtr jnienv, IntPtr native__this, float pos, bool leaving, bool animate)
		{
			// Finds the C# peer for the Java receiver.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the three values in the same order to the virtual method.
			__this.SetState (pos, leaving, animate);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='setState' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("setState", "(FZZ)V", "GetSetState_FZZHandler")]
		public virtual unsafe void SetState (float pos, bool leaving, bool animate)
		{
			// F, Z, Z: position, then the two flags.
			const string __id = "setState.(FZZ)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Slot order must match the signature. Swapping the boolean slots would silently
			// exchange leaving and animate on the Java side.
			__args [0] = new JniArgumentValue (pos);
			__args [1] = new JniArgumentValue (leaving);
			__args [2] = new JniArgumentValue (animate);
			// Forwards all three values to the Java method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached callback delegate for setToState(State, float).
		/// </summary>
		static Delegate cb_setToState_Lcom_zalderen_gestures_State_F;
#pragma warning disable 0169, 0618
		static Delegate GetSetToState_Lcom_zalderen_gestures_State_FHandler ()
		{
			// Builds the delegate once. The IntPtr parameter carries the State handle and the
			// float carries the position.
			if (cb_setToState_Lcom_zalderen_gestures_State_F == null)
				cb_setToState_Lcom_zalderen_gestures_State_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_SetToState_Lcom_zalderen_gestures_State_F);
			return cb_setToState_Lcom_zalderen_gestures_State_F;
		}

		static void n_SetToState_Lcom_zalderen_gestures_State_F (IntPtr jnienv, IntPtr native__this, IntPtr native_state, float position)
		{
			// Resolves the animator peer.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the State handle without taking ownership.
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method so a C# override runs.
			__this.SetToState (state, position);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='setToState' and count(parameter)=2 and parameter[1][@type='com.zalderen.gestures.State'] and parameter[2][@type='float']]"
		[Register ("setToState", "(Lcom/zalderen/gestures/State;F)V", "GetSetToState_Lcom_zalderen_gestures_State_FHandler")]
		public virtual unsafe void SetToState (global::Com.Zalderen.Gestures.State state, float position)
		{
			// State is an object argument, so it appears as an L...; reference type in the
			// signature.
			const string __id = "setToState.(Lcom/zalderen/gestures/State;F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null state is sent as a null Java reference.
			__args [0] = new JniArgumentValue (state == null ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			// The position goes in the second slot as a 32-bit float.
			__args [1] = new JniArgumentValue (position);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps state alive until Java has used its handle.
			GC.KeepAlive (state);
		}

		/// <summary>
		/// Cached callback delegate for stopAnimation.
		/// </summary>
		static Delegate cb_stopAnimation;
#pragma warning disable 0169, 0618
		static Delegate GetStopAnimationHandler ()
		{
			// Builds the no-argument delegate once.
			if (cb_stopAnimation == null)
				cb_stopAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopAnimation);
			return cb_stopAnimation;
		}

		static void n_StopAnimation (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the C# peer for the Java receiver.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method so an override runs.
			__this.StopAnimation ();
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='stopAnimation' and count(parameter)=0]"
		[Register ("stopAnimation", "()V", "GetStopAnimationHandler")]
		public virtual unsafe void StopAnimation ()
		{
			// No parameters and no return value.
			const string __id = "stopAnimation.()V";
			
			// Forwards to Java with no argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached callback delegate for update(View).
		/// </summary>
		static Delegate cb_update_Landroid_view_View_;
#pragma warning disable 0169, 0618
		static Delegate GetUpdate_Landroid_view_View_Handler ()
		{
			// Builds the delegate once for the View overload.
			if (cb_update_Landroid_view_View_ == null)
				cb_update_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Update_Landroid_view_View_);
			return cb_update_Landroid_view_View_;
		}

		static void n_Update_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_from)
		{
			// Resolves the animator peer.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the view handle without taking ownership.
			global::Android.Views.View from = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_from, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual View overload, chosen at C# compile time by the argument type.
			__this.Update (from);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='update' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("update", "(Landroid/view/View;)V", "GetUpdate_Landroid_view_View_Handler")]
		public virtual unsafe void Update (global::Android.Views.View from)
		{
			// This signature separates the View overload of update from the ViewPosition one.
			const string __id = "update.(Landroid/view/View;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null view is sent as a null Java reference.
			__args [0] = new JniArgumentValue (from == null ? IntPtr.Zero : ((global::Java.Lang.Object) from).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the view alive through the Java call.
			GC.KeepAlive (from);
		}

		/// <summary>
		/// Cached callback delegate for update(ViewPosition).
		/// </summary>
		static Delegate cb_update_Lcom_zalderen_gestures_animation_ViewPosition_;
#pragma warning disable 0169, 0618
		static Delegate GetUpdate_Lcom_zalderen_gestures_animation_ViewPosition_Handler ()
		{
			// Builds the delegate once for the ViewPosition overload.
			if (cb_update_Lcom_zalderen_gestures_animation_ViewPosition_ == null)
				cb_update_Lcom_zalderen_gestures_animation_ViewPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Update_Lcom_zalderen_gestures_animation_ViewPosition_);
			return cb_update_Lcom_zalderen_gestures_animation_ViewPosition_;
		}

		static void n_Update_Lcom_zalderen_gestures_animation_ViewPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_from)
		{
			// Finds the C# peer for the Java receiver.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the ViewPosition handle without taking ownership.
			global::Com.Zalderen.Gestures.Animation.ViewPosition from = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPosition> (native_from, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the ViewPosition overload, because the local variable's static type
			// picks it.
			__this.Update (from);
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='update' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.animation.ViewPosition']]"
		[Register ("update", "(Lcom/zalderen/gestures/animation/ViewPosition;)V", "GetUpdate_Lcom_zalderen_gestures_animation_ViewPosition_Handler")]
		public virtual unsafe void Update (global::Com.Zalderen.Gestures.Animation.ViewPosition from)
		{
			// Same Java method name as the View overload. Only the signature tells them apart.
			const string __id = "update.(Lcom/zalderen/gestures/animation/ViewPosition;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null position object is sent as a null Java reference.
			__args [0] = new JniArgumentValue (from == null ? IntPtr.Zero : ((global::Java.Lang.Object) from).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the argument reachable until Java returns.
			GC.KeepAlive (from);
		}

		/// <summary>
		/// Cached callback delegate for updateToNone.
		/// </summary>
		static Delegate cb_updateToNone;
#pragma warning disable 0169, 0618
		static Delegate GetUpdateToNoneHandler ()
		{
			// Builds the no-argument delegate once.
			if (cb_updateToNone == null)
				cb_updateToNone = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateToNone);
			return cb_updateToNone;
		}

		static void n_UpdateToNone (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the C# peer.
			global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method so an override runs.
			__this.UpdateToNone ();
		}
#pragma warning restore 0169, 0618

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/class[@name='ViewPositionAnimator']/method[@name='updateToNone' and count(parameter)=0]"
		[Register ("updateToNone", "()V", "GetUpdateToNoneHandler")]
		public virtual unsafe void UpdateToNone ()
		{
			// No parameters and no return value.
			const string __id = "updateToNone.()V";
			
			// Forwards to Java with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// Weak reference to the single implementor shared by all PositionUpdate handlers. Being
		/// weak, it does not by itself keep the implementor alive from this wrapper.
		/// </summary>
		WeakReference weak_implementor_AddPositionUpdateListener;

		/// <summary>
		/// Exposes the Java listener as a C# event. Handlers are combined on one implementor
		/// instead of registering one Java listener per handler.
		/// </summary>
		public event EventHandler<PositionUpdateEventArgs> PositionUpdate {
			add {
				// Reuses the implementor held by the weak reference when it is still alive.
				// Otherwise it creates one, registers it through AddPositionUpdateListener and
				// stores it. Either way, it then adds the handler to the implementor's Handler
				// delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener, global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListenerImplementor>(
						ref weak_implementor_AddPositionUpdateListener,
						__CreateIPositionUpdateListenerImplementor,
						AddPositionUpdateListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler from the implementor. Once __IsEmpty reports no handlers
				// left, it unregisters the implementor from Java and clears the weak reference, so
				// a later add registers a fresh one.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener, global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListenerImplementor>(
						ref weak_implementor_AddPositionUpdateListener,
						global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListenerImplementor.__IsEmpty,
						__v => RemovePositionUpdateListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this animator as the sender that every relayed event reports.
		/// </summary>
		global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListenerImplementor __CreateIPositionUpdateListenerImplementor ()
		{
			return new global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListenerImplementor (this);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.zalderen.gestures.animation']/interface[@name='ViewPositionAnimator.PositionUpdateListener']"
		[Register ("com/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener", "", "Com.Zalderen.Gestures.Animation.ViewPositionAnimator/IPositionUpdateListenerInvoker")]
		public interface IPositionUpdateListener : IJavaObject, IDisposable, IJavaPeerable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.animation']/interface[@name='ViewPositionAnimator.PositionUpdateListener']/method[@name='onPositionUpdate' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
			[Register ("onPositionUpdate", "(FZ)V", "GetOnPositionUpdate_FZHandler:Com.Zalderen.Gestures.Animation.ViewPositionAnimator/IPositionUpdateListenerInvoker, SybeNia")]
			void OnPositionUpdate (float p0, bool p1);
		}

		/// <summary>
		/// Wraps a Java listener object that has no C# implementation, so C# code can call its
		/// onPositionUpdate. The interface's Register attribute names this class for that purpose.
		/// </summary>
		[global::Android.Runtime.Register ("com/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener", DoNotGenerateAcw=true)]
		internal class IPositionUpdateListenerInvoker : global::Java.Lang.Object, IPositionUpdateListener {
			/// <summary>
			/// Separate member table for the Java listener interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener", typeof (IPositionUpdateListenerInvoker));

			/// <summary>
			/// Handle of the interface class itself. Validate checks incoming objects against it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Returns the instance field below, which holds the wrapped object's concrete Java
				// class rather than the interface.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object. It is set in the
			/// constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Lets callers get an IPositionUpdateListener for a raw handle. It returns the
			/// existing peer if there is one and otherwise wraps the handle.
			/// </summary>
			public static IPositionUpdateListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base-constructor argument, so a handle whose object does not
				// implement the listener interface throws before any wrapper state exists.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.animation.ViewPositionAnimator.PositionUpdateListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference once. Zeroing it afterwards keeps a second
				// Dispose from deleting it again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// The base class then releases the object's own handle.
				base.Dispose (disposing);
			}

			public IPositionUpdateListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference, valid only in the current JNI frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// Promoted to a global reference so it stays usable in later calls on other
				// frames.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is freed at once so it does not occupy a local-reference
				// slot.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached callback delegate for Java calls of onPositionUpdate on a C# listener.
			/// </summary>
			static Delegate cb_onPositionUpdate_FZ;
#pragma warning disable 0169, 0618
			static Delegate GetOnPositionUpdate_FZHandler ()
			{
				// Builds the delegate once. Its float and bool parameters follow "(FZ)V".
				if (cb_onPositionUpdate_FZ == null)
					cb_onPositionUpdate_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_OnPositionUpdate_FZ);
				return cb_onPositionUpdate_FZ;
			}

			static void n_OnPositionUpdate_FZ (IntPtr jnienv, IntPtr native__this, float p0, bool p1)
			{
				// Resolves the C# listener object for the Java receiver without taking ownership.
				global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Animation.ViewPositionAnimator.IPositionUpdateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands both values unchanged to the C# implementation.
				__this.OnPositionUpdate (p0, p1);
			}
#pragma warning restore 0169, 0618

			/// <summary>
			/// Method id cached per invoker instance after the first call. It is looked up on the
			/// concrete class in class_ref.
			/// </summary>
			IntPtr id_onPositionUpdate_FZ;
			public unsafe void OnPositionUpdate (float p0, bool p1)
			{
				// Only the first call pays for the lookup. Later calls reuse the stored id.
				if (id_onPositionUpdate_FZ == IntPtr.Zero)
					id_onPositionUpdate_FZ = JNIEnv.GetMethodID (class_ref, "onPositionUpdate", "(FZ)V");
				JValue* __args = stackalloc JValue [2];
				// Argument order must match "(FZ)V": the float first, then the boolean.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Invokes the Java listener directly through the raw JNI call with the cached id.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPositionUpdate_FZ, __args);
			}

		}
		
		/// <summary>
		/// Carries the two callback values to event handlers exactly as onPositionUpdate delivered
		/// them.
		/// </summary>
		public class PositionUpdateEventArgs : EventArgs {
			

			/// <summary>
			/// Stores both values. They are exposed read-only afterwards.
			/// </summary>
			public PositionUpdateEventArgs (float p0, bool p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
					/// <summary>
					/// Float value from the callback, readable through P0.
					/// </summary>
					float p0;
			public float P0 {
				get { return p0; }
			}
			
			/// <summary>
			/// Boolean value from the callback, readable through P1.
			/// </summary>
			bool p1;
			public bool P1 {
				get { return p1; }
			}
		}
		
		/// <summary>
		/// The Java class registered for this type is a listener whose onPositionUpdate calls reach
		/// the C# method below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/zalderen/gestures/animation/ViewPositionAnimator_PositionUpdateListenerImplementor")]
		internal sealed class IPositionUpdateListenerImplementor : global::Java.Lang.Object, IPositionUpdateListener {

			/// <summary>
			/// Object reported as sender to every handler. The animator's factory method passes
			/// itself here.
			/// </summary>
			object sender;
			
			/// <summary>
			/// Creates the Java counterpart through its no-argument constructor and takes over the
			/// returned local reference.
			/// </summary>
			public IPositionUpdateListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/zalderen/gestures/animation/ViewPositionAnimator_PositionUpdateListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Completes construction once the base class has bound the handle, which is why it
				// comes after the base call.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,  "()V");
				// Assigned last. Until this line runs, sender is null.
				this.sender = sender;
			}
			

			/// <summary>
			/// Multicast delegate the event's add and remove accessors combine into. It is null
			/// when no handlers remain.
			/// </summary>
			public EventHandler<PositionUpdateEventArgs> Handler;

			public void OnPositionUpdate (float p0, bool p1)
			{
				// Copies the delegate first so a handler removed between the null check and the
				// call cannot cause a NullReferenceException.
				EventHandler<PositionUpdateEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new PositionUpdateEventArgs (p0, p1));
			}
			
			/// <summary>
			/// Used by the event's remove path to decide when the Java listener can be
			/// unregistered.
			/// </summary>
			internal static bool __IsEmpty (ViewPositionAnimator.IPositionUpdateListenerImplementor value)
			{
				// True once every handler has been removed, for example after a single add
				// followed by its matching remove.
				return value.Handler == null;
			}
		}

	}
}
