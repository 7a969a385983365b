/*
 * Exposes a Java image view to managed code and routes calls both ways across JNI. Calls from C#
 * go through the shared peer-member table to the Java method named in each constant signature.
 * Each static handler getter gives the runtime a cached delegate, so a Java call on a managed
 * subclass lands in the matching n_ method and then in the overridable managed member.
 * Constructors create the Java instance and bind its handle before the Java constructor body runs.
 * The nested listener types cover both directions of the snapshot callback: one wraps a Java
 * listener for managed callers, the other is a Java object that raises a managed event.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Com.Zalderen.Gestures.Animation;
using Java.Interop;
using System.Runtime.CompilerServices;
using Com.Zalderen.Gestures.Views.Interfaces;

namespace Com.Zalderen.Gestures.Views
{
    /// <summary>
    /// Maps the class to the existing Java type; DoNotGenerateAcw stops a Java wrapper class from
    /// being emitted for it, since the Java class already exists.
    /// </summary>
    [Register("com/zalderen/gestures/views/GestureImageView", DoNotGenerateAcw = true)]
    public class GestureImageView : AppCompatImageView, IAnimatorView, IClipBounds, IClipView, IGestureView
    {
        /// <summary>
        /// These handler delegates start null and are created on first request by their matching
        /// Get...Handler method, then reused for every later callback.
        /// </summary>
        static Delegate cb_getController;
        static Delegate cb_getPositionAnimator;
        static Delegate cb_applyState_Lcom_zalderen_gestures_State_;
        static Delegate cb_clipBounds_Landroid_graphics_RectF_;
        static Delegate cb_clipView_Landroid_graphics_RectF_F;
        static Delegate cb_crop;
        static Delegate cb_getSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_;

        /// <summary>
        /// Holds the JNI class lookup and method-ID cache for the Java class; every call,
        /// constructor and class-handle property in this class reads from this one shared instance.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/views/GestureImageView", typeof(GestureImageView));

        /// <summary>
        /// Satisfies the clip-bounds interface member by forwarding to InvokeClipBounds, so a
        /// subclass override of InvokeClipBounds also changes this path.
        /// </summary>
        public void ClipBounds(RectF bounds)
        {
            InvokeClipBounds(bounds);
        }

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java instance that already exists; transfer says whether this wrapper takes
        /// ownership of javaReference. The runtime uses it when it needs a managed wrapper for an
        /// existing Java object.
        /// </summary>
        protected GestureImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The base is called with a zero handle, so no Java object exists yet; the body below
        /// creates one.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe GestureImageView(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Landroid/content/Context;)V";

            // A handle that is already set means the Java side created this object first and is
            // only attaching the managed peer, so a second Java instance must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // Arguments go on the stack as raw JNI values; a null context is passed as a zero
            // handle, which Java sees as null.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
            // Passing GetType() lets a managed subclass get its own Java class instead of this
            // one. The handle is stored before FinishCreateInstance runs the Java constructor, so
            // any callback that constructor makes into managed code finds this instance.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            // Keeps context reachable until here, so its Java reference stays valid while the raw
            // handle copied into the argument array is in use.
            GC.KeepAlive(context);
        }

        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe GestureImageView(Context context, IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Follows the same sequence as the one-argument constructor, with attrs as a second
            // handle; a null attrs becomes Java null.
            const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
            __args[1] = new JniArgumentValue(attrs == null ? IntPtr.Zero : attrs.Handle);
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            GC.KeepAlive(context);
            GC.KeepAlive(attrs);
        }

        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public unsafe GestureImageView(Context context, IAttributeSet attrs, int defStyle) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Follows the same sequence again; defStyle is a plain int, so it needs no KeepAlive.
            const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
            __args[1] = new JniArgumentValue(attrs == null ? IntPtr.Zero : attrs.Handle);
            __args[2] = new JniArgumentValue(defStyle);
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            GC.KeepAlive(context);
            GC.KeepAlive(attrs);
        }

        /// <summary>
        /// Returns the delegate the runtime registers as the native method for getController,
        /// creating it once and caching it in the static field.
        /// </summary>
        static Delegate GetGetControllerHandler()
        {
            if (cb_getController == null)
                cb_getController = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetController);
            return cb_getController;
        }

        /// <summary>
        /// Entry point when Java calls getController on an object backed by managed code. It looks
        /// up the managed peer without taking ownership of the borrowed reference, reads the
        /// possibly overridden Controller, and returns a new local reference that the Java caller
        /// then owns.
        /// </summary>
        static IntPtr n_GetController(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Controller);
        }

        public virtual unsafe GestureController Controller
        {
            [Register("getController", "()Lcom/zalderen/gestures/GestureController;", "GetGetControllerHandler")]
            get
            {
                // Calls getController with virtual dispatch on the Java object; the returned local
                // reference is handed to the wrapper through TransferLocalRef, and a zero handle
                // yields null.
                const string __id = "getController.()Lcom/zalderen/gestures/GestureController;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return Java.Lang.Object.GetObject<GestureController>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Uses the same caching and callback pattern as getController, here for
        /// getPositionAnimator, which also satisfies the animator-view interface.
        /// </summary>
        static Delegate GetGetPositionAnimatorHandler()
        {
            if (cb_getPositionAnimator == null)
                cb_getPositionAnimator = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPositionAnimator);
            return cb_getPositionAnimator;
        }

        static IntPtr n_GetPositionAnimator(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.PositionAnimator);
        }

        public virtual unsafe ViewPositionAnimator PositionAnimator
        {
            [Register("getPositionAnimator", "()Lcom/zalderen/gestures/animation/ViewPositionAnimator;", "GetGetPositionAnimatorHandler")]
            get
            {
                const string __id = "getPositionAnimator.()Lcom/zalderen/gestures/animation/ViewPositionAnimator;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return Java.Lang.Object.GetObject<ViewPositionAnimator>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetApplyState_Lcom_zalderen_gestures_State_Handler()
        {
            if (cb_applyState_Lcom_zalderen_gestures_State_ == null)
                cb_applyState_Lcom_zalderen_gestures_State_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_ApplyState_Lcom_zalderen_gestures_State_);
            return cb_applyState_Lcom_zalderen_gestures_State_;
        }

        /// <summary>
        /// Both incoming references are borrowed from the Java frame, hence DoNotTransfer; a null
        /// state arrives as a null managed State.
        /// </summary>
        static void n_ApplyState_Lcom_zalderen_gestures_State_(IntPtr jnienv, IntPtr native__this, IntPtr native_state)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var state = Java.Lang.Object.GetObject<State>(native_state, JniHandleOwnership.DoNotTransfer);
            __this.ApplyState(state);
        }

        /// <summary>
        /// Protected, so it is reachable from subclasses and from Java through the handler above,
        /// but not from other managed callers.
        /// </summary>
        [Register("applyState", "(Lcom/zalderen/gestures/State;)V", "GetApplyState_Lcom_zalderen_gestures_State_Handler")]
        protected virtual unsafe void ApplyState(State state)
        {
            const string __id = "applyState.(Lcom/zalderen/gestures/State;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(state == null ? IntPtr.Zero : state.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            GC.KeepAlive(state);
        }

        static Delegate GetInvokeClipBounds_Landroid_graphics_RectF_Handler()
        {
            if (cb_clipBounds_Landroid_graphics_RectF_ == null)
                cb_clipBounds_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_InvokeClipBounds_Landroid_graphics_RectF_);
            return cb_clipBounds_Landroid_graphics_RectF_;
        }

        static void n_InvokeClipBounds_Landroid_graphics_RectF_(IntPtr jnienv, IntPtr native__this, IntPtr native_rect)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var rect = Java.Lang.Object.GetObject<RectF>(native_rect, JniHandleOwnership.DoNotTransfer);
            // A Java call to clipBounds lands in InvokeClipBounds, the overridable member, not in
            // the ClipBounds interface wrapper.
            __this.InvokeClipBounds(rect);
        }

        /// <summary>
        /// Registered under the Java name clipBounds; the managed name differs from the ClipBounds
        /// interface method, which forwards here.
        /// </summary>
        [Register("clipBounds", "(Landroid/graphics/RectF;)V", "GetInvokeClipBounds_Landroid_graphics_RectF_Handler")]
        public virtual unsafe void InvokeClipBounds(RectF rect)
        {
            const string __id = "clipBounds.(Landroid/graphics/RectF;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(rect == null ? IntPtr.Zero : rect.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            GC.KeepAlive(rect);
        }

        static Delegate GetClipView_Landroid_graphics_RectF_FHandler()
        {
            if (cb_clipView_Landroid_graphics_RectF_F == null)
                cb_clipView_Landroid_graphics_RectF_F = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, float>)n_ClipView_Landroid_graphics_RectF_F);
            return cb_clipView_Landroid_graphics_RectF_F;
        }

        static void n_ClipView_Landroid_graphics_RectF_F(IntPtr jnienv, IntPtr native__this, IntPtr native_rect, float rotation)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var rect = Java.Lang.Object.GetObject<RectF>(native_rect, JniHandleOwnership.DoNotTransfer);
            __this.ClipView(rect, rotation);
        }

        [Register("clipView", "(Landroid/graphics/RectF;F)V", "GetClipView_Landroid_graphics_RectF_FHandler")]
        public virtual unsafe void ClipView(RectF rect, float rotation)
        {
            const string __id = "clipView.(Landroid/graphics/RectF;F)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(rect == null ? IntPtr.Zero : rect.Handle);
            // rotation crosses as a plain float; only rect carries a Java reference and so needs
            // KeepAlive.
            __args[1] = new JniArgumentValue(rotation);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            GC.KeepAlive(rect);
        }

        static Delegate GetCropHandler()
        {
            if (cb_crop == null)
                cb_crop = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Crop);
            return cb_crop;
        }

        static IntPtr n_Crop(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Crop());
        }

        [Register("crop", "()Landroid/graphics/Bitmap;", "GetCropHandler")]
        public virtual unsafe Bitmap Crop()
        {
            const string __id = "crop.()Landroid/graphics/Bitmap;";
            // Returns the Bitmap produced by the Java crop method, owned by the returned wrapper;
            // a zero result becomes null.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            return Java.Lang.Object.GetObject<Bitmap>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Obsolete]
        static Delegate GetGetSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_Handler()
        {
            if (cb_getSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_ == null)
                cb_getSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_GetSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_);
            return cb_getSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_;
        }

        [Obsolete]
        static void n_GetSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = Java.Lang.Object.GetObject<GestureImageView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var listener = Java.Lang.Object.GetObject<IOnSnapshotLoadedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            __this.GetSnapshot(listener);
        }

        [Obsolete("deprecated")]
        [Register("getSnapshot", "(Lcom/zalderen/gestures/views/GestureImageView$OnSnapshotLoadedListener;)V", "GetGetSnapshot_Lcom_zalderen_gestures_views_GestureImageView_OnSnapshotLoadedListener_Handler")]
        public virtual unsafe void GetSnapshot(IOnSnapshotLoadedListener listener)
        {
            // The listener must be a Java-backed object to have a handle; null is passed as Java
            // null.
            const string __id = "getSnapshot.(Lcom/zalderen/gestures/views/GestureImageView$OnSnapshotLoadedListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            GC.KeepAlive(listener);
        }

        /// <summary>
        /// Wraps a Java object that implements OnSnapshotLoadedListener but has no managed peer, so
        /// managed code can call it through IOnSnapshotLoadedListener.
        /// </summary>
        [Register("com/zalderen/gestures/views/GestureImageView$OnSnapshotLoadedListener", DoNotGenerateAcw = true)]
        internal class IOnSnapshotLoadedListenerInvoker : Java.Lang.Object, IOnSnapshotLoadedListener
        {
            static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/views/GestureImageView$OnSnapshotLoadedListener", typeof(IOnSnapshotLoadedListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's concrete class, set in the constructor and
            /// released in Dispose.
            /// </summary>
            IntPtr class_ref;
            static Delegate cb_onSnapshotLoaded_Landroid_graphics_Bitmap_;
            /// <summary>
            /// Method ID for onSnapshotLoaded, looked up on the first call and cached per instance.
            /// </summary>
            IntPtr id_onSnapshotLoaded_Landroid_graphics_Bitmap_;

            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            public static IOnSnapshotLoadedListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return Java.Lang.Object.GetObject<IOnSnapshotLoadedListener>(handle, transfer);
            }

            /// <summary>
            /// Evaluated as the base-constructor argument, so a handle of the wrong Java type
            /// throws InvalidCastException before any wrapper state is set.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance(handle), "com.zalderen.gestures.views.GestureImageView.OnSnapshotLoadedListener"));
                return handle;
            }

            protected override void Dispose(bool disposing)
            {
                // Releases the global class reference once; zeroing it makes a second Dispose skip
                // the delete.
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            public IOnSnapshotLoadedListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                // The local class reference is promoted to a global one so it survives past this
                // JNI frame, then the local is freed.
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            static Delegate GetOnSnapshotLoaded_Landroid_graphics_Bitmap_Handler()
            {
                if (cb_onSnapshotLoaded_Landroid_graphics_Bitmap_ == null)
                    cb_onSnapshotLoaded_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnSnapshotLoaded_Landroid_graphics_Bitmap_);
                return cb_onSnapshotLoaded_Landroid_graphics_Bitmap_;
            }

            /// <summary>
            /// A Java call into a managed listener lands here and is forwarded to that listener's
            /// OnSnapshotLoaded.
            /// </summary>
            static void n_OnSnapshotLoaded_Landroid_graphics_Bitmap_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = Java.Lang.Object.GetObject<IOnSnapshotLoadedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var p0 = Java.Lang.Object.GetObject<Bitmap>(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnSnapshotLoaded(p0);
            }

            public unsafe void OnSnapshotLoaded(Bitmap p0)
            {
                // The method is looked up on the concrete class rather than the interface, and the
                // ID is reused after the first call; a null p0 becomes Java null.
                if (id_onSnapshotLoaded_Landroid_graphics_Bitmap_ == IntPtr.Zero)
                    id_onSnapshotLoaded_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID(class_ref, "onSnapshotLoaded", "(Landroid/graphics/Bitmap;)V");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
                JNIEnv.CallVoidMethod(Handle, id_onSnapshotLoaded_Landroid_graphics_Bitmap_, __args);
            }
        }

        /// <summary>
        /// Carries the Bitmap from a snapshot callback to event handlers.
        /// </summary>
        public class SnapshotLoadedEventArgs : EventArgs
        {
            Bitmap p0;

            public SnapshotLoadedEventArgs(Bitmap p0)
            {
                this.p0 = p0;
            }

            public Bitmap P0
            {
                get { return p0; }
            }
        }

        /// <summary>
        /// A Java-side listener object created from managed code; when Java calls onSnapshotLoaded,
        /// it raises Handler with the stored sender.
        /// </summary>
        [Register("mono/com/zalderen/gestures/views/GestureImageView_OnSnapshotLoadedListenerImplementor")]
        internal sealed class IOnSnapshotLoadedListenerImplementor : Java.Lang.Object, IOnSnapshotLoadedListener
        {
            object sender;

            public EventHandler<SnapshotLoadedEventArgs> Handler;

            /// <summary>
            /// Creates the Java instance of the helper class with its no-argument constructor and
            /// takes ownership of the local reference. Construction is finished before sender is
            /// stored.
            /// </summary>
            public IOnSnapshotLoadedListenerImplementor(object sender)
                : base(JNIEnv.StartCreateInstance("mono/com/zalderen/gestures/views/GestureImageView_OnSnapshotLoadedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                JNIEnv.FinishCreateInstance(Handle, "()V");
                this.sender = sender;
            }

            public void OnSnapshotLoaded(Bitmap p0)
            {
                // Handler is copied first, so a handler removed on another thread between the null
                // check and the call cannot cause a null invocation. With no handlers, the bitmap
                // is dropped.
                var __h = Handler;
                if (__h != null)
                    __h(sender, new SnapshotLoadedEventArgs(p0));
            }

            /// <summary>
            /// True once every handler has been removed; value itself must not be null.
            /// </summary>
            internal static bool __IsEmpty(IOnSnapshotLoadedListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Managed view of the Java listener interface; the Register attribute names the invoker
        /// type used to wrap Java implementations.
        /// </summary>
        [Obsolete("This class is obsoleted in this android platform")]
        [Register("com/zalderen/gestures/views/GestureImageView$OnSnapshotLoadedListener", "", "Com.Zalderen.Gestures.Views.GestureImageView/IOnSnapshotLoadedListenerInvoker")]
        public interface IOnSnapshotLoadedListener : IJavaObject, IJavaPeerable
        {
            [Register("onSnapshotLoaded", "(Landroid/graphics/Bitmap;)V", "GetOnSnapshotLoaded_Landroid_graphics_Bitmap_Handler:Com.Zalderen.Gestures.Views.GestureImageView/IOnSnapshotLoadedListenerInvoker, SybeNia")]
            void OnSnapshotLoaded(Bitmap p0);
        }
    }
}
