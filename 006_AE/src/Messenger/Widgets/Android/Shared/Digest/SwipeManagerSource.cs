/*
 * Bridges a Java interface that reports whether a refresh is running and exposes a list of refresh
 * listeners. C# implementations answer Java through the handler delegates: one returns
 * IsRefreshing, and the other converts the managed listener list into a Java list handle. The
 * invoker does the reverse for a Java object. It calls isRefreshing and getOnSwipeRefreshListeners
 * through method IDs cached against the object's class, then wraps the returned list.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.Shared.Digest {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='SwipeManagerSource']"
	[Register ("ae/selvelia/shared/digest/SwipeManagerSource", "", "Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSourceInvoker")]
	public partial interface ISwipeManagerSource : IJavaObject {

		bool IsRefreshing {
			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='SwipeManagerSource']/method[@name='isRefreshing' and count(parameter)=0]"
			[Register ("isRefreshing", "()Z", "GetIsRefreshingHandler:Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSourceInvoker, Messenger.Widgets.Android.Shared")]
			get;
		}

		global::System.Collections.Generic.IList<Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener> OnSwipeRefreshListeners {
			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='SwipeManagerSource']/method[@name='getOnSwipeRefreshListeners' and count(parameter)=0]"
			[Register ("getOnSwipeRefreshListeners", "()Ljava/util/List;", "GetGetOnSwipeRefreshListenersHandler:Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSourceInvoker, Messenger.Widgets.Android.Shared")]
			get;
		}

	}
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/shared/digest/SwipeManagerSource", DoNotGenerateAcw=true)]
	internal class ISwipeManagerSourceInvoker : global::Java.Lang.Object, global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/digest/SwipeManagerSource", typeof (ISwipeManagerSourceInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class, used for method ID lookups and released
		/// in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor runs, so a handle to a Java object that does not
			// implement the interface never gets a wrapper.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.digest.SwipeManagerSource"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete keeps a repeated Dispose from deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISwipeManagerSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is freed once its global copy exists.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_isRefreshing;
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls to isRefreshing on a managed implementation. The method
		/// name must match the Register attribute on the interface getter.
		/// </summary>
		static Delegate GetIsRefreshingHandler ()
		{
			if (cb_isRefreshing == null)
				cb_isRefreshing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRefreshing);
			return cb_isRefreshing;
		}

		static bool n_IsRefreshing (IntPtr jnienv, IntPtr native__this)
		{
			// The Java object is wrapped without ownership, because its reference belongs to the
			// calling Java frame.
			global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource __this = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsRefreshing;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isRefreshing;
		public bool IsRefreshing {
			get {
				// The method ID is looked up once, then reused on every later read of the
				// property.
				if (id_isRefreshing == IntPtr.Zero)
					id_isRefreshing = JNIEnv.GetMethodID (class_ref, "isRefreshing", "()Z");
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_isRefreshing);
				return __ret;
			}
		}

		static Delegate cb_getOnSwipeRefreshListeners;
#pragma warning disable 0169
		static Delegate GetGetOnSwipeRefreshListenersHandler ()
		{
			if (cb_getOnSwipeRefreshListeners == null)
				cb_getOnSwipeRefreshListeners = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOnSwipeRefreshListeners);
			return cb_getOnSwipeRefreshListeners;
		}

		static IntPtr n_GetOnSwipeRefreshListeners (IntPtr jnienv, IntPtr native__this)
		{
			global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource __this = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.ISwipeManagerSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a local reference to a Java list for the managed list,
			// which Java receives as the method's return value.
			return global::Android.Runtime.JavaList<global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener>.ToLocalJniHandle (__this.OnSwipeRefreshListeners);
		}
#pragma warning restore 0169

		IntPtr id_getOnSwipeRefreshListeners;
		public global::System.Collections.Generic.IList<global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener> OnSwipeRefreshListeners {
			get {
				if (id_getOnSwipeRefreshListeners == IntPtr.Zero)
					id_getOnSwipeRefreshListeners = JNIEnv.GetMethodID (class_ref, "getOnSwipeRefreshListeners", "()Ljava/util/List;");
				// FromJniHandle with TransferLocalRef takes over the local reference returned by
				// CallObjectMethod, so that reference is not deleted here.
				return global::Android.Runtime.JavaList<global::Messenger.Widgets.Android.Shared.Digest.IOnSwipeRefreshListener>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getOnSwipeRefreshListeners), JniHandleOwnership.TransferLocalRef);
			}
		}

	}

}


#pragma warning restore 1591
