/*
 * Wraps a Java news item object for managed code: every property and method forwards through JNI
 * to the Java method of the same name on the Java instance this peer holds. All calls go through
 * the one shared _members table, keyed by each Java method's name and descriptor. The public
 * constructor and Copy turn the five string arguments into JNI local references, pack all nine
 * values in descriptor order, make the Java call, and free those references in a finally block.
 * String and object reads share two helpers that take over the local reference each call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.UI.News
{
    [global::Android.Runtime.Register("ae/selvelia/shared/ui/news/NewsAdapterItem", DoNotGenerateAcw = true)]
    public sealed class NewsAdapterItem : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI descriptor of the nine-argument Java constructor: String, NewsImage, int (I), Date,
        /// String, String, String, NewsImage, String, returning void (V). The args arrays below
        /// must fill their slots in exactly this order.
        /// </summary>
        const string ConstructorSignature = "(Ljava/lang/String;Lae/selvelia/shared/ui/news/NewsImage;ILjava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lae/selvelia/shared/ui/news/NewsImage;Ljava/lang/String;)V";
        /// <summary>
        /// Same parameter list as the constructor but returning a NewsAdapterItem; Copy prefixes it
        /// with "copy." to form its member key.
        /// </summary>
        const string CopySignature = "(Ljava/lang/String;Lae/selvelia/shared/ui/news/NewsImage;ILjava/util/Date;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lae/selvelia/shared/ui/news/NewsImage;Ljava/lang/String;)Lae/selvelia/shared/ui/news/NewsAdapterItem;";

        /// <summary>
        /// One table per class that resolves and caches this Java class and its method IDs; every
        /// JNI call in this class is routed through it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/news/NewsAdapterItem", typeof(NewsAdapterItem));

        /// <summary>
        /// JNI handle of this Java class, read from the shared table.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report to the Java.Lang.Object base the Java class and
        /// managed type this binding is tied to.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java instance; transfer tells the base whether this peer takes over
        /// the passed reference. GetObject reaches this type through this constructor when it wraps
        /// a returned reference.
        /// </summary>
        internal NewsAdapterItem(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance from the nine values. image, publishDate and channelImage
        /// may be null and are then passed to Java as a null reference (IntPtr.Zero).
        /// </summary>
        [Register(".ctor", ConstructorSignature, "")]
        public unsafe NewsAdapterItem(string id, NewsImage image, int viewCount, global::Java.Util.Date publishDate, string title, string url, string channelId, NewsImage channelImage, string channelTitle)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java instance is already attached to this peer, so no
            // second one is created.
            if (Handle != IntPtr.Zero)
                return;

            // Each NewString creates a JNI local reference that has to be freed; the finally block
            // deletes all five whether the Java call succeeds or throws.
            IntPtr nativeId = JNIEnv.NewString(id);
            IntPtr nativeTitle = JNIEnv.NewString(title);
            IntPtr nativeUrl = JNIEnv.NewString(url);
            IntPtr nativeChannelId = JNIEnv.NewString(channelId);
            IntPtr nativeChannelTitle = JNIEnv.NewString(channelTitle);
            try
            {
                // Nine slots, one per descriptor parameter; slot i must hold parameter i's value.
                // For example, viewCount goes in slot 2 as the int (I), between the image and the
                // Date.
                JniArgumentValue* args = stackalloc JniArgumentValue[9];
                args[0] = new JniArgumentValue(nativeId);
                args[1] = new JniArgumentValue(image == null ? IntPtr.Zero : image.Handle);
                args[2] = new JniArgumentValue(viewCount);
                args[3] = new JniArgumentValue(publishDate == null ? IntPtr.Zero : publishDate.Handle);
                args[4] = new JniArgumentValue(nativeTitle);
                args[5] = new JniArgumentValue(nativeUrl);
                args[6] = new JniArgumentValue(nativeChannelId);
                args[7] = new JniArgumentValue(channelImage == null ? IntPtr.Zero : channelImage.Handle);
                args[8] = new JniArgumentValue(nativeChannelTitle);

                // StartCreateInstance returns a reference to the Java object for GetType(),
                // SetHandle takes ownership of that local reference, and FinishCreateInstance
                // completes construction with the same args. SetHandle has to come before the
                // finish step, because that step acts on this.
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeId);
                JNIEnv.DeleteLocalRef(nativeTitle);
                JNIEnv.DeleteLocalRef(nativeUrl);
                JNIEnv.DeleteLocalRef(nativeChannelId);
                JNIEnv.DeleteLocalRef(nativeChannelTitle);
                // Keeps the wrapper objects reachable until the Java call has returned, so their
                // handles stay valid while Java uses them.
                GC.KeepAlive(image);
                GC.KeepAlive(publishDate);
                GC.KeepAlive(channelImage);
            }
        }

        /// <summary>
        /// Each string getter makes a nonvirtual call to the matching Java getter and returns the
        /// result as a managed string through GetStringResult.
        /// </summary>
        public unsafe string ChannelId
        {
            [Register("getChannelId", "()Ljava/lang/String;", "")]
            get { return GetStringResult("getChannelId.()Ljava/lang/String;"); }
        }

        /// <summary>
        /// Object getters go through GetObjectResult, which returns the managed wrapper for the
        /// Java object the getter hands back.
        /// </summary>
        public unsafe NewsImage ChannelImage
        {
            [Register("getChannelImage", "()Lae/selvelia/shared/ui/news/NewsImage;", "")]
            get { return GetObjectResult<NewsImage>("getChannelImage.()Lae/selvelia/shared/ui/news/NewsImage;"); }
        }

        public unsafe string ChannelTitle
        {
            [Register("getChannelTitle", "()Ljava/lang/String;", "")]
            get { return GetStringResult("getChannelTitle.()Ljava/lang/String;"); }
        }

        public unsafe string Id
        {
            [Register("getId", "()Ljava/lang/String;", "")]
            get { return GetStringResult("getId.()Ljava/lang/String;"); }
        }

        public unsafe NewsImage Image
        {
            [Register("getImage", "()Lae/selvelia/shared/ui/news/NewsImage;", "")]
            get { return GetObjectResult<NewsImage>("getImage.()Lae/selvelia/shared/ui/news/NewsImage;"); }
        }

        public unsafe global::Java.Util.Date PublishDate
        {
            [Register("getPublishDate", "()Ljava/util/Date;", "")]
            get { return GetObjectResult<global::Java.Util.Date>("getPublishDate.()Ljava/util/Date;"); }
        }

        public unsafe string Title
        {
            [Register("getTitle", "()Ljava/lang/String;", "")]
            get { return GetStringResult("getTitle.()Ljava/lang/String;"); }
        }

        public unsafe string Url
        {
            [Register("getUrl", "()Ljava/lang/String;", "")]
            get { return GetStringResult("getUrl.()Ljava/lang/String;"); }
        }

        /// <summary>
        /// An int comes back as a plain value, so there is no reference to release; args is null
        /// because the getter takes no parameters.
        /// </summary>
        public unsafe int ViewCount
        {
            [Register("getViewCount", "()I", "")]
            get { return _members.InstanceMethods.InvokeNonvirtualInt32Method("getViewCount.()I", this, null); }
        }

        /// <summary>
        /// Component1 through Component9 each call the Java method of that name. Their return types
        /// follow the constructor's parameter types in order: String, NewsImage, int, Date, String,
        /// String, String, NewsImage, String.
        /// </summary>
        [Register("component1", "()Ljava/lang/String;", "")]
        public unsafe string Component1()
        {
            return GetStringResult("component1.()Ljava/lang/String;");
        }

        [Register("component2", "()Lae/selvelia/shared/ui/news/NewsImage;", "")]
        public unsafe NewsImage Component2()
        {
            return GetObjectResult<NewsImage>("component2.()Lae/selvelia/shared/ui/news/NewsImage;");
        }

        [Register("component3", "()I", "")]
        public unsafe int Component3()
        {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("component3.()I", this, null);
        }

        [Register("component4", "()Ljava/util/Date;", "")]
        public unsafe global::Java.Util.Date Component4()
        {
            return GetObjectResult<global::Java.Util.Date>("component4.()Ljava/util/Date;");
        }

        [Register("component5", "()Ljava/lang/String;", "")]
        public unsafe string Component5()
        {
            return GetStringResult("component5.()Ljava/lang/String;");
        }

        [Register("component6", "()Ljava/lang/String;", "")]
        public unsafe string Component6()
        {
            return GetStringResult("component6.()Ljava/lang/String;");
        }

        [Register("component7", "()Ljava/lang/String;", "")]
        public unsafe string Component7()
        {
            return GetStringResult("component7.()Ljava/lang/String;");
        }

        [Register("component8", "()Lae/selvelia/shared/ui/news/NewsImage;", "")]
        public unsafe NewsImage Component8()
        {
            return GetObjectResult<NewsImage>("component8.()Lae/selvelia/shared/ui/news/NewsImage;");
        }

        [Register("component9", "()Ljava/lang/String;", "")]
        public unsafe string Component9()
        {
            return GetStringResult("component9.()Ljava/lang/String;");
        }

        /// <summary>
        /// Calls the Java copy method with the nine values and returns the result wrapped as a
        /// NewsAdapterItem; argument packing and cleanup are the same as in the constructor.
        /// </summary>
        [Register("copy", CopySignature, "")]
        public unsafe NewsAdapterItem Copy(string id, NewsImage image, int viewCount, global::Java.Util.Date publishDate, string title, string url, string channelId, NewsImage channelImage, string channelTitle)
        {
            IntPtr nativeId = JNIEnv.NewString(id);
            IntPtr nativeTitle = JNIEnv.NewString(title);
            IntPtr nativeUrl = JNIEnv.NewString(url);
            IntPtr nativeChannelId = JNIEnv.NewString(channelId);
            IntPtr nativeChannelTitle = JNIEnv.NewString(channelTitle);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[9];
                args[0] = new JniArgumentValue(nativeId);
                args[1] = new JniArgumentValue(image == null ? IntPtr.Zero : image.Handle);
                args[2] = new JniArgumentValue(viewCount);
                args[3] = new JniArgumentValue(publishDate == null ? IntPtr.Zero : publishDate.Handle);
                args[4] = new JniArgumentValue(nativeTitle);
                args[5] = new JniArgumentValue(nativeUrl);
                args[6] = new JniArgumentValue(nativeChannelId);
                args[7] = new JniArgumentValue(channelImage == null ? IntPtr.Zero : channelImage.Handle);
                args[8] = new JniArgumentValue(nativeChannelTitle);

                // The member key is "copy." plus the descriptor, the same name-dot-descriptor form
                // the getters use.
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy." + CopySignature, this, args);
                // TransferLocalRef hands the returned local reference to GetObject, which takes
                // over releasing it.
                return GetObject<NewsAdapterItem>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeId);
                JNIEnv.DeleteLocalRef(nativeTitle);
                JNIEnv.DeleteLocalRef(nativeUrl);
                JNIEnv.DeleteLocalRef(nativeChannelId);
                JNIEnv.DeleteLocalRef(nativeChannelTitle);
                GC.KeepAlive(image);
                GC.KeepAlive(publishDate);
                GC.KeepAlive(channelImage);
            }
        }

        /// <summary>
        /// Calls a no-argument Java method by key and converts its String result to a managed
        /// string. TransferLocalRef lets GetString release the local reference, so callers are left
        /// holding none.
        /// </summary>
        private unsafe string GetStringResult(string methodKey)
        {
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(methodKey, this, null);
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Does for object results what GetStringResult does for strings: T must be a Java-backed
        /// class, and the returned reference is handed to GetObject for wrapping and release.
        /// </summary>
        private unsafe T GetObjectResult<T>(string methodKey) where T : class, IJavaObject
        {
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(methodKey, this, null);
            return GetObject<T>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
