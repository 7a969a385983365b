/*
 * Produces navigation actions that lead away from the explore screen by calling methods of a Java
 * companion object. The outer class holds only its JNI peer cache and a wrapping constructor. The
 * nested Companion does the work. Each Companion method packs zero or one int into a JNI argument
 * array, calls the Java method of the same name nonvirtually, and wraps the returned Java object
 * as INavDirections, taking ownership of its local reference. No method checks its id here, so any
 * int reaches Java unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Explore
{
    /// <summary>
    /// Directions class for navigating from <code>ExploreFragment</code> to other destinations.
    /// </summary>
    [global::Android.Runtime.Register ("ae/selvelia/sport/fragment/explore/ExploreFragmentDirections", DoNotGenerateAcw=true)]
    public sealed class ExploreFragmentDirections : Java.Lang.Object
    {
        /// <summary>
        /// Resolves through _members on every read; the value is not stored in a field.
        /// </summary>
        internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
        
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        
        
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;
        
        /// <summary>
        /// Only wraps an existing Java reference. Nothing in this class creates a Java instance of
        /// it.
        /// </summary>
        internal ExploreFragmentDirections(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        
        /// <summary>
        /// The members above read this only when they are called. Its position after them therefore
        /// does not affect initialization.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/explore/ExploreFragmentDirections", typeof (ExploreFragmentDirections));
        
        /// <summary>
        /// Directions class for navigating from <code>ExploreFragment</code> to other destinations.
        /// </summary>
        [global::Android.Runtime.Register ("ae/selvelia/sport/fragment/explore/ExploreFragmentDirections$Companion", DoNotGenerateAcw=true)]
        public sealed class Companion : Java.Lang.Object
        {
            /// <summary>
            /// Points at the $Companion Java class, which is separate from the outer class.
            /// </summary>
            internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
            
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
            
            
            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
            
            protected override global::System.Type ThresholdType => _members.ManagedPeerType;
            
            /// <summary>
            /// Companion objects are only obtained by wrapping a Java reference. No constructor
            /// here builds one.
            /// </summary>
            internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
            
            /// <summary>
            /// Has no arguments, so a null argument array is passed. TransferLocalRef hands the
            /// returned local reference to the wrapper, which releases it when disposed.
            /// </summary>
            [global::Android.Runtime.Register ("goToPastEvents", "()Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections GoToPastEvents()
            {
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("goToPastEvents.()Landroidx/navigation/NavDirections;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// leagueId is passed as a plain JNI int. No range or sign check is made here.
            /// </summary>
            [global::Android.Runtime.Register ("twActionExploreFragToLeagueDetailsFrag", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwActionExploreFragToLeagueDetailsFrag(int leagueId)
            {
                // Combines the Java method name with its JNI signature. The (I) part must match
                // the Java parameter list, or the method lookup fails at call time.
                const string __id = "twActionExploreFragToLeagueDetailsFrag.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (leagueId);
                // The call is nonvirtual, so Companion's own Java method runs and not an override.
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// For example, TwActionPlayerListToPlayerDetails(7) puts 7 in __args[0] and returns
            /// the NavDirections that the Java method builds from it.
            /// </summary>
            [global::Android.Runtime.Register ("twActionPlayerListToPlayerDetails", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwActionPlayerListToPlayerDetails(int playerId)
            {
                const string __id = "twActionPlayerListToPlayerDetails.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (playerId);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Follows the same one-int pattern, passing teamId to
            /// twActionTeamListToTeamListDetails.
            /// </summary>
            [global::Android.Runtime.Register ("twActionTeamListToTeamListDetails", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwActionTeamListToTeamListDetails(int teamId)
            {
                const string __id = "twActionTeamListToTeamListDetails.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (teamId);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Also takes a playerId, but calls a different Java method than TwGoToPlayer and
            /// TwActionPlayerListToPlayerDetails.
            /// </summary>
            [global::Android.Runtime.Register ("twActionTwExplorefragmentToTwFragmentPlayer", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwActionTwExplorefragmentToTwFragmentPlayer(int playerId)
            {
                const string __id = "twActionTwExplorefragmentToTwFragmentPlayer.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (playerId);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Takes no arguments, so, as with GoToPastEvents, no argument array is built.
            /// </summary>
            [global::Android.Runtime.Register ("twGoToFavorites", "()Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwGoToFavorites()
            {
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("twGoToFavorites.()Landroidx/navigation/NavDirections;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Passes leagueId to twGoToLeague; TwActionExploreFragToLeagueDetailsFrag is a
            /// separate Java method.
            /// </summary>
            [global::Android.Runtime.Register ("twGoToLeague", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwGoToLeague(int leagueId)
            {
                const string __id = "twGoToLeague.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (leagueId);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Passes playerId unchanged to twGoToPlayer.
            /// </summary>
            [global::Android.Runtime.Register ("twGoToPlayer", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwGoToPlayer(int playerId)
            {
                const string __id = "twGoToPlayer.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (playerId);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Passes teamId unchanged to twGoToTeam.
            /// </summary>
            [global::Android.Runtime.Register ("twGoToTeam", "(I)Landroidx/navigation/NavDirections;", "")]
            public unsafe global::AndroidX.Navigation.INavDirections TwGoToTeam(int teamId)
            {
                const string __id = "twGoToTeam.(I)Landroidx/navigation/NavDirections;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (teamId);
                return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
            
            /// <summary>
            /// Keyed to the $Companion class name, so its method lookups resolve against the
            /// companion and not the outer class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/explore/ExploreFragmentDirections$Companion", typeof (Companion));
        }

    }
}
