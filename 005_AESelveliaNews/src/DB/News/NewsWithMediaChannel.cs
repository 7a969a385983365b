/*
 * Wraps a Java object that pairs one News item with one Channel, and implements INewsWithChannel
 * on the .NET side. A new pair is built in Java from both parts, and existing Java pairs are
 * wrapped through the internal constructor. Every getter calls across JNI and wraps the returned
 * reference in the matching .NET peer. The News and Channel properties use virtual dispatch, while
 * the positional component accessors and Copy call this class's own Java methods directly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.News {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']"
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsWithMediaChannel", DoNotGenerateAcw=true)]
	public sealed class NewsWithMediaChannel : global::Java.Lang.Object, global::AE.Selvelia.News.DB.News.INewsWithChannel {
		/// <summary>
		/// Caches the Java class ae/selvelia/news/db/news/NewsWithMediaChannel and the method IDs
		/// looked up by the keys below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/NewsWithMediaChannel", typeof (NewsWithMediaChannel));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class and managed type of this peer to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java pair that already exists. The transfer value decides who owns the
		/// reference.
		/// </summary>
		internal NewsWithMediaChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']/constructor[@name='NewsWithMediaChannel' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.db.news.News'] and parameter[2][@type='ae.selvelia.news.db.channel.Channel']]"
		[Register (".ctor", "(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)V", "")]
		public unsafe NewsWithMediaChannel (global::AE.Selvelia.News.DB.News.News news, global::AE.Selvelia.News.DB.Channel.Channel channel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the base has already bound a Java object, so no second Java
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order follows the signature: News first, then Channel. A null argument
				// becomes a null Java reference.
				__args [0] = new JniArgumentValue ((news == null) ? IntPtr.Zero : ((global::Java.Lang.Object) news).Handle);
				__args [1] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				// The Java object is started, this peer takes over its local reference, and then
				// the Java constructor completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)V", this, __args);
			} finally {
				// Keeps both wrappers alive until the Java constructor has returned, because only
				// their raw handles were passed.
				global::System.GC.KeepAlive (news);
				global::System.GC.KeepAlive (channel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']/method[@name='getChannel' and count(parameter)=0]"
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel Channel {
			[Register ("getChannel", "()Lae/selvelia/news/db/channel/Channel;", "")]
			get {
				const string __id = "getChannel.()Lae/selvelia/news/db/channel/Channel;";
				// Called with virtual dispatch, so an override on the Java side is the one that
				// runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']/method[@name='getNews' and count(parameter)=0]"
		public unsafe global::AE.Selvelia.News.DB.News.News News {
			[Register ("getNews", "()Lae/selvelia/news/db/news/News;", "")]
			get {
				const string __id = "getNews.()Lae/selvelia/news/db/news/News;";
				// Wraps the returned News reference and takes ownership of the local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.News> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Lae/selvelia/news/db/news/News;", "")]
		public unsafe global::AE.Selvelia.News.DB.News.News Component1 ()
		{
			// component1 returns the News part and component2 the Channel part, matching the
			// constructor's parameter order. Both bypass virtual dispatch.
			const string __id = "component1.()Lae/selvelia/news/db/news/News;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.News> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Lae/selvelia/news/db/channel/Channel;", "")]
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel Component2 ()
		{
			const string __id = "component2.()Lae/selvelia/news/db/channel/Channel;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsWithMediaChannel']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.db.news.News'] and parameter[2][@type='ae.selvelia.news.db.channel.Channel']]"
		[Register ("copy", "(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)Lae/selvelia/news/db/news/NewsWithMediaChannel;", "")]
		public unsafe global::AE.Selvelia.News.DB.News.NewsWithMediaChannel Copy (global::AE.Selvelia.News.DB.News.News news, global::AE.Selvelia.News.DB.Channel.Channel channel)
		{
			try {
				const string __id = "copy.(Lae/selvelia/news/db/news/News;Lae/selvelia/news/db/channel/Channel;)Lae/selvelia/news/db/news/NewsWithMediaChannel;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Copy marshals its arguments exactly like the constructor, News first and then
				// Channel.
				__args [0] = new JniArgumentValue ((news == null) ? IntPtr.Zero : ((global::Java.Lang.Object) news).Handle);
				__args [1] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				// The Java copy method produces the returned pair, and GetObject wraps it as a
				// NewsWithMediaChannel.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.NewsWithMediaChannel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument wrappers reachable until the Java call is done with their
				// handles.
				global::System.GC.KeepAlive (news);
				global::System.GC.KeepAlive (channel);
			}
		}
	}
}
