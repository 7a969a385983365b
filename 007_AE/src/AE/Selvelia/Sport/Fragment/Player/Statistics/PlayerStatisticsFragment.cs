/*
 * Wraps a Java fragment built on BaseFragment, plus a nested Companion whose factory turns a
 * player ID into a new fragment instance. The fragment can be created with no arguments or wrapped
 * from an existing handle, and it reports its layout resource through a virtual Java call.
 * NewInstance forwards the ID to Java and wraps the returned object, so callers get a managed peer
 * of the Java-built fragment rather than one constructed in C#.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Player.Statistics
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/statistics/PlayerStatisticsFragment", DoNotGenerateAcw=true)]
	public sealed class PlayerStatisticsFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment
	{
		/// <summary>
		/// Cache of JNI lookups for this class; the Companion below keeps a separate one.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/statistics/PlayerStatisticsFragment", typeof (PlayerStatisticsFragment));

		internal static IntPtr class_ref {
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
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		internal PlayerStatisticsFragment (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.statistics']/class[@name='PlayerStatisticsFragment']/constructor[@name='PlayerStatisticsFragment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PlayerStatisticsFragment ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when the peer already has a handle, so only one Java object
			// backs this instance.
			if (Handle != IntPtr.Zero)
				return;
			// Starts creation for the runtime type, binds the handle, then finishes; SetHandle
			// must come between the two steps.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.statistics']/class[@name='PlayerStatisticsFragment']/method[@name='getLayoutId' and count(parameter)=0]"
		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				// Virtual dispatch means the Java class's own getLayoutId, or a subclass override,
				// supplies the value.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getLayoutId.()I", this, null);
			}
		}

		[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/statistics/PlayerStatisticsFragment$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/statistics/PlayerStatisticsFragment$Companion", typeof (Companion));

			internal static IntPtr class_ref {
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
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.statistics']/class[@name='PlayerStatisticsFragment.Companion']/method[@name='newInstance' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("newInstance", "(I)Lae/selvelia/sport/fragment/player/statistics/PlayerStatisticsFragment;", "")]
			public unsafe global::AE.Selvelia.Sport.Fragment.Player.Statistics.PlayerStatisticsFragment NewInstance (int playerId)
			{
				// playerId is passed as a Java int in one stack slot; no validation happens here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (playerId);
				// Nonvirtual call to the Java factory; the descriptor names the concrete fragment
				// class it returns.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("newInstance.(I)Lae/selvelia/sport/fragment/player/statistics/PlayerStatisticsFragment;", this, __args);
				// The wrapper adopts the returned local reference, and a JNI null yields null.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Sport.Fragment.Player.Statistics.PlayerStatisticsFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
