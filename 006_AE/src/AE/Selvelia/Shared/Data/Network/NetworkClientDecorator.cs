/*
 * Exposes a Java class and its nested Interceptor interface to managed code over JNI. The
 * constructor hands a NetworkClient2 and an interceptor to the Java constructor and adopts the
 * resulting Java object. The two properties read these values back through the Java getters and
 * wrap each returned reference in a managed object. IInterceptorInvoker wraps a Java object that
 * implements Interceptor so that managed callers can run DoBefore on it. In the other direction,
 * n_DoBefore, reached through GetDoBeforeHandler as named in the Register attribute on
 * IInterceptor.DoBefore, passes Java calls of doBefore on to a managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.Data.Network {
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/NetworkClientDecorator", DoNotGenerateAcw=true)]
	public sealed class NetworkClientDecorator : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/NetworkClientDecorator", typeof (NetworkClientDecorator));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java instance is wrapped; transfer says whether this object takes
		/// over the given reference.
		/// </summary>
		internal NetworkClientDecorator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor", DoNotGenerateAcw=true)]
		internal class IInterceptorInvoker : global::Java.Lang.Object, IInterceptor {
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor", typeof (IInterceptorInvoker));

			/// <summary>
			/// Per-instance global reference to the wrapped object's runtime class, taken in the
			/// constructor and released in Dispose; ThresholdClass and the doBefore lookup use it
			/// rather than the static interface class.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			public static IInterceptor? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IInterceptor> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects a handle whose object is not an Interceptor before the base constructor
				// adopts it, so a wrong object fails here, naming its Java class, instead of at
				// its first call.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.shared.data.network.NetworkClientDecorator.Interceptor"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing the field after the delete makes a second Dispose skip the release.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IInterceptorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that does not outlive the current JNI
				// frame, so it is promoted to a global reference and the local one is freed at
				// once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_doBefore;
#pragma warning disable 0169
			static Delegate GetDoBeforeHandler ()
			{
				// Built on first use and cached in a static field, so the same delegate stays
				// referenced while Java may call through it.
				if (cb_doBefore == null)
					cb_doBefore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoBefore);
				return cb_doBefore;
			}

			static void n_DoBefore (IntPtr jnienv, IntPtr native__this)
			{
				// Finds the managed peer of the Java receiver without taking ownership of the
				// reference, then dispatches to its DoBefore; the null-forgiving operator assumes
				// such a peer exists.
				global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.Data.Network.NetworkClientDecorator.IInterceptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.DoBefore ();
			}
#pragma warning restore 0169

			IntPtr id_doBefore;
			public void DoBefore ()
			{
				// The method ID is looked up once against the object's own class and then cached
				// per instance.
				if (id_doBefore == IntPtr.Zero)
					id_doBefore = JNIEnv.GetMethodID (class_ref, "doBefore", "()V");
				JNIEnv.CallVoidMethod (Handle, id_doBefore);
			}

		}

		[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor", "", "AE.Selvelia.Shared.Data.Network.NetworkClientDecorator/IInterceptorInvoker")]
		public interface IInterceptor : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
			[Register ("doBefore", "()V", "GetDoBeforeHandler:AE.Selvelia.Shared.Data.Network.NetworkClientDecorator/IInterceptorInvoker, Messenger.Widgets.Android.Shared")]
			void DoBefore ();
		}


		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/shared/data/network/NetworkClient2;Lae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor;)V", "")]
		public  unsafe NetworkClientDecorator (AE.Selvelia.Shared.Data.Network.NetworkClient2? networkClient2, AE.Selvelia.Shared.Data.Network.NetworkClientDecorator.IInterceptor? interceptor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this peer is already bound to a Java object, so construction
			// stops instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((networkClient2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) networkClient2).Handle);
				__args [1] = new JniArgumentValue ((interceptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) interceptor).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/shared/data/network/NetworkClient2;Lae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor;)V", GetType (), __args);
				// The new handle is adopted before FinishCreateInstance runs, so the managed peer
				// is already bound when construction completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/shared/data/network/NetworkClient2;Lae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor;)V", this, __args);
			} finally {
				// Keeps both managed arguments alive until the JNI calls that use their handles
				// have returned.
				global::System.GC.KeepAlive (networkClient2!);
				global::System.GC.KeepAlive (interceptor!);
			}
		}

		public unsafe AE.Selvelia.Shared.Data.Network.NetworkClientDecorator.IInterceptor? Interceptor {
			[global::Android.Runtime.Register ("getInterceptor", "()Lae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor;", "")]
			get {
				const string __id = "getInterceptor.()Lae/selvelia/shared/data/network/NetworkClientDecorator$Interceptor;";
		
			// Calls getInterceptor nonvirtually and passes the local reference to GetObject, which
			// takes ownership of it and returns the matching managed object.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.Data.Network.NetworkClientDecorator.IInterceptor> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);			}
		}

		public unsafe AE.Selvelia.Shared.Data.Network.NetworkClient2? NetworkClient2 {
			[global::Android.Runtime.Register ("getNetworkClient2", "()Lae/selvelia/shared/data/network/NetworkClient2;", "")]
			get {
				const string __id = "getNetworkClient2.()Lae/selvelia/shared/data/network/NetworkClient2;";
		
			// Same pattern as Interceptor, through getNetworkClient2.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.Data.Network.NetworkClient2> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);			}
		}

	}
}
