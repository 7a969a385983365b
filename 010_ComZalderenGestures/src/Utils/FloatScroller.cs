/*
 * Wraps a Java scroller object that steps a single float value. From C# you can create it, start a
 * scroll between two values, step it, stop it, and read its start, current and final values, its
 * duration and whether it has finished. Each public member is virtual and forwards to the Java
 * method of the same name through the shared peer-member cache. Each one also has a static n_
 * callback and a lazily created delegate, named in its Register attribute. Through these, a Java
 * call on the object reaches a managed subclass's override: the callback finds the managed peer
 * for the Java this and runs the virtual member.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Utils
{
    [Register("com/zalderen/gestures/utils/FloatScroller", DoNotGenerateAcw = true)]
    public class FloatScroller : Java.Lang.Object
    {
        /// <summary>
        /// Shared JNI lookup cache for this Java class. ThresholdClass and ThresholdType below
        /// report this class and its managed type from the cache.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/utils/FloatScroller", typeof(FloatScroller));

        /// <summary>
        /// Delegates that wrap the n_ callbacks, one per Java method. Each is created the first
        /// time its Get...Handler runs and is reused afterwards, so the same delegate object stays
        /// referenced.
        /// </summary>
        static Delegate cb_getCurr;
        static Delegate cb_getDuration;
        static Delegate cb_setDuration_J;
        static Delegate cb_getFinal;
        static Delegate cb_isFinished;
        static Delegate cb_getStart;
        static Delegate cb_abortAnimation;
        static Delegate cb_computeScroll;
        static Delegate cb_forceFinished;
        static Delegate cb_startScroll_FF;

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
        /// Used when the runtime wraps an existing Java scroller. The transfer value says whether
        /// the wrapper takes ownership of the reference.
        /// </summary>
        protected FloatScroller(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe FloatScroller() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";

            // If the handle is already set, a Java object already backs this wrapper, and creating
            // another one would leave it unattached, so the constructor returns.
            if (Handle != IntPtr.Zero)
                return;

            // The runtime type is passed in, so a managed subclass gets a Java object for its own
            // registered class rather than for the plain base class.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            // The handle is attached first. FinishCreateInstance then completes construction of
            // that Java object using the no-argument signature ()V.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        /// <summary>
        /// Returns the delegate bound to getCurr for managed subclasses. Its name matches the third
        /// Register argument on the Curr getter, which is how the two are linked.
        /// </summary>
        static Delegate GetGetCurrHandler()
        {
            if (cb_getCurr == null)
                cb_getCurr = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, float>(n_GetCurr));
            return cb_getCurr;
        }

        /// <summary>
        /// Native entry point: JNI passes the environment and the Java this. GetObject with
        /// DoNotTransfer finds or creates the managed peer without taking the borrowed reference.
        /// The virtual property then runs, so an override answers.
        /// </summary>
        static float n_GetCurr(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Curr;
        }

        public virtual unsafe float Curr
        {
            // The signature ()F means no arguments and a float return, which is why the Single
            // variant of the invoke is used.
            [Register("getCurr", "()F", "GetGetCurrHandler")]
            get
            {
                const string __id = "getCurr.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
        }

        static Delegate GetGetDurationHandler()
        {
            if (cb_getDuration == null)
                cb_getDuration = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, long>(n_GetDuration));
            return cb_getDuration;
        }

        static long n_GetDuration(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Duration;
        }

        static Delegate GetSetDuration_JHandler()
        {
            if (cb_setDuration_J == null)
                cb_setDuration_J = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, long>(n_SetDuration_J));
            return cb_setDuration_J;
        }

        /// <summary>
        /// The _J suffix follows the JNI code J for the single long argument, which is handed
        /// unchanged to the managed setter.
        /// </summary>
        static void n_SetDuration_J(IntPtr jnienv, IntPtr native__this, long duration)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Duration = duration;
        }

        /// <summary>
        /// Backed by two Java methods, getDuration ()J and setDuration (J)V. Each has its own
        /// callback and handler.
        /// </summary>
        public virtual unsafe long Duration
        {
            [Register("getDuration", "()J", "GetGetDurationHandler")]
            get
            {
                const string __id = "getDuration.()J";
                return _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
            }
            [Register("setDuration", "(J)V", "GetSetDuration_JHandler")]
            set
            {
                const string __id = "setDuration.(J)V";
                // A one-slot argument buffer on the stack, holding the value as a JNI long.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        static Delegate GetGetFinalHandler()
        {
            if (cb_getFinal == null)
                cb_getFinal = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, float>(n_GetFinal));
            return cb_getFinal;
        }

        static float n_GetFinal(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Final;
        }

        public virtual unsafe float Final
        {
            [Register("getFinal", "()F", "GetGetFinalHandler")]
            get
            {
                const string __id = "getFinal.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
        }

        static Delegate GetIsFinishedHandler()
        {
            if (cb_isFinished == null)
                cb_isFinished = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_IsFinished));
            return cb_isFinished;
        }

        static bool n_IsFinished(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsFinished;
        }

        public virtual unsafe bool IsFinished
        {
            // Z is the JNI code for boolean, matching the Func returning bool in the handler
            // above.
            [Register("isFinished", "()Z", "GetIsFinishedHandler")]
            get
            {
                const string __id = "isFinished.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        static Delegate GetGetStartHandler()
        {
            if (cb_getStart == null)
                cb_getStart = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, float>(n_GetStart));
            return cb_getStart;
        }

        static float n_GetStart(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Start;
        }

        public virtual unsafe float Start
        {
            [Register("getStart", "()F", "GetGetStartHandler")]
            get
            {
                const string __id = "getStart.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
        }

        static Delegate GetAbortAnimationHandler()
        {
            if (cb_abortAnimation == null)
                cb_abortAnimation = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_AbortAnimation));
            return cb_abortAnimation;
        }

        static void n_AbortAnimation(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AbortAnimation();
        }

        [Register("abortAnimation", "()V", "GetAbortAnimationHandler")]
        public virtual unsafe void AbortAnimation()
        {
            const string __id = "abortAnimation.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        static Delegate GetComputeScrollHandler()
        {
            if (cb_computeScroll == null)
                cb_computeScroll = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_ComputeScroll));
            return cb_computeScroll;
        }

        static bool n_ComputeScroll(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ComputeScroll();
        }

        /// <summary>
        /// Unlike the other actions it returns a value, ()Z, so its callback is a Func returning
        /// bool instead of an Action.
        /// </summary>
        [Register("computeScroll", "()Z", "GetComputeScrollHandler")]
        public virtual unsafe bool ComputeScroll()
        {
            const string __id = "computeScroll.()Z";
            return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
        }

        static Delegate GetForceFinishedHandler()
        {
            if (cb_forceFinished == null)
                cb_forceFinished = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_ForceFinished));
            return cb_forceFinished;
        }

        static void n_ForceFinished(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ForceFinished();
        }

        [Register("forceFinished", "()V", "GetForceFinishedHandler")]
        public virtual unsafe void ForceFinished()
        {
            const string __id = "forceFinished.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        static Delegate GetStartScroll_FFHandler()
        {
            if (cb_startScroll_FF == null)
                cb_startScroll_FF = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, float, float>(n_StartScroll_FF));
            return cb_startScroll_FF;
        }

        /// <summary>
        /// FF marks the two float parameters. They arrive from Java in declaration order: the start
        /// value, then the final value.
        /// </summary>
        static void n_StartScroll_FF(IntPtr jnienv, IntPtr native__this, float startValue, float finalValue)
        {
            var __this = Java.Lang.Object.GetObject<FloatScroller>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StartScroll(startValue, finalValue);
        }

        [Register("startScroll", "(FF)V", "GetStartScroll_FFHandler")]
        public virtual unsafe void StartScroll(float startValue, float finalValue)
        {
            const string __id = "startScroll.(FF)V";
            // The two slots are filled in signature order. For example, StartScroll(0f, 100f)
            // sends 0 as the first float and 100 as the second, so swapping them would swap start
            // and final on the Java side.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(startValue);
            __args[1] = new JniArgumentValue(finalValue);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }
    }
}
