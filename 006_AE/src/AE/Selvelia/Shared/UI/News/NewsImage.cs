/*
 * Binds the abstract Java NewsImage type, which NewsAdapterItem takes in its constructor and Copy
 * and returns from its image getters. It can only wrap existing Java instances, so new instances
 * are created through subclasses such as ResourceNewsImage.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.UI.News
{
    [global::Android.Runtime.Register("ae/selvelia/shared/ui/news/NewsImage", DoNotGenerateAcw = true)]
    public abstract class NewsImage : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/news/NewsImage", typeof(NewsImage));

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
        /// Protected, so only subclasses can wrap a handle as a NewsImage.
        /// </summary>
        protected NewsImage(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
