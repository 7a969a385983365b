/*
 * Wraps the Java enum of request methods so .NET code can pass one to ConnectionBuilder.Method or
 * ConnectionKt.GetConnection. The GET, POST, PUT and DELETE properties each read the matching
 * static field through ReadConstant. ValueOf and Values call the enum's static Java methods. Every
 * result is wrapped with ownership of the returned local reference, so no reference is deleted by
 * hand.
 */
namespace AE.Selvelia.Shared.Data.Network;

using System;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// Represents request method type.
/// </summary>
[Register("ae/selvelia/shared/data/network/Method", DoNotGenerateAcw = true)]
public sealed class Method : Java.Lang.Enum
{
    private static readonly JniPeerMembers members =
        new XAPeerMembers("ae/selvelia/shared/data/network/Method", typeof(Method));

    internal Method(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    [Register("GET")]
    public static Method Get => ReadConstant("GET.Lae/selvelia/shared/data/network/Method;");

    [Register("POST")]
    public static Method Post => ReadConstant("POST.Lae/selvelia/shared/data/network/Method;");

    [Register("PUT")]
    public static Method Put => ReadConstant("PUT.Lae/selvelia/shared/data/network/Method;");

    [Register("DELETE")]
    public static Method Delete => ReadConstant("DELETE.Lae/selvelia/shared/data/network/Method;");

    internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

    public override JniPeerMembers JniPeerMembers => members;

    protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

    protected override System.Type ThresholdType => members.ManagedPeerType;

    [Register("valueOf", "(Ljava/lang/String;)Lae/selvelia/shared/data/network/Method;", "")]
    public static unsafe Method ValueOf(string name)
    {
        var nameHandle = JNIEnv.NewString(name);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(nameHandle);
            var result = members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lae/selvelia/shared/data/network/Method;", arguments);
            return GetObject<Method>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(nameHandle);
        }
    }

    [Register("values", "()[Lae/selvelia/shared/data/network/Method;", "")]
    public static unsafe Method[] Values()
    {
        // The constants come back in Java declaration order as a new managed array.
        var result = members.StaticMethods.InvokeObjectMethod("values.()[Lae/selvelia/shared/data/network/Method;", null);
        return (Method[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(Method));
    }

    /// <summary>
    /// Used by the four constant properties. Each field string has the form NAME.Ltype;, joining
    /// the field name with its JNI type.
    /// </summary>
    private static Method ReadConstant(string field)
    {
        var value = members.StaticFields.GetObjectValue(field);
        return GetObject<Method>(value.Handle, JniHandleOwnership.TransferLocalRef);
    }
}
