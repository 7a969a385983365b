/*
 * Wraps the Java class BaseAdapterItem as a managed object; the adapter's Java type parameters use
 * this class as the bound for its item type. The public constructor creates a new Java object, and
 * the protected one wraps an existing reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Arch.Adapter
{
    [Register("ae/selvelia/news/arch/adapter/BaseAdapterItem", DoNotGenerateAcw = true)]
    public unsafe class BaseAdapterItem : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/arch/adapter/BaseAdapterItem", typeof(BaseAdapterItem));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        protected BaseAdapterItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public BaseAdapterItem() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a derived constructor already set a handle, creation is skipped. Otherwise three
            // steps run: the Java object is made, its reference is bound and owned, and then its
            // constructor runs.
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
    }
}
