/*
 * Lets managed code drive a Java object implementing ae.selvelia.shared.utils.paging.Pager, and
 * lets Java reach a managed IPager. Construction checks the handle against the Pager interface,
 * then pins a global reference to the object's own runtime class; each void call looks its method
 * ID up against that class on first use, caches it per instance and invokes it over JNI. The
 * static n_ callbacks run the other way, turning a raw this reference into the managed IPager and
 * calling the matching method. Dispose releases the pinned class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Utils.Paging {
	/// <summary>
	/// Wraps a Java Pager that has no managed implementation; every call goes back to Java.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/paging/Pager", DoNotGenerateAcw=true)]
	internal class IPagerInvoker : global::Java.Lang.Object, global::AE.Selvelia.Shared.Utils.Paging.IPager {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/utils/paging/Pager", typeof (IPagerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance class_ref, so the base works against the object's concrete Java
		/// class rather than the Pager interface held in _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this wrapper; zero while the base constructor runs, since it
		/// is set only in the constructor body, and zero again after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::AE.Selvelia.Shared.Utils.Paging.IPager GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.Paging.IPager> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so a handle that is not a Pager throws
		/// InvalidCastException, naming its actual Java class, before any wrapper takes the
		/// reference.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.utils.paging.Pager"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before the base dispose and then zeroes it, so a
		/// second Dispose skips the delete instead of freeing the reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference valid only in the current JNI frame; it is
			// promoted to a global one for later calls and the local one is freed at once so the
			// local table does not fill.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built on first request and shared by all instances; the static field keeps the delegate
		/// reachable while Java may still call it.
		/// </summary>
		static Delegate cb_loadNextPage;
#pragma warning disable 0169
		static Delegate GetLoadNextPageHandler ()
		{
			if (cb_loadNextPage == null)
				cb_loadNextPage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_LoadNextPage));
			return cb_loadNextPage;
		}

		/// <summary>
		/// DoNotTransfer, because native__this belongs to the JNI call frame and not to the
		/// wrapper.
		/// </summary>
		static void n_LoadNextPage (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Utils.Paging.IPager __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.Paging.IPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadNextPage ();
		}
#pragma warning restore 0169

		IntPtr id_loadNextPage;
		public void LoadNextPage ()
		{
			// Cached per instance, since class_ref can differ between implementing classes; the
			// signature ()V means no arguments and a void return.
			if (id_loadNextPage == IntPtr.Zero)
				id_loadNextPage = JNIEnv.GetMethodID (class_ref, "loadNextPage", "()V");
			JNIEnv.CallVoidMethod (Handle, id_loadNextPage);
		}

		static Delegate cb_refresh;
#pragma warning disable 0169
		static Delegate GetRefreshHandler ()
		{
			if (cb_refresh == null)
				cb_refresh = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Refresh));
			return cb_refresh;
		}

		static void n_Refresh (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Utils.Paging.IPager __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.Paging.IPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Refresh ();
		}
#pragma warning restore 0169

		IntPtr id_refresh;
		public void Refresh ()
		{
			if (id_refresh == IntPtr.Zero)
				id_refresh = JNIEnv.GetMethodID (class_ref, "refresh", "()V");
			JNIEnv.CallVoidMethod (Handle, id_refresh);
		}

		static Delegate cb_reload;
#pragma warning disable 0169
		static Delegate GetReloadHandler ()
		{
			if (cb_reload == null)
				cb_reload = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Reload));
			return cb_reload;
		}

		static void n_Reload (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Utils.Paging.IPager __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.Paging.IPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reload ();
		}
#pragma warning restore 0169

		IntPtr id_reload;
		public void Reload ()
		{
			if (id_reload == IntPtr.Zero)
				id_reload = JNIEnv.GetMethodID (class_ref, "reload", "()V");
			JNIEnv.CallVoidMethod (Handle, id_reload);
		}

		static Delegate cb_retry;
#pragma warning disable 0169
		static Delegate GetRetryHandler ()
		{
			if (cb_retry == null)
				cb_retry = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Retry));
			return cb_retry;
		}

		static void n_Retry (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Utils.Paging.IPager __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.Paging.IPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Retry ();
		}
#pragma warning restore 0169

		IntPtr id_retry;
		public void Retry ()
		{
			if (id_retry == IntPtr.Zero)
				id_retry = JNIEnv.GetMethodID (class_ref, "retry", "()V");
			JNIEnv.CallVoidMethod (Handle, id_retry);
		}
	}
}
