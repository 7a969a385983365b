/*
 * Binds a Java ViewPager2 adapter that supplies tab-page fragments from a list of tab items. The
 * constructor copies the managed item list into a Java list and creates the Java adapter with a
 * fragment manager and a lifecycle. ItemCount, CreateFragment and GetItem each make one JNI call
 * into that adapter, so all page logic runs on the Java side.
 */
using System;
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Java.Interop;
using System.Collections.Generic;

namespace AE.Selvelia.Sport.UI.Widget {
    [Register ("ae/selvelia/sport/ui/widget/ViewPagerTabAdapter", DoNotGenerateAcw = true)]
    public sealed class ViewPagerTabAdapter : AndroidX.ViewPager2.Adapter.FragmentStateAdapter {
        static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/widget/ViewPagerTabAdapter", typeof (ViewPagerTabAdapter));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        internal ViewPagerTabAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        [Register (".ctor", "(Landroidx/fragment/app/FragmentManager;Landroidx/lifecycle/Lifecycle;Ljava/util/List;)V", "")]
        public unsafe ViewPagerTabAdapter (FragmentManager fragmentManager, Lifecycle lifecycle, IList<IViewPagerTabItem> items) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;
            IntPtr nativeItems = JavaList<IViewPagerTabItem>.ToLocalJniHandle (items);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue (fragmentManager == null ? IntPtr.Zero : fragmentManager.Handle);
                args[1] = new JniArgumentValue (lifecycle == null ? IntPtr.Zero : lifecycle.Handle);
                args[2] = new JniArgumentValue (nativeItems);
                var reference = _members.InstanceMethods.StartCreateInstance ("(Landroidx/fragment/app/FragmentManager;Landroidx/lifecycle/Lifecycle;Ljava/util/List;)V", GetType (), args);
                SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroidx/fragment/app/FragmentManager;Landroidx/lifecycle/Lifecycle;Ljava/util/List;)V", this, args);
            } finally {
                // Deleting the local reference frees only this call's handle; if the Java adapter
                // keeps the list, it holds its own reference to it.
                JNIEnv.DeleteLocalRef (nativeItems);
                GC.KeepAlive (fragmentManager);
                GC.KeepAlive (lifecycle);
                GC.KeepAlive (items);
            }
        }

        /// <summary>
        /// Each read asks Java for the count and nothing is cached; the abstract-method invoke
        /// dispatches virtually, so the Java override supplies the value.
        /// </summary>
        public override unsafe int ItemCount {
            [Register ("getItemCount", "()I", "")]
            get => _members.InstanceMethods.InvokeAbstractInt32Method ("getItemCount.()I", this, null);
        }

        [Register ("createFragment", "(I)Landroidx/fragment/app/Fragment;", "")]
        public sealed override unsafe global::AndroidX.Fragment.App.Fragment CreateFragment (int position) {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue (position);
            return GetObject<global::AndroidX.Fragment.App.Fragment> (_members.InstanceMethods.InvokeAbstractObjectMethod ("createFragment.(I)Landroidx/fragment/app/Fragment;", this, args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("getItem", "(I)Lae/selvelia/sport/ui/widget/ViewPagerTabItem;", "")]
        public unsafe IViewPagerTabItem GetItem (int position) {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue (position);
            return GetObject<IViewPagerTabItem> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getItem.(I)Lae/selvelia/sport/ui/widget/ViewPagerTabItem;", this, args).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
