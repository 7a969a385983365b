/*
 * Binds the news fragment, a subclass of the explore fragment base, together with its directions
 * holder. This lets managed code create the Java fragment, read its layout id and build navigation
 * targets. The fragment uses the same two-step creation as the other fragment wrappers: it skips
 * creation if a handle already exists, and otherwise starts the Java instance, binds the handle,
 * then completes construction. NewsFragmentDirections has no public constructor, and its Companion
 * forwards each TwGoTo call to the Java method of the same JNI name and wraps the returned
 * INavDirections.
 */
using System;
using Android.Runtime;
using Java.Interop;
using AE.Selvelia.Sport.Fragment.Explore;

namespace AE.Selvelia.Sport.Fragment.News
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/news/NewsFragment", DoNotGenerateAcw = true)]
	public sealed class NewsFragment : global::AE.Selvelia.Sport.Fragment.Explore.BaseExploreFragment {
		/// <summary>
		/// The new modifier hides the class_ref inherited from the explore base, so this type
		/// reports its own Java class.
		/// </summary>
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

		internal NewsFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe NewsFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means this instance was bound to an existing Java
			// object, so no new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// SetHandle runs between the two creation calls so the Java object is tied to this
			// managed instance before construction finishes. TransferLocalRef lets the wrapper
			// take over the local reference.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				const string __id = "getLayoutId.()I";
				// A virtual Java call runs each time the property is read, and the number is
				// whatever the Java class returns.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/news/NewsFragment", typeof (NewsFragment));
	}

	/// <summary>
	/// Reachable only through a Java reference. All navigation builders sit in its nested
	/// Companion.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/news/NewsFragmentDirections", DoNotGenerateAcw = true)]
	public sealed class NewsFragmentDirections : global::Java.Lang.Object {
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

		internal NewsFragmentDirections (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/news/NewsFragmentDirections", typeof (NewsFragmentDirections));

		/// <summary>
		/// The companion instance must come from Java, since the only constructor wraps an existing
		/// handle.
		/// </summary>
		[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/news/NewsFragmentDirections$Companion", DoNotGenerateAcw = true)]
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

			[global::Android.Runtime.Register ("twGoToFavorites", "()Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToFavorites ()
			{
				const string __id = "twGoToFavorites.()Landroidx/navigation/NavDirections;";
				// A nonvirtual call to this companion's own twGoToFavorites. A zero handle in the
				// result comes back as null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("twGoToLeague", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToLeague (int leagueId)
			{
				const string __id = "twGoToLeague.(I)Landroidx/navigation/NavDirections;";
				// One JNI int slot carries the id unchanged, so leagueId 7 arrives in Java as 7.
				// The player and team builders below do the same with their ids.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (leagueId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("twGoToPlayer", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToPlayer (int playerId)
			{
				const string __id = "twGoToPlayer.(I)Landroidx/navigation/NavDirections;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (playerId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("twGoToTeam", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToTeam (int teamId)
			{
				const string __id = "twGoToTeam.(I)Landroidx/navigation/NavDirections;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (teamId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Lookups for the twGoTo methods are resolved against this companion class name, which
			/// must match the Java class exactly.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/news/NewsFragmentDirections$Companion", typeof (Companion));
		}
	}
}
