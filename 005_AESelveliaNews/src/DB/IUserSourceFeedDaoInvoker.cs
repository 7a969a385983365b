/*
 * Wraps a Java object that implements UserSourceFeedDao, so .NET code can call delete,
 * getNewsMediaLiveData, getNewsTopicsLiveData and insertAll on it through JNI. The constructor
 * first checks that the handle is an instance of the interface. It then keeps a global reference
 * to the object's runtime class. Each method looks up its JNI method ID on that class the first
 * time it is called and caches it per instance. It turns its arguments into local references,
 * makes the call, and then deletes those references. The static n_ callbacks handle the other
 * direction: Java calls into a managed implementation, and the arguments are read without taking
 * ownership of them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB {

	[global::Android.Runtime.Register ("ae/selvelia/news/db/UserSourceFeedDao", DoNotGenerateAcw=true)]
	internal class IUserSourceFeedDaoInvoker : global::Java.Lang.Object, IUserSourceFeedDao {
		/// <summary>
		/// Member table for the UserSourceFeedDao interface type. It supplies the interface class
		/// that Validate checks against.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/UserSourceFeedDao", typeof (IUserSourceFeedDaoInvoker));

		/// <summary>
		/// The interface's own class, which is distinct from class_ref. class_ref is the concrete
		/// class of the wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's concrete class rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this invoker and released in Dispose. Every method ID in this
		/// wrapper is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a Java handle. The transfer value says whether the
		/// caller's reference is taken over.
		/// </summary>
		public static IUserSourceFeedDao GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUserSourceFeedDao> (handle, transfer);
		}

		/// <summary>
		/// Runs as part of the base constructor call, before the handle is adopted. A handle whose
		/// object does not implement the interface throws InvalidCastException, and the message
		/// names the object's real Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.UserSourceFeedDao"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only if one is held. The field is then set to zero,
		/// so a second Dispose does not delete the reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUserSourceFeedDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference so it outlives that frame, and the local
			// one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback for Java calls to delete on a managed implementation. It stays null
		/// until its handler getter first runs.
		/// </summary>
		static Delegate cb_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_;
#pragma warning disable 0169
		static Delegate GetDelete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_Handler ()
		{
			if (cb_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_ == null)
				cb_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_);
			return cb_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_;
		}

		static void n_Delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId, IntPtr native_feedType)
		{
			// Both arguments are read with DoNotTransfer because Java still owns them. feedType is
			// null when Java passed a null reference.
			var __this = global::Java.Lang.Object.GetObject<IUserSourceFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			var feedType = global::Java.Lang.Object.GetObject<FeedType> (native_feedType, JniHandleOwnership.DoNotTransfer);
			__this.Delete (userId, feedType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for delete, looked up on class_ref when Delete is first called. It remains
		/// zero until then.
		/// </summary>
		IntPtr id_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_;
		/// <summary>
		/// Calls Java's delete. A null feedType is sent as a zero handle.
		/// </summary>
		public unsafe void Delete (string userId, FeedType feedType)
		{
			if (id_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_ == IntPtr.Zero)
				id_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/String;Lae/selvelia/news/db/FeedType;)V");
			// The Java string made from userId is a local reference. It is deleted only after
			// CallVoidMethod returns, because Java needs it during the call.
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __jargs = stackalloc JValue [2];
			__jargs [0] = new JValue (native_userId);
			__jargs [1] = new JValue (feedType == null ? IntPtr.Zero : ((Java.Lang.Object) feedType).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_, __jargs);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		/// <summary>
		/// Cached callback for getNewsMediaLiveData, built once by its handler getter.
		/// </summary>
		static Delegate cb_getNewsMediaLiveData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetNewsMediaLiveData_Ljava_lang_String_Handler ()
		{
			if (cb_getNewsMediaLiveData_Ljava_lang_String_ == null)
				cb_getNewsMediaLiveData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNewsMediaLiveData_Ljava_lang_String_);
			return cb_getNewsMediaLiveData_Ljava_lang_String_;
		}

		static IntPtr n_GetNewsMediaLiveData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			// The managed implementation's LiveData is returned to Java as a new local reference.
			var __this = global::Java.Lang.Object.GetObject<IUserSourceFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetNewsMediaLiveData (userId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getNewsMediaLiveData, cached on first use.
		/// </summary>
		IntPtr id_getNewsMediaLiveData_Ljava_lang_String_;
		public unsafe AndroidX.Lifecycle.LiveData GetNewsMediaLiveData (string userId)
		{
			if (id_getNewsMediaLiveData_Ljava_lang_String_ == IntPtr.Zero)
				id_getNewsMediaLiveData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNewsMediaLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __jargs = stackalloc JValue [1];
			__jargs [0] = new JValue (native_userId);
			// The returned LiveData is wrapped with TransferLocalRef, so the wrapper owns Java's
			// reference. The argument string is freed only afterwards.
			var __ret = global::Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getNewsMediaLiveData_Ljava_lang_String_, __jargs), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}

		/// <summary>
		/// Cached callback for getNewsTopicsLiveData, built once by its handler getter.
		/// </summary>
		static Delegate cb_getNewsTopicsLiveData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetNewsTopicsLiveData_Ljava_lang_String_Handler ()
		{
			if (cb_getNewsTopicsLiveData_Ljava_lang_String_ == null)
				cb_getNewsTopicsLiveData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNewsTopicsLiveData_Ljava_lang_String_);
			return cb_getNewsTopicsLiveData_Ljava_lang_String_;
		}

		static IntPtr n_GetNewsTopicsLiveData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			var __this = global::Java.Lang.Object.GetObject<IUserSourceFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetNewsTopicsLiveData (userId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getNewsTopicsLiveData, cached on first use.
		/// </summary>
		IntPtr id_getNewsTopicsLiveData_Ljava_lang_String_;
		/// <summary>
		/// Works the same way as GetNewsMediaLiveData but targets getNewsTopicsLiveData. Its result
		/// is likewise an untyped LiveData.
		/// </summary>
		public unsafe AndroidX.Lifecycle.LiveData GetNewsTopicsLiveData (string userId)
		{
			if (id_getNewsTopicsLiveData_Ljava_lang_String_ == IntPtr.Zero)
				id_getNewsTopicsLiveData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNewsTopicsLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __jargs = stackalloc JValue [1];
			__jargs [0] = new JValue (native_userId);
			var __ret = global::Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getNewsTopicsLiveData_Ljava_lang_String_, __jargs), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}

		/// <summary>
		/// Cached callback for Java calls to insertAll on a managed implementation.
		/// </summary>
		static Delegate cb_insertAll_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetInsertAll_Ljava_util_List_Handler ()
		{
			if (cb_insertAll_Ljava_util_List_ == null)
				cb_insertAll_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertAll_Ljava_util_List_);
			return cb_insertAll_Ljava_util_List_;
		}

		static void n_InsertAll_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			var __this = global::Java.Lang.Object.GetObject<IUserSourceFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java list as an IList of UserSourceFeed without taking over its
			// reference.
			var channel = JavaList<UserSourceFeed>.FromJniHandle (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.InsertAll (channel);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for insertAll, cached on first use.
		/// </summary>
		IntPtr id_insertAll_Ljava_util_List_;
		public unsafe void InsertAll (System.Collections.Generic.IList<UserSourceFeed> channel)
		{
			if (id_insertAll_Ljava_util_List_ == IntPtr.Zero)
				id_insertAll_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertAll", "(Ljava/util/List;)V");
			// Converts the managed list into a Java list held as a local reference. That reference
			// is deleted once the call returns.
			IntPtr native_channel = JavaList<UserSourceFeed>.ToLocalJniHandle (channel);
			JValue* __jargs = stackalloc JValue [1];
			__jargs [0] = new JValue (native_channel);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_insertAll_Ljava_util_List_, __jargs);
			JNIEnv.DeleteLocalRef (native_channel);
		}
	}
}
