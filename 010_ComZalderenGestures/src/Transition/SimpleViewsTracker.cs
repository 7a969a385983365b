/*
 * Lets C# code subclass the Java class SimpleViewsTracker, a ViewsTracker whose ids are Integer
 * values, and lets C# call instances created in Java. A subclass must supply GetViewForPosition.
 * GetIdForPosition and GetPositionForId call the Java implementation and may be overridden; Java
 * reaches those overrides through the n_ callbacks named in each Register attribute. The explicit
 * IViewsTracker members convert between the interface's Object ids and Integer in both directions.
 * SimpleViewsTrackerInvoker stands in when Java passes over a SimpleViewsTracker that has no C#
 * subclass behind it, forwarding the abstract method to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Transition {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']"
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/zalderen/gestures/transition/SimpleViewsTracker", DoNotGenerateAcw=true)]
	public abstract class SimpleViewsTracker : global::Java.Lang.Object, global::Com.Zalderen.Gestures.Transition.IViewsTracker {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']/method[@name='getViewForPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getViewForPosition", "(I)Landroid/view/View;", "GetGetViewForPosition_IHandler")]
		public abstract global::Android.Views.View GetViewForPosition (int p0);

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']/constructor[@name='SimpleViewsTracker' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SimpleViewsTracker () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so a nonzero Handle here means the runtime is
			// wrapping an instance Java already created; making a second Java object would be
			// wrong.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation is split into steps: StartCreateInstance makes the Java object for the
				// runtime type, and SetHandle binds it to this wrapper before FinishCreateInstance
				// runs the Java ()V constructor. An override called from that constructor can then
				// find this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// The new keyword hides the inherited class_ref; it returns the Java class handle owned by
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Runs when Java calls getIdForPosition on a C# subclass; the Integer result is returned
		/// to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetIdForPosition_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetIdForPosition (position));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']/method[@name='getIdForPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getIdForPosition", "(I)Ljava/lang/Integer;", "GetGetIdForPosition_IHandler")]
		public virtual unsafe global::Java.Lang.Integer GetIdForPosition (int position)
		{
			// The Java method returns Integer, which is narrower than the interface's Object, so
			// the signature must say Ljava/lang/Integer; for the lookup to succeed.
			const string __id = "getIdForPosition.(I)Ljava/lang/Integer;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (position);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes ownership of the returned local reference; a Java null gives a
				// null Integer.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getPositionForId_Ljava_lang_Integer_;
#pragma warning disable 0169
		static Delegate GetGetPositionForId_Ljava_lang_Integer_Handler ()
		{
			if (cb_getPositionForId_Ljava_lang_Integer_ == null)
				cb_getPositionForId_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetPositionForId_Ljava_lang_Integer_);
			return cb_getPositionForId_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Called from Java with a borrowed id handle, so the Integer wrapper is made with
		/// DoNotTransfer.
		/// </summary>
		static int n_GetPositionForId_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer id = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_id, JniHandleOwnership.DoNotTransfer);
			return __this.GetPositionForId (id);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']/method[@name='getPositionForId' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("getPositionForId", "(Ljava/lang/Integer;)I", "GetGetPositionForId_Ljava_lang_Integer_Handler")]
		public virtual unsafe int GetPositionForId (global::Java.Lang.Integer id)
		{
			const string __id = "getPositionForId.(Ljava/lang/Integer;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null id is sent as a zero handle, which Java receives as null; what the Java
				// method does with it is decided on the Java side.
				__args [0] = new JniArgumentValue ((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
				// The int comes back directly, so there is no reference to take over, unlike the
				// object-returning calls.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (id);
			}
		}

		static Delegate cb_getViewForPosition_I;
#pragma warning disable 0169
		static Delegate GetGetViewForPosition_IHandler ()
		{
			if (cb_getViewForPosition_I == null)
				cb_getViewForPosition_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetViewForPosition_I);
			return cb_getViewForPosition_I;
		}

		/// <summary>
		/// Runs when Java calls getViewForPosition; it dispatches to the subclass's required
		/// override.
		/// </summary>
		static IntPtr n_GetViewForPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetViewForPosition (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Explicit interface member: callers using IViewsTracker receive the Integer id as a plain
		/// Java.Lang.Object through JavaCast.
		/// </summary>
		global::Java.Lang.Object global::Com.Zalderen.Gestures.Transition.IViewsTracker.GetIdForPosition (int p0)
		{
			return global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Object> (this.GetIdForPosition (p0));
		}

		/// <summary>
		/// JavaCast to Integer throws if the Java object passed in is not an Integer, and returns
		/// null for null; the cast id then goes to the Integer overload, or to a subclass override
		/// of it.
		/// </summary>
		int global::Com.Zalderen.Gestures.Transition.IViewsTracker.GetPositionForId (global::Java.Lang.Object p0)
		{
			return this.GetPositionForId (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Integer> (p0));
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/SimpleViewsTracker", typeof (SimpleViewsTracker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected SimpleViewsTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Repeats NO_POSITION (-1) here so it can be reached through
		/// SimpleViewsTracker.InterfaceConsts; the value equals ViewsTracker.NoPosition.
		/// </summary>
		public static class InterfaceConsts {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']/field[@name='NO_POSITION']"
			[Register ("NO_POSITION")]
			public const int NoPosition = (int) -1;
		}

	}

	/// <summary>
	/// A concrete wrapper the runtime can create for a Java SimpleViewsTracker, because the
	/// abstract C# class cannot be created directly.
	/// </summary>
	[global::Android.Runtime.Register ("com/zalderen/gestures/transition/SimpleViewsTracker", DoNotGenerateAcw=true)]
	internal class SimpleViewsTrackerInvoker : global::Com.Zalderen.Gestures.Transition.SimpleViewsTracker {

		/// <summary>
		/// Passes handle and transfer to the base wrapper constructor, so that constructor's
		/// ownership rules apply.
		/// </summary>
		public SimpleViewsTrackerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.transition']/class[@name='SimpleViewsTracker']/method[@name='getViewForPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getViewForPosition", "(I)Landroid/view/View;", "GetGetViewForPosition_IHandler")]
		public override unsafe global::Android.Views.View GetViewForPosition (int p0)
		{
			const string __id = "getViewForPosition.(I)Landroid/view/View;";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// InvokeAbstractObjectMethod always makes a virtual call, because there is no base
			// implementation to call nonvirtually; the Java object's own getViewForPosition runs.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// A separate _members keyed to the invoker type, so ThresholdType reports
		/// SimpleViewsTrackerInvoker while the Java class name stays the same.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/transition/SimpleViewsTracker", typeof (SimpleViewsTrackerInvoker));
	}
}
