/*
 * Binds a Java TabLayout subclass that can be tied to a ViewPager2 and its ViewPagerTabAdapter.
 * Its constructors create the Java view with a context and optional attributes and style, as
 * Android views are built from code or inflated from layout XML. AttachViewPager passes the pager
 * and adapter to Java in one call, and OnTabSelectedListenerCallback reads or replaces a
 * tab-selection listener stored on the Java object. No state is kept in C#; every member is a
 * direct JNI call.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Widget {
    /// <summary>
    /// Binds the existing Java class named here instead of producing a new one; the name must match
    /// the one given to _members.
    /// </summary>
    [Register ("ae/selvelia/sport/ui/widget/ViewPagerTabLayout", DoNotGenerateAcw = true)]
    public sealed class ViewPagerTabLayout : TabLayout {
        /// <summary>
        /// Caches the Java class and the method IDs looked up by name and signature for every call
        /// in this class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/ViewPagerTabLayout", typeof (ViewPagerTabLayout));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java view that already exists, such as one found in a layout, without creating a
        /// new one.
        /// </summary>
        internal ViewPagerTabLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        [Register (".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe ViewPagerTabLayout (Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            // A handle already present means a Java instance is bound to this peer, so no second
            // one is created.
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
                // GetType() lets a managed subclass get an instance of its own Java class;
                // SetHandle registers the peer before the Java constructor runs.
                var reference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), args);
                SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, args);
            } finally {
                // Keeps the context wrapper alive until Java has finished with its raw handle.
                GC.KeepAlive (context);
            }
        }

        [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe ViewPagerTabLayout (Context context, IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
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
        public unsafe ViewPagerTabLayout (Context context, IAttributeSet attrs, int defStyle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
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

        /// <summary>
        /// Getter and setter each call Java directly; the getter wraps the returned local reference
        /// as a managed listener and takes ownership of that reference.
        /// </summary>
        public unsafe TabLayout.IOnTabSelectedListener2 OnTabSelectedListenerCallback {
            [Register ("getOnTabSelectedListenerCallback", "()Lcom/google/android/material/tabs/TabLayout$OnTabSelectedListener;", "")]
            get => GetObject<TabLayout.IOnTabSelectedListener2> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOnTabSelectedListenerCallback.()Lcom/google/android/material/tabs/TabLayout$OnTabSelectedListener;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            [Register ("setOnTabSelectedListenerCallback", "(Lcom/google/android/material/tabs/TabLayout$OnTabSelectedListener;)V", "")]
            set {
                try {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue (value == null ? IntPtr.Zero : value.Handle);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setOnTabSelectedListenerCallback.(Lcom/google/android/material/tabs/TabLayout$OnTabSelectedListener;)V", this, args);
                } finally {
                    GC.KeepAlive (value);
                }
            }
        }

        [Register ("attachViewPager", "(Landroidx/viewpager2/widget/ViewPager2;Lae/selvelia/sport/ui/widget/ViewPagerTabAdapter;)V", "")]
        public unsafe void AttachViewPager (ViewPager2 viewPager, ViewPagerTabAdapter adapter) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue (viewPager == null ? IntPtr.Zero : viewPager.Handle);
                args[1] = new JniArgumentValue (adapter == null ? IntPtr.Zero : adapter.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("attachViewPager.(Landroidx/viewpager2/widget/ViewPager2;Lae/selvelia/sport/ui/widget/ViewPagerTabAdapter;)V", this, args);
            } finally {
                GC.KeepAlive (viewPager);
                GC.KeepAlive (adapter);
            }
        }
    }
}
