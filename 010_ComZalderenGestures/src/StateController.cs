/*
 * Lets managed code call the Java class com/zalderen/gestures/StateController through JNI, and
 * lets Java calls reach managed overrides. Each wrapper packs its arguments into a stack-allocated
 * JniArgumentValue block and invokes the Java method through the shared _members table, which
 * finds it by the "name.signature" id. A float result comes back directly; void methods return
 * nothing. Each overridable member pairs with a cached delegate field, a handler getter named in
 * its Register attribute and an n_ callback, so Java can call into a managed subclass. The static
 * methods have an empty connector and no callback. The wrapper keeps no state of its own beyond
 * the member table and the cached delegates.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']"
	[global::Android.Runtime.Register ("com/zalderen/gestures/StateController", DoNotGenerateAcw=true)]
	public class StateController : global::Java.Lang.Object {
		/// <summary>
		/// One shared table for every instance, keyed by the JNI class name; it resolves and caches
		/// the method and constructor ids that the __id strings below name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/StateController", typeof (StateController));

		/// <summary>
		/// Raw handle of the Java class, taken from the same peer type as _members so both always
		/// refer to one class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's own member table rather than the base class's, so lookups
		/// by __id search com/zalderen/gestures/StateController.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, lets the Invoke helpers tell an instance of exactly this
		/// type from a managed subclass. A subclass gets a non-virtual call to the Java
		/// implementation, so an override that calls base does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; transfer says whether
		/// this wrapper takes over the given JNI reference. No public constructor is declared, so
		/// managed code gets instances only from the Java side.
		/// </summary>
		protected StateController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built on first request by the getter below and reused after that; it stays null until
		/// Java needs to route getEffectiveMaxZoom into a managed override.
		/// </summary>
		static Delegate cb_getEffectiveMaxZoom;
		#pragma warning disable 0169
		[Obsolete]
		static Delegate GetGetEffectiveMaxZoomHandler ()
		{
			// The cast fixes the native shape as (JNIEnv*, this handle) returning float, which
			// must match the "()F" signature in the Register attribute.
			if (cb_getEffectiveMaxZoom == null)
				cb_getEffectiveMaxZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetEffectiveMaxZoom);
			return cb_getEffectiveMaxZoom;
		}

		[Obsolete]
		static float n_GetEffectiveMaxZoom (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming reference with the JNI caller,
			// because that reference is valid only for this callback.
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a managed subclass's override supplies the
			// value Java receives.
			return __this.EffectiveMaxZoom;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Marked obsolete, so callers get a warning; the getter still reaches the Java method.
		/// </summary>
		[Obsolete ("deprecated")]
		public virtual unsafe float EffectiveMaxZoom {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getEffectiveMaxZoom' and count(parameter)=0]"
			[Register ("getEffectiveMaxZoom", "()F", "GetGetEffectiveMaxZoomHandler")]
			get {
				const string __id = "getEffectiveMaxZoom.()F";
				// Passes null as the argument block because the Java method takes no parameters.
				// The result is read as a JNI float, matching the F return type in the id.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}

		static Delegate cb_getEffectiveMinZoom;
		#pragma warning disable 0169
		[Obsolete]
		static Delegate GetGetEffectiveMinZoomHandler ()
		{
			if (cb_getEffectiveMinZoom == null)
				cb_getEffectiveMinZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetEffectiveMinZoom);
			return cb_getEffectiveMinZoom;
		}

		[Obsolete]
		static float n_GetEffectiveMinZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EffectiveMinZoom;
		}
		#pragma warning restore 0169

		[Obsolete ("deprecated")]
		public virtual unsafe float EffectiveMinZoom {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getEffectiveMinZoom' and count(parameter)=0]"
			[Register ("getEffectiveMinZoom", "()F", "GetGetEffectiveMinZoomHandler")]
			get {
				const string __id = "getEffectiveMinZoom.()F";
				// Java returns the float unchanged; this wrapper applies no limits or defaults of
				// its own.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Delegate for the State-taking applyZoomPatch overload; the
		/// _Lcom_zalderen_gestures_State_ suffix keeps it apart from the float overload's
		/// cb_applyZoomPatch_F.
		/// </summary>
		static Delegate cb_applyZoomPatch_Lcom_zalderen_gestures_State_;
#pragma warning disable 0169
		static Delegate GetApplyZoomPatch_Lcom_zalderen_gestures_State_Handler ()
		{
			if (cb_applyZoomPatch_Lcom_zalderen_gestures_State_ == null)
				cb_applyZoomPatch_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ApplyZoomPatch_Lcom_zalderen_gestures_State_);
			return cb_applyZoomPatch_Lcom_zalderen_gestures_State_;
		}

		static void n_ApplyZoomPatch_Lcom_zalderen_gestures_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null native_state handle becomes a null managed State, so an override must accept
			// null.
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			// Resolves to the State overload by the argument's static type; the float overload is
			// a separate Java method.
			__this.ApplyZoomPatch (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='applyZoomPatch' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.State']]"
		[Register ("applyZoomPatch", "(Lcom/zalderen/gestures/State;)V", "GetApplyZoomPatch_Lcom_zalderen_gestures_State_Handler")]
		public virtual unsafe void ApplyZoomPatch (global::Com.Zalderen.Gestures.State state)
		{
			const string __id = "applyZoomPatch.(Lcom/zalderen/gestures/State;)V";
			// The block lives only on this stack frame; it needs one slot per parameter, in
			// signature order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null State is sent as the zero handle, which Java sees as null; the wrapper does
			// not reject it.
			__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			// The call is virtual in Java, so a Java subclass's applyZoomPatch runs when this peer
			// wraps one.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the managed State reachable until the JNI call returns, so its handle is not
			// freed while Java is still using it.
			GC.KeepAlive (state);
		}

		/// <summary>
		/// Callback delegate for the float overload, whose signature "(F)F" takes and returns a
		/// float.
		/// </summary>
		static Delegate cb_applyZoomPatch_F;
#pragma warning disable 0169
		static Delegate GetApplyZoomPatch_FHandler ()
		{
			if (cb_applyZoomPatch_F == null)
				cb_applyZoomPatch_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float>) n_ApplyZoomPatch_F);
			return cb_applyZoomPatch_F;
		}

		/// <summary>
		/// The zoom value arrives by value, so no handle conversion is needed for it.
		/// </summary>
		static float n_ApplyZoomPatch_F (IntPtr jnienv, IntPtr native__this, float zoom)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ApplyZoomPatch (zoom);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='applyZoomPatch' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("applyZoomPatch", "(F)F", "GetApplyZoomPatch_FHandler")]
		public virtual unsafe float ApplyZoomPatch (float zoom)
		{
			const string __id = "applyZoomPatch.(F)F";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A primitive argument, so there is nothing to keep alive afterwards, unlike the
			// reference-taking wrappers.
			__args [0] = new JniArgumentValue (zoom);
			// Returns whatever float the Java method produces. Passing 2.5 hands Java 2.5 and
			// returns its result directly.
			return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback delegate for getEffectiveMovementArea, which takes the output rectangle first
		/// and the State second.
		/// </summary>
		static Delegate cb_getEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_;
		#pragma warning disable 0169
		[Obsolete]
		static Delegate GetGetEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_Handler ()
		{
			if (cb_getEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_ == null)
				cb_getEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_);
			return cb_getEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_;
		}

		[Obsolete]
		static void n_GetEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native__out, IntPtr native_state)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The RectF handle is wrapped without taking ownership, so the caller's rectangle
			// object is the one passed to the override.
			global::Android.Graphics.RectF __out = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native__out, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			// Returns nothing, so any result an override produces must be written into __out.
			__this.GetEffectiveMovementArea (__out, state);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getEffectiveMovementArea' and count(parameter)=2 and parameter[1][@type='android.graphics.RectF'] and parameter[2][@type='com.zalderen.gestures.State']]"
		[Register ("getEffectiveMovementArea", "(Landroid/graphics/RectF;Lcom/zalderen/gestures/State;)V", "GetGetEffectiveMovementArea_Landroid_graphics_RectF_Lcom_zalderen_gestures_State_Handler")]
		[Obsolete ("deprecated")]
		public virtual unsafe void GetEffectiveMovementArea (global::Android.Graphics.RectF @out, global::Com.Zalderen.Gestures.State state)
		{
			const string __id = "getEffectiveMovementArea.(Landroid/graphics/RectF;Lcom/zalderen/gestures/State;)V";
			// Two slots, filled as (@out, state); swapping them would send a State where Java
			// expects a RectF.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null output rectangle is forwarded as a null handle; the wrapper does not check
			// it.
			__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
			__args [1] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Both references are held until the call has finished, since Java may write into @out
			// during it.
			GC.KeepAlive (@out);
			GC.KeepAlive (state);
		}

		/// <summary>
		/// Callback delegate for getFitZoom, which turns one State into a float.
		/// </summary>
		static Delegate cb_getFitZoom_Lcom_zalderen_gestures_State_;
#pragma warning disable 0169
		static Delegate GetGetFitZoom_Lcom_zalderen_gestures_State_Handler ()
		{
			if (cb_getFitZoom_Lcom_zalderen_gestures_State_ == null)
				cb_getFitZoom_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float>) n_GetFitZoom_Lcom_zalderen_gestures_State_);
			return cb_getFitZoom_Lcom_zalderen_gestures_State_;
		}

		/// <summary>
		/// Bridges Java's getFitZoom to the managed virtual method, so a subclass's override sees
		/// the State that Java passed in.
		/// </summary>
		static float n_GetFitZoom_Lcom_zalderen_gestures_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			return __this.GetFitZoom (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getFitZoom' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.State']]"
		[Register ("getFitZoom", "(Lcom/zalderen/gestures/State;)F", "GetGetFitZoom_Lcom_zalderen_gestures_State_Handler")]
		public virtual unsafe float GetFitZoom (global::Com.Zalderen.Gestures.State state)
		{
			const string __id = "getFitZoom.(Lcom/zalderen/gestures/State;)F";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			// The result is stored in __rm first so that the KeepAlive below runs after the Java
			// call and before the method returns.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
			// Keeps state reachable through the call; without it the collector could free the peer
			// while Java still holds its handle.
			GC.KeepAlive (state);
			return __rm;
		}

		/// <summary>
		/// Callback delegate for getMaxZoom(State); it is separate from the parameterless
		/// EffectiveMaxZoom property, which calls a different Java method.
		/// </summary>
		static Delegate cb_getMaxZoom_Lcom_zalderen_gestures_State_;
#pragma warning disable 0169
		static Delegate GetGetMaxZoom_Lcom_zalderen_gestures_State_Handler ()
		{
			if (cb_getMaxZoom_Lcom_zalderen_gestures_State_ == null)
				cb_getMaxZoom_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float>) n_GetMaxZoom_Lcom_zalderen_gestures_State_);
			return cb_getMaxZoom_Lcom_zalderen_gestures_State_;
		}

		static float n_GetMaxZoom_Lcom_zalderen_gestures_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			// A subclass's override answers Java's getMaxZoom calls for this peer.
			return __this.GetMaxZoom (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getMaxZoom' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.State']]"
		[Register ("getMaxZoom", "(Lcom/zalderen/gestures/State;)F", "GetGetMaxZoom_Lcom_zalderen_gestures_State_Handler")]
		public virtual unsafe float GetMaxZoom (global::Com.Zalderen.Gestures.State state)
		{
			const string __id = "getMaxZoom.(Lcom/zalderen/gestures/State;)F";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			// Same pattern as GetFitZoom: a null state is sent as a null handle and the float
			// comes straight back from Java.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
			GC.KeepAlive (state);
			return __rm;
		}

		/// <summary>
		/// Callback delegate for getMinZoom(State), the counterpart of getMaxZoom.
		/// </summary>
		static Delegate cb_getMinZoom_Lcom_zalderen_gestures_State_;
#pragma warning disable 0169
		static Delegate GetGetMinZoom_Lcom_zalderen_gestures_State_Handler ()
		{
			if (cb_getMinZoom_Lcom_zalderen_gestures_State_ == null)
				cb_getMinZoom_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float>) n_GetMinZoom_Lcom_zalderen_gestures_State_);
			return cb_getMinZoom_Lcom_zalderen_gestures_State_;
		}

		static float n_GetMinZoom_Lcom_zalderen_gestures_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			return __this.GetMinZoom (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getMinZoom' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.State']]"
		[Register ("getMinZoom", "(Lcom/zalderen/gestures/State;)F", "GetGetMinZoom_Lcom_zalderen_gestures_State_Handler")]
		public virtual unsafe float GetMinZoom (global::Com.Zalderen.Gestures.State state)
		{
			const string __id = "getMinZoom.(Lcom/zalderen/gestures/State;)F";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			// The value comes back unchanged; this wrapper does not compare it with GetMaxZoom.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
			GC.KeepAlive (state);
			return __rm;
		}

		/// <summary>
		/// Callback delegate for getMovementArea, whose parameter order (State, RectF) is the
		/// reverse of getEffectiveMovementArea.
		/// </summary>
		static Delegate cb_getMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_;
#pragma warning disable 0169
		static Delegate GetGetMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_Handler ()
		{
			if (cb_getMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_ == null)
				cb_getMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_);
			return cb_getMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// native_state comes before native__out here, unlike n_GetEffectiveMovementArea; the two
		/// callbacks must not be swapped.
		/// </summary>
		static void n_GetMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state, IntPtr native__out)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zalderen.Gestures.State state = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.State> (native_state, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.RectF __out = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native__out, JniHandleOwnership.DoNotTransfer);
			// The override writes its result into __out; nothing is returned to Java.
			__this.GetMovementArea (state, __out);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='getMovementArea' and count(parameter)=2 and parameter[1][@type='com.zalderen.gestures.State'] and parameter[2][@type='android.graphics.RectF']]"
		[Register ("getMovementArea", "(Lcom/zalderen/gestures/State;Landroid/graphics/RectF;)V", "GetGetMovementArea_Lcom_zalderen_gestures_State_Landroid_graphics_RectF_Handler")]
		public virtual unsafe void GetMovementArea (global::Com.Zalderen.Gestures.State state, global::Android.Graphics.RectF @out)
		{
			const string __id = "getMovementArea.(Lcom/zalderen/gestures/State;Landroid/graphics/RectF;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The State goes in slot 0 and the rectangle in slot 1, matching
			// "(Lcom/zalderen/gestures/State;Landroid/graphics/RectF;)V".
			__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			__args [1] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Both the input State and the output rectangle stay alive until Java returns.
			GC.KeepAlive (state);
			GC.KeepAlive (@out);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='interpolate' and count(parameter)=4 and parameter[1][@type='android.graphics.RectF'] and parameter[2][@type='android.graphics.RectF'] and parameter[3][@type='android.graphics.RectF'] and parameter[4][@type='float']]"
		[Register ("interpolate", "(Landroid/graphics/RectF;Landroid/graphics/RectF;Landroid/graphics/RectF;F)V", "")]
		[Obsolete ("deprecated")]
		public static unsafe void Interpolate (global::Android.Graphics.RectF @out, global::Android.Graphics.RectF start, global::Android.Graphics.RectF end, float factor)
		{
			// Static method with an empty connector in its Register attribute, so it has no
			// callback and cannot be overridden from managed code.
			const string __id = "interpolate.(Landroid/graphics/RectF;Landroid/graphics/RectF;Landroid/graphics/RectF;F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
			__args [1] = new JniArgumentValue ((start == null) ? IntPtr.Zero : ((global::Java.Lang.Object) start).Handle);
			__args [2] = new JniArgumentValue ((end == null) ? IntPtr.Zero : ((global::Java.Lang.Object) end).Handle);
			__args [3] = new JniArgumentValue (factor);
			// Calls through StaticMethods with no instance, so the call goes straight to the Java
			// static method.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
			// All three rectangles are kept alive; Java reads start and end and writes into @out.
			GC.KeepAlive (@out);
			GC.KeepAlive (start);
			GC.KeepAlive (end);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='interpolate' and count(parameter)=4 and parameter[1][@type='com.zalderen.gestures.State'] and parameter[2][@type='com.zalderen.gestures.State'] and parameter[3][@type='com.zalderen.gestures.State'] and parameter[4][@type='float']]"
		[Register ("interpolate", "(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;F)V", "")]
		[Obsolete ("deprecated")]
		public static unsafe void Interpolate (global::Com.Zalderen.Gestures.State @out, global::Com.Zalderen.Gestures.State start, global::Com.Zalderen.Gestures.State end, float factor)
		{
			// The State overload of interpolate; the JNI signature alone tells it apart from the
			// RectF overload of the same name.
			const string __id = "interpolate.(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
			__args [1] = new JniArgumentValue ((start == null) ? IntPtr.Zero : ((global::Java.Lang.Object) start).Handle);
			__args [2] = new JniArgumentValue ((end == null) ? IntPtr.Zero : ((global::Java.Lang.Object) end).Handle);
			__args [3] = new JniArgumentValue (factor);
			// Same static dispatch as the RectF version; a null for any State is passed through as
			// a null handle.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
			GC.KeepAlive (@out);
			GC.KeepAlive (start);
			GC.KeepAlive (end);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='interpolate' and count(parameter)=8 and parameter[1][@type='com.zalderen.gestures.State'] and parameter[2][@type='com.zalderen.gestures.State'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='com.zalderen.gestures.State'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float']]"
		[Register ("interpolate", "(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;FFLcom/zalderen/gestures/State;FFF)V", "")]
		[Obsolete ("deprecated")]
		public static unsafe void Interpolate (global::Com.Zalderen.Gestures.State @out, global::Com.Zalderen.Gestures.State start, float startPivotX, float startPivotY, global::Com.Zalderen.Gestures.State end, float endPivotX, float endPivotY, float factor)
		{
			// Eight-argument form that adds a pivot point for each State.
			const string __id = "interpolate.(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;FFLcom/zalderen/gestures/State;FFF)V";
			// Eight slots: out, start, startPivotX, startPivotY, end, endPivotX, endPivotY,
			// factor, in exactly the order of the signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
			__args [1] = new JniArgumentValue ((start == null) ? IntPtr.Zero : ((global::Java.Lang.Object) start).Handle);
			// Pivot coordinates are packed by value between the State handles; moving them would
			// misalign the argument block.
			__args [2] = new JniArgumentValue (startPivotX);
			__args [3] = new JniArgumentValue (startPivotY);
			__args [4] = new JniArgumentValue ((end == null) ? IntPtr.Zero : ((global::Java.Lang.Object) end).Handle);
			__args [5] = new JniArgumentValue (endPivotX);
			__args [6] = new JniArgumentValue (endPivotY);
			__args [7] = new JniArgumentValue (factor);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
			// Only the three State references need keeping alive; the five floats were copied into
			// the block.
			GC.KeepAlive (@out);
			GC.KeepAlive (start);
			GC.KeepAlive (end);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='interpolate' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("interpolate", "(FFF)F", "")]
		[Obsolete ("deprecated")]
		public static unsafe float Interpolate (float start, float end, float factor)
		{
			// The all-float overload takes no references, so the wrapper needs no KeepAlive.
			const string __id = "interpolate.(FFF)F";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (start);
			__args [1] = new JniArgumentValue (end);
			__args [2] = new JniArgumentValue (factor);
			// InvokeSingleMethod is used because the Java method returns a float.
			var __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='restrict' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("restrict", "(FFF)F", "")]
		[Obsolete ("deprecated")]
		public static unsafe float Restrict (float value, float minValue, float maxValue)
		{
			// Arguments go in the order value, minValue, maxValue; the wrapper does not check that
			// minValue is at most maxValue.
			const string __id = "restrict.(FFF)F";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (value);
			__args [1] = new JniArgumentValue (minValue);
			__args [2] = new JniArgumentValue (maxValue);
			// Whatever limiting is done happens in Java; this wrapper only forwards the float it
			// gets back.
			var __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
			return __rm;
		}

		/// <summary>
		/// Callback delegate for setTempZoomPatch, a void method that takes one float.
		/// </summary>
		static Delegate cb_setTempZoomPatch_F;
#pragma warning disable 0169
		static Delegate GetSetTempZoomPatch_FHandler ()
		{
			if (cb_setTempZoomPatch_F == null)
				cb_setTempZoomPatch_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetTempZoomPatch_F);
			return cb_setTempZoomPatch_F;
		}

		static void n_SetTempZoomPatch_F (IntPtr jnienv, IntPtr native__this, float factor)
		{
			global::Com.Zalderen.Gestures.StateController __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.StateController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Sends Java's setTempZoomPatch calls to the managed virtual method, so an override
			// takes effect.
			__this.SetTempZoomPatch (factor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='StateController']/method[@name='setTempZoomPatch' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setTempZoomPatch", "(F)V", "GetSetTempZoomPatch_FHandler")]
		public virtual unsafe void SetTempZoomPatch (float factor)
		{
			const string __id = "setTempZoomPatch.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (factor);
			// Void and purely primitive, so the wrapper only invokes Java, with nothing to return
			// and nothing to keep alive.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
