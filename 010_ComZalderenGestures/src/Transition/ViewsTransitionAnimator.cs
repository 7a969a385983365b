/*
 * Exposes a Java animator class and its nested abstract request listener to managed code through
 * JNI. Each public member forwards to the Java method with the same JNI signature, looked up
 * through the shared _members table. Each static n_ method, with the Get...Handler that builds its
 * delegate, is the path Java uses to reach a managed override when a managed subclass exists. The
 * PositionUpdate event turns Add/RemovePositionUpdateListener into a C# event by keeping one
 * implementor object behind a weak reference. The Java type parameter ID is erased, so ids cross
 * the boundary as plain Java.Lang.Object.
 */
using System;

using Android.Runtime;

using Com.Zalderen.Gestures.Animation;

using Java.Interop;
using Java.Lang;


namespace Com.Zalderen.Gestures.Transition
{
    /// <summary>
    /// DoNotGenerateAcw = true means no Android callable wrapper is produced for this type, so the
    /// Java class named here must already exist in the app; JavaTypeParameters records the erased
    /// ID parameter.
    /// </summary>
    [Register("com/zalderen/gestures/transition/ViewsTransitionAnimator", DoNotGenerateAcw = true)]
    [JavaTypeParameters(new string[] { "ID" })]
    public class ViewsTransitionAnimator : ViewsCoordinator
    {
        // Peer member table keyed by the Java class name; every Invoke... call below resolves its
        // method ID through it, and class_ref, ThresholdClass and ThresholdType all read from it,
        // so they always refer to the same Java class.
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/transition/ViewsTransitionAnimator", typeof(ViewsTransitionAnimator));

        // Delegate caches, one per overridable Java method; each is filled the first time its
        // Get...Handler runs and reused afterwards, so every registration gets the same delegate
        // instance.
        static System.Delegate cb_isLeaving;
        static System.Delegate cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
        static System.Delegate cb_enter_Ljava_lang_Object_Z;
        static System.Delegate cb_enterSingle_Z;
        static System.Delegate cb_exit_Z;
        static System.Delegate cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;

        // Holds the single implementor that backs the PositionUpdate event; both the add and
        // remove accessors pass this same field by ref, so they always act on the same Java
        // listener.
        System.WeakReference weak_implementor_AddPositionUpdateListener;

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        // Xamarin.Android compares these against the runtime type to decide whether a call can go
        // straight to this class's Java method or must use virtual dispatch so a Java override is
        // reached.
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        // Wraps an existing Java object handle; transfer says whether the wrapper takes ownership
        // of the passed reference or only borrows it.
        protected ViewsTransitionAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        [Obsolete("deprecated")]
        public unsafe ViewsTransitionAnimator() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";

            // A nonzero Handle means a subclass constructor or activation path already created the
            // Java peer, so creating another would leave two Java objects for one managed
            // instance.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance runs the Java no-argument constructor using GetType(), so a
            // managed subclass gets its own Java peer class; SetHandle takes over the returned
            // local reference, and FinishCreateInstance completes construction, in this order.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        // Builds the delegate the Java isLeaving registration points to;
        // JNINativeWrapper.CreateDelegate wraps n_IsLeaving for use as a JNI native callback.
        static System.Delegate GetIsLeavingHandler()
        {
            if (cb_isLeaving == null)
                cb_isLeaving = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_IsLeaving));
            return cb_isLeaving;
        }

        // Called from Java when isLeaving reaches a managed override: it looks up the managed peer
        // for the borrowed this reference without taking ownership, then reads the virtual
        // property so any override answers.
        static bool n_IsLeaving(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsLeaving;
        }

        public virtual unsafe bool IsLeaving {
            [Register("isLeaving", "()Z", "GetIsLeavingHandler")]
            get {
                const string __id = "isLeaving.()Z";
                // A virtual JNI call, so the runtime Java class's own isLeaving implementation
                // decides the result.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        static System.Delegate GetAddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler()
        {
            if (cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ == null)
                cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_AddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_));
            return cb_addPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
        }

        // Callback for addPositionUpdateListener; both references are borrowed from the Java
        // caller, so DoNotTransfer leaves releasing them to Java.
        static void n_AddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var listener = Java.Lang.Object.GetObject<ViewPositionAnimator.IPositionUpdateListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            __this.AddPositionUpdateListener(listener);
        }

        [Register("addPositionUpdateListener", "(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V", "GetAddPositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler")]
        public virtual unsafe void AddPositionUpdateListener(ViewPositionAnimator.IPositionUpdateListener listener)
        {
            const string __id = "addPositionUpdateListener.(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null listener becomes a null JNI reference; a non-null listener must be a
            // Java.Lang.Object, otherwise this cast throws InvalidCastException before any Java
            // call.
            __args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            // Only the raw Handle was passed, so KeepAlive stops the managed listener, and with it
            // the Java peer reference, from being collected before the call returns.
            GC.KeepAlive(listener);
        }

        static System.Delegate GetEnter_Ljava_lang_Object_ZHandler()
        {
            if (cb_enter_Ljava_lang_Object_Z == null)
                cb_enter_Ljava_lang_Object_Z = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, bool>(n_Enter_Ljava_lang_Object_Z));
            return cb_enter_Ljava_lang_Object_Z;
        }

        // Callback for enter; ID is erased, so the borrowed id reference is wrapped as a plain
        // Java.Lang.Object.
        static void n_Enter_Ljava_lang_Object_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_id, bool withAnimation)
        {
            var __this = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var id = Java.Lang.Object.GetObject<Java.Lang.Object>(native_id, JniHandleOwnership.DoNotTransfer);
            __this.Enter(id, withAnimation);
        }

        [Register("enter", "(Ljava/lang/Object;Z)V", "GetEnter_Ljava_lang_Object_ZHandler")]
        public virtual unsafe void Enter(Java.Lang.Object id, bool withAnimation)
        {
            const string __id = "enter.(Ljava/lang/Object;Z)V";
            // ToLocalJniHandle makes a new local reference (IntPtr.Zero for a null id), and the
            // finally block deletes it whether or not the Java call throws; without that delete,
            // repeated calls inside one native frame would fill the local reference table.
            IntPtr native_id = JNIEnv.ToLocalJniHandle(id);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_id);
                __args[1] = new JniArgumentValue(withAnimation);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef(native_id);
                // Keeps id reachable until after its local reference has been deleted.
                GC.KeepAlive(id);
            }
        }

        static System.Delegate GetEnterSingle_ZHandler()
        {
            if (cb_enterSingle_Z == null)
                cb_enterSingle_Z = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, bool>(n_EnterSingle_Z));
            return cb_enterSingle_Z;
        }

        static void n_EnterSingle_Z(IntPtr jnienv, IntPtr native__this, bool withAnimation)
        {
            var __this = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EnterSingle(withAnimation);
        }

        // Both arguments are primitive, so unlike Enter no reference has to be created or
        // released.
        [Register("enterSingle", "(Z)V", "GetEnterSingle_ZHandler")]
        public virtual unsafe void EnterSingle(bool withAnimation)
        {
            const string __id = "enterSingle.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(withAnimation);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        static System.Delegate GetExit_ZHandler()
        {
            if (cb_exit_Z == null)
                cb_exit_Z = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, bool>(n_Exit_Z));
            return cb_exit_Z;
        }

        static void n_Exit_Z(IntPtr jnienv, IntPtr native__this, bool withAnimation)
        {
            var __this = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Exit(withAnimation);
        }

        // Same shape as EnterSingle: the boolean travels by value and the Java exit method runs
        // through virtual dispatch.
        [Register("exit", "(Z)V", "GetExit_ZHandler")]
        public virtual unsafe void Exit(bool withAnimation)
        {
            const string __id = "exit.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(withAnimation);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        static System.Delegate GetRemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler()
        {
            if (cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ == null)
                cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_RemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_));
            return cb_removePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_;
        }

        // Callback for removePositionUpdateListener, mirroring the add callback with borrowed
        // references.
        static void n_RemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var listener = Java.Lang.Object.GetObject<ViewPositionAnimator.IPositionUpdateListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            __this.RemovePositionUpdateListener(listener);
        }

        [Register("removePositionUpdateListener", "(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V", "GetRemovePositionUpdateListener_Lcom_zalderen_gestures_animation_ViewPositionAnimator_PositionUpdateListener_Handler")]
        public virtual unsafe void RemovePositionUpdateListener(ViewPositionAnimator.IPositionUpdateListener listener)
        {
            const string __id = "removePositionUpdateListener.(Lcom/zalderen/gestures/animation/ViewPositionAnimator$PositionUpdateListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // Same null and cast rules as AddPositionUpdateListener; Java can only match an
            // earlier registration if the same managed listener, and so the same peer, is passed.
            __args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            GC.KeepAlive(listener);
        }

        // On add, EventHelper reuses the implementor held in the weak reference if it is still
        // alive. Otherwise it creates one through __CreateIPositionUpdateListenerImplementor and
        // registers it with AddPositionUpdateListener. Either way it then attaches value to the
        // implementor's Handler, so Java sees one listener however many C# handlers are attached.
        public event EventHandler<ViewPositionAnimator.PositionUpdateEventArgs> PositionUpdate {
            add {
                EventHelper.AddEventHandler<ViewPositionAnimator.IPositionUpdateListener, ViewPositionAnimator.IPositionUpdateListenerImplementor>(
                    ref weak_implementor_AddPositionUpdateListener,
                    __CreateIPositionUpdateListenerImplementor,
                    AddPositionUpdateListener,
                    __h => __h.Handler += value);
            }
            // On remove, value is detached from the implementor. When __IsEmpty reports no
            // handlers left, the implementor is unregistered through RemovePositionUpdateListener
            // and the weak reference is cleared, so the next add creates a fresh one.
            remove {
                EventHelper.RemoveEventHandler<ViewPositionAnimator.IPositionUpdateListener, ViewPositionAnimator.IPositionUpdateListenerImplementor>(
                    ref weak_implementor_AddPositionUpdateListener,
                    ViewPositionAnimator.IPositionUpdateListenerImplementor.__IsEmpty,
                    __v => RemovePositionUpdateListener(__v),
                    __h => __h.Handler -= value);
            }
        }

        // Factory used by the event's add accessor only when no live implementor exists; it hands
        // this instance to the implementor's constructor.
        ViewPositionAnimator.IPositionUpdateListenerImplementor __CreateIPositionUpdateListenerImplementor()
        {
            return new ViewPositionAnimator.IPositionUpdateListenerImplementor(this);
        }

		// Managed face of the Java nested abstract class that implements
		// ViewsCoordinator.IOnRequestViewListener. Its Animator, InitAnimator and OnRequestView
		// forward to the Java getAnimator, initAnimator and onRequestView, and managed subclasses
		// overriding them are reached from Java through the n_ callbacks below.
		[Register("com/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener", DoNotGenerateAcw = true)]
		[JavaTypeParameters(new string[] { "ID" })]
		public abstract class RequestListener : Java.Lang.Object, ViewsCoordinator.IOnRequestViewListener
		{
			// This nested class's own member table; it hides the outer _members inside this type,
			// so every call here resolves against the nested Java class.
			static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener", typeof(RequestListener));

			static System.Delegate cb_getAnimator;
			static System.Delegate cb_initAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_;
			static System.Delegate cb_onRequestView_Ljava_lang_Object_;

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected RequestListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			[Register(".ctor", "()V", "")]
			public unsafe RequestListener() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";

				// Same early return as the outer constructor, for the case where a subclass
				// already created the Java peer.
				if (Handle != IntPtr.Zero)
					return;

				var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(__id, this, null);
			}

			static System.Delegate GetGetAnimatorHandler()
			{
				if (cb_getAnimator == null)
					cb_getAnimator = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetAnimator));
				return cb_getAnimator;
			}

			// Returns the Animator result to Java as a new local reference, which JNI frees when
			// the native call returns to Java; a null Animator becomes a null reference.
			static IntPtr n_GetAnimator(IntPtr jnienv, IntPtr native__this)
			{
				var __this = Java.Lang.Object.GetObject<RequestListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(__this.Animator);
			}

			protected virtual unsafe ViewsTransitionAnimator Animator {
				[Register("getAnimator", "()Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;", "GetGetAnimatorHandler")]
				get {
					const string __id = "getAnimator.()Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
					// TransferLocalRef hands the returned local reference to GetObject, which
					// releases it after finding the existing managed peer or making a new wrapper;
					// a null Java result yields null.
					return Java.Lang.Object.GetObject<ViewsTransitionAnimator>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static System.Delegate GetInitAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_Handler()
			{
				if (cb_initAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_ == null)
					cb_initAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_InitAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_));
				return cb_initAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_;
			}

			static void n_InitAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_(IntPtr jnienv, IntPtr native__this, IntPtr native_animator)
			{
				var __this = Java.Lang.Object.GetObject<RequestListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var animator = Java.Lang.Object.GetObject<ViewsTransitionAnimator>(native_animator, JniHandleOwnership.DoNotTransfer);
				__this.InitAnimator(animator);
			}

			[Register("initAnimator", "(Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;)V", "GetInitAnimator_Lcom_zalderen_gestures_transition_ViewsTransitionAnimator_Handler")]
			protected virtual unsafe void InitAnimator(ViewsTransitionAnimator animator)
			{
				const string __id = "initAnimator.(Lcom/zalderen/gestures/transition/ViewsTransitionAnimator;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				// A null animator is passed as a null JNI reference; otherwise the wrapper's
				// current Handle is passed directly without making a new local reference.
				__args[0] = new JniArgumentValue(animator == null ? IntPtr.Zero : animator.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
			}

			static System.Delegate GetOnRequestView_Ljava_lang_Object_Handler()
			{
				if (cb_onRequestView_Ljava_lang_Object_ == null)
					cb_onRequestView_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_OnRequestView_Ljava_lang_Object_));
				return cb_onRequestView_Ljava_lang_Object_;
			}

			static void n_OnRequestView_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_id)
			{
				var __this = Java.Lang.Object.GetObject<RequestListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var id = Java.Lang.Object.GetObject<Java.Lang.Object>(native_id, JniHandleOwnership.DoNotTransfer);
				__this.OnRequestView(id);
			}

			[Register("onRequestView", "(Ljava/lang/Object;)V", "GetOnRequestView_Ljava_lang_Object_Handler")]
			public virtual unsafe void OnRequestView(Java.Lang.Object id)
			{
				const string __id = "onRequestView.(Ljava/lang/Object;)V";
				// Same local-reference lifetime as Enter: created for the call and always deleted
				// in finally, including when id is null.
				IntPtr native_id = JNIEnv.ToLocalJniHandle(id);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_id);
					_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef(native_id);
				}
			}
		}

		// RequestListener is abstract, so this concrete class is the type the runtime can
		// instantiate to wrap a Java RequestListener that has no managed subclass. It registers
		// the same Java name and only overrides the peer members, so calls resolve against the
		// Java class.
		[Register("com/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener", DoNotGenerateAcw = true)]
		internal class RequestListenerInvoker : RequestListener
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/transition/ViewsTransitionAnimator$RequestListener", typeof(RequestListenerInvoker));

			/// <summary>
			/// Wraps a handle supplied by the runtime; all behaviour comes from the inherited
			/// RequestListener members.
			/// </summary>
			public RequestListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
			{
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}
	}
}
