/*
 * Gives C# access to a Java navigation helper whose nested Companion turns an integer ID, or no
 * argument, into an AndroidX INavDirections object. The outer class carries only the JNI plumbing;
 * all four navigation methods sit on Companion. Each of them packs its argument into a JNI
 * argument slot, invokes the matching Java method nonvirtually and wraps the returned reference.
 * Companion instances come only from existing Java objects, because its sole constructor takes a
 * handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Player
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/PlayerFragmentDirections", DoNotGenerateAcw=true)]
	public sealed class PlayerFragmentDirections : global::Java.Lang.Object
	{
		/// <summary>
		/// Per-class cache of JNI class and method lookups for the outer class; Companion keeps its
		/// own.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/PlayerFragmentDirections", typeof (PlayerFragmentDirections));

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

		/// <summary>
		/// The only way to obtain an instance: wraps a Java object already created elsewhere.
		/// </summary>
		internal PlayerFragmentDirections (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/PlayerFragmentDirections$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object
		{
			/// <summary>
			/// Keyed by the nested Java name with the $ separator, which must match the Java class
			/// for lookups to resolve.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/PlayerFragmentDirections$Companion", typeof (Companion));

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

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player']/class[@name='PlayerFragmentDirections.Companion']/method[@name='twGoToFavorites' and count(parameter)=0]"
			[global::Android.Runtime.Register ("twGoToFavorites", "()Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToFavorites ()
			{
				// There are no arguments, so null is passed. The result's local reference is
				// handed to GetObject, which owns and releases it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("twGoToFavorites.()Landroidx/navigation/NavDirections;", this, null);
				// A JNI null comes back as a null INavDirections rather than as a wrapper.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player']/class[@name='PlayerFragmentDirections.Companion']/method[@name='twGoToLeague' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("twGoToLeague", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToLeague (int leagueId)
			{
				// The ID is passed unchanged as a Java int; for example, leagueId 7 reaches
				// twGoToLeague as 7, and no range check happens on this side.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (leagueId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("twGoToLeague.(I)Landroidx/navigation/NavDirections;", this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player']/class[@name='PlayerFragmentDirections.Companion']/method[@name='twGoToPlayer' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("twGoToPlayer", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToPlayer (int playerId)
			{
				// Same pattern as TwGoToLeague, with playerId. The (I) in the Java descriptor must
				// stay in step with the C# int parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (playerId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("twGoToPlayer.(I)Landroidx/navigation/NavDirections;", this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player']/class[@name='PlayerFragmentDirections.Companion']/method[@name='twGoToTeam' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("twGoToTeam", "(I)Landroidx/navigation/NavDirections;", "")]
			public unsafe global::AndroidX.Navigation.INavDirections TwGoToTeam (int teamId)
			{
				// teamId crosses as a 32-bit Java int, matching the (I) in the descriptor below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (teamId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("twGoToTeam.(I)Landroidx/navigation/NavDirections;", this, __args);
				// Wrapping takes over the local reference, so the handle in __rm must not be used
				// after this call.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
