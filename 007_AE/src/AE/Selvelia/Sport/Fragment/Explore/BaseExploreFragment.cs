/*
 * Binds the abstract Java fragment ae/selvelia/sport/fragment/explore/BaseExploreFragment under
 * the BaseFragment peer; being abstract, it is never wrapped directly, so any instance is of some
 * concrete subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Explore {
	/// <summary>
	/// Base of the fragments shown as Explore pages; subclasses provide LayoutId.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/explore/BaseExploreFragment", DoNotGenerateAcw=true)]
	public abstract class BaseExploreFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/explore/BaseExploreFragment", typeof (BaseExploreFragment));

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
		/// Protected activation constructor that subclass wrappers chain to; it passes the
		/// reference and its ownership on to BaseFragment.
		/// </summary>
		protected BaseExploreFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
