/*
 * Declares the managed side of a Java interface with three lookups: an int position to an ID
 * object, an ID object back to an int, and an int position to an Android View. Each member's
 * Register attribute names the Java method, its JNI signature and the handler to fetch from the
 * invoker class.
 */
using System;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Object = Java.Lang.Object;

namespace Com.Zalderen.Gestures.Transition
{
    [global::Android.Runtime.Register("com/zalderen/gestures/transition/ViewsTracker", "", "Com.Zalderen.Gestures.Transition.IViewsTrackerInvoker")]
    [global::Java.Interop.JavaTypeParameters(new string[] { "ID" })]
    [global::System.Obsolete("This class is obsoleted in this android platform")]
    public interface IViewsTracker : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {

        // The Java type parameter ID has no managed counterpart here, so IDs cross the boundary as
        // plain Java.Lang.Object values.
        [global::Android.Runtime.Register("getIdForPosition", "(I)Ljava/lang/Object;", "GetGetIdForPosition_IHandler:Com.Zalderen.Gestures.Transition.IViewsTrackerInvoker, SybeNia")]
        global::Java.Lang.Object GetIdForPosition(int p0);

        [global::Android.Runtime.Register("getPositionForId", "(Ljava/lang/Object;)I", "GetGetPositionForId_Ljava_lang_Object_Handler:Com.Zalderen.Gestures.Transition.IViewsTrackerInvoker, SybeNia")]
        int GetPositionForId(global::Java.Lang.Object p0);

        [global::Android.Runtime.Register("getViewForPosition", "(I)Landroid/view/View;", "GetGetViewForPosition_IHandler:Com.Zalderen.Gestures.Transition.IViewsTrackerInvoker, SybeNia")]
        global::Android.Views.View GetViewForPosition(int p0);

    }
}
