/*
 * Binds four Java classes for the past-matches screen: the fragment itself, an arguments holder, a
 * directions holder, and their nested Companion classes. Every call looks up a Java method by name
 * and JNI signature through the owning type's _members. Any int or object argument goes into a
 * stack-allocated JniArgumentValue array, and any returned local reference is wrapped by
 * GetObject, which takes ownership of it. Arguments move from a Bundle into
 * PastMatchesFragmentArgs through FromBundle and back out with ToBundle. The Directions companion
 * turns an id into an INavDirections value.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Messenger.Widgets.Android.Sport.Fragment;

namespace AE.Selvelia.Sport.Fragment.Matches.Past
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragment", DoNotGenerateAcw = true)]
	public sealed class PastMatchesFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment {
		/// <summary>
		/// Handle of the Java class as resolved by _members. The new modifier hides the base
		/// fragment's own class_ref, so code that refers to this type gets this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type this wrapper
		/// binds. Java.Lang.Object compares them against the runtime type of an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object is surfaced to managed code, for example by GetObject.
		/// The transfer argument says whether this wrapper takes over the reference or leaves it
		/// with the caller.
		/// </summary>
		internal PastMatchesFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PastMatchesFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java object already exists and this managed
			// instance is being bound to it, so creating a second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(I)V", "")]
		public unsafe PastMatchesFragment (int layoutId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// One slot holds layoutId as a JNI int. The same pointer goes to both creation calls
			// so the "(I)V" Java constructor receives the value unchanged.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (layoutId);
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				const string __id = "getLayoutId.()I";
				// Invoked as a virtual Java call, so the value comes from whatever getLayoutId the
				// Java object's class implements. It is fetched again on every read rather than
				// cached.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// The class name string must match the Java class exactly, since every method and
		/// constructor lookup above is resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragment", typeof (PastMatchesFragment));
	}

	/// <summary>
	/// This class has no public constructor, so instances come only from FromBundle or from a Java
	/// reference.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs", DoNotGenerateAcw = true)]
	public sealed class PastMatchesFragmentArgs : global::Java.Lang.Object, global::AndroidX.Navigation.INavArgs {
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

		internal PastMatchesFragmentArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("fromBundle", "(Landroid/os/Bundle;)Lae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs;", "")]
		public static unsafe global::AE.Selvelia.Sport.Fragment.Matches.Past.PastMatchesFragmentArgs FromBundle (global::Android.OS.Bundle bundle)
		{
			const string __id = "fromBundle.(Landroid/os/Bundle;)Lae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bundle is sent as a zero handle, which reaches Java as null. What
				// fromBundle does with it is decided on the Java side.
				__args [0] = new JniArgumentValue ((object) bundle == null ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				// This is a static call on the Java class, not on an instance. The returned local
				// reference goes to GetObject, which returns null for a zero handle.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Sport.Fragment.Matches.Past.PastMatchesFragmentArgs> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed bundle wrapper reachable until the JNI call has returned, so
				// its handle is not released mid-call.
				global::System.GC.KeepAlive (bundle);
			}
		}

		[global::Android.Runtime.Register ("toBundle", "()Landroid/os/Bundle;", "")]
		public unsafe global::Android.OS.Bundle ToBundle ()
		{
			const string __id = "toBundle.()Landroid/os/Bundle;";
			// A nonvirtual call that runs this class's own toBundle and wraps the Java result as a
			// Bundle. Together with FromBundle, it moves the arguments into and back out of a
			// Bundle.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs", typeof (PastMatchesFragmentArgs));

		/// <summary>
		/// Companion of the arguments class. It is reachable only through a Java reference, and its
		/// FromBundle mirrors the static one but calls through this instance.
		/// </summary>
		[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs$Companion", DoNotGenerateAcw = true)]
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

			[global::Android.Runtime.Register ("fromBundle", "(Landroid/os/Bundle;)Lae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs;", "")]
			public unsafe global::AE.Selvelia.Sport.Fragment.Matches.Past.PastMatchesFragmentArgs FromBundle (global::Android.OS.Bundle bundle)
			{
				const string __id = "fromBundle.(Landroid/os/Bundle;)Lae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((object) bundle == null ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
					// Unlike the static FromBundle, this invokes fromBundle on the companion
					// instance with a nonvirtual call. Null and lifetime handling are the same.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Sport.Fragment.Matches.Past.PastMatchesFragmentArgs> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (bundle);
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentArgs$Companion", typeof (Companion));
		}
	}

	/// <summary>
	/// Has no members of its own beyond the JNI plumbing. The navigation targets are exposed only
	/// through its nested Companion.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentDirections", DoNotGenerateAcw = true)]
	public sealed class PastMatchesFragmentDirections : global::Java.Lang.Object {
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

		internal PastMatchesFragmentDirections (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentDirections", typeof (PastMatchesFragmentDirections));

		[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentDirections$Companion", DoNotGenerateAcw = true)]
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

			/// <summary>
			/// Takes no argument and returns the Java INavDirections value as is. A zero result
			/// handle becomes null.
			/// </summary>
			[global::Android.Runtime.Register ("twGoToFavorites", "()Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToFavorites ()
			{
				const string __id = "twGoToFavorites.()Landroidx/navigation/NavDirections;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("twGoToLeague", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToLeague (int leagueId)
			{
				const string __id = "twGoToLeague.(I)Landroidx/navigation/NavDirections;";
				// The id goes unchanged into one JNI int slot, so with leagueId 42 the Java
				// twGoToLeague receives 42. TwGoToPlayer and TwGoToTeam follow the same pattern
				// with their own ids.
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

			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/matches/past/PastMatchesFragmentDirections$Companion", typeof (Companion));
		}
	}
}
