/*
 * Binds the player info fragment and its Companion so managed code can create the Java fragment,
 * read its layout id, or get a fragment for a given player id through NewInstance. NewInstance is
 * reached only through a Companion wrapper obtained from Java. It returns a PlayerInfoFragment
 * wrapper around the Java object it gets back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Player.Info
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/info/PlayerInfoFragment", DoNotGenerateAcw = true)]
	public sealed class PlayerInfoFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment {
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

		internal PlayerInfoFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PlayerInfoFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is being bound to an existing Java fragment, so
			// creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The start call yields the Java reference, SetHandle binds it to this instance and
			// takes over the local reference, and the finish call completes construction. This
			// order keeps the binding in place before construction ends.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				const string __id = "getLayoutId.()I";
				// Forwarded as a virtual Java call and not cached, so each read asks the Java
				// object again.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/info/PlayerInfoFragment", typeof (PlayerInfoFragment));

		[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/info/PlayerInfoFragment$Companion", DoNotGenerateAcw = true)]
		public sealed class Companion : global::Java.Lang.Object {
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

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("newInstance", "(I)Lae/selvelia/sport/fragment/player/info/PlayerInfoFragment;", "")]
			public unsafe PlayerInfoFragment NewInstance (int playerId)
			{
				const string __id = "newInstance.(I)Lae/selvelia/sport/fragment/player/info/PlayerInfoFragment;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (playerId);
				// playerId travels as one JNI int, so 15 arrives as 15. GetObject takes over the
				// returned local reference and yields a PlayerInfoFragment wrapper, or null for a
				// zero handle.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<PlayerInfoFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/info/PlayerInfoFragment$Companion", typeof (Companion));
		}
	}
}
