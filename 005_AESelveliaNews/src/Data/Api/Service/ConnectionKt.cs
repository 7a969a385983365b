/*
 * Exposes two Java static functions to C#: each marshals its arguments into JNI references, calls
 * the Java class's static method through the shared member table, and wraps the returned reference
 * as a managed object. CollectBytes hands a .NET stream to Java as an InputStream and gets back a
 * managed byte array. GetConnection passes a method value, URL, query, body bytes and a header
 * map, and returns a wrapped HttpsURLConnection. Local references made before each call are
 * released in a finally block, so they are freed even when the Java call throws.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api.Service
{
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/news/data/api/service/ConnectionKt", DoNotGenerateAcw=true)]
	public sealed class ConnectionKt : global::Java.Lang.Object
	{
		/// <summary>
		/// Binds the Java class name to this type. Every static call below is looked up here by a
		/// "name.signature" key, which has to match the Java method exactly or the lookup fails at
		/// run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/service/ConnectionKt", typeof (ConnectionKt));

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

		internal ConnectionKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute ("collectBytes", "(Ljava/io/InputStream;)[B", "")]
		public static unsafe byte[] CollectBytes (global::System.IO.Stream obj)
		{
			IntPtr native_obj = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("collectBytes.(Ljava/io/InputStream;)[B", __args);
				// TransferLocalRef hands the returned local reference to the conversion, which
				// copies the Java array into a new managed byte[] and releases the reference.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
				global::System.GC.KeepAlive (obj);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("getConnection", "(Lae/selvelia/news/data/api/service/Method;Ljava/lang/String;Ljava/lang/String;[BLjava/util/Map;)Ljavax/net/ssl/HttpsURLConnection;", "")]
		public static unsafe global::Javax.Net.Ssl.HttpsURLConnection GetConnection (global::AE.Selvelia.News.Data.Api.Service.Method method, string url, string query, byte[] body, global::System.Collections.Generic.IDictionary<string, string> headers)
		{
			IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
			IntPtr native_query = global::Android.Runtime.JNIEnv.NewString (query);
			IntPtr native_body = global::Android.Runtime.JNIEnv.NewArray (body);
			IntPtr native_headers = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (headers);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// A null method is sent as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((method == null) ? IntPtr.Zero : ((global::Java.Lang.Object) method).Handle);
				__args [1] = new JniArgumentValue (native_url);
				__args [2] = new JniArgumentValue (native_query);
				__args [3] = new JniArgumentValue (native_body);
				__args [4] = new JniArgumentValue (native_headers);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getConnection.(Lae/selvelia/news/data/api/service/Method;Ljava/lang/String;Ljava/lang/String;[BLjava/util/Map;)Ljavax/net/ssl/HttpsURLConnection;", __args);
				return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.HttpsURLConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_query);
				// Copies the Java array back into the caller's body array before releasing the
				// reference, so any change the Java side made to the bytes shows up in the managed
				// array.
				if (body != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_body, body);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_body);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_headers);
				// Keeps the managed arguments reachable until the call has finished, so their Java
				// peers are not collected during it.
				global::System.GC.KeepAlive (method);
				global::System.GC.KeepAlive (body);
				global::System.GC.KeepAlive (headers);
			}
		}
	}
}
