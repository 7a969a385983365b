/*
 * Stands for an existing Java TeamViewHolder, which is a RecyclerView ViewHolder, on the managed
 * side; it adds no callable members and only reports the JNI class and managed type the runtime
 * uses to look up and match this peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Tournament {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.sport.fragment.tournament']/class[@name='TeamViewHolder']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/tournament/TeamViewHolder", DoNotGenerateAcw=true)]
	public sealed partial class TeamViewHolder : global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder {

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
		/// This is the only constructor, and it wraps a Java object handle that already exists;
		/// transfer decides whether this peer takes over ownership of that reference.
		/// </summary>
		internal TeamViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/tournament/TeamViewHolder", typeof (TeamViewHolder));
	}
}
