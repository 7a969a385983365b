/*
 * Managed peer for a Java remote mediator that loads one channel's news. It is built over JNI from
 * a news repository, a channel id and a page size, and Load forwards to the Java load method. Load
 * follows Kotlin's suspend-function convention: the caller passes a continuation, and the returned
 * object is either the result or a suspension marker, in which case the result arrives later
 * through that continuation. Wrapping, creation and calls all resolve through the shared _members
 * table.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.Shared.Feed
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='ChannelNewsRemoteMediator']"
	[global::Android.Runtime.Register ("ae/selvelia/news/shared/feed/ChannelNewsRemoteMediator", DoNotGenerateAcw=true)]
	public sealed class ChannelNewsRemoteMediator : global::Java.Lang.Object, global::AE.Selvelia.Shared.Utils.Paging.IRemoteMediator {
		/// <summary>
		/// Wraps an existing Java object, with ownership of javaReference set by transfer; no Java
		/// constructor runs.
		/// </summary>
		internal ChannelNewsRemoteMediator (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/shared/feed/ChannelNewsRemoteMediator", typeof (ChannelNewsRemoteMediator));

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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='ChannelNewsRemoteMediator']/constructor[@name='ChannelNewsRemoteMediator' and count(parameter)=3 and parameter[1][@type='ae.selvelia.news.repo.NewsRepository'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/news/repo/NewsRepository;Ljava/lang/String;I)V", "")]
		public unsafe ChannelNewsRemoteMediator (global::AE.Selvelia.News.Repo.NewsRepository? newsRepository, string channelId, int pageSize)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Already bound to a Java object, so no second Java instance is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::System.IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((newsRepository == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) newsRepository).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_channelId);
				// pageSize is not checked here: zero or a negative value reaches the Java
				// constructor unchanged.
				__args [2] = new global::Java.Interop.JniArgumentValue (pageSize);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/repo/NewsRepository;Ljava/lang/String;I)V", ((object) this).GetType (), __args);
				// Ownership of the new local reference moves to this peer before
				// FinishCreateInstance runs the Java constructor with all three arguments.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/repo/NewsRepository;Ljava/lang/String;I)V", this, __args);
			} finally {
				// Frees the string reference whether or not construction throws. The repository
				// handle is not deleted, because the repository wrapper still owns it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				global::System.GC.KeepAlive (newsRepository);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='ChannelNewsRemoteMediator']/method[@name='load' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.shared.feed.FeedPage'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("load", "(Lae/selvelia/news/shared/feed/FeedPage;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? Load (global::AE.Selvelia.News.Shared.Feed.FeedPage? previousPage, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null previousPage or _completion goes to Java as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((previousPage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) previousPage).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Dispatches virtually on the Java object, so whichever Java implementation of
				// load the object has is the one that runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("load.(Lae/selvelia/news/shared/feed/FeedPage;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				// Wraps the returned local reference, and the wrapper takes ownership of it; a
				// null handle, such as a null result, yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both wrappers stay reachable until Java returns, so their handles in __args are
				// not released mid-call.
				global::System.GC.KeepAlive (previousPage);
				global::System.GC.KeepAlive (_completion);
			}
		}

	}
}
