/*
 * Wraps the Java TournamentFragment, a BaseFragment subclass, so managed code can create one and
 * read its layout ID. The parameterless constructor builds a new Java instance unless a handle is
 * already present, and LayoutId forwards to the Java getLayoutId through the shared peer data in
 * _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Tournament {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.sport.fragment.tournament']/class[@name='TournamentFragment']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/tournament/TournamentFragment", DoNotGenerateAcw=true)]
	public sealed partial class TournamentFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment {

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
		/// Wraps a Java object that already exists instead of creating one, for a handle that came
		/// from Java code.
		/// </summary>
		internal TournamentFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.sport.fragment.tournament']/class[@name='TournamentFragment']/constructor[@name='TournamentFragment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TournamentFragment ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle means the Java object already exists, so no second instance is
		// created.
		if (Handle != IntPtr.Zero)
			return;

		// Uses the runtime type so that a managed subclass maps to its own Java class; the handle
		// must be set before FinishCreateInstance so that the new Java object is tied to this
		// peer.
		var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.tournament']/class[@name='TournamentFragment']/method[@name='getLayoutId' and count(parameter)=0]"
		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				const string __id = "getLayoutId.()I";
			try {
				// Dispatches getLayoutId virtually on the Java object, so an override in its
				// concrete class supplies the value.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/tournament/TournamentFragment", typeof (TournamentFragment));
	}
}
