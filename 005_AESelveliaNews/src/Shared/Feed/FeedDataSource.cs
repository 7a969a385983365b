/*
 * Managed peer for a Java feed data source built from a feed repository, a filter id and a user
 * id. It either wraps an existing Java object or creates a new one over JNI through the shared
 * _members table. Both strings become JNI local references that exist only for the length of the
 * constructor call.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.Shared.Feed
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='FeedDataSource']"
	[global::Android.Runtime.Register ("ae/selvelia/news/shared/feed/FeedDataSource", DoNotGenerateAcw=true)]
	public sealed class FeedDataSource : global::AE.Selvelia.News.Shared.Feed.BaseFeedDataSource {
		/// <summary>
		/// Wraps a Java object that already exists, with ownership of javaReference set by
		/// transfer; no Java constructor runs.
		/// </summary>
		internal FeedDataSource (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds this peer to its Java class by JNI name and managed type for every lookup below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/shared/feed/FeedDataSource", typeof (FeedDataSource));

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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.shared.feed']/class[@name='FeedDataSource']/constructor[@name='FeedDataSource' and count(parameter)=3 and parameter[1][@type='ae.selvelia.news.repo.FeedRepository'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/news/repo/FeedRepository;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe FeedDataSource (global::AE.Selvelia.News.Repo.FeedRepository? feedRepository, string filterId, string userId)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the peer is already bound, so no new Java instance is
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Both strings are converted before the try block; the finally block deletes each
			// local reference.
			global::System.IntPtr native_filterId = global::Android.Runtime.JNIEnv.NewString (filterId);
			global::System.IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((feedRepository == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) feedRepository).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_filterId);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_userId);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/repo/FeedRepository;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				// This peer takes over the new local reference before FinishCreateInstance runs
				// the Java constructor with the three arguments.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/repo/FeedRepository;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_filterId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				// Keeps the repository wrapper reachable so its handle in __args stays valid for
				// the whole call.
				global::System.GC.KeepAlive (feedRepository);
			}
		}

	}
}
