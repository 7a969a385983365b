/*
 * Lets .NET code call a Java data-access object for channels over JNI. A ChannelDao_Impl peer is
 * built from an androidx.room RoomDatabase, and each member passes its arguments to the Java
 * method of the same name and converts the result back. Arguments follow one path: strings and
 * managed lists become temporary JNI local references, while peers pass their existing handles.
 * Finally blocks then free the temporaries and keep managed arguments alive until the Java call
 * returns. Results come back as untyped LiveData, lists, a Channel or an int, and the void methods
 * return nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel {
	/// <summary>
	/// Bound to the Java class ChannelDao_Impl. With DoNotGenerateAcw=true no Java wrapper is
	/// produced, so that class must be present on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/channel/ChannelDao_Impl", DoNotGenerateAcw=true)]
	public sealed class ChannelDao_Impl : global::Java.Lang.Object, global::AE.Selvelia.News.DB.Channel.IChannelDao {

		/// <summary>
		/// Per-type cache of class and method IDs. Unlike Channel, the calls here use the Abstract
		/// invokers, which dispatch virtually, so the method that runs is the one the Java object's
		/// class provides.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/channel/ChannelDao_Impl", typeof (ChannelDao_Impl));

		/// <summary>
		/// Raw JNI handle of the Java class, not of an instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this reports the Java class and managed type this peer is
		/// bound to. Both name ChannelDao_Impl, matching _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java ChannelDao_Impl reference already exists. No new Java object is
		/// created, and transfer decides whether the peer takes over the reference.
		/// </summary>
		internal ChannelDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/constructor[@name='ChannelDao_Impl' and count(parameter)=1 and parameter[1][@type='androidx.room.RoomDatabase']]"
		[Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe ChannelDao_Impl (global::AndroidX.Room.RoomDatabase __db) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object is attached to this peer, so a
			// second one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroidx/room/RoomDatabase;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The database is passed as its peer's handle, or as a null Java reference when
				// __db is null. Whether that is accepted is up to the Java constructor.
				__args [0] = new JniArgumentValue ((__db == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __db).Handle);
				// StartCreateInstance creates the Java object, SetHandle adopts the new local
				// reference as this peer's handle, and FinishCreateInstance completes
				// construction. The handle must be set before that last step.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps __db reachable until the call is done, so its Java reference cannot be
				// released while the raw handle is in use.
				global::System.GC.KeepAlive (__db);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getAllSorted' and count(parameter)=0]"
		public unsafe global::AndroidX.Lifecycle.LiveData AllSorted {
			[Register ("getAllSorted", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				// Returns the Java LiveData as an untyped AndroidX LiveData peer. The element type
				// is not visible here, so observers must cast the values they receive.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getAllSorted.()Landroidx/lifecycle/LiveData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getChannelByCategory' and count(parameter)=0]"
		public unsafe global::AndroidX.Lifecycle.LiveData ChannelByCategory {
			[Register ("getChannelByCategory", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				// Uses the same untyped LiveData wrapping as AllSorted. Each read makes a new Java
				// call and wraps whatever that call returns.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getChannelByCategory.()Landroidx/lifecycle/LiveData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("contains", "(Ljava/util/List;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<string> Contains (global::System.Collections.Generic.IList<string> ids)
		{
			// Turns the managed list of ids into a Java list local reference. This method owns
			// that reference and deletes it in finally.
			IntPtr native_ids = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (ids);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ids);
				// The Java method takes the list and returns another java.util.List, which the
				// descriptor declares as a plain List.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("contains.(Ljava/util/List;)Ljava/util/List;", this, __args);
				// Wraps the returned Java list as IList<string>, and TransferLocalRef hands the
				// local reference to that wrapper.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_ids);
				// Keeps the managed list reachable until the Java call has finished with the
				// handle made from it.
				global::System.GC.KeepAlive (ids);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='delete' and count(parameter)=1 and parameter[1][@type='ae.selvelia.news.db.channel.Channel']]"
		[Register ("delete", "(Lae/selvelia/news/db/channel/Channel;)V", "")]
		public unsafe void Delete (global::AE.Selvelia.News.DB.Channel.Channel channel)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the channel peer's handle, or a null Java reference when channel is null.
				// Nothing is converted back because the method is void.
				__args [0] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("delete.(Lae/selvelia/news/db/channel/Channel;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (channel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='deleteOther' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("deleteOther", "(Ljava/util/List;)V", "")]
		public unsafe void DeleteOther (global::System.Collections.Generic.IList<string> channelIds)
		{
			// The converted list of channel ids is freed in finally after the void call. There is
			// no return value to convert.
			IntPtr native_channelIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (channelIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channelIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("deleteOther.(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelIds);
				global::System.GC.KeepAlive (channelIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getAllById' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("getAllById", "(Ljava/util/List;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> GetAllById (global::System.Collections.Generic.IList<string> ids)
		{
			// The ids are converted the same way as in Contains, and the reference is freed once
			// the call returns.
			IntPtr native_ids = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (ids);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ids);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAllById.(Ljava/util/List;)Ljava/util/List;", this, __args);
				// The result is a Java list of Channel objects, exposed to callers as
				// IList<Channel> over that list.
				return global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_ids);
				global::System.GC.KeepAlive (ids);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getChannelInFavorite' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getChannelInFavorite", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetChannelInFavorite (string userId)
		{
			// The string is created here as a local reference and deleted in finally. There is no
			// KeepAlive because no managed peer is passed.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getChannelInFavorite.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", this, __args);
				// Wraps the returned LiveData untyped, like the property getters above.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getChannelWithFavStatus' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getChannelWithFavStatus", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetChannelWithFavStatus (string channelId)
		{
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channelId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getChannelWithFavStatus.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", this, __args);
				// Returns LiveData for the given channel id, wrapped untyped, while the id's local
				// reference is freed in finally.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getInfo", "(Ljava/lang/String;)Lae/selvelia/news/db/channel/Channel;", "")]
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel GetInfo (string channelId)
		{
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channelId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getInfo.(Ljava/lang/String;)Lae/selvelia/news/db/channel/Channel;", this, __args);
				// Wraps one Channel peer from the Java result, and the peer takes ownership of the
				// returned reference.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getMediaCount' and count(parameter)=1 and parameter[1][@type='ae.selvelia.news.db.channel.ChannelType']]"
		[Register ("getMediaCount", "(Lae/selvelia/news/db/channel/ChannelType;)I", "")]
		public unsafe int GetMediaCount (global::AE.Selvelia.News.DB.Channel.ChannelType type)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// ChannelType is passed as a borrowed peer handle. The int result needs no
				// conversion or cleanup.
				__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getMediaCount.(Lae/selvelia/news/db/channel/ChannelType;)I", this, __args);
			} finally {
				global::System.GC.KeepAlive (type);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getRecommendedChannels' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getRecommendedChannels", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetRecommendedChannels (string userId)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getRecommendedChannels.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", this, __args);
				// Same string-in, LiveData-out pattern as GetChannelInFavorite.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='getRecommendedTypedChannels' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='ae.selvelia.news.db.channel.ChannelType']]"
		[Register ("getRecommendedTypedChannels", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetRecommendedTypedChannels (string userId, global::AE.Selvelia.News.DB.Channel.ChannelType channelType)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				// Two slots in descriptor order: the userId string first, then the ChannelType
				// handle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue ((channelType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getRecommendedTypedChannels.(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)Landroidx/lifecycle/LiveData;", this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the string is a local reference made here, so only it is deleted.
				// channelType is kept alive instead, because its handle was only borrowed.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (channelType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='insertIgnore' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("insertIgnore", "(Ljava/util/List;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> InsertIgnore (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channel)
		{
			// Converts the managed Channel list into a Java list whose elements are the peers'
			// Java objects.
			IntPtr native_channel = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (channel);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channel);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("insertIgnore.(Ljava/util/List;)Ljava/util/List;", this, __args);
				// The Java result is a list of java.lang.Long objects, so its elements stay boxed
				// Java values. Read them with LongValue rather than a .NET numeric cast.
				return global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channel);
				global::System.GC.KeepAlive (channel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='insertReplace' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("insertReplace", "(Ljava/util/List;)V", "")]
		public unsafe void InsertReplace (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channels)
		{
			// The list of channels is converted into a Java list and passed to insertReplace,
			// which returns nothing.
			IntPtr native_channels = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (channels);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channels);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("insertReplace.(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channels);
				global::System.GC.KeepAlive (channels);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='replaceAll' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("replaceAll", "(Ljava/util/List;)V", "")]
		public unsafe void ReplaceAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channels)
		{
			// Same list conversion and cleanup as InsertReplace, but the call goes to the Java
			// method replaceAll.
			IntPtr native_channels = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (channels);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channels);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("replaceAll.(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channels);
				global::System.GC.KeepAlive (channels);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.channel']/class[@name='ChannelDao_Impl']/method[@name='update' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("update", "(Ljava/util/List;)V", "")]
		public unsafe void Update (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> news)
		{
			// The parameter named news still holds Channel objects, as both its managed type and
			// the descriptor's List parameter show. It is converted like the other lists.
			IntPtr native_news = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (news);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_news);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("update.(Ljava/util/List;)V", this, __args);
			} finally {
				// Frees the converted list and keeps the managed one alive, the same cleanup that
				// every list method in this class uses.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_news);
				global::System.GC.KeepAlive (news);
			}
		}

	}
}
