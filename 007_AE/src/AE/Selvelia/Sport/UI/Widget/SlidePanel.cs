/*
 * Managed wrappers that let C# create and drive a set of Java UI classes over JNI: a
 * ConstraintLayout-based panel, a touch listener with four swipe callbacks, and nested helper
 * classes. Each type keeps a static JniPeerMembers table naming its Java class. Constructors build
 * the Java object through that table and attach the returned handle, and instance methods look up
 * a Java method by name and signature and invoke it on that handle. For the listener the path also
 * runs the other way: Java calls the n_ methods, which find the managed peer and call its virtual
 * methods, so C# overrides receive the events.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Widget {
    /// <summary>
    /// The Java class name here must match the one given to _members; DoNotGenerateAcw means this
    /// type binds the existing Java class instead of producing a new Java class for itself.
    /// </summary>
    [Register ("ae/selvelia/sport/ui/widget/SlidePanel", DoNotGenerateAcw = true)]
    public sealed class SlidePanel : ConstraintLayout {
        /// <summary>
        /// Caches the Java class and the method and constructor IDs, looked up by name and
        /// signature; every call in this class goes through it, so a signature string that does not
        /// match the Java side fails at lookup time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/SlidePanel", typeof (SlidePanel));

        /// <summary>
        /// Raw JNI handle of the Java class itself, for code that needs the class rather than an
        /// instance.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
        /// binding level stands for; a runtime type that differs from ThresholdType marks a managed
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java object that already exists and creates no new one; transfer states whether
        /// the wrapper takes over the given reference.
        /// </summary>
        internal SlidePanel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        [Register (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe SlidePanel(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            // A handle already present means a Java instance is bound to this peer, so creating a
            // second one is skipped.
            if (Handle != IntPtr.Zero)
                return;
            try {
                // The argument block lives on the stack, so it is valid only for the duration of
                // this call.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
                // Passing GetType() means a managed subclass gets an instance of its own Java
                // class rather than of SlidePanel.
                var reference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), args);
                // The local reference is handed to the peer so it outlives this JNI frame;
                // registering the peer before FinishCreateInstance runs the Java constructor lets
                // any call back into managed code during construction find this object.
                SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, args);
            } finally {
                // Only the context's raw handle was passed, so KeepAlive holds its wrapper until
                // the JNI call has returned.
                GC.KeepAlive (context);
            }
        }

        [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe SlidePanel(Context context,  IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
                args[1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : attrs.Handle);
                var reference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), args);
                SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, args);
            } finally {
                GC.KeepAlive (context);
                GC.KeepAlive (attrs);
            }
        }

        [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public unsafe SlidePanel(Context context,  IAttributeSet attrs, int defStyle) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
                args[1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : attrs.Handle);
                args[2] = new JniArgumentValue (defStyle);
                var reference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), args);
                SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, args);
            } finally {
                GC.KeepAlive (context);
                GC.KeepAlive (attrs);
            }
        }

        [Register ("link", "(Landroid/view/View;)V", "")]
        public unsafe void Link (View targetView) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue (targetView == null ? IntPtr.Zero : targetView.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("link.(Landroid/view/View;)V", this, args);
            } finally {
                GC.KeepAlive (targetView);
            }
        }

        /// <summary>
        /// Wraps the Java SlidePanel$Companion class; it exposes no members and its only
        /// constructor is internal, so instances come only from wrapping existing Java objects.
        /// </summary>
        [Register ("ae/selvelia/sport/ui/widget/SlidePanel$Companion", DoNotGenerateAcw = true)]
        public sealed class Companion : Java.Lang.Object {
            static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/SlidePanel$Companion", typeof (Companion));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            public override JniPeerMembers JniPeerMembers => _members;

            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            protected override Type ThresholdType => _members.ManagedPeerType;

            internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        }

        /// <summary>
        /// Unlike SlidePanel this class is not sealed, and its virtual methods are wired to Java
        /// callbacks, so a C# subclass can override the swipe and touch methods.
        /// </summary>
        [Register ("ae/selvelia/sport/ui/widget/SlidePanel$OnSwipeTouchListener", DoNotGenerateAcw = true)]
        public class OnSwipeTouchListener : Java.Lang.Object, View.IOnTouchListener {
            static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/SlidePanel$OnSwipeTouchListener", typeof (OnSwipeTouchListener));

            /// <summary>
            /// Each cached delegate is built on first request by its matching Get...Handler method
            /// and reused afterwards.
            /// </summary>
            static Delegate cb_onSwipeBottom;
            static Delegate cb_onSwipeLeft;
            static Delegate cb_onSwipeRight;
            static Delegate cb_onSwipeTop;
            static Delegate cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_;

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            public override JniPeerMembers JniPeerMembers => _members;

            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            protected override Type ThresholdType => _members.ManagedPeerType;

            /// <summary>
            /// Protected so that subclasses can also be wrapped around Java objects that already
            /// exist.
            /// </summary>
            protected OnSwipeTouchListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

            [Register (".ctor", "(Landroid/content/Context;Z)V", "")]
            public unsafe OnSwipeTouchListener (Context context, bool consumeEvent) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
                if (Handle != IntPtr.Zero)
                    return;
                try {
                    JniArgumentValue* args = stackalloc JniArgumentValue[2];
                    args[0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
                    args[1] = new JniArgumentValue (consumeEvent);
                    var reference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Z)V", GetType (), args);
                    SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Z)V", this, args);
                } finally {
                    GC.KeepAlive (context);
                }
            }

            /// <summary>
            /// Read-only; each read makes a fresh JNI call to getConsumeEvent, and no value is
            /// cached on the C# side.
            /// </summary>
            public unsafe bool ConsumeEvent {
                [Register ("getConsumeEvent", "()Z", "")]
                get => _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getConsumeEvent.()Z", this, null);
            }

            /// <summary>
            /// The Register attribute on OnSwipeBottom names this method, so the runtime calls it
            /// to get the delegate bound to Java's onSwipeBottom; JNINativeWrapper wraps the target
            /// so a managed exception is handed back to Java rather than crossing JNI unhandled.
            /// </summary>
            static Delegate GetOnSwipeBottomHandler () {
                if (cb_onSwipeBottom == null)
                    cb_onSwipeBottom = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnSwipeBottom));
                return cb_onSwipeBottom;
            }

            /// <summary>
            /// Entry point Java calls: it resolves native__this to its managed peer without taking
            /// over the reference, then calls the virtual method so an override in a C# subclass
            /// runs.
            /// </summary>
            static void n_OnSwipeBottom (IntPtr jnienv, IntPtr native__this) {
                GetObject<OnSwipeTouchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnSwipeBottom ();
            }

            [Register ("onSwipeBottom", "()V", "GetOnSwipeBottomHandler")]
            public virtual unsafe void OnSwipeBottom () {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onSwipeBottom.()V", this, null);
            }

            /// <summary>
            /// Same lazy delegate pattern as the bottom-swipe handler, bound to onSwipeLeft.
            /// </summary>
            static Delegate GetOnSwipeLeftHandler () {
                if (cb_onSwipeLeft == null)
                    cb_onSwipeLeft = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnSwipeLeft));
                return cb_onSwipeLeft;
            }

            /// <summary>
            /// Java's onSwipeLeft lands here and is forwarded to the managed peer's virtual method.
            /// </summary>
            static void n_OnSwipeLeft (IntPtr jnienv, IntPtr native__this) {
                GetObject<OnSwipeTouchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnSwipeLeft ();
            }

            [Register ("onSwipeLeft", "()V", "GetOnSwipeLeftHandler")]
            public virtual unsafe void OnSwipeLeft () {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onSwipeLeft.()V", this, null);
            }

            /// <summary>
            /// Same lazy delegate pattern, bound to onSwipeRight.
            /// </summary>
            static Delegate GetOnSwipeRightHandler () {
                if (cb_onSwipeRight == null)
                    cb_onSwipeRight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnSwipeRight));
                return cb_onSwipeRight;
            }

            static void n_OnSwipeRight (IntPtr jnienv, IntPtr native__this) {
                GetObject<OnSwipeTouchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnSwipeRight ();
            }

            [Register ("onSwipeRight", "()V", "GetOnSwipeRightHandler")]
            public virtual unsafe void OnSwipeRight () {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onSwipeRight.()V", this, null);
            }

            /// <summary>
            /// Same lazy delegate pattern, bound to onSwipeTop.
            /// </summary>
            static Delegate GetOnSwipeTopHandler () {
                if (cb_onSwipeTop == null)
                    cb_onSwipeTop = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnSwipeTop));
                return cb_onSwipeTop;
            }

            static void n_OnSwipeTop (IntPtr jnienv, IntPtr native__this) {
                GetObject<OnSwipeTouchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnSwipeTop ();
            }

            [Register ("onSwipeTop", "()V", "GetOnSwipeTopHandler")]
            public virtual unsafe void OnSwipeTop () {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onSwipeTop.()V", this, null);
            }

            /// <summary>
            /// Uses a marshal delegate taking two object pointers and returning a boolean, matching
            /// onTouch(View, MotionEvent).
            /// </summary>
            static Delegate GetOnTouch_Landroid_view_View_Landroid_view_MotionEvent_Handler () {
                if (cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_ == null)
                    cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_Z (n_OnTouch_Landroid_view_View_Landroid_view_MotionEvent_));
                return cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_;
            }

            /// <summary>
            /// Wraps the view and event as managed objects without owning their references, since
            /// those belong to Java's call; the boolean result goes back to Java as onTouch's
            /// return value.
            /// </summary>
            static bool n_OnTouch_Landroid_view_View_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v, IntPtr native_e) {
                var listener = GetObject<OnSwipeTouchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var v = GetObject<View> (native_v, JniHandleOwnership.DoNotTransfer);
                var e = GetObject<MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
                return listener.OnTouch (v, e);
            }

            [Register ("onTouch", "(Landroid/view/View;Landroid/view/MotionEvent;)Z", "GetOnTouch_Landroid_view_View_Landroid_view_MotionEvent_Handler")]
            public virtual unsafe bool OnTouch (View v,  MotionEvent e) {
                try {
                    JniArgumentValue* args = stackalloc JniArgumentValue[2];
                    args[0] = new JniArgumentValue (v == null ? IntPtr.Zero : v.Handle);
                    args[1] = new JniArgumentValue (e == null ? IntPtr.Zero : e.Handle);
                    return _members.InstanceMethods.InvokeVirtualBooleanMethod ("onTouch.(Landroid/view/View;Landroid/view/MotionEvent;)Z", this, args);
                } finally {
                    GC.KeepAlive (v);
                    GC.KeepAlive (e);
                }
            }

            /// <summary>
            /// Same bare shape as SlidePanel.Companion: no members, only an internal constructor
            /// for wrapping an existing Java object.
            /// </summary>
            [Register ("ae/selvelia/sport/ui/widget/SlidePanel$OnSwipeTouchListener$Companion", DoNotGenerateAcw = true)]
            public sealed class Companion : Java.Lang.Object {
                static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/SlidePanel$OnSwipeTouchListener$Companion", typeof (Companion));

                internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

                public override JniPeerMembers JniPeerMembers => _members;

                protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

                protected override Type ThresholdType => _members.ManagedPeerType;

                internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
            }
        }

        /// <summary>
        /// Wraps the Java SlidePanel$WhenMappings class with no members; like the companions it can
        /// only be obtained by wrapping an existing Java object.
        /// </summary>
        [Register ("ae/selvelia/sport/ui/widget/SlidePanel$WhenMappings", DoNotGenerateAcw = true)]
        public sealed class WhenMappings : Java.Lang.Object {
            static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/SlidePanel$WhenMappings", typeof (WhenMappings));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            public override JniPeerMembers JniPeerMembers => _members;

            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            protected override Type ThresholdType => _members.ManagedPeerType;

            internal WhenMappings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        }
    }
}
