/*
 * Binds static Java math helpers. They are computeNewPosition, which works on a float array,
 * several interpolate overloads for RectF, State and plain floats, and restrict for a value and
 * two bounds. The object overloads return nothing and deliver their result through their first
 * argument, while the float overloads return a float directly. ComputeNewPosition is the only
 * method that copies data. It copies the managed array into a new Java array, then copies that
 * array back so changes made by Java appear in point.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Utils
{
    [Register("com/zalderen/gestures/utils/MathUtils", DoNotGenerateAcw = true)]
    public class MathUtils : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zalderen/gestures/utils/MathUtils", typeof(MathUtils));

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

        protected MathUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("computeNewPosition", "([FLcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;)V", "")]
        public static unsafe void ComputeNewPosition(float[] point, State initialState, State finalState)
        {
            const string __id = "computeNewPosition.([FLcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;)V";
            // Copies point into a new Java float[] local reference. Java works on this copy, not
            // on the managed array, which is why the copy-back below is needed.
            IntPtr native_point = JNIEnv.NewArray(point);
            // The finally block makes the copy-back and release run even if the Java call throws,
            // so the local reference is released and any writes made before the throw still reach
            // point.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_point);
                __args[1] = new JniArgumentValue(initialState == null ? IntPtr.Zero : initialState.Handle);
                __args[2] = new JniArgumentValue(finalState == null ? IntPtr.Zero : finalState.Handle);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                // Write-back and release happen only for a non-null point. For example, a {10, 20}
                // array that Java changes to {15, 20} holds {15, 20} here afterwards, in the same
                // managed array the caller holds.
                if (point != null)
                {
                    JNIEnv.CopyArray(native_point, point);
                    // Releases the local reference. This must happen after CopyArray, because the
                    // copy reads from it.
                    JNIEnv.DeleteLocalRef(native_point);
                    GC.KeepAlive(point);
                    GC.KeepAlive(initialState);
                    GC.KeepAlive(finalState);
                }
            }
        }

        /// <summary>
        /// The arguments are sent as out, start, end, then factor, matching the signature. The
        /// result is delivered only through out.
        /// </summary>
        [Register("interpolate", "(Landroid/graphics/RectF;Landroid/graphics/RectF;Landroid/graphics/RectF;F)V", "")]
        public static unsafe void Interpolate(Android.Graphics.RectF @out, Android.Graphics.RectF start, Android.Graphics.RectF end, float factor)
        {
            const string __id = "interpolate.(Landroid/graphics/RectF;Landroid/graphics/RectF;Landroid/graphics/RectF;F)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[4];
            __args[0] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            __args[1] = new JniArgumentValue(start == null ? IntPtr.Zero : start.Handle);
            __args[2] = new JniArgumentValue(end == null ? IntPtr.Zero : end.Handle);
            __args[3] = new JniArgumentValue(factor);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            GC.KeepAlive(@out);
            GC.KeepAlive(start);
            GC.KeepAlive(end);
        }

        /// <summary>
        /// Same layout as the RectF overload but with State objects. The __id string separates the
        /// two Java methods that share the name interpolate.
        /// </summary>
        [Register("interpolate", "(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;F)V", "")]
        public static unsafe void Interpolate(State @out, State start, State end, float factor)
        {
            const string __id = "interpolate.(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;F)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[4];
            __args[0] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            __args[1] = new JniArgumentValue(start == null ? IntPtr.Zero : start.Handle);
            __args[2] = new JniArgumentValue(end == null ? IntPtr.Zero : end.Handle);
            __args[3] = new JniArgumentValue(factor);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            GC.KeepAlive(@out);
            GC.KeepAlive(start);
            GC.KeepAlive(end);
        }

        /// <summary>
        /// Eight slots in signature order: State, State, F, F, State, F, F, F. Each State is
        /// followed by its own pivot x and y, and factor comes last. Only the three State wrappers
        /// need KeepAlive, since the floats are passed by value.
        /// </summary>
        [Register("interpolate", "(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;FFLcom/zalderen/gestures/State;FFF)V", "")]
        public static unsafe void Interpolate(State @out, State start, float startPivotX, float startPivotY, State end, float endPivotX, float endPivotY, float factor)
        {
            const string __id = "interpolate.(Lcom/zalderen/gestures/State;Lcom/zalderen/gestures/State;FFLcom/zalderen/gestures/State;FFF)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[8];
            __args[0] = new JniArgumentValue(@out == null ? IntPtr.Zero : @out.Handle);
            __args[1] = new JniArgumentValue(start == null ? IntPtr.Zero : start.Handle);
            __args[2] = new JniArgumentValue(startPivotX);
            __args[3] = new JniArgumentValue(startPivotY);
            __args[4] = new JniArgumentValue(end == null ? IntPtr.Zero : end.Handle);
            __args[5] = new JniArgumentValue(endPivotX);
            __args[6] = new JniArgumentValue(endPivotY);
            __args[7] = new JniArgumentValue(factor);
            _members.StaticMethods.InvokeVoidMethod(__id, __args);
            GC.KeepAlive(@out);
            GC.KeepAlive(start);
            GC.KeepAlive(end);
        }

        /// <summary>
        /// A primitive-only overload, so there are no handles to keep alive. The float result is
        /// returned directly by InvokeSingleMethod.
        /// </summary>
        [Register("interpolate", "(FFF)F", "")]
        public static unsafe float Interpolate(float start, float end, float factor)
        {
            const string __id = "interpolate.(FFF)F";
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(start);
            __args[1] = new JniArgumentValue(end);
            __args[2] = new JniArgumentValue(factor);
            return _members.StaticMethods.InvokeSingleMethod(__id, __args);
        }

        /// <summary>
        /// The argument order is value, minimum, maximum. Bounds passed in swapped order are sent
        /// to Java swapped, since this wrapper does not check them.
        /// </summary>
        [Register("restrict", "(FFF)F", "")]
        public static unsafe float Restrict(float value, float minValue, float maxValue)
        {
            const string __id = "restrict.(FFF)F";
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(value);
            __args[1] = new JniArgumentValue(minValue);
            __args[2] = new JniArgumentValue(maxValue);
            return _members.StaticMethods.InvokeSingleMethod(__id, __args);
        }
    }
}
