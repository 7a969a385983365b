/*
 * Gives .NET a peer type for the Java class that holds the connection builder's file-level
 * declarations. It has no callable members here, only the class reference and the type information
 * used to wrap instances.
 */
namespace AE.Selvelia.Shared.Data.Network;

using System;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// Java peer of the connection builder's file-level declarations.
/// </summary>
[Register("ae/selvelia/shared/data/network/ConnectionBuilderKt", DoNotGenerateAcw = true)]
public sealed class ConnectionBuilderKt : Java.Lang.Object
{
    /// <summary>
    /// Lookup table for the Java class, read by class_ref and the threshold properties.
    /// </summary>
    private static readonly JniPeerMembers members =
        new XAPeerMembers("ae/selvelia/shared/data/network/ConnectionBuilderKt", typeof(ConnectionBuilderKt));

    internal ConnectionBuilderKt(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

    public override JniPeerMembers JniPeerMembers => members;

    protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

    protected override System.Type ThresholdType => members.ManagedPeerType;
}
