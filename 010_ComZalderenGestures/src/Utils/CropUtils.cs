/*
 * Exposes the static Java crop method to C# through JNI. Each overload turns its managed arguments
 * into JNI handles and calls the Java method, looking it up by name and signature in the shared
 * peer-member cache. It then wraps the returned Java Bitmap as a managed object. The class has no
 * public constructor.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Utils
{
    [Register("com/zalderen/gestures/utils/CropUtils", DoNotGenerateAcw = true)]
    public class CropUtils : Java.Lang.Object
    {
        /// <summary>
        /// Caches the JNI class and method lookups for the Java class named in Register. Every
        /// member below resolves its target through this cache, using a "name.signature" string as
        /// the key.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/utils/CropUtils", typeof(CropUtils));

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
        /// Used when the runtime wraps a Java object that already exists. The transfer value says
        /// whether this wrapper takes over the reference it is given.
        /// </summary>
        protected CropUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("crop", "(Landroid/graphics/drawable/Drawable;Lcom/zalderen/gestures/GestureController;)Landroid/graphics/Bitmap;", "")]
        public static unsafe Android.Graphics.Bitmap Crop(Android.Graphics.Drawables.Drawable drawable, GestureController controller)
        {
            const string __id = "crop.(Landroid/graphics/drawable/Drawable;Lcom/zalderen/gestures/GestureController;)Landroid/graphics/Bitmap;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(drawable == null ? IntPtr.Zero : drawable.Handle);
            __args[1] = new JniArgumentValue(controller == null ? IntPtr.Zero : controller.Handle);
            // A null argument travels as a null handle. The returned local reference goes to
            // GetObject with TransferLocalRef, so the wrapper owns and releases it, and a null
            // Java result comes back as null.
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            var __ret = Java.Lang.Object.GetObject<Android.Graphics.Bitmap>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            // Keeps the managed peers reachable until the Java call has returned, so their handles
            // cannot be finalized while Java is still using them.
            GC.KeepAlive(drawable);
            GC.KeepAlive(controller);
            return __ret;
        }

        [Obsolete("deprecated")]
        [Register("crop", "(Landroid/graphics/drawable/Drawable;Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/Settings;)Landroid/graphics/Bitmap;", "")]
        public static unsafe Android.Graphics.Bitmap Crop(Android.Graphics.Drawables.Drawable drawable, State state, Settings settings)
        {
            // Differs from the first overload only in its JNI signature: a State and a Settings
            // take the place of the GestureController, so three argument slots are used instead of
            // two.
            const string __id = "crop.(Landroid/graphics/drawable/Drawable;Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/Settings;)Landroid/graphics/Bitmap;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(drawable == null ? IntPtr.Zero : drawable.Handle);
            __args[1] = new JniArgumentValue(state == null ? IntPtr.Zero : state.Handle);
            __args[2] = new JniArgumentValue(settings == null ? IntPtr.Zero : settings.Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            var __ret = Java.Lang.Object.GetObject<Android.Graphics.Bitmap>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(drawable);
            GC.KeepAlive(state);
            GC.KeepAlive(settings);
            return __ret;
        }
    }
}
