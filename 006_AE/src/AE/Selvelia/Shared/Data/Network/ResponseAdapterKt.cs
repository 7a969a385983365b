/*
 * Gives the Java class ae/selvelia/shared/data/network/ResponseAdapterKt a sealed managed peer
 * with no bound Java members; it carries only the class lookup and peer plumbing.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Data.Network
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/ResponseAdapterKt", DoNotGenerateAcw=true)]
	public sealed class ResponseAdapterKt : global::Java.Lang.Object {
		/// <summary>
		/// Keyed by the JNI class name; every JNI call through this type resolves its class and
		/// method IDs through this one static instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/ResponseAdapterKt", typeof (ResponseAdapterKt));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ResponseAdapterKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
