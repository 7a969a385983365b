/*
 * Names the explore screen's page positions as int constants and exposes the Java singleton
 * instance. The constants are compile-time values that are copied into callers as literals, so
 * reading them never calls into Java. Instance is the only member here that reaches Java: it reads
 * the INSTANCE static field on every access.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Explore
{
    /// <summary>
    /// Index for <code>ExploreFragment</code> tabs / pages
    /// </summary>
    [global::Android.Runtime.Register ("ae/selvelia/sport/fragment/explore/ExploreFragmentIndex", DoNotGenerateAcw=true)]
    public sealed class ExploreFragmentIndex : Java.Lang.Object
    {
        [global::Android.Runtime.Register ("Events")]
        public const int Events = 0;
        
        [global::Android.Runtime.Register ("Leagues")]
        public const int Leagues = 1;
        
        /// <summary>
        /// Players is 3 and Teams is 2, so the numeric order is Events, Leagues, Teams, Players,
        /// which is not the declaration order.
        /// </summary>
        [global::Android.Runtime.Register ("Players")]
        public const int Players = 3;
        
        [global::Android.Runtime.Register ("Teams")]
        public const int Teams = 2;
        
        /// <summary>
        /// Count is 4, one more than the highest index 3, so valid positions run from 0 to 3.
        /// </summary>
        [global::Android.Runtime.Register ("count")]
        public const int Count = 4;

        [global::Android.Runtime.Register ("INSTANCE")]
        public static global::AE.Selvelia.Sport.Fragment.Explore.ExploreFragmentIndex Instance {
            get {
                const string __id = "INSTANCE.Lae/selvelia/sport/fragment/explore/ExploreFragmentIndex;";
            
            // Fetches the static field again on each access rather than caching it. The returned
            // local reference is taken over by the wrapper built below.
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Sport.Fragment.Explore.ExploreFragmentIndex> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
        
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        
        
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;
        
        /// <summary>
        /// Only wraps an existing Java reference.
        /// </summary>
        internal ExploreFragmentIndex(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/explore/ExploreFragmentIndex", typeof (ExploreFragmentIndex));
    }
}
