/*
 * Binds the Java exception ae/selvelia/shared/data/network/UserUnauthorizedException as a sealed
 * Java.Lang.Throwable, so one instance can be thrown and caught in .NET and also handed to Java
 * APIs that take java.lang.Throwable, such as the Response.Error constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Data.Network
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/UserUnauthorizedException", DoNotGenerateAcw=true)]
	public sealed class UserUnauthorizedException : global::Java.Lang.Throwable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/UserUnauthorizedException", typeof (UserUnauthorizedException));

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

		internal UserUnauthorizedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Creates the Java object through its no-argument constructor; the Handle check skips
		/// creation when Java already made the object and is activating this peer.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe UserUnauthorizedException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
