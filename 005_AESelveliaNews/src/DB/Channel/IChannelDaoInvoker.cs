/*
 * Wraps a Java object that implements the ae/selvelia/news/db/channel/ChannelDao interface so that
 * managed code can call its channel query and write methods through JNI. Each outgoing member
 * follows the same path. It looks up a method ID on the object's concrete Java class and caches
 * it, converts the managed arguments into JNI references, invokes the Java method, wraps the
 * returned reference in a managed object, and then frees any temporary local references it
 * created. Next to each outgoing member is a static pair, a lazily built Delegate and an n_
 * method, that runs the other way: it resolves the Java receiver and arguments into managed
 * objects and calls the matching IChannelDao member. The constructor must complete before any
 * call, because it validates the handle and captures the class reference that every method-ID
 * lookup uses; Dispose releases that reference.
 */
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace AE.Selvelia.News.DB.Channel
{
    /// <summary>
    /// Maps this managed type to the Java type name. DoNotGenerateAcw=true means no Java callable
    /// wrapper class is produced for it, because it wraps instances of an existing Java type rather
    /// than defining a new one.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("ae/selvelia/news/db/channel/ChannelDao", DoNotGenerateAcw=true)]
	internal class IChannelDaoInvoker : Java.Lang.Object, IChannelDao, global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Per-type JNI metadata for the ChannelDao Java type, created once and shared by every
		/// invoker instance. Both java_class_ref and JniPeerMembers read from this one object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/channel/ChannelDao", typeof (IChannelDaoInvoker));

		/// <summary>
		/// Handle of the ChannelDao interface class itself. Only Validate uses it, for the
		/// instance-of check; method IDs are looked up on class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete runtime class of the wrapped object rather than the interface
		/// class, so base-class lookups resolve against the implementation's own methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed peer type recorded in _members, paired with ThresholdClass when the base
		/// class decides which type's members to use.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is set in the constructor and
		/// released in Dispose, and every GetMethodID call below passes it as the class to search.
		/// </summary>
		IntPtr class_ref;
		
		/// <summary>
		/// Hides Java.Lang.Object.GetObject so the handle comes back typed as IChannelDao; transfer
		/// tells the runtime who owns the incoming reference after the call.
		/// </summary>
		public static new IChannelDao GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IChannelDao> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument. A handle that is not a ChannelDao is
		/// therefore rejected before the base class takes it over and before class_ref is captured.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// On a failed check, the InvalidCastException message names the object's actual Java
			// class next to the ChannelDao Java name, which shows which wrong object reached this
			// wrapper.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.channel.ChannelDao"));
			// Returns the handle unchanged so it can be passed straight on to the base
			// constructor.
			return handle;
		}

		/// <summary>
		/// Releases this class's own global reference before the base class disposes of the object
		/// handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check makes a second Dispose skip the delete, so an already freed global
			// reference is never deleted twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Validate runs first through the base initializer. Only after it passes does the base
		/// object hold the handle according to transfer.
		/// </summary>
		public IChannelDaoInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only within the current JNI
			// frame.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoting it to a global reference lets class_ref outlive this constructor and serve
			// every later method lookup on this instance.
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			// Once the global copy exists the local reference is not needed, so it is freed rather
			// than left in the local reference table.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}
		
		/// <summary>
		/// Cached callback delegate for getAllSorted. It is static, so all instances share it, and
		/// it is created on first request.
		/// </summary>
		static Delegate cb_getAllSorted;
		/// <summary>
		/// Builds the delegate once through JNINativeWrapper.CreateDelegate around n_GetAllSorted;
		/// later calls return the cached instance.
		/// </summary>
		static Delegate GetGetAllSortedHandler ()
		{
			if (cb_getAllSorted == null)
				cb_getAllSorted = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAllSorted));
			return cb_getAllSorted;
		}

		/// <summary>
		/// Java-to-managed direction. It resolves the Java receiver to its managed IChannelDao with
		/// DoNotTransfer, because the reference belongs to the calling frame, reads AllSorted, and
		/// returns a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetAllSorted (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AllSorted);
		}

		/// <summary>
		/// Per-instance cache of the getAllSorted method ID; IntPtr.Zero means it has not been
		/// looked up yet.
		/// </summary>
		IntPtr id_getAllSorted;
		/// <summary>
		/// Calls getAllSorted() on the Java object and wraps the LiveData it returns.
		/// </summary>
		public global::AndroidX.Lifecycle.LiveData AllSorted {
			get {
				// The lookup uses class_ref, the concrete class captured in the constructor, and
				// the result is kept for every later read of this property.
				if (id_getAllSorted == IntPtr.Zero)
					id_getAllSorted = JNIEnv.GetMethodID (class_ref, "getAllSorted", "()Landroidx/lifecycle/LiveData;");
				// CallObjectMethod yields a local reference. TransferLocalRef hands that reference
				// to the new LiveData wrapper, so no explicit DeleteLocalRef follows.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAllSorted), JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Callback delegate for getChannelByCategory, built and cached in the same way as the
		/// AllSorted one.
		/// </summary>
		static Delegate cb_getChannelByCategory;
		static Delegate GetGetChannelByCategoryHandler ()
		{
			if (cb_getChannelByCategory == null)
				cb_getChannelByCategory = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetChannelByCategory));
			return cb_getChannelByCategory;
		}

		static IntPtr n_GetChannelByCategory (IntPtr jnienv, IntPtr native__this)
		{
			// Reads ChannelByCategory from the managed implementation and hands Java a new local
			// reference to the result.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ChannelByCategory);
		}

		IntPtr id_getChannelByCategory;
		/// <summary>
		/// Like AllSorted, this takes no argument: the descriptor is
		/// ()Landroidx/lifecycle/LiveData;, so no category value is passed to Java.
		/// </summary>
		public global::AndroidX.Lifecycle.LiveData ChannelByCategory {
			get {
				if (id_getChannelByCategory == IntPtr.Zero)
					id_getChannelByCategory = JNIEnv.GetMethodID (class_ref, "getChannelByCategory", "()Landroidx/lifecycle/LiveData;");
				// The returned local reference is owned by the LiveData wrapper through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getChannelByCategory), JniHandleOwnership.TransferLocalRef);
			}
		}
		
		static Delegate cb_contains_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetContains_Ljava_util_List_Handler ()
		{
			if (cb_contains_Ljava_util_List_ == null)
				cb_contains_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_Contains_Ljava_util_List_));
			return cb_contains_Ljava_util_List_;
		}

		/// <summary>
		/// Converts the incoming java.util.List into a managed IList&lt;string&gt; view without
		/// taking the caller's reference, calls Contains, and converts the managed result into a
		/// fresh Java list reference.
		/// </summary>
		static IntPtr n_Contains_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ids)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> ids = global::Android.Runtime.JavaList<string>.FromJniHandle (native_ids, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.Contains (ids));
		}
		#pragma warning restore 0169

		IntPtr id_contains_Ljava_util_List_;
		/// <summary>
		/// Sends a list of ID strings to Java's contains(List) and returns the list of strings that
		/// Java gives back.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<string> Contains (global::System.Collections.Generic.IList<string> ids)
		{
			if (id_contains_Ljava_util_List_ == IntPtr.Zero)
				id_contains_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "contains", "(Ljava/util/List;)Ljava/util/List;");
			// ToLocalJniHandle builds a Java list from the managed strings and returns a local
			// reference that this method owns and must free.
			IntPtr native_ids = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (ids);
			// A single JValue slot, matching the one List parameter in the descriptor; stackalloc
			// keeps the argument array on the stack for the duration of the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_ids);
			// The result is wrapped while native_ids is still alive, and TransferLocalRef makes
			// the returned managed list own the result reference.
			global::System.Collections.Generic.IList<string> __ret = global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_contains_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleted only after the call, because Java reads the argument during it; deleting it
			// earlier would pass a reference that is no longer valid.
			JNIEnv.DeleteLocalRef (native_ids);
			return __ret;
		}
		
		static Delegate cb_delete_Lae_selvelia_news_db_channel_Channel_;
		#pragma warning disable 0169
		static Delegate GetDelete_Lae_selvelia_news_db_channel_Channel_Handler ()
		{
			if (cb_delete_Lae_selvelia_news_db_channel_Channel_ == null)
				cb_delete_Lae_selvelia_news_db_channel_Channel_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Delete_Lae_selvelia_news_db_channel_Channel_));
			return cb_delete_Lae_selvelia_news_db_channel_Channel_;
		}

		static void n_Delete_Lae_selvelia_news_db_channel_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java Channel argument without taking ownership, then forwards it to the
			// managed Delete.
			global::AE.Selvelia.News.DB.Channel.Channel channel = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.Delete (channel);
		}
		#pragma warning restore 0169

		IntPtr id_delete_Lae_selvelia_news_db_channel_Channel_;
		/// <summary>
		/// Calls delete(Channel) on the Java object; there is no return value.
		/// </summary>
		public unsafe void Delete (global::AE.Selvelia.News.DB.Channel.Channel channel)
		{
			if (id_delete_Lae_selvelia_news_db_channel_Channel_ == IntPtr.Zero)
				id_delete_Lae_selvelia_news_db_channel_Channel_ = JNIEnv.GetMethodID (class_ref, "delete", "(Lae/selvelia/news/db/channel/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			// A null channel reaches Java as a null reference (IntPtr.Zero). Otherwise the
			// wrapper's existing handle is used directly, so no new reference is created and
			// nothing has to be deleted afterwards.
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			// The Java method returns void, so CallVoidMethod is used and there is no result to
			// wrap.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Lae_selvelia_news_db_channel_Channel_, __args);
		}
		
		static Delegate cb_deleteOther_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetDeleteOther_Ljava_util_List_Handler ()
		{
			if (cb_deleteOther_Ljava_util_List_ == null)
				cb_deleteOther_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DeleteOther_Ljava_util_List_));
			return cb_deleteOther_Ljava_util_List_;
		}

		static void n_DeleteOther_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelIds)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list of channel IDs is read through a managed view that leaves the caller's
			// reference untouched.
			global::System.Collections.Generic.IList<string> channelIds = global::Android.Runtime.JavaList<string>.FromJniHandle (native_channelIds, JniHandleOwnership.DoNotTransfer);
			__this.DeleteOther (channelIds);
		}
		#pragma warning restore 0169

		IntPtr id_deleteOther_Ljava_util_List_;
		/// <summary>
		/// Passes a list of channel ID strings to deleteOther(List); which rows it removes is
		/// decided on the Java side.
		/// </summary>
		public unsafe void DeleteOther (global::System.Collections.Generic.IList<string> channelIds)
		{
			if (id_deleteOther_Ljava_util_List_ == IntPtr.Zero)
				id_deleteOther_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "deleteOther", "(Ljava/util/List;)V");
			// A temporary Java list is built from channelIds; this method owns its local
			// reference.
			IntPtr native_channelIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (channelIds);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelIds);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_deleteOther_Ljava_util_List_, __args);
			// The temporary list is freed after the void call has returned, following the same
			// order as Contains.
			JNIEnv.DeleteLocalRef (native_channelIds);
		}
		
		static Delegate cb_getAllById_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetGetAllById_Ljava_util_List_Handler ()
		{
			if (cb_getAllById_Ljava_util_List_ == null)
				cb_getAllById_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetAllById_Ljava_util_List_));
			return cb_getAllById_Ljava_util_List_;
		}

		static IntPtr n_GetAllById_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ids)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> ids = global::Android.Runtime.JavaList<string>.FromJniHandle (native_ids, JniHandleOwnership.DoNotTransfer);
			// The incoming ids are converted with the string element type, while the result is
			// converted with the Channel element type, because the two lists hold different kinds
			// of element.
			return global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (__this.GetAllById (ids));
		}
		#pragma warning restore 0169

		IntPtr id_getAllById_Ljava_util_List_;
		/// <summary>
		/// Fetches the Channel objects for the given ID strings through getAllById(List).
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> GetAllById (global::System.Collections.Generic.IList<string> ids)
		{
			if (id_getAllById_Ljava_util_List_ == IntPtr.Zero)
				id_getAllById_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "getAllById", "(Ljava/util/List;)Ljava/util/List;");
			IntPtr native_ids = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (ids);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_ids);
			// Each element of the returned Java list is exposed as a Channel wrapper, and the list
			// reference is owned through TransferLocalRef.
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> __ret = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getAllById_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			// The argument list is released only after the result has been wrapped.
			JNIEnv.DeleteLocalRef (native_ids);
			return __ret;
		}
		
		static Delegate cb_getChannelInFavorite_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetGetChannelInFavorite_Ljava_lang_String_Handler ()
		{
			if (cb_getChannelInFavorite_Ljava_lang_String_ == null)
				cb_getChannelInFavorite_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetChannelInFavorite_Ljava_lang_String_));
			return cb_getChannelInFavorite_Ljava_lang_String_;
		}

		static IntPtr n_GetChannelInFavorite_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string, and DoNotTransfer leaves the
			// caller's reference alone.
			string userId = global::Android.Runtime.JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetChannelInFavorite (userId));
		}
		#pragma warning restore 0169

		IntPtr id_getChannelInFavorite_Ljava_lang_String_;
		/// <summary>
		/// Passes a user ID string to getChannelInFavorite and returns the LiveData produced on the
		/// Java side.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData GetChannelInFavorite (string userId)
		{
			if (id_getChannelInFavorite_Ljava_lang_String_ == IntPtr.Zero)
				id_getChannelInFavorite_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getChannelInFavorite", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			// NewString creates a Java string and a local reference that this method must free
			// once the call is done.
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			global::AndroidX.Lifecycle.LiveData __ret = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getChannelInFavorite_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed after the result is wrapped; the call has already consumed the argument by
			// this point.
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}
		
		static Delegate cb_getChannelWithFavStatus_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetGetChannelWithFavStatus_Ljava_lang_String_Handler ()
		{
			if (cb_getChannelWithFavStatus_Ljava_lang_String_ == null)
				cb_getChannelWithFavStatus_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetChannelWithFavStatus_Ljava_lang_String_));
			return cb_getChannelWithFavStatus_Ljava_lang_String_;
		}

		static IntPtr n_GetChannelWithFavStatus_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The channel ID arrives as a Java string and is copied into a managed string before
			// the managed call.
			string channelId = global::Android.Runtime.JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetChannelWithFavStatus (channelId));
		}
		#pragma warning restore 0169

		IntPtr id_getChannelWithFavStatus_Ljava_lang_String_;
		/// <summary>
		/// Has the same shape as GetChannelInFavorite but is keyed by a channel ID: one string
		/// argument in, one LiveData out.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData GetChannelWithFavStatus (string channelId)
		{
			if (id_getChannelWithFavStatus_Ljava_lang_String_ == IntPtr.Zero)
				id_getChannelWithFavStatus_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getChannelWithFavStatus", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			// Temporary Java string for the channel ID, freed after the call.
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelId);
			global::AndroidX.Lifecycle.LiveData __ret = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getChannelWithFavStatus_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_channelId);
			return __ret;
		}
		
		static Delegate cb_getInfo_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetGetInfo_Ljava_lang_String_Handler ()
		{
			if (cb_getInfo_Ljava_lang_String_ == null)
				cb_getInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetInfo_Ljava_lang_String_));
			return cb_getInfo_Ljava_lang_String_;
		}

		static IntPtr n_GetInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string channelId = global::Android.Runtime.JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			// Hands the Java caller a local reference to the Channel that the managed GetInfo
			// returned.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetInfo (channelId));
		}
		#pragma warning restore 0169

		IntPtr id_getInfo_Ljava_lang_String_;
		/// <summary>
		/// Returns a single Channel wrapper directly rather than LiveData, so the value is read
		/// synchronously through JNI.
		/// </summary>
		public unsafe global::AE.Selvelia.News.DB.Channel.Channel GetInfo (string channelId)
		{
			if (id_getInfo_Ljava_lang_String_ == IntPtr.Zero)
				id_getInfo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getInfo", "(Ljava/lang/String;)Lae/selvelia/news/db/channel/Channel;");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelId);
			// If Java returns a null reference, GetObject yields null, so callers must allow for a
			// missing channel.
			global::AE.Selvelia.News.DB.Channel.Channel __ret = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.Channel> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getInfo_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// The argument string is freed after the result is wrapped, the same order used by the
			// other string-taking methods.
			JNIEnv.DeleteLocalRef (native_channelId);
			return __ret;
		}
		
		static Delegate cb_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_;
		#pragma warning disable 0169
		static Delegate GetGetMediaCount_Lae_selvelia_news_db_channel_ChannelType_Handler ()
		{
			if (cb_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_ == null)
				cb_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_I (n_GetMediaCount_Lae_selvelia_news_db_channel_ChannelType_));
			return cb_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_;
		}

		static int n_GetMediaCount_Lae_selvelia_news_db_channel_ChannelType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ChannelType argument is wrapped without ownership before it is passed on to the
			// managed GetMediaCount.
			global::AE.Selvelia.News.DB.Channel.ChannelType type = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.ChannelType> (native_type, JniHandleOwnership.DoNotTransfer);
			// The managed int is returned as the JNI primitive; no reference conversion is
			// involved.
			return __this.GetMediaCount (type);
		}
		#pragma warning restore 0169

		IntPtr id_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_;
		/// <summary>
		/// Asks Java for a count for one ChannelType and returns it as an int.
		/// </summary>
		public unsafe int GetMediaCount (global::AE.Selvelia.News.DB.Channel.ChannelType type)
		{
			if (id_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_ == IntPtr.Zero)
				id_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_ = JNIEnv.GetMethodID (class_ref, "getMediaCount", "(Lae/selvelia/news/db/channel/ChannelType;)I");
			JValue* __args = stackalloc JValue [1];
			// The ChannelType goes in as its existing handle, or as a null reference when type is
			// null; no local reference is created here.
			__args [0] = new JValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			// A primitive int comes back, so nothing needs wrapping or freeing: a Java result of 3
			// is returned as 3 unchanged.
			int __ret = JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_getMediaCount_Lae_selvelia_news_db_channel_ChannelType_, __args);
			return __ret;
		}
		
		static Delegate cb_getRecommendedChannels_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetGetRecommendedChannels_Ljava_lang_String_Handler ()
		{
			if (cb_getRecommendedChannels_Ljava_lang_String_ == null)
				cb_getRecommendedChannels_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetRecommendedChannels_Ljava_lang_String_));
			return cb_getRecommendedChannels_Ljava_lang_String_;
		}

		static IntPtr n_GetRecommendedChannels_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = global::Android.Runtime.JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			// The LiveData from the managed GetRecommendedChannels is handed back to Java as a new
			// local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetRecommendedChannels (userId));
		}
		#pragma warning restore 0169

		IntPtr id_getRecommendedChannels_Ljava_lang_String_;
		/// <summary>
		/// Passes one user ID string to getRecommendedChannels and wraps the resulting LiveData.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData GetRecommendedChannels (string userId)
		{
			if (id_getRecommendedChannels_Ljava_lang_String_ == IntPtr.Zero)
				id_getRecommendedChannels_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getRecommendedChannels", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			// Temporary Java string for userId, released after the call.
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			global::AndroidX.Lifecycle.LiveData __ret = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getRecommendedChannels_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}
		
		static Delegate cb_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_;
		#pragma warning disable 0169
		static Delegate GetGetRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_Handler ()
		{
			if (cb_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ == null)
				cb_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_GetRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_));
			return cb_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_;
		}

		static IntPtr n_GetRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId, IntPtr native_channelType)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = global::Android.Runtime.JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			// The second Java argument is a ChannelType object, wrapped without ownership next to
			// the copied userId string.
			global::AE.Selvelia.News.DB.Channel.ChannelType channelType = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.ChannelType> (native_channelType, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetRecommendedTypedChannels (userId, channelType));
		}
		#pragma warning restore 0169

		IntPtr id_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_;
		/// <summary>
		/// Takes a user ID and a ChannelType; the descriptor lists them in that order, and the
		/// argument slots follow it.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData GetRecommendedTypedChannels (string userId, global::AE.Selvelia.News.DB.Channel.ChannelType channelType)
		{
			if (id_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ == IntPtr.Zero)
				id_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ = JNIEnv.GetMethodID (class_ref, "getRecommendedTypedChannels", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)Landroidx/lifecycle/LiveData;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			// Two slots: index 0 holds the user ID string and index 1 holds the ChannelType,
			// matching the descriptor order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_userId);
			// The ChannelType slot reuses the wrapper's own handle, or carries a null reference
			// when channelType is null.
			__args [1] = new JValue (channelType == null ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
			global::AndroidX.Lifecycle.LiveData __ret = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_, __args), JniHandleOwnership.TransferLocalRef);
			// Only native_userId is deleted. The ChannelType handle belongs to its wrapper, not to
			// this method.
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}
		
		static Delegate cb_insertIgnore_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetInsertIgnore_Ljava_util_List_Handler ()
		{
			if (cb_insertIgnore_Ljava_util_List_ == null)
				cb_insertIgnore_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_InsertIgnore_Ljava_util_List_));
			return cb_insertIgnore_Ljava_util_List_;
		}

		static IntPtr n_InsertIgnore_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channel = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.FromJniHandle (native_channel, JniHandleOwnership.DoNotTransfer);
			// The managed result of InsertIgnore is converted into a Java list of Long objects for
			// the Java caller.
			return global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (__this.InsertIgnore (channel));
		}
		#pragma warning restore 0169

		IntPtr id_insertIgnore_Ljava_util_List_;
		/// <summary>
		/// Sends a list of Channel objects to insertIgnore(List) and returns the Java list of Long
		/// values that comes back.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> InsertIgnore (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channel)
		{
			if (id_insertIgnore_Ljava_util_List_ == IntPtr.Zero)
				id_insertIgnore_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertIgnore", "(Ljava/util/List;)Ljava/util/List;");
			// Builds a temporary Java list holding the Channel objects; this method owns its local
			// reference.
			IntPtr native_channel = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (channel);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channel);
			// Elements come back as boxed Java.Lang.Long wrappers rather than primitive longs, so
			// callers read each value through the wrapper.
			global::System.Collections.Generic.IList<global::Java.Lang.Long> __ret = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_insertIgnore_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			// The temporary Channel list is freed after the result has been wrapped.
			JNIEnv.DeleteLocalRef (native_channel);
			return __ret;
		}
		
		static Delegate cb_insertReplace_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetInsertReplace_Ljava_util_List_Handler ()
		{
			if (cb_insertReplace_Ljava_util_List_ == null)
				cb_insertReplace_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_InsertReplace_Ljava_util_List_));
			return cb_insertReplace_Ljava_util_List_;
		}

		static void n_InsertReplace_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channels)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channels = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.FromJniHandle (native_channels, JniHandleOwnership.DoNotTransfer);
			// Forwards the converted Channel list to the managed InsertReplace; there is no result
			// to return.
			__this.InsertReplace (channels);
		}
		#pragma warning restore 0169

		IntPtr id_insertReplace_Ljava_util_List_;
		/// <summary>
		/// Sends a list of Channel objects to insertReplace(List), which returns void.
		/// </summary>
		public unsafe void InsertReplace (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channels)
		{
			if (id_insertReplace_Ljava_util_List_ == IntPtr.Zero)
				id_insertReplace_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertReplace", "(Ljava/util/List;)V");
			// A temporary Java list of the channels is created here and released after the call.
			IntPtr native_channels = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (channels);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channels);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_insertReplace_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_channels);
		}
		
		static Delegate cb_replaceAll_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetReplaceAll_Ljava_util_List_Handler ()
		{
			if (cb_replaceAll_Ljava_util_List_ == null)
				cb_replaceAll_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_ReplaceAll_Ljava_util_List_));
			return cb_replaceAll_Ljava_util_List_;
		}

		static void n_ReplaceAll_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channels)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channels = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.FromJniHandle (native_channels, JniHandleOwnership.DoNotTransfer);
			// Forwards the converted Channel list to the managed ReplaceAll.
			__this.ReplaceAll (channels);
		}
		#pragma warning restore 0169

		IntPtr id_replaceAll_Ljava_util_List_;
		/// <summary>
		/// Sends a list of Channel objects to replaceAll(List); what is replaced is decided by the
		/// Java implementation.
		/// </summary>
		public unsafe void ReplaceAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> channels)
		{
			if (id_replaceAll_Ljava_util_List_ == IntPtr.Zero)
				id_replaceAll_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "replaceAll", "(Ljava/util/List;)V");
			// A temporary Java list of the channels is created here and released once the void
			// call has returned.
			IntPtr native_channels = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (channels);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channels);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_replaceAll_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_channels);
		}
		
		static Delegate cb_update_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_util_List_Handler ()
		{
			if (cb_update_Ljava_util_List_ == null)
				cb_update_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Update_Ljava_util_List_));
			return cb_update_Ljava_util_List_;
		}

		static void n_Update_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_news)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> news = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.FromJniHandle (native_news, JniHandleOwnership.DoNotTransfer);
			// The news parameter holds Channel objects, despite its name, and is forwarded to the
			// managed Update.
			__this.Update (news);
		}
		#pragma warning restore 0169

		IntPtr id_update_Ljava_util_List_;
		/// <summary>
		/// Sends a list of Channel objects to update(List). The parameter is named news but is
		/// typed as a list of Channel.
		/// </summary>
		public unsafe void Update (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.Channel> news)
		{
			if (id_update_Ljava_util_List_ == IntPtr.Zero)
				id_update_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/List;)V");
			// A temporary Java list of the channels is built for the call; this method owns the
			// reference.
			IntPtr native_news = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.Channel>.ToLocalJniHandle (news);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_news);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_update_Ljava_util_List_, __args);
			// Freed after CallVoidMethod returns, the last step of the create, call and free order
			// that every list-taking method here follows.
			JNIEnv.DeleteLocalRef (native_news);
		}
		
	}
}
