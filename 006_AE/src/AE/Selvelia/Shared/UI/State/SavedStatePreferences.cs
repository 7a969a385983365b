/*
 * Wraps a Java preferences-backed state holder as a managed peer, built either directly from an
 * Android SharedPreferences object or through a nested companion whose fromContext call takes a
 * preference name and a Context. Both paths pass managed arguments to Java as raw JNI handles in a
 * stack-allocated array. They keep the managed objects alive until the Java call returns. Results
 * come back as local references that a managed wrapper then owns.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AE.Selvelia.Shared.UI.State
{
    [global::Android.Runtime.RegisterAttribute("ae/selvelia/shared/ui/state/SavedStatePreferences", DoNotGenerateAcw = true)]
    public sealed class SavedStatePreferences : global::Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/state/SavedStatePreferences", typeof(SavedStatePreferences));

        internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        internal SavedStatePreferences(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.RegisterAttribute(".ctor", "(Landroid/content/SharedPreferences;)V", "")]
        public unsafe SavedStatePreferences(global::Android.Content.ISharedPreferences prefs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means the peer already wraps a Java object, so construction stops
            // here.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // One slot for the single constructor parameter; the stack array lives only for
                // this call and needs no cleanup.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null prefs reaches Java as a null reference. A non-null one must be a
                // Java.Lang.Object peer for the cast to succeed.
                __args[0] = new JniArgumentValue(prefs == null ? IntPtr.Zero : ((global::Java.Lang.Object)prefs).Handle);
                const string __id = "(Landroid/content/SharedPreferences;)V";
                var __o = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Keeps prefs reachable while only its raw handle is in use, so it is not
                // collected during the Java call.
                global::System.GC.KeepAlive(prefs);
            }
        }

        [global::Android.Runtime.RegisterAttribute("ae/selvelia/shared/ui/state/SavedStatePreferences$Companion", DoNotGenerateAcw = true)]
        public sealed class Companion : global::Java.Lang.Object
        {
            /// <summary>
            /// A separate table from the outer class, resolving the nested Companion Java type
            /// instead.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/shared/ui/state/SavedStatePreferences$Companion", typeof(Companion));

            internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            protected override global::System.Type ThresholdType => _members.ManagedPeerType;

            internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            [global::Android.Runtime.RegisterAttribute("fromContext", "(Ljava/lang/String;Landroid/content/Context;)Lae/selvelia/shared/ui/state/SavedStatePreferences;", "")]
            public unsafe global::AE.Selvelia.Shared.UI.State.SavedStatePreferences FromContext(string prefName, global::Android.Content.Context context)
            {
                // Creates a Java string local reference that the finally block deletes, even if
                // the call throws.
                IntPtr native_prefName = JNIEnv.NewString(prefName);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue(native_prefName);
                    __args[1] = new JniArgumentValue(context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                    // A non-virtual call runs the Companion's own fromContext rather than any
                    // override.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod("fromContext.(Ljava/lang/String;Landroid/content/Context;)Lae/selvelia/shared/ui/state/SavedStatePreferences;", this, __args);
                    // GetObject takes over the returned local reference and yields a managed
                    // SavedStatePreferences peer, or null for a zero handle.
                    return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.UI.State.SavedStatePreferences>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Frees the string reference here, because JNI local references are limited.
                    JNIEnv.DeleteLocalRef(native_prefName);
                    global::System.GC.KeepAlive(context);
                }
            }
        }
    }
}
