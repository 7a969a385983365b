/*
 * Exposes two Java classes to C# through JNI: an abstract container whose destroy call can be
 * overridden from C#, and a holder object whose get, require and set calls pass container objects
 * across the boundary. Each wrapper type resolves its Java class once, through a static
 * JniPeerMembers table keyed to the Java class name, and sends every call through that table.
 * Creating either class from C# builds the Java object first and then links it to the managed
 * wrapper. The invoker type gives the runtime a concrete class to wrap Java instances of the
 * abstract container, because the abstract type cannot be instantiated.
 */
using Android.Runtime;
using System;
using Java.Interop;
using AE.Selvelia.Shared.DI;
namespace AE.Selvelia.Shared.DI {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainer']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/di/DIContainer", DoNotGenerateAcw=true)]
	public abstract partial class DIContainer : global::Java.Lang.Object {
		/// <summary>
		/// Class handle taken from the peer-member table rather than looked up again, so every
		/// member of this wrapper works with the same resolved Java class.
		/// </summary>
		static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DIContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Ties this managed type to the Java class name, so the lookups by signature string in the
		/// constructor and in Destroy resolve against that class.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/di/DIContainer", typeof (DIContainer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainer']/constructor[@name='DIContainer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DIContainer ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, for example because Java created the object
			// and the runtime is now building its managed counterpart, the constructor stops here
			// so one wrapper never ends up with two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance creates the Java object for the actual runtime type, SetHandle
			// takes over the returned local reference, and FinishCreateInstance then completes
			// construction; the handle has to be set between the two steps so the wrapper is
			// linked before construction finishes.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Callback delegate cached across all instances; it is built once, on first request, and
		/// then reused.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Destroy; the runtime calls it to get the callback
		/// that lets Java reach a C# override of destroy.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (global::AE.Selvelia.Shared.DI.DIContainer.n_Destroy));
			return cb_destroy;
		}

		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java object without taking ownership of the
			// handle, then calls Destroy virtually, so an override in a C# subclass is the code
			// that runs.
			global::AE.Selvelia.Shared.DI.DIContainer __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.DI.DIContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Destroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainer']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Virtual call, so the Java implementation of destroy runs; a managed override that
			// calls base.Destroy also ends up here.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroy.()V", this, null);
		}

	}

	/// <summary>
	/// Adds no behaviour of its own; its separate peer-member table is keyed to its own managed
	/// type while still pointing at the same Java class.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/di/DIContainer", DoNotGenerateAcw=true)]
	internal class DIContainerInvoker : DIContainer {

		public DIContainerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/di/DIContainer", typeof (DIContainerInvoker));

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainerReference']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/di/DIContainerReference", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.String[]{"T extends ae.selvelia.shared.di.DIContainer"})]
	public partial class DIContainerReference : global::Java.Lang.Object {
		static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DIContainerReference (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Member table for the holder class; the JavaTypeParameters attribute records the Java
		// bound of T, which this wrapper does not enforce.
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/di/DIContainerReference", typeof (DIContainerReference));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainerReference']/constructor[@name='DIContainerReference' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DIContainerReference ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainerReference']/method[@name='get' and count(parameter)=0]"
		[Register ("get", "()Lae/selvelia/shared/di/DIContainer;", "")]
		public unsafe global::Java.Lang.Object Get ()
		{
			// Non-virtual call to Java get; the result is typed as Java.Lang.Object, so callers
			// cast it to DIContainer themselves.
			const string __id = "get.()Lae/selvelia/shared/di/DIContainer;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// GetObject takes ownership of the returned local reference; a null Java result gives
			// null here.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainerReference']/method[@name='require' and count(parameter)=0]"
		[Register ("require", "()Lae/selvelia/shared/di/DIContainer;", "")]
		public unsafe global::Java.Lang.Object Require ()
		{
			// Marshalled the same way as Get; any difference between require and get comes from
			// the Java implementation.
			const string __id = "require.()Lae/selvelia/shared/di/DIContainer;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.di']/class[@name='DIContainerReference']/method[@name='set' and count(parameter)=1 and parameter[1][@type='ae.selvelia.shared.di.DIContainer']]"
		[Register ("set", "(Lae/selvelia/shared/di/DIContainer;)V", "")]
		public unsafe void Set (global::Java.Lang.Object value)
		{
			const string __id = "set.(Lae/selvelia/shared/di/DIContainer;)V";
			// ToLocalJniHandle creates a local reference for the argument, which is deleted in
			// finally whether or not the Java call throws.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
				// Keeps the managed wrapper of value reachable until the Java call has returned,
				// so its handle stays valid for the whole call.
				GC.KeepAlive (value);
			}
		}

	}
}
