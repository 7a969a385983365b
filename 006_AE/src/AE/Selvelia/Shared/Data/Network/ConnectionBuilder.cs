/*
 * Wraps a Java request builder so .NET code can set up an HTTPS request step by step and then open
 * it. Each setter turns its argument into a JNI value and calls the Java setter of the same name
 * through InvokeBuilder. It then wraps the builder the Java side returns, so calls can be chained.
 * Connect is the last step and returns the Java HttpsURLConnection. ContentType wraps the Java
 * enum of body formats, and FileField wraps a file part made of a field name, file name and bytes.
 */
namespace AE.Selvelia.Shared.Data.Network;

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// Builds network connection.
/// </summary>
[Register("ae/selvelia/shared/data/network/ConnectionBuilder", DoNotGenerateAcw = true)]
public sealed class ConnectionBuilder : Java.Lang.Object
{
    /// <summary>
    /// Shared by all instance members. Method strings join the Java name with its JNI signature,
    /// and a string that matches no Java method fails only at call time.
    /// </summary>
    private static readonly JniPeerMembers members =
        new XAPeerMembers("ae/selvelia/shared/data/network/ConnectionBuilder", typeof(ConnectionBuilder));

    internal ConnectionBuilder(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Creates a connection builder instance.
    /// </summary>
    [Register(".ctor", "()V", "")]
    public unsafe ConnectionBuilder()
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // A handle already set here means a Java object already exists for this peer, and a second
        // one must not be created.
        if (this.Handle != IntPtr.Zero)
        {
            return;
        }

        // Creation has three steps: allocate the Java object for this managed type, attach its
        // handle to this peer, then run the Java no-argument constructor. The handle must be
        // attached before the last step so the constructor runs on the object this peer owns.
        var created = members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
        this.SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
        members.InstanceMethods.FinishCreateInstance("()V", this, null);
    }

    internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

    public override JniPeerMembers JniPeerMembers => members;

    protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

    protected override System.Type ThresholdType => members.ManagedPeerType;

    /// <summary>
    /// Sets request url.
    /// </summary>
    /// <param name="path">Request url.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("url", "(Ljava/lang/String;)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder Url(string path)
    {
        var pathHandle = JNIEnv.NewString(path);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(pathHandle);
            // Returns the wrapper for the builder that the Java method returns, which allows
            // chains such as new ConnectionBuilder().Url(path).Method(Method.Get).Connect().
            return this.InvokeBuilder("url.(Ljava/lang/String;)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(pathHandle);
        }
    }

    /// <summary>
    /// Sets request headers.
    /// </summary>
    /// <param name="headers">Request headers.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("headers", "(Ljava/util/Map;)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder Headers(IDictionary<string, string> headers)
    {
        // Header names and values are both strings. Query, by contrast, takes Java objects as
        // values.
        var headersHandle = JavaDictionary<string, string>.ToLocalJniHandle(headers);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(headersHandle);
            return this.InvokeBuilder("headers.(Ljava/util/Map;)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(headersHandle);
            GC.KeepAlive(headers);
        }
    }

    /// <summary>
    /// Sets request method.
    /// </summary>
    /// <param name="method">Request method.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("method", "(Lae/selvelia/shared/data/network/Method;)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder Method(Method method)
    {
        // No temporary reference is made here, because the enum constant's own handle is passed.
        // That is why finally only needs the keep-alive.
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(method == null ? IntPtr.Zero : method.Handle);
            return this.InvokeBuilder("method.(Lae/selvelia/shared/data/network/Method;)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            GC.KeepAlive(method);
        }
    }

    /// <summary>
    /// Sets request query.
    /// </summary>
    /// <param name="params">Request query.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("query", "(Ljava/util/Map;)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder Query(IDictionary<string, Java.Lang.Object> @params)
    {
        // Query values are Java objects, so values other than strings can be passed as parameters.
        var paramsHandle = JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle(@params);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(paramsHandle);
            return this.InvokeBuilder("query.(Ljava/util/Map;)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(paramsHandle);
            GC.KeepAlive(@params);
        }
    }

    /// <summary>
    /// Sets request body.
    /// </summary>
    /// <param name="body">Request body.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("requestParams", "([B)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder RequestParams(byte[] body)
    {
        // The body is handed over as a new Java byte array filled from the managed bytes.
        var bodyHandle = JNIEnv.NewArray(body);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(bodyHandle);
            // The map overload below has the same Java name. This signature string selects the
            // byte-array version.
            return this.InvokeBuilder("requestParams.([B)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            if (body != null)
            {
                // Copies any Java-side changes back into body before the array reference is
                // dropped. A null body leaves nothing to release.
                JNIEnv.CopyArray(bodyHandle, body);
                JNIEnv.DeleteLocalRef(bodyHandle);
            }

            GC.KeepAlive(body);
        }
    }

    /// <summary>
    /// Sets request body from the given dictionary.
    /// </summary>
    /// <param name="params">Request body.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("requestParams", "(Ljava/util/Map;)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder RequestParams(IDictionary<string, string> @params)
    {
        // The body is given as string pairs here, and the signature string selects the Map
        // overload of requestParams on the Java side.
        var paramsHandle = JavaDictionary<string, string>.ToLocalJniHandle(@params);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            arguments[0] = new JniArgumentValue(paramsHandle);
            return this.InvokeBuilder("requestParams.(Ljava/util/Map;)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(paramsHandle);
            GC.KeepAlive(@params);
        }
    }

    /// <summary>
    /// Sets request content type.
    /// </summary>
    /// <param name="contentType">Request content type.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("contentType", "(Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder InvokeContentType(ContentType contentType)
    {
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
            // A null content type reaches Java as a null reference.
            arguments[0] = new JniArgumentValue(contentType == null ? IntPtr.Zero : contentType.Handle);
            return this.InvokeBuilder("contentType.(Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            GC.KeepAlive(contentType);
        }
    }

    /// <summary>
    /// Adds a file content.
    /// </summary>
    /// <param name="fileFieldName">File field name.</param>
    /// <param name="fileName">File name.</param>
    /// <param name="body">File content.</param>
    /// <returns>Connection builder instance.</returns>
    [Register("addFileField", "(Ljava/lang/String;Ljava/lang/String;[B)Lae/selvelia/shared/data/network/ConnectionBuilder;", "")]
    public unsafe ConnectionBuilder AddFileField(string fileFieldName, string fileName, byte[] body)
    {
        // The field name, file name and content go over as three separate Java values, in
        // signature order. These are the same three values a FileField holds.
        var fieldNameHandle = JNIEnv.NewString(fileFieldName);
        var fileNameHandle = JNIEnv.NewString(fileName);
        var bodyHandle = JNIEnv.NewArray(body);
        try
        {
            JniArgumentValue* arguments = stackalloc JniArgumentValue[3];
            arguments[0] = new JniArgumentValue(fieldNameHandle);
            arguments[1] = new JniArgumentValue(fileNameHandle);
            arguments[2] = new JniArgumentValue(bodyHandle);
            return this.InvokeBuilder("addFileField.(Ljava/lang/String;Ljava/lang/String;[B)Lae/selvelia/shared/data/network/ConnectionBuilder;", arguments);
        }
        finally
        {
            JNIEnv.DeleteLocalRef(fieldNameHandle);
            JNIEnv.DeleteLocalRef(fileNameHandle);
            if (body != null)
            {
                JNIEnv.CopyArray(bodyHandle, body);
                JNIEnv.DeleteLocalRef(bodyHandle);
            }

            GC.KeepAlive(body);
        }
    }

    /// <summary>
    /// Creates a network connection.
    /// </summary>
    /// <returns>Network connection.</returns>
    [Register("connect", "()Ljavax/net/ssl/HttpsURLConnection;", "")]
    public unsafe Javax.Net.Ssl.HttpsURLConnection Connect()
    {
        // Calls connect on this builder's Java object. The wrapper takes ownership of the returned
        // local reference.
        var result = members.InstanceMethods.InvokeNonvirtualObjectMethod("connect.()Ljavax/net/ssl/HttpsURLConnection;", this, null);
        return GetObject<Javax.Net.Ssl.HttpsURLConnection>(result.Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Shared tail of every setter: calls the named Java method on this builder with the prepared
    /// arguments and wraps the builder that comes back. Callers free their argument references only
    /// in finally, after this returns, because Java reads them during the call.
    /// </summary>
    private unsafe ConnectionBuilder InvokeBuilder(string member, JniArgumentValue* arguments)
    {
        var result = members.InstanceMethods.InvokeNonvirtualObjectMethod(member, this, arguments);
        return GetObject<ConnectionBuilder>(result.Handle, JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Represents content type.
    /// </summary>
    [Register("ae/selvelia/shared/data/network/ConnectionBuilder$ContentType", DoNotGenerateAcw = true)]
    public sealed class ContentType : Java.Lang.Enum
    {
        /// <summary>
        /// Lookup table for the Java enum class, used by the constants, the getters and the static
        /// methods below.
        /// </summary>
        private static readonly JniPeerMembers members =
            new XAPeerMembers("ae/selvelia/shared/data/network/ConnectionBuilder$ContentType", typeof(ContentType));

        internal ContentType(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register("JSON")]
        public static ContentType Json => ReadConstant("JSON.Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;");

        [Register("MSGPACK")]
        public static ContentType Msgpack => ReadConstant("MSGPACK.Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;");

        [Register("MULTIPART")]
        public static ContentType Multipart => ReadConstant("MULTIPART.Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;");

        internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => members;

        protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

        protected override System.Type ThresholdType => members.ManagedPeerType;

        /// <summary>
        /// Multipart boundary.
        /// </summary>
        public unsafe string Boundary
        {
            [Register("getBoundary", "()Ljava/lang/String;", "")]
            get
            {
                // Asks the Java constant for its boundary on every access. The managed side caches
                // nothing.
                var result = members.InstanceMethods.InvokeNonvirtualObjectMethod("getBoundary.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Content type value.
        /// </summary>
        public unsafe string Type
        {
            [Register("getType", "()Ljava/lang/String;", "")]
            get
            {
                // Reads the content type string from the Java constant each time the property is
                // read.
                var result = members.InstanceMethods.InvokeNonvirtualObjectMethod("getType.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("valueOf", "(Ljava/lang/String;)Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;", "")]
        public static unsafe ContentType ValueOf(string name)
        {
            var nameHandle = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* arguments = stackalloc JniArgumentValue[1];
                arguments[0] = new JniArgumentValue(nameHandle);
                var result = members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;", arguments);
                return GetObject<ContentType>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nameHandle);
            }
        }

        [Register("values", "()[Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;", "")]
        public static unsafe ContentType[] Values()
        {
            // Returns every constant in Java declaration order, converted into a new managed
            // array.
            var result = members.StaticMethods.InvokeObjectMethod("values.()[Lae/selvelia/shared/data/network/ConnectionBuilder$ContentType;", null);
            return (ContentType[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(ContentType));
        }

        /// <summary>
        /// Reads one static enum field by its name-and-type string and wraps it. All three constant
        /// properties use it.
        /// </summary>
        private static ContentType ReadConstant(string field)
        {
            var value = members.StaticFields.GetObjectValue(field);
            return GetObject<ContentType>(value.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Represents a file to be uploaded as a file field.
    /// </summary>
    [Register("ae/selvelia/shared/data/network/ConnectionBuilder$FileField", DoNotGenerateAcw = true)]
    public sealed class FileField : Java.Lang.Object
    {
        /// <summary>
        /// Lookup table for the Java FileField class, used by the constructor and the getters.
        /// </summary>
        private static readonly JniPeerMembers members =
            new XAPeerMembers("ae/selvelia/shared/data/network/ConnectionBuilder$FileField", typeof(FileField));

        internal FileField(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a file field.
        /// </summary>
        /// <param name="fieldName">File field name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="body">File content.</param>
        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;[B)V", "")]
        public unsafe FileField(string fieldName, string fileName, byte[] body)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Follows the same creation sequence as the ConnectionBuilder constructor, except that
            // the three arguments go to both the start call and the finish call.
            if (this.Handle != IntPtr.Zero)
            {
                return;
            }

            // Both creation calls share one signature string so they address the same Java
            // constructor.
            const string signature = "(Ljava/lang/String;Ljava/lang/String;[B)V";
            var fieldNameHandle = JNIEnv.NewString(fieldName);
            var fileNameHandle = JNIEnv.NewString(fileName);
            var bodyHandle = JNIEnv.NewArray(body);
            try
            {
                JniArgumentValue* arguments = stackalloc JniArgumentValue[3];
                arguments[0] = new JniArgumentValue(fieldNameHandle);
                arguments[1] = new JniArgumentValue(fileNameHandle);
                arguments[2] = new JniArgumentValue(bodyHandle);
                var created = members.InstanceMethods.StartCreateInstance(signature, this.GetType(), arguments);
                this.SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                members.InstanceMethods.FinishCreateInstance(signature, this, arguments);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(fieldNameHandle);
                JNIEnv.DeleteLocalRef(fileNameHandle);
                if (body != null)
                {
                    // After construction, the Java array's contents are copied back into body and
                    // the array's local reference is released.
                    JNIEnv.CopyArray(bodyHandle, body);
                    JNIEnv.DeleteLocalRef(bodyHandle);
                }

                GC.KeepAlive(body);
            }
        }

        internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => members;

        protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

        protected override System.Type ThresholdType => members.ManagedPeerType;

        /// <summary>
        /// File field name.
        /// </summary>
        public unsafe string FieldName
        {
            [Register("getFieldName", "()Ljava/lang/String;", "")]
            get
            {
                // Each getter calls into Java, and values are not cached in .NET.
                var result = members.InstanceMethods.InvokeNonvirtualObjectMethod("getFieldName.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// File name.
        /// </summary>
        public unsafe string FileName
        {
            [Register("getFileName", "()Ljava/lang/String;", "")]
            get
            {
                var result = members.InstanceMethods.InvokeNonvirtualObjectMethod("getFileName.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// File content.
        /// </summary>
        /// <returns>File content bytes.</returns>
        [Register("getBody", "()[B", "")]
        public unsafe byte[] GetBody()
        {
            var result = members.InstanceMethods.InvokeNonvirtualObjectMethod("getBody.()[B", this, null);
            // Returns a new managed copy of the Java array on every call, so changing the result
            // leaves the Java field's bytes as they were.
            return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }
    }
}
