/*
 * Declares the managed form of the Java AnimatorView interface, whose single member returns a
 * ViewPositionAnimator, and an invoker that wraps Java objects implementing it without a managed
 * peer. GestureImageView implements the interface directly. Other Java implementers are reached
 * through the invoker, which keeps their concrete class as a global reference and looks up
 * getPositionAnimator on first use.
 */
using System;
using Com.Zalderen.Gestures.Animation;
using Android.Runtime;
using Java.Interop;
using System.Runtime.CompilerServices;

namespace Com.Zalderen.Gestures.Views.Interfaces
{
    /// <summary>
    /// The third argument names the invoker type the runtime uses when a Java object of this
    /// interface has no managed wrapper.
    /// </summary>
    [Register("com/zalderen/gestures/views/interfaces/AnimatorView", "", "Com.Zalderen.Gestures.Views.Interfaces.IAnimatorViewInvoker")]
    public interface IAnimatorView : IJavaObject, IJavaPeerable
    {
        ViewPositionAnimator PositionAnimator
        {
            [Register("getPositionAnimator", "()Lcom/zalderen/gestures/animation/ViewPositionAnimator;", "GetGetPositionAnimatorHandler:Com.Zalderen.Gestures.Views.Interfaces.IAnimatorViewInvoker, SybeNia")]
            get;
        }
    }

    [Register("com/zalderen/gestures/views/interfaces/AnimatorView", DoNotGenerateAcw = true)]
    internal class IAnimatorViewInvoker : Java.Lang.Object, IAnimatorView
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/views/interfaces/AnimatorView", typeof(IAnimatorViewInvoker));

        IntPtr class_ref;
        static Delegate cb_getPositionAnimator;
        IntPtr id_getPositionAnimator;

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

        public static IAnimatorView GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IAnimatorView>(handle, transfer);
        }

        /// <summary>
        /// Evaluated as the base-constructor argument, so a handle that is not an AnimatorView
        /// throws InvalidCastException before the wrapper is built.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.zalderen.gestures.views.interfaces.AnimatorView"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            // Deletes the global class reference once; the zero check and reset keep repeated
            // Dispose calls from deleting it twice.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public IAnimatorViewInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // Promotes the object's class to a global reference so it stays valid after this call
            // returns; ThresholdClass and the method lookup both use it.
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate GetGetPositionAnimatorHandler()
        {
            if (cb_getPositionAnimator == null)
                cb_getPositionAnimator = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPositionAnimator);
            return cb_getPositionAnimator;
        }

        /// <summary>
        /// Callback for Java calls on a managed implementation; it reads PositionAnimator from the
        /// managed peer and returns a local reference for the Java caller.
        /// </summary>
        static IntPtr n_GetPositionAnimator(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<IAnimatorView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.PositionAnimator);
        }

        public ViewPositionAnimator PositionAnimator
        {
            get
            {
                // The method ID is looked up on the concrete class on the first read and cached
                // per instance. The returned local reference is owned by the new wrapper, and a
                // null result gives null.
                if (id_getPositionAnimator == IntPtr.Zero)
                    id_getPositionAnimator = JNIEnv.GetMethodID(class_ref, "getPositionAnimator", "()Lcom/zalderen/gestures/animation/ViewPositionAnimator;");
                return Java.Lang.Object.GetObject<ViewPositionAnimator>(JNIEnv.CallObjectMethod(Handle, id_getPositionAnimator), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
