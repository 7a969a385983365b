/*
 * Defines the managed view of a Java repository that reports whether onboarding was shown,
 * supplies the onboarding pages and records that they were shown, plus an invoker that forwards
 * those calls to a Java object. The invoker first checks that the handle really is an instance of
 * the Java interface, keeps a global reference to the object's actual class, and looks up each
 * method ID on that class the first time it is used. The static n_ methods and their handler
 * getters work the other way round, letting Java call into a C# implementation of the interface.
 */
using Android.Runtime;
using System;
using AE.Selvelia.Shared.Repo;
using System.Collections.Generic;
namespace AE.Selvelia.Shared.Repo {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.repo']/interface[@name='OnboardingRepository']"
	[Register ("ae/selvelia/shared/repo/OnboardingRepository", "", "AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker")]
	public partial interface IOnboardingRepository : IJavaObject, global::Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.repo']/interface[@name='OnboardingRepository']/method[@name='isOnboardingShown' and count(parameter)=0]"
		[Register ("isOnboardingShown", "()Z", "GetIsOnboardingShownHandler:AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker, Messenger.Widgets.Android.Shared")]
		bool IsOnboardingShown {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.repo']/interface[@name='OnboardingRepository']/method[@name='getOnboarding' and count(parameter)=0]"
		[Register ("getOnboarding", "()Ljava/util/List;", "GetGetOnboardingHandler:AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker, Messenger.Widgets.Android.Shared")]
		global::System.Collections.Generic.IList<global::AE.Selvelia.Shared.UI.Start.Page.OnboardingPage> Onboarding {
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.repo']/interface[@name='OnboardingRepository']/method[@name='setOnboardingShown' and count(parameter)=0]"
		[Register ("setOnboardingShown", "()V", "GetSetOnboardingShownHandler:AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker, Messenger.Widgets.Android.Shared")]
		void SetOnboardingShown ();

	}

	[global::Android.Runtime.Register ("ae/selvelia/shared/repo/OnboardingRepository", DoNotGenerateAcw=true)]
	internal class IOnboardingRepositoryInvoker : global::Java.Lang.Object, global::AE.Selvelia.Shared.Repo.IOnboardingRepository {
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/repo/OnboardingRepository", typeof (IOnboardingRepositoryInvoker));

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
		/// Global reference to the runtime class of the wrapped object, not the interface; method
		/// IDs are looked up on it, and Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		public static global::AE.Selvelia.Shared.Repo.IOnboardingRepository GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Repo.IOnboardingRepository> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument of the base constructor, so a handle of the wrong type is rejected
		/// with InvalidCastException, naming both classes, before the wrapper stores it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.repo.OnboardingRepository"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The guard keeps a second Dispose from deleting the global reference twice; zeroing
			// the field afterward makes a repeated call skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnboardingRepositoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only for the current native
			// frame, so it is promoted to a global reference and the local one is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_isOnboardingShown;
#pragma warning disable 0169
		static Delegate GetIsOnboardingShownHandler ()
		{
			if (cb_isOnboardingShown == null)
				cb_isOnboardingShown = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (global::AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker.n_IsOnboardingShown));
			return cb_isOnboardingShown;
		}

		/// <summary>
		/// Entry point Java calls when the implementation is in C#: it finds the managed object for
		/// the handle without taking ownership and reads its property.
		/// </summary>
		static bool n_IsOnboardingShown (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Repo.IOnboardingRepository __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Repo.IOnboardingRepository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsOnboardingShown;
		}
#pragma warning restore 0169

		IntPtr id_isOnboardingShown;
		public unsafe bool IsOnboardingShown {
			get {
				// Method ID cached per instance; the first call looks it up on class_ref and later
				// calls reuse it.
				if (id_isOnboardingShown == IntPtr.Zero)
					id_isOnboardingShown = JNIEnv.GetMethodID (class_ref, "isOnboardingShown", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isOnboardingShown);
			}
		}

		static Delegate cb_getOnboarding;
#pragma warning disable 0169
		static Delegate GetGetOnboardingHandler ()
		{
			if (cb_getOnboarding == null)
				cb_getOnboarding = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (global::AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker.n_GetOnboarding));
			return cb_getOnboarding;
		}

		static IntPtr n_GetOnboarding (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Repo.IOnboardingRepository __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Repo.IOnboardingRepository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed list is converted into a new Java list reference, which is returned to
			// Java as the result.
			return JavaList<global::AE.Selvelia.Shared.UI.Start.Page.OnboardingPage>.ToLocalJniHandle (__this.Onboarding);
		}
#pragma warning restore 0169

		IntPtr id_getOnboarding;
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.Shared.UI.Start.Page.OnboardingPage> Onboarding {
			get {
				if (id_getOnboarding == IntPtr.Zero)
					id_getOnboarding = JNIEnv.GetMethodID (class_ref, "getOnboarding", "()Ljava/util/List;");
				// The returned Java list reference goes to FromJniHandle with ownership
				// transferred, so the caller gets a managed IList and no local reference is left
				// open.
				return JavaList<global::AE.Selvelia.Shared.UI.Start.Page.OnboardingPage>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getOnboarding), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_setOnboardingShown;
#pragma warning disable 0169
		static Delegate GetSetOnboardingShownHandler ()
		{
			if (cb_setOnboardingShown == null)
				cb_setOnboardingShown = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (global::AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker.n_SetOnboardingShown));
			return cb_setOnboardingShown;
		}

		static void n_SetOnboardingShown (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.Shared.Repo.IOnboardingRepository __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Repo.IOnboardingRepository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards Java's call to the C# implementation found for the handle, without taking
			// ownership of it.
			__this.SetOnboardingShown ();
		}
#pragma warning restore 0169

		IntPtr id_setOnboardingShown;
		public unsafe void SetOnboardingShown ()
		{
			// Same lazy lookup as the property getters: the ID is resolved once per instance and
			// then reused.
			if (id_setOnboardingShown == IntPtr.Zero)
				id_setOnboardingShown = JNIEnv.GetMethodID (class_ref, "setOnboardingShown", "()V");
			JNIEnv.CallVoidMethod (Handle, id_setOnboardingShown);
		}

	}
}
