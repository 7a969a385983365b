/*
 * Wraps a Java object that holds one News item together with one Channel, and satisfies
 * INewsWithChannel for .NET callers. The public constructor builds the Java pair from the two
 * parts, and the internal one wraps a pair that already exists in Java. Property getters use
 * virtual dispatch, while component1, component2 and Copy call this class's Java methods directly.
 * Every returned reference is wrapped in its .NET peer, which owns the local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.News {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']"
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsWithTopicChannel", DoNotGenerateAcw=true)]
	public sealed class NewsWithTopicChannel : global::Java.Lang.Object, global::AE.Selvelia.News.DB.News.INewsWithChannel {
		/// <summary>
		/// Caches the Java class ae/selvelia/news/db/news/NewsWithTopicChannel and resolves each
		/// method key below against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/NewsWithTopicChannel", typeof (NewsWithTopicChannel));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and managed type this peer represents.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java pair. The transfer value says who owns the given reference.
		/// </summary>
		internal NewsWithTopicChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']/constructor[@name='NewsWithTopicChannel' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.db.news.News'] and parameter[2][@type='ae.selvelia.news.db.channel.Channel']]"
		[Register (".ctor", "(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)V", "")]
		public unsafe NewsWithTopicChannel (global::AE.Selvelia.News.DB.News.News news, global::AE.Selvelia.News.DB.Channel.Channel channel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer whose handle is already set skips creating another Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The argument order must match the signature, News before Channel. Nulls are sent
				// as null Java references.
				__args [0] = new JniArgumentValue ((news == null) ? IntPtr.Zero : ((global::Java.Lang.Object) news).Handle);
				__args [1] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				// The Java instance is created, the local reference is handed to this peer, and
				// only then does the Java constructor finish.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)V", this, __args);
			} finally {
				// The News and Channel wrappers stay reachable until construction returns, since
				// only their handles crossed JNI.
				global::System.GC.KeepAlive (news);
				global::System.GC.KeepAlive (channel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']/method[@name='getChannel' and count(parameter)=0]"
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel Channel {
			[Register ("getChannel", "()Lae/selvelia/news/db/channel/Channel;", "")]
			get {
				const string __id = "getChannel.()Lae/selvelia/news/db/channel/Channel;";
				// Uses virtual dispatch, so the Java object's own getChannel runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']/method[@name='getNews' and count(parameter)=0]"
		public unsafe global::AE.Selvelia.News.DB.News.News News {
			[Register ("getNews", "()Lae/selvelia/news/db/news/News;", "")]
			get {
				const string __id = "getNews.()Lae/selvelia/news/db/news/News;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned News reference is wrapped and its local reference taken over.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.News> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Lae/selvelia/news/db/news/News;", "")]
		public unsafe global::AE.Selvelia.News.DB.News.News Component1 ()
		{
			// Positional accessor for the News part; component2 returns the Channel part. Both
			// call this class's method without virtual dispatch.
			const string __id = "component1.()Lae/selvelia/news/db/news/News;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.News> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Lae/selvelia/news/db/channel/Channel;", "")]
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel Component2 ()
		{
			const string __id = "component2.()Lae/selvelia/news/db/channel/Channel;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithTopicChannel']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.db.news.News'] and parameter[2][@type='ae.selvelia.news.db.channel.Channel']]"
		[Register ("copy", "(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)Lae/selvelia/news/db/news/NewsWithTopicChannel;", "")]
		public unsafe global::AE.Selvelia.News.DB.News.NewsWithTopicChannel Copy (global::AE.Selvelia.News.DB.News.News news, global::AE.Selvelia.News.DB.Channel.Channel channel)
		{
			try {
				const string __id = "copy.(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)Lae/selvelia/news/db/news/NewsWithTopicChannel;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((news == null) ? IntPtr.Zero : ((global::Java.Lang.Object) news).Handle);
				// Arguments are marshalled as in the constructor, Channel in the second slot.
				__args [1] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The Java copy method produces the returned pair, and GetObject wraps it as a
				// NewsWithTopicChannel.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.NewsWithTopicChannel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the arguments alive until the copy call has returned.
				global::System.GC.KeepAlive (news);
				global::System.GC.KeepAlive (channel);
			}
		}
	}
}
