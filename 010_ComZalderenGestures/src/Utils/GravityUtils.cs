/*
 * Binds four static Java geometry helpers. Each takes a Settings object, plus a Matrix or a State
 * for the image position, and is given a caller-supplied Point or Rect to fill. None of them
 * returns a value. The caller allocates the out object, passes it in and reads it after the call,
 * because the handle refers to that same Java object. Each method marshals its arguments to JNI
 * handles, calls through the shared peer-member cache, and keeps the managed arguments alive until
 * the call returns.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Utils
{
    [Register("com/zalderen/gestures/utils/GravityUtils", DoNotGenerateAcw = true)]
    public class GravityUtils : Java.Lang.Object
    {
        /// <summary>
        /// JNI lookup cache for this Java class, shared by every static call below.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/utils/GravityUtils", typeof(GravityUtils));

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
        /// Wraps an existing Java reference. The class is only used through its static methods.
        /// </summary>
        protected GravityUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("getDefaultPivot", "(Lcom/zalderen/gestures/Settings;Landroid/graphics/Point;)V", "")]
        public static unsafe void GetDefaultPivot(Settings settings, Android.Graphics.Point @out)
        {
            const string __id = "getDefaultPivot.(Lcom/zalderen/gestures/Settings;Landroid/graphics/Point;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(settings == null ? IntPtr.Zero : settings.Handle);
            __args[1] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            // Keeps both wrappers reachable until the Java call has finished with their handles.
            GC.KeepAlive(settings);
            GC.KeepAlive(@out);
        }

        /// <summary>
        /// This overload and the next share the Java name getImagePosition and differ only in their
        /// first argument, Matrix or State. The __id string selects which Java method runs.
        /// </summary>
        [Register("getImagePosition", "(Landroid/graphics/Matrix;Lcom/zalderen/gestures/Settings;Landroid/graphics/Rect;)V", "")]
        public static unsafe void GetImagePosition(Android.Graphics.Matrix matrix, Settings settings, Android.Graphics.Rect @out)
        {
            const string __id = "getImagePosition.(Landroid/graphics/Matrix;Lcom/zalderen/gestures/Settings;Landroid/graphics/Rect;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(matrix == null ? IntPtr.Zero : matrix.Handle);
            __args[1] = new JniArgumentValue(settings == null ? IntPtr.Zero : settings.Handle);
            __args[2] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            GC.KeepAlive(matrix);
            GC.KeepAlive(settings);
            GC.KeepAlive(@out);
        }

        [Register("getImagePosition", "(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/Settings;Landroid/graphics/Rect;)V", "")]
        public static unsafe void GetImagePosition(State state, Settings settings, Android.Graphics.Rect @out)
        {
            const string __id = "getImagePosition.(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/Settings;Landroid/graphics/Rect;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(state == null ? IntPtr.Zero : state.Handle);
            __args[1] = new JniArgumentValue(settings == null ? IntPtr.Zero : settings.Handle);
            __args[2] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            GC.KeepAlive(state);
            GC.KeepAlive(settings);
            GC.KeepAlive(@out);
        }

        /// <summary>
        /// Follows the same out-parameter pattern: the caller's Rect receives the result, and its
        /// previous contents are whatever the Java side leaves in it.
        /// </summary>
        [Register("getMovementAreaPosition", "(Lcom/zalderen/gestures/Settings;Landroid/graphics/Rect;)V", "")]
        public static unsafe void GetMovementAreaPosition(Settings settings, Android.Graphics.Rect @out)
        {
            const string __id = "getMovementAreaPosition.(Lcom/zalderen/gestures/Settings;Landroid/graphics/Rect;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(settings == null ? IntPtr.Zero : settings.Handle);
            __args[1] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            GC.KeepAlive(settings);
            GC.KeepAlive(@out);
        }
    }
}
