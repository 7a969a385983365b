/*
 * Concrete subclass of the abstract NewsImage binding, registered under the same Java class name,
 * so a Java NewsImage reference can still be wrapped when no more specific managed type fits.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.UI.News
{
    [global::Android.Runtime.Register("ae/selvelia/shared/ui/news/NewsImage", DoNotGenerateAcw = true)]
    internal class NewsImageInvoker : global::AE.Selvelia.Shared.UI.News.NewsImage
    {
        /// <summary>
        /// This table is keyed on the invoker type, so ThresholdType reports NewsImageInvoker while
        /// ThresholdClass is inherited from NewsImage.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/news/NewsImage", typeof(NewsImageInvoker));

        public NewsImageInvoker(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }
    }
}
