/*
 * Wraps a Java object implementing NewsWithChannel so managed code can read its Channel and News
 * through INewsWithChannel, and provides the native callbacks for managed implementations. The
 * constructor validates the handle and keeps a global reference to the object's runtime class.
 * Each getter lazily caches its JNI method ID and wraps the returned local reference. Each static
 * handler builds one delegate over an n_ method that forwards Java's call to the managed peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AE.Selvelia.News.DB.News {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.news.db.news']/interface[@name='NewsWithChannel']"
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsWithChannel", DoNotGenerateAcw=true)]
	internal class INewsWithChannelInvoker : global::Java.Lang.Object, global::AE.Selvelia.News.DB.News.INewsWithChannel {
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new AE.Selvelia.News.DB.News.INewsWithChannel? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsWithChannel> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles whose object does not implement NewsWithChannel before the base
			// constructor takes ownership of them.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.news.NewsWithChannel"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a repeated Dispose skip the class reference.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	public INewsWithChannelInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The local class reference is promoted to a global one so method lookups stay valid after
		// this constructor returns.
		IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
		class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
		global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
	}
		static Delegate? cb_getChannel;
#pragma warning disable 0169
		static Delegate GetGetChannelHandler ()
		{
			if (cb_getChannel == null)
				cb_getChannel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetChannel);
			return cb_getChannel;
		}

		static IntPtr n_GetChannel (IntPtr jnienv, IntPtr native__this)
		{
			// The receiver reference stays with Java (DoNotTransfer), and the Channel is returned
			// as a new local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsWithChannel> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.Channel);
		}
#pragma warning restore 0169

		IntPtr id_getChannel;
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel Channel {
			get {
				if (id_getChannel == IntPtr.Zero)
					id_getChannel = JNIEnv.GetMethodID (class_ref, "getChannel", "()Lae/selvelia/news/db/channel/Channel;");
				// TransferLocalRef lets the Channel wrapper own the reference returned by
				// CallObjectMethod.
				return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Channel.Channel> (JNIEnv.CallObjectMethod (Handle, id_getChannel), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getNews;
#pragma warning disable 0169
		static Delegate GetGetNewsHandler ()
		{
			if (cb_getNews == null)
				cb_getNews = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNews);
			return cb_getNews;
		}

		static IntPtr n_GetNews (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsWithChannel> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.News);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getNews, looked up on class_ref on first access and reused afterward.
		/// </summary>
		IntPtr id_getNews;
		public unsafe global::AE.Selvelia.News.DB.News.News News {
			get {
				if (id_getNews == IntPtr.Zero)
					id_getNews = JNIEnv.GetMethodID (class_ref, "getNews", "()Lae/selvelia/news/db/news/News;");
				return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.News> (JNIEnv.CallObjectMethod (Handle, id_getNews), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Supplies java_class_ref, JniPeerMembers and ThresholdType for the NewsWithChannel class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/NewsWithChannel", typeof (INewsWithChannelInvoker));
	}
}
