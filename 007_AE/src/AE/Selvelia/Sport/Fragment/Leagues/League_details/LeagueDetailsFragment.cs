/*
 * Exposes a Java fragment class to managed code: each member forwards across JNI to the Java class
 * named in _members, so no fragment behavior lives in C#. A managed instance either wraps an
 * existing Java object through the handle constructor or creates a new Java object through the
 * parameterless constructor. LayoutId asks the Java side for its value on every read.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Messenger.Widgets.Android.Sport.Fragment;

namespace AE.Selvelia.Sport.Fragment.Leagues.League_details
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/leagues/league_details/LeagueDetailsFragment", DoNotGenerateAcw = true)]
	public sealed class LeagueDetailsFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment {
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

		internal LeagueDetailsFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LeagueDetailsFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Creating the Java object is split into two calls so the handle is bound to this
			// instance before construction completes. SetHandle with TransferLocalRef takes over
			// the local reference that the start call returned.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				const string __id = "getLayoutId.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/leagues/league_details/LeagueDetailsFragment", typeof (LeagueDetailsFragment));
	}
}
