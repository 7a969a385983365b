/*
 * Lets C# code call show and hide actions on a Java app bar controller, and lets Java call them on
 * a C# implementation. IExternalAppBarController is the managed interface. Its invoker wraps a
 * Java instance, checks its type, keeps a global reference to its class, and calls hideAppBar or
 * showAppBar through cached method IDs. In the other direction, the Register attributes name
 * handler getters. Those build delegates that look up the managed object for a Java handle and
 * forward the call to it.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.Shared.Digest {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='ExternalAppBarController']"
	[Register ("ae/selvelia/shared/digest/ExternalAppBarController", "", "Messenger.Widgets.Android.Shared.Digest.IExternalAppBarControllerInvoker")]
	public partial interface IExternalAppBarController : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='ExternalAppBarController']/method[@name='hideAppBar' and count(parameter)=0]"
		[Register ("hideAppBar", "()V", "GetHideAppBarHandler:Messenger.Widgets.Android.Shared.Digest.IExternalAppBarControllerInvoker, Messenger.Widgets.Android.Shared", "")]
		void HideAppBar ();

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.digest']/interface[@name='ExternalAppBarController']/method[@name='showAppBar' and count(parameter)=0]"
		[Register ("showAppBar", "()V", "GetShowAppBarHandler:Messenger.Widgets.Android.Shared.Digest.IExternalAppBarControllerInvoker, Messenger.Widgets.Android.Shared", "")]
		void ShowAppBar ();

	}
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/shared/digest/ExternalAppBarController", DoNotGenerateAcw=true)]
	internal class IExternalAppBarControllerInvoker : global::Java.Lang.Object, global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/digest/ExternalAppBarController", typeof (IExternalAppBarControllerInvoker));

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
		/// Global reference to the runtime class of the wrapped object, made in the constructor and
		/// released in Dispose. Method IDs are looked up against it, so they resolve on the
		/// object's actual class.
		/// </summary>
		IntPtr class_ref;

		public static global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so a Java object that does not
		/// implement the interface is rejected with InvalidCastException before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.digest.ExternalAppBarController"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference and zeroes it, so a second Dispose does not delete it
		/// again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IExternalAppBarControllerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one so it
			// outlives the current JNI frame, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_hideAppBar;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed delegate once and caches it in a static field. The method
		/// name matches the one in the interface's Register attribute.
		/// </summary>
		static Delegate GetHideAppBarHandler ()
		{
			if (cb_hideAppBar == null)
				cb_hideAppBar = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HideAppBar);
			return cb_hideAppBar;
		}

		static void n_HideAppBar (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the handle belongs to the Java caller, so the wrapper
			// must not take or free it.
			global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController __this = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HideAppBar ();
		}
#pragma warning restore 0169

		IntPtr id_hideAppBar;
		public void HideAppBar ()
		{
			// The method ID is looked up once per invoker and reused on later calls.
			if (id_hideAppBar == IntPtr.Zero)
				id_hideAppBar = JNIEnv.GetMethodID (class_ref, "hideAppBar", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_hideAppBar);
		}

		static Delegate cb_showAppBar;
#pragma warning disable 0169
		static Delegate GetShowAppBarHandler ()
		{
			if (cb_showAppBar == null)
				cb_showAppBar = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowAppBar);
			return cb_showAppBar;
		}

		static void n_ShowAppBar (IntPtr jnienv, IntPtr native__this)
		{
			global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController __this = global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Shared.Digest.IExternalAppBarController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowAppBar ();
		}
#pragma warning restore 0169

		IntPtr id_showAppBar;
		public void ShowAppBar ()
		{
			if (id_showAppBar == IntPtr.Zero)
				id_showAppBar = JNIEnv.GetMethodID (class_ref, "showAppBar", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_showAppBar);
		}

	}

}


#pragma warning restore 1591
