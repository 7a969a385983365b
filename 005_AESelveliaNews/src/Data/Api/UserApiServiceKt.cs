/*
 * Calls the Java static function unwrapNetworkResponse with a UserResponse and returns its result
 * as a managed NetworkResponse. The Java type parameter T is erased, so the managed signature is
 * not generic and callers receive the untyped NetworkResponse peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api
{
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/news/data/api/UserApiServiceKt", DoNotGenerateAcw=true)]
	public sealed class UserApiServiceKt : global::Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/UserApiServiceKt", typeof (UserApiServiceKt));

		internal static IntPtr class_ref {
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

		internal UserApiServiceKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute ("unwrapNetworkResponse", "(Lae/selvelia/news/data/api/UserResponse;)Lae/selvelia/news/data/api/service/NetworkResponse;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe global::AE.Selvelia.News.Data.Api.Service.NetworkResponse UnwrapNetworkResponse (global::AE.Selvelia.News.Data.Api.UserResponse obj)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null response is passed as a zero handle. The managed argument is kept alive
				// in the finally block until the call returns.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("unwrapNetworkResponse.(Lae/selvelia/news/data/api/UserResponse;)Lae/selvelia/news/data/api/service/NetworkResponse;", __args);
				// GetObject takes ownership of the returned local reference and gives back the
				// managed peer for that Java object.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.Service.NetworkResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}
	}
}
