/*
 * Wraps a Java-side user API object built from a NetworkClient, and exposes one Kotlin suspend
 * function that runs a caller-supplied request for a given user. The same JNI steps as the news
 * wrapper apply: stack-allocated arguments, a non-virtual call by exact signature, then release of
 * the local string reference and a keep-alive on the passed wrappers.
 */
using System;

#pragma warning disable CS1591, CS0108, CS0672, CS0114

#pragma warning disable CA1060, CA1416, CA1418

namespace AE.Selvelia.News.Data.Api {
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/UserApiService", DoNotGenerateAcw=true)]
	public sealed class UserApiService : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/news/data/api/UserApiService", typeof (UserApiService));
		internal static new IntPtr class_ref {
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

		/// <summary>
		/// Attaches to an existing Java reference; used when the Java object was not created
		/// through the public constructor.
		/// </summary>
		internal UserApiService (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/news/data/api/service/NetworkClient;)V", "")]
		public unsafe UserApiService (global::AE.Selvelia.News.Data.Api.Service.NetworkClient? networkClient) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when this wrapper already has a handle.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (networkClient == null ? IntPtr.Zero : ((global::Java.Lang.Object) networkClient).Handle);
				// The signature string must stay identical to the one in the Register attribute,
				// or the constructor lookup fails.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (networkClient);
			}
		}

#pragma warning disable CA1416

		/// <summary>
		/// Generic suspend function whose TResult type parameter is erased at the JNI level, so the
		/// result comes back as Java.Lang.Object and the caller must cast it.
		/// </summary>
		[global::Android.Runtime.Register ("userRequest", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"TResult"})]
		public unsafe global::Java.Lang.Object? UserRequest (string userId, global::Kotlin.Jvm.Functions.IFunction0? request, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_userId);
				// request is a Kotlin zero-argument function object; the Java method decides when
				// it is invoked.
				__args [1] = new global::Java.Interop.JniArgumentValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("userRequest.(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				// request and _completion stay reachable until the call returns, since Java holds
				// only their handles during it.
				global::System.GC.KeepAlive (request);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

	}
}
