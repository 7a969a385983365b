/*
 * Managed peer for a Java feed data source tied to one channel. It either wraps a Java object that
 * already exists through the handle constructor, or creates a new Java instance over JNI from a
 * news repository and a channel id. Every JNI lookup goes through the shared _members table.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.Shared.Feed
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='ChannelNewsDataSource']"
	[global::Android.Runtime.Register ("ae/selvelia/news/shared/feed/ChannelNewsDataSource", DoNotGenerateAcw=true)]
	public sealed class ChannelNewsDataSource : global::AE.Selvelia.News.Shared.Feed.BaseFeedDataSource {
		/// <summary>
		/// Wraps a Java object that already exists, with ownership of javaReference set by
		/// transfer; no Java constructor runs.
		/// </summary>
		internal ChannelNewsDataSource (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Ties this peer to its Java class by JNI name and managed type; class_ref, the threshold
		/// members and the constructor all resolve through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/shared/feed/ChannelNewsDataSource", typeof (ChannelNewsDataSource));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='ChannelNewsDataSource']/constructor[@name='ChannelNewsDataSource' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.repo.NewsRepository'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/news/repo/NewsRepository;Ljava/lang/String;)V", "")]
		public unsafe ChannelNewsDataSource (global::AE.Selvelia.News.Repo.NewsRepository? newsRepository, string channelId)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means this peer is already bound to a Java object, so no new
			// Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// JNI local reference to a Java copy of channelId; the finally block frees it.
			global::System.IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((newsRepository == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) newsRepository).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_channelId);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/repo/NewsRepository;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				// This peer takes over the new local reference before FinishCreateInstance runs
				// the Java constructor with both arguments.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/repo/NewsRepository;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				// Keeps the repository wrapper reachable until the call ends, so the raw handle
				// copied into __args stays valid.
				global::System.GC.KeepAlive (newsRepository);
			}
		}

	}
}
