/*
 * Exposes a Java channel record to .NET code as a managed peer over JNI. Every member forwards to
 * a Java method on ae/selvelia/news/db/channel/Channel and converts the result back. The static
 * _members table is shared by all instances and finds each Java method from a "name.signature"
 * key. The constructor and Copy both turn ten managed arguments into JNI argument slots in
 * signature order, call Java, and then free the temporary string references they made. The managed
 * side holds no field values of its own, so every property or componentN read is a fresh call to
 * the Java object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel {
	/// <summary>
	/// The registered JNI name ties this type to the Java class. DoNotGenerateAcw=true means no
	/// Java callable wrapper is produced for it, so a Java class of this name must already exist on
	/// the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/channel/Channel", DoNotGenerateAcw=true)]
	public sealed class Channel : global::Java.Lang.Object {

		/// <summary>
		/// Per-type cache of the Java class reference and JNI method IDs, shared by every instance.
		/// Each call below looks up its target here by a "name.signature" string. A key that does
		/// not match the Java method's exact name and descriptor fails when the call runs, not when
		/// the code is built.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/channel/Channel", typeof (Channel));

		/// <summary>
		/// Raw JNI handle of the Java class itself, not of an instance, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		/// <summary>
		/// Java.Lang.Object reaches the method cache through this property. Returning the shared
		/// static table keeps a single cache for the whole type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType below, this tells Java.Lang.Object which Java class and
		/// managed type this peer is bound to. Both point at Channel itself, matching the values
		/// given to _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java Channel reference instead of creating a new object. The transfer
		/// value decides whether this peer takes over the given reference (TransferLocalRef, as the
		/// getters use for their results) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		internal Channel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/constructor[@name='Channel' and count(parameter)=10 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='ae.selvelia.news.db.channel.ChannelType'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='int'] and parameter[9][@type='java.util.Date'] and parameter[10][@type='java.util.Date']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;)V", "")]
		public unsafe Channel (string id, string apiId, global::AE.Selvelia.News.DB.Channel.ChannelType type, string title, string url, string image, string description, int subscriberCount, global::Java.Util.Date lastUpdated, global::Java.Util.Date created) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base was given IntPtr.Zero, so a non-zero Handle here means a Java object is
			// already attached to this peer. Creating another would leave two Java objects behind
			// one managed peer, so the method returns early.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a new JNI local reference owned by this method. The finally
			// block deletes all six, because local references stay in the thread's local reference
			// table until they are freed.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_apiId = JNIEnv.NewString (apiId);
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_url = JNIEnv.NewString (url);
			IntPtr native_image = JNIEnv.NewString (image);
			IntPtr native_description = JNIEnv.NewString (description);
			// JNI descriptor of the ten-parameter Java constructor: String, String, ChannelType,
			// four Strings, int, Date, Date. The __args slots below must follow this order
			// exactly, because JNI reads arguments by position, not by name.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;)V";
			try {
				// Ten stack slots, one for each descriptor parameter. The stack memory lasts until
				// the method returns, which is after the Java call has finished with it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_apiId);
				// Reference-typed arguments go in as the handle of their existing managed peer,
				// and a null argument becomes a null Java reference. The Java constructor decides
				// whether it accepts null.
				__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [3] = new JniArgumentValue (native_title);
				__args [4] = new JniArgumentValue (native_url);
				__args [5] = new JniArgumentValue (native_image);
				__args [6] = new JniArgumentValue (native_description);
				// The int is passed by value, so no reference has to be freed for it.
				__args [7] = new JniArgumentValue (subscriberCount);
				__args [8] = new JniArgumentValue ((lastUpdated == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lastUpdated).Handle);
				__args [9] = new JniArgumentValue ((created == null) ? IntPtr.Zero : ((global::Java.Lang.Object) created).Handle);
				// Creates the Java object. The runtime type of this peer is passed so the new Java
				// instance can be linked to this managed object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Adopts the new local reference as this peer's handle. This must happen before
				// FinishCreateInstance, which is given this peer and relies on its handle already
				// being set.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs even if the Java call throws, so the six string references are freed on
				// every path. The handle adopted above is not affected, because the strings were
				// only arguments.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_apiId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_image);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
				// Keeps the three managed argument wrappers reachable until this point. Without
				// it, the garbage collector could finalize them and release their Java references
				// while the raw handles in __args are still in use.
				global::System.GC.KeepAlive (type);
				global::System.GC.KeepAlive (lastUpdated);
				global::System.GC.KeepAlive (created);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getApiId' and count(parameter)=0]"
		public unsafe string ApiId {
			[Register ("getApiId", "()Ljava/lang/String;", "")]
			get {
				// Calls getApiId on this exact class without virtual dispatch, then converts the
				// returned java.lang.String into a .NET string. TransferLocalRef lets the
				// conversion free the local reference afterwards.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getApiId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getCreated' and count(parameter)=0]"
		public unsafe global::Java.Util.Date Created {
			[Register ("getCreated", "()Ljava/util/Date;", "")]
			get {
				// Date results are wrapped as a Java.Util.Date peer rather than turned into a .NET
				// DateTime, so callers get the Java object and its methods.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCreated.()Ljava/util/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getDescription' and count(parameter)=0]"
		public unsafe string Description {
			[Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				// Works like ApiId. Nothing is cached on the managed side, so each read crosses
				// JNI again.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDescription.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getId' and count(parameter)=0]"
		public unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getImage' and count(parameter)=0]"
		public unsafe string Image {
			[Register ("getImage", "()Ljava/lang/String;", "")]
			get {
				// Image is read the same way, one nonvirtual Java call and a string conversion per
				// access.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getImage.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getLastUpdated' and count(parameter)=0]"
		public unsafe global::Java.Util.Date LastUpdated {
			[Register ("getLastUpdated", "()Ljava/util/Date;", "")]
			get {
				// LastUpdated is wrapped as a Java.Util.Date peer, just as Created is.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getLastUpdated.()Ljava/util/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getSubscriberCount' and count(parameter)=0]"
		public unsafe int SubscriberCount {
			[Register ("getSubscriberCount", "()I", "")]
			get {
				// An int comes back as a JNI primitive, so there is no reference to wrap or
				// release, unlike the object getters.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getSubscriberCount.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getTitle' and count(parameter)=0]"
		public unsafe string Title {
			[Register ("getTitle", "()Ljava/lang/String;", "")]
			get {
				// Title uses the same nonvirtual string path as the other string getters.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTitle.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getType' and count(parameter)=0]"
		public unsafe global::AE.Selvelia.News.DB.Channel.ChannelType Type {
			[Register ("getType", "()Lae/selvelia/news/db/channel/ChannelType;", "")]
			get {
				// ChannelType is itself a Java object, so GetObject wraps the result as a
				// ChannelType peer.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.ChannelType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getType.()Lae/selvelia/news/db/channel/ChannelType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='getUrl' and count(parameter)=0]"
		public unsafe string Url {
			[Register ("getUrl", "()Ljava/lang/String;", "")]
			get {
				// Url is converted from java.lang.String and its local reference is freed by the
				// conversion.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			// component1 to component10 take no parameters. Their return types line up in order
			// with the ten constructor parameters (String, String, ChannelType, four Strings, int,
			// Date, Date). Which value each one returns is decided by the Java class.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component10' and count(parameter)=0]"
		[Register ("component10", "()Ljava/util/Date;", "")]
		public unsafe global::Java.Util.Date Component10 ()
		{
			// component10 returns a Date, as component9 does, and both are wrapped as
			// Java.Util.Date peers.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component10.()Ljava/util/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string Component2 ()
		{
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lae/selvelia/news/db/channel/ChannelType;", "")]
		public unsafe global::AE.Selvelia.News.DB.Channel.ChannelType Component3 ()
		{
			// component3 is the only component that returns a ChannelType, wrapped as a peer.
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.ChannelType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component3.()Lae/selvelia/news/db/channel/ChannelType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Ljava/lang/String;", "")]
		public unsafe string Component4 ()
		{
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component4.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()Ljava/lang/String;", "")]
		public unsafe string Component5 ()
		{
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component5.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component6' and count(parameter)=0]"
		[Register ("component6", "()Ljava/lang/String;", "")]
		public unsafe string Component6 ()
		{
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component6.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component7' and count(parameter)=0]"
		[Register ("component7", "()Ljava/lang/String;", "")]
		public unsafe string Component7 ()
		{
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component7.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component8' and count(parameter)=0]"
		[Register ("component8", "()I", "")]
		public unsafe int Component8 ()
		{
			// component8 is the only int component and is read without any reference handling.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("component8.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='component9' and count(parameter)=0]"
		[Register ("component9", "()Ljava/util/Date;", "")]
		public unsafe global::Java.Util.Date Component9 ()
		{
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component9.()Ljava/util/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='Channel']/method[@name='copy' and count(parameter)=10 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='ae.selvelia.news.db.channel.ChannelType'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='int'] and parameter[9][@type='java.util.Date'] and parameter[10][@type='java.util.Date']]"
		[Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;)Lae/selvelia/news/db/channel/Channel;", "")]
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel Copy (string id, string apiId, global::AE.Selvelia.News.DB.Channel.ChannelType type, string title, string url, string image, string description, int subscriberCount, global::Java.Util.Date lastUpdated, global::Java.Util.Date created)
		{
			// Copy prepares its arguments exactly as the constructor does, in the same
			// ten-parameter order. Instead of creating a peer for this object, it calls the Java
			// method copy on this instance.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_apiId = JNIEnv.NewString (apiId);
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_url = JNIEnv.NewString (url);
			IntPtr native_image = JNIEnv.NewString (image);
			IntPtr native_description = JNIEnv.NewString (description);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_apiId);
				__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [3] = new JniArgumentValue (native_title);
				__args [4] = new JniArgumentValue (native_url);
				__args [5] = new JniArgumentValue (native_image);
				__args [6] = new JniArgumentValue (native_description);
				__args [7] = new JniArgumentValue (subscriberCount);
				__args [8] = new JniArgumentValue ((lastUpdated == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lastUpdated).Handle);
				__args [9] = new JniArgumentValue ((created == null) ? IntPtr.Zero : ((global::Java.Lang.Object) created).Handle);
				// Nonvirtual call to copy with the full argument list. Passing null for a
				// reference argument sends a null Java reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/util/Date;Ljava/util/Date;)Lae/selvelia/news/db/channel/Channel;", this, __args);
				// GetObject wraps the returned reference in a Channel peer, and TransferLocalRef
				// gives that peer ownership of the reference.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Same cleanup as in the constructor. The returned peer already owns its
				// reference, so deleting these argument strings does not affect it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_apiId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_image);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
				global::System.GC.KeepAlive (type);
				global::System.GC.KeepAlive (lastUpdated);
				global::System.GC.KeepAlive (created);
			}
		}

	}
}
