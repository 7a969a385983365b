/*
 * Wraps the Java class ae/selvelia/news/db/recommended/Recommended, an object built from a long
 * id, a user id string, a ChannelType and a channel id string. The public constructor creates the
 * Java instance in two steps around SetHandle. Each property getter and ComponentN method makes a
 * non-virtual call through _members.InstanceMethods. Object results arrive as local references
 * that are converted to a managed string or peer, which takes ownership of them. Copy sends four
 * fresh values to the Java copy method and wraps the Recommended it returns, releasing its
 * temporary Java strings in a finally block.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Recommended {
	[global::Android.Runtime.Register ("ae/selvelia/news/db/recommended/Recommended", DoNotGenerateAcw=true)]
	public sealed partial class Recommended : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the JNI class handle through _members, so it depends on the static _members
		/// field below being set.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Reports this binding's Java class and managed type to the Java.Lang.Object base, both
		/// read from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, for example the one returned by Copy; transfer decides
		/// whether this wrapper takes over that reference.
		/// </summary>
		internal Recommended (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/constructor[@name='Recommended' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='ae.selvelia.news.db.channel.ChannelType'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(JLjava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;)V", "")]
		public unsafe Recommended (long id, string userId, global::AE.Selvelia.News.DB.Channel.ChannelType channelType, string channelId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already attached to this wrapper, so the
			// constructor returns instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java local references that the finally block deletes, whether
			// construction succeeds or throws.
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (id);
				__args [1] = new JniArgumentValue (native_userId);
				// A null channelType reaches the Java constructor as a null reference.
				__args [2] = new JniArgumentValue (channelType == null ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				__args [3] = new JniArgumentValue (native_channelId);
				// StartCreateInstance allocates the Java object for this runtime type. SetHandle
				// binds it to the wrapper before FinishCreateInstance runs the Java constructor
				// with the four arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_channelId);
				// Keeps channelType alive until the Java constructor has finished using its
				// handle.
				GC.KeepAlive (channelType);
			}
		}

		/// <summary>
		/// Lookup cache for this Java class, shared by every constructor, property and method
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/recommended/Recommended", typeof (Recommended));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='getChannelId' and count(parameter)=0]"
		public unsafe string ChannelId {
			[Register ("getChannelId", "()Ljava/lang/String;", "")]
			get {
				// The id is the Java method name, a dot, then the JNI signature;
				// "()Ljava/lang/String;" means no arguments and a String result.
				const string __id = "getChannelId.()Ljava/lang/String;";
				try {
				        // The non-virtual call runs exactly Recommended's getChannelId; null is
				        // passed because the method takes no arguments.
				        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				        // TransferLocalRef lets GetString read the Java string and then release
				        // the local reference it came in.
				        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='getChannelType' and count(parameter)=0]"
		public unsafe global::AE.Selvelia.News.DB.Channel.ChannelType ChannelType {
			[Register ("getChannelType", "()Lae/selvelia/news/db/channel/ChannelType;", "")]
			get {
				const string __id = "getChannelType.()Lae/selvelia/news/db/channel/ChannelType;";
				try {
				        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				        // GetObject maps the returned handle to a managed ChannelType peer and
				        // takes ownership of the local reference.
				        return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.ChannelType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='getId' and count(parameter)=0]"
		public unsafe long Id {
			[Register ("getId", "()J", "")]
			get {
				const string __id = "getId.()J";
				try {
				        // "J" is the JNI code for long, so the result is a primitive with no
				        // reference to release.
				        var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				        return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='getUserId' and count(parameter)=0]"
		public unsafe string UserId {
			[Register ("getUserId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUserId.()Ljava/lang/String;";
				try {
				        // Same pattern as ChannelId: call getUserId without overrides and convert
				        // the returned Java string.
				        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()J", "")]
		public unsafe long Component1 ()
		{
			const string __id = "component1.()J";
			try {
			        // Component1 to Component4 call the Java componentN methods; their result
			        // types follow the constructor's order of parameters: long, String,
			        // ChannelType, String.
			        var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			        return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			try {
			        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lae/selvelia/news/db/channel/ChannelType;", "")]
		public unsafe global::AE.Selvelia.News.DB.Channel.ChannelType Component3 ()
		{
			const string __id = "component3.()Lae/selvelia/news/db/channel/ChannelType;";
			try {
			        // The result is wrapped the same way as the ChannelType property.
			        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			        return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.ChannelType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Ljava/lang/String;", "")]
		public unsafe string Component4 ()
		{
			const string __id = "component4.()Ljava/lang/String;";
			try {
			        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='Recommended']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='ae.selvelia.news.db.channel.ChannelType'] and parameter[4][@type='java.lang.String']]"
		[Register ("copy", "(JLjava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;)Lae/selvelia/news/db/recommended/Recommended;", "")]
		public unsafe global::AE.Selvelia.News.DB.Recommended.Recommended Copy (long id, string userId, global::AE.Selvelia.News.DB.Channel.ChannelType channelType, string channelId)
		{
			// Signature: long, String, ChannelType, String in, a Recommended out; the arguments
			// are marshalled exactly as in the constructor.
			const string __id = "copy.(JLjava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;)Lae/selvelia/news/db/recommended/Recommended;";
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (id);
				__args [1] = new JniArgumentValue (native_userId);
				__args [2] = new JniArgumentValue (channelType == null ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				__args [3] = new JniArgumentValue (native_channelId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The Java object returned by copy is wrapped as a managed Recommended, using the
				// wrapping constructor where a new peer is needed.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Recommended.Recommended> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The temporary Java strings are deleted and channelType is kept alive even if
				// copy throws.
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_channelId);
				GC.KeepAlive (channelType);
			}
		}

	}
}
