/*
 * Exposes two static Java helpers and one Java interface to .NET code. GetConnection and
 * CollectBytes each turn their .NET arguments into JNI local references and call the matching
 * static Java method through the shared members table. They wrap the Java result and release the
 * temporary references in a finally block, so the references are freed even when the Java call
 * throws. IResponseAdapter declares no members of its own, and IResponseAdapterInvoker wraps a
 * Java object that implements it only after checking its type.
 */
namespace AE.Selvelia.Shared.Data.Network;

using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// Opens connections and reads streams.
/// </summary>
[Register("ae/selvelia/shared/data/network/ConnectionKt", DoNotGenerateAcw = true)]
public sealed class ConnectionKt : Java.Lang.Object
{
    /// <summary>
    /// Lookup table for the Java class. Every call below finds its Java method here by a string
    /// that joins the method name with its JNI signature.
    /// </summary>
    private static readonly JniPeerMembers members =
        new XAPeerMembers("ae/selvelia/shared/data/network/ConnectionKt", typeof(ConnectionKt));

    internal ConnectionKt(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

    public override JniPeerMembers JniPeerMembers => members;

    protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

    protected override System.Type ThresholdType => members.ManagedPeerType;

    [Register("getConnection", "(Lae/selvelia/shared/data/network/Method;Ljava/lang/String;Ljava/lang/String;[BLjava/util/Map;)Ljavax/net/ssl/HttpsURLConnection;", "")]
    public static unsafe Javax.Net.Ssl.HttpsURLConnection GetConnection(
        Method method,
        string url,
        string query,
        byte[] body,
        IDictionary<string, string> headers
    )
    {
        var urlHandle = JNIEnv.NewString(url);
        var queryHandle = JNIEnv.NewString(query);
        // The body goes over as a new Java byte array filled from the managed bytes.
        var bodyHandle = JNIEnv.NewArray(body);
        // Headers become a Java Map so the Java method can read them. The local reference is
        // deleted in finally.
        var headersHandle = JavaDictionary<string, string>.ToLocalJniHandle(headers);
        try
        {
            // Arguments must follow the parameter order in the signature string: method, url,
            // query, body, headers.
            JniArgumentValue* arguments = stackalloc JniArgumentValue[5];
            // A null method is passed to Java as a null reference instead of failing here.
            arguments[0] = new JniArgumentValue(method == null ? IntPtr.Zero : method.Handle);
            arguments[1] = new JniArgumentValue(urlHandle);
            arguments[2] = new JniArgumentValue(queryHandle);
            arguments[3] = new JniArgumentValue(bodyHandle);
            arguments[4] = new JniArgumentValue(headersHandle);
            var result = members.StaticMethods.InvokeObjectMethod("getConnection.(Lae/selvelia/shared/data/network/Method;Ljava/lang/String;Ljava/lang/String;[BLjava/util/Map;)Ljavax/net/ssl/HttpsURLConnection;", arguments);
            // TransferLocalRef hands the returned local reference to the wrapper, which is why
            // finally never deletes it.
            return GetObject<Javax.Net.Ssl.HttpsURLConnection>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(urlHandle);
            JNIEnv.DeleteLocalRef(queryHandle);
            if (body != null)
            {
                // Copies the Java array's contents back into body so any change made on the Java
                // side reaches the caller, then drops the reference. A null body has no Java array
                // to copy or delete.
                JNIEnv.CopyArray(bodyHandle, body);
                JNIEnv.DeleteLocalRef(bodyHandle);
            }

            JNIEnv.DeleteLocalRef(headersHandle);
            // Keeps the managed peers reachable until the Java call returns, so a collection
            // cannot release their Java objects mid-call.
            GC.KeepAlive(method);
            GC.KeepAlive(body);
            GC.KeepAlive(headers);
        }
    }

    [Register("collectBytes", "(Ljava/io/InputStream;)[B", "")]
    public static unsafe byte[] CollectBytes(Stream obj)
    {
        // Wraps the .NET stream as a Java InputStream so the Java method can read from it.
        var streamHandle = InputStreamAdapter.ToLocalJniHandle(obj);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(streamHandle);
            var result = members.StaticMethods.InvokeObjectMethod("collectBytes.(Ljava/io/InputStream;)[B", arguments);
            // Converts the returned Java byte array into a new managed byte[], and the conversion
            // releases the local reference.
            return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }
        finally
        {
            JNIEnv.DeleteLocalRef(streamHandle);
            GC.KeepAlive(obj);
        }
    }
}

/// <summary>
/// Adapter to do specified tasks on response.
/// </summary>
[Register("ae/selvelia/shared/data/network/ResponseAdapter", "", "AE.Selvelia.Shared.Data.Network.IResponseAdapterInvoker")]
public interface IResponseAdapter : IJavaObject, IJavaPeerable
{
}

[Register("ae/selvelia/shared/data/network/ResponseAdapter", DoNotGenerateAcw = true)]
internal class IResponseAdapterInvoker : Java.Lang.Object, IResponseAdapter
{
    private static readonly JniPeerMembers members =
        new XAPeerMembers("ae/selvelia/shared/data/network/ResponseAdapter", typeof(IResponseAdapterInvoker));

    /// <summary>
    /// Global reference to the wrapped object's actual Java class, returned as ThresholdClass. This
    /// instance owns it and releases it in Dispose.
    /// </summary>
    private IntPtr class_ref;

    public IResponseAdapterInvoker(IntPtr handle, JniHandleOwnership transfer)
        : base(Validate(handle), transfer)
    {
        var localClass = JNIEnv.GetObjectClass(this.Handle);
        // The class reference from GetObjectClass is only local and would not outlive the current
        // call. A global one is kept instead and the local one is deleted at once.
        this.class_ref = JNIEnv.NewGlobalRef(localClass);
        JNIEnv.DeleteLocalRef(localClass);
    }

    public override JniPeerMembers JniPeerMembers => members;

    protected override IntPtr ThresholdClass => this.class_ref;

    protected override System.Type ThresholdType => members.ManagedPeerType;

    private static IntPtr java_class_ref => members.JniPeerType.PeerReference.Handle;

    public static IResponseAdapter GetObject(IntPtr handle, JniHandleOwnership transfer)
    {
        return GetObject<IResponseAdapter>(handle, transfer);
    }

    protected override void Dispose(bool disposing)
    {
        if (this.class_ref != IntPtr.Zero)
        {
            JNIEnv.DeleteGlobalRef(this.class_ref);
        }

        // Zeroing the field means a second Dispose does not delete the same global reference
        // twice.
        this.class_ref = IntPtr.Zero;
        base.Dispose(disposing);
    }

    private static IntPtr Validate(IntPtr handle)
    {
        // Checks the object against the interface's Java class. The error message names the
        // object's real Java class to show what was passed.
        if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
        {
            throw new InvalidCastException(string.Format(
                "Unable to convert instance of type '{0}' to type '{1}'.",
                JNIEnv.GetClassNameFromInstance(handle),
                "ae.selvelia.shared.data.network.ResponseAdapter"));
        }

        return handle;
    }
}
