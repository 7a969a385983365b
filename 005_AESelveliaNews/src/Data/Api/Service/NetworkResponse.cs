/*
 * Managed peer for ae/selvelia/news/data/api/service/NetworkResponse; all instances share this
 * single managed type and member table, and the constructor only wraps Java objects that already
 * exist.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api.Service {
	/// <summary>
	/// Result of a backend call. Generic in T on the Java side; untyped here.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/service/NetworkResponse", DoNotGenerateAcw=true)]
	public sealed partial class NetworkResponse : global::Java.Lang.Object {
		/// <summary>
		/// The JNI name has no type argument because Java erases generics at run time, so one table
		/// serves every NetworkResponse whatever its Java type argument.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/service/NetworkResponse", typeof (NetworkResponse));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal NetworkResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
