/*
 * Wraps a Java class as a managed peer so C# code can create and hold its instances through JNI. A
 * static peer-member table resolves the Java type once; the parameterless constructor uses it to
 * create the Java object and attach its handle to this wrapper.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AE.Selvelia.Shared.UI.State
{
    [global::Android.Runtime.RegisterAttribute("ae/selvelia/shared/ui/state/FragmentStateSerializer", DoNotGenerateAcw = true)]
    public sealed class FragmentStateSerializer : global::Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/state/FragmentStateSerializer", typeof(FragmentStateSerializer));

        internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used when a Java reference already exists; transfer tells whether this wrapper takes
        /// over that JNI reference.
        /// </summary>
        internal FragmentStateSerializer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe FragmentStateSerializer() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means this peer is being built around an existing Java object, so
            // no second Java instance is made.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            var __o = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            // The wrapper takes ownership of the new local reference before FinishCreateInstance
            // completes construction with this handle in place.
            SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }
    }
}
