/*
 * Wraps a Java FragmentStateAdapter subclass that supplies the explore screen's pages. The
 * constructor creates the Java adapter from a fragment manager and a lifecycle. ItemCount and
 * CreateFragment then dispatch to the Java implementations, so the number of pages and their
 * contents come from Java and not from this class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Explore
{
    /// <summary>
    /// Pager adapter for <code>ExploreFragment</code>
    /// </summary>
    [global::Android.Runtime.Register ("ae/selvelia/sport/fragment/explore/ExplorePagerAdapter", DoNotGenerateAcw=true)]
    public sealed class ExplorePagerAdapter : global::AndroidX.ViewPager2.Adapter.FragmentStateAdapter
    {
        internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
        
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        
        
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;
        
        /// <summary>
        /// Only wraps an existing Java adapter. The transfer value decides ownership of the
        /// reference.
        /// </summary>
        internal ExplorePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        
        /// <summary>
        /// Pager adapter for <code>ExploreFragment</code>
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroidx/fragment/app/FragmentManager;Landroidx/lifecycle/Lifecycle;)V", "")]
        public unsafe ExplorePagerAdapter(global::AndroidX.Fragment.App.FragmentManager fragmentManager, global::AndroidX.Lifecycle.Lifecycle lifecycle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java peer is already attached to this object.
            if (Handle != IntPtr.Zero)
                return;
            
        try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [2];
        // A null fragmentManager or lifecycle becomes a null JNI reference; nothing is checked
        // here.
        __args [0] = new JniArgumentValue ((fragmentManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fragmentManager).Handle);
        __args [1] = new JniArgumentValue ((lifecycle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifecycle).Handle);
            // The handle must be set before FinishCreateInstance runs the Java constructor on this
            // object.
            var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/fragment/app/FragmentManager;Landroidx/lifecycle/Lifecycle;)V", ((object) this).GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Landroidx/fragment/app/FragmentManager;Landroidx/lifecycle/Lifecycle;)V", this, __args);
        } finally {
            // Keeps both arguments reachable until the JNI calls are done with their raw handles.
            global::System.GC.KeepAlive (fragmentManager);
            global::System.GC.KeepAlive (lifecycle);
        }
        }
        
        static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/explore/ExplorePagerAdapter", typeof (ExplorePagerAdapter));
        public override unsafe int ItemCount {
            [global::Android.Runtime.Register ("getItemCount", "()I", "")]
            get {
                const string __id = "getItemCount.()I";
            // Asks Java for the count on every read. The value is not cached, so it follows any
            // change on the Java side.
            return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
            }
        }

        [global::Android.Runtime.Register ("createFragment", "(I)Landroidx/fragment/app/Fragment;", "")]
        public override unsafe global::AndroidX.Fragment.App.Fragment? CreateFragment(int position)
        {
            const string __id = "createFragment.(I)Landroidx/fragment/app/Fragment;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // position is sent as a JNI int without a bounds check against ItemCount.
            __args [0] = new JniArgumentValue (position);
            // The returned local reference is owned by the wrapper. A null Java result comes back
            // as null, which matches the nullable return type.
            return global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.Fragment> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
        }
        
    }
}
