/*
 * Binds the Java interface ViewsTracker, which converts a position to an id, an id to a position
 * and a position to a view, for use from C#. ViewsTracker carries the NO_POSITION constant (-1),
 * and its internal constructor prevents subclassing outside the assembly; ViewsTrackerConsts is an
 * obsolete alias that fails compilation if referenced. IViewsTrackerInvoker wraps a Java object
 * that implements the interface: its constructor checks the instance type and caches a global
 * reference to the object's class, and each method then looks up its JNI method ID on that class
 * once and reuses it. The n_ static methods carry calls from Java into a C# implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Transition {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zalderen.gestures.transition']/interface[@name='ViewsTracker']"
	[Register ("com/zalderen/gestures/transition/ViewsTracker", DoNotGenerateAcw=true)]
	public abstract class ViewsTracker : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures.transition']/interface[@name='ViewsTracker']/field[@name='NO_POSITION']"
		[Register ("NO_POSITION")]
		public const int NoPosition = (int) -1;

		/// <summary>
		/// The internal constructor stops code outside this assembly from deriving from
		/// ViewsTracker.
		/// </summary>
		internal ViewsTracker ()
		{
		}
	}

	/// <summary>
	/// Obsolete with error set to true, so any reference to it is a compile error; the private
	/// constructor also blocks instantiation.
	/// </summary>
	[Register ("com/zalderen/gestures/transition/ViewsTracker", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'ViewsTracker' type. This type will be removed in a future release.", true)]
	public abstract class ViewsTrackerConsts : global::Com.Zalderen.Gestures.Transition.ViewsTracker {
		private ViewsTrackerConsts () : base ()
		{
		}
	}

	[global::Android.Runtime.Register ("com/zalderen/gestures/transition/ViewsTracker", DoNotGenerateAcw=true)]
	internal class IViewsTrackerInvoker : global::Java.Lang.Object, global::Com.Zalderen.Gestures.Transition.IViewsTracker {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// freed in Dispose; the method IDs below are looked up on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for handle; transfer decides whether ownership of handle
		/// moves to the wrapper.
		/// </summary>
		public static global::Com.Zalderen.Gestures.Transition.IViewsTracker GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.IViewsTracker> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement
		/// ViewsTracker throws InvalidCastException naming both classes instead of producing a
		/// wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zalderen.gestures.transition.ViewsTracker"));
			return handle;
		}

		/// <summary>
		/// Deletes the cached class reference once and then zeroes it, so a second Dispose does not
		/// free it again; the base class then releases the object's own reference.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference; it is promoted to a global one for long-term
		/// caching, and the local one is deleted at once so it does not occupy the local reference
		/// table.
		/// </summary>
		public IViewsTrackerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getIdForPosition_I;
#pragma warning disable 0169
		static Delegate GetGetIdForPosition_IHandler ()
		{
			if (cb_getIdForPosition_I == null)
				cb_getIdForPosition_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetIdForPosition_I);
			return cb_getIdForPosition_I;
		}

		/// <summary>
		/// Runs when Java calls getIdForPosition on a C#-implemented tracker; the returned object
		/// becomes a new local reference owned by Java.
		/// </summary>
		static IntPtr n_GetIdForPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Zalderen.Gestures.Transition.IViewsTracker __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.IViewsTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetIdForPosition (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the method ID; it stays zero until the first call resolves it.
		/// </summary>
		IntPtr id_getIdForPosition_I;
		public unsafe global::Java.Lang.Object GetIdForPosition (int p0)
		{
			// Looks the method up on the object's own class with the signature
			// (I)Ljava/lang/Object;, so the id comes back as a plain object.
			if (id_getIdForPosition_I == IntPtr.Zero)
				id_getIdForPosition_I = JNIEnv.GetMethodID (class_ref, "getIdForPosition", "(I)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getIdForPosition_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getPositionForId_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetGetPositionForId_Ljava_lang_Object_Handler ()
		{
			if (cb_getPositionForId_Ljava_lang_Object_ == null)
				cb_getPositionForId_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetPositionForId_Ljava_lang_Object_);
			return cb_getPositionForId_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java hands over p0 without transferring it, so the wrapper made for it does not own the
		/// handle.
		/// </summary>
		static int n_GetPositionForId_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zalderen.Gestures.Transition.IViewsTracker __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.IViewsTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetPositionForId (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache, filled on the first call in the same way as the other
		/// methods.
		/// </summary>
		IntPtr id_getPositionForId_Ljava_lang_Object_;
		public unsafe int GetPositionForId (global::Java.Lang.Object p0)
		{
			if (id_getPositionForId_Ljava_lang_Object_ == IntPtr.Zero)
				id_getPositionForId_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getPositionForId", "(Ljava/lang/Object;)I");
			// ToLocalJniHandle creates a fresh local reference to p0 (zero for null), which this
			// method owns.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			int __ret = JNIEnv.CallIntMethod  (Handle, id_getPositionForId_Ljava_lang_Object_, __args);
			// The reference is deleted only after CallIntMethod returns, because Java reads the
			// argument during the call; the int result needs no cleanup.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getViewForPosition_I;
#pragma warning disable 0169
		static Delegate GetGetViewForPosition_IHandler ()
		{
			if (cb_getViewForPosition_I == null)
				cb_getViewForPosition_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetViewForPosition_I);
			return cb_getViewForPosition_I;
		}

		static IntPtr n_GetViewForPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Zalderen.Gestures.Transition.IViewsTracker __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.IViewsTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetViewForPosition (p0));
		}
#pragma warning restore 0169

		IntPtr id_getViewForPosition_I;
		public unsafe global::Android.Views.View GetViewForPosition (int p0)
		{
			if (id_getViewForPosition_I == IntPtr.Zero)
				id_getViewForPosition_I = JNIEnv.GetMethodID (class_ref, "getViewForPosition", "(I)Landroid/view/View;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef lets the View wrapper take over the returned local reference; a
			// Java null gives a null View.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_getViewForPosition_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The class of the ViewsTracker interface itself, which Validate uses; it differs from the
		/// per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's concrete class rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/ViewsTracker", typeof (IViewsTrackerInvoker));
	}
}
