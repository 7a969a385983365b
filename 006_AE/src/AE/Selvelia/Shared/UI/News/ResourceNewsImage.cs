/*
 * Binds a Java NewsImage subclass that carries a single int resource ID. The int constructor
 * creates the Java object with the same two-phase JNI sequence NewsAdapterItem uses. ResourceId
 * and Component1 read an int back, and Copy asks the Java object for a new instance with the given
 * ID.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.UI.News
{
    [global::Android.Runtime.Register("ae/selvelia/shared/ui/news/ResourceNewsImage", DoNotGenerateAcw = true)]
    public sealed class ResourceNewsImage : global::AE.Selvelia.Shared.UI.News.NewsImage
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/news/ResourceNewsImage", typeof(ResourceNewsImage));

        /// <summary>
        /// new hides NewsImage.class_ref, so code that names this type gets the ResourceNewsImage
        /// class handle rather than the base class handle.
        /// </summary>
        internal static new IntPtr class_ref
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
        /// Wraps an existing Java instance, such as the reference Copy gets back.
        /// </summary>
        internal ResourceNewsImage(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(I)V", "")]
        public unsafe ResourceNewsImage(int resourceId)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Creation is skipped when a Java instance is already attached to this peer.
            if (Handle != IntPtr.Zero)
                return;

            // A single slot matches the (I)V descriptor; no local references are created here, so
            // no cleanup block is needed.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(resourceId);
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("(I)V", GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(I)V", this, args);
        }

        public unsafe int ResourceId
        {
            [Register("getResourceId", "()I", "")]
            get { return _members.InstanceMethods.InvokeNonvirtualInt32Method("getResourceId.()I", this, null); }
        }

        [Register("component1", "()I", "")]
        public unsafe int Component1()
        {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("component1.()I", this, null);
        }

        [Register("copy", "(I)Lae/selvelia/shared/ui/news/ResourceNewsImage;", "")]
        public unsafe ResourceNewsImage Copy(int resourceId)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(resourceId);
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(I)Lae/selvelia/shared/ui/news/ResourceNewsImage;", this, args);
            // The returned local reference is handed over to GetObject, which wraps it and takes
            // over releasing it.
            return GetObject<ResourceNewsImage>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
