/*
 * Lets managed code call a Java object that implements the RecommendedDao interface, and lets Java
 * call a managed IRecommendedDao through static callbacks. In the managed direction, each method
 * looks up its JNI method ID against class_ref on first use and caches it. It then turns string
 * arguments into Java local references and packs them into a stack array. It makes the call
 * through JNIEnv, releases the local references it created, and wraps any object result. In the
 * Java direction, each Get…Handler builds and caches a delegate over an n_ method. That method
 * resolves the managed peer and its arguments without taking ownership and forwards to the
 * interface member.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Recommended
{
	/// <summary>
	/// DoNotGenerateAcw stops a Java callable wrapper from being emitted for this class; the name
	/// only maps it to the existing Java interface.
	/// </summary>
	[Register ("ae/selvelia/news/db/recommended/RecommendedDao", DoNotGenerateAcw = true)]
	internal class IRecommendedDaoInvoker : Java.Lang.Object, IRecommendedDao
	{
		/// <summary>
		/// Static peer metadata shared by every instance; it supplies both the interface class
		/// reference and the managed peer type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/recommended/RecommendedDao", typeof (IRecommendedDaoInvoker));

		/// <summary>
		/// This is the interface's class, which Validate uses for the type check. It is not the
		/// concrete class of the wrapped object; that one is held in class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance class of the wrapped object rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, taken in the constructor and
		/// released in Dispose. Every GetMethodID call below resolves against it, so method IDs are
		/// looked up on the concrete class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer already bound to the handle, or creates one; transfer says
		/// whether the handle's ownership passes to that peer.
		/// </summary>
		public static IRecommendedDao GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IRecommendedDao> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle of the wrong Java type throws
		/// InvalidCastException before the wrapper ever takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.recommended.RecommendedDao"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference and zeroes it, so a repeated Dispose does not delete
		/// it twice; the base call then releases the instance handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The order matters: Validate runs first, then the base sets Handle, and only then can
		/// GetObjectClass read it. The local class reference is promoted to a global one so it
		/// outlives the current JNI frame, and the local one is dropped.
		/// </summary>
		public IRecommendedDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback delegate, created on the first request. Holding it in a static field
		/// keeps it reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_delete_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Wraps n_Delete… with JNINativeWrapper and returns the same delegate on every later call.
		/// </summary>
		static Delegate GetDelete_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_delete_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_delete_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Delete_Ljava_lang_String_Ljava_lang_String_));
			return cb_delete_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point. The peer and both strings are read with DoNotTransfer
		/// because the Java caller still owns those references.
		/// </summary>
		static void n_Delete_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId, IntPtr native_userId)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			__this.Delete (channelId, userId);
		}

		/// <summary>
		/// Per-instance cache of the method ID, where zero means not yet looked up; it is per
		/// instance because class_ref is.
		/// </summary>
		IntPtr id_delete_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Each string argument becomes a new local reference that must be deleted after the call.
		/// </summary>
		public unsafe void Delete (string channelId, string userId)
		{
			if (id_delete_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_delete_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			// Slot order must match the signature "(String;String)V": channelId goes in slot 0 and
			// userId in slot 1.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_channelId);
			__args [1] = new JValue (native_userId);
			JNIEnv.CallVoidMethod (Handle, id_delete_Ljava_lang_String_Ljava_lang_String_, __args);
			// Deleting the local references right away keeps them from piling up in the JNI local
			// reference table when this is called from a long-running native thread.
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		static Delegate cb_deleteAll_Ljava_lang_String_;
		static Delegate GetDeleteAll_Ljava_lang_String_Handler ()
		{
			if (cb_deleteAll_Ljava_lang_String_ == null)
				cb_deleteAll_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DeleteAll_Ljava_lang_String_));
			return cb_deleteAll_Ljava_lang_String_;
		}

		static void n_DeleteAll_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAll (userId);
		}

		IntPtr id_deleteAll_Ljava_lang_String_;
		/// <summary>
		/// Same pattern as Delete, with a single string argument and one local reference to
		/// release.
		/// </summary>
		public unsafe void DeleteAll (string userId)
		{
			if (id_deleteAll_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteAll_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteAll", "(Ljava/lang/String;)V");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			JNIEnv.CallVoidMethod (Handle, id_deleteAll_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		static Delegate cb_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_;
		static Delegate GetDeleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_Handler ()
		{
			if (cb_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ == null)
				cb_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_DeleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_));
			return cb_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_;
		}

		static void n_DeleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId, IntPtr native_channelType)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			// The channel type is a Java object rather than a string, so it is wrapped as a
			// managed peer instead of being converted.
			var channelType = Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Channel.ChannelType> (native_channelType, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAllTyped (userId, channelType);
		}

		IntPtr id_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_;
		public unsafe void DeleteAllTyped (string userId, AE.Selvelia.News.DB.Channel.ChannelType channelType)
		{
			if (id_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ == IntPtr.Zero)
				id_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_ = JNIEnv.GetMethodID (class_ref, "deleteAllTyped", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)V");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_userId);
			// A null channelType is passed as Java null. Otherwise its existing handle is
			// borrowed, so only the userId reference is created here and only that one is deleted.
			__args [1] = new JValue (channelType == null ? IntPtr.Zero : channelType.Handle);
			JNIEnv.CallVoidMethod (Handle, id_deleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_, __args);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		static Delegate cb_get_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetGet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_get_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_get_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_Get_Ljava_lang_String_Ljava_lang_String_));
			return cb_get_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_Get_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId, IntPtr native_userId)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			// The managed result is handed back to Java as a new local reference, which the Java
			// caller then owns.
			return JNIEnv.ToLocalJniHandle (__this.Get (channelId, userId));
		}

		IntPtr id_get_Ljava_lang_String_Ljava_lang_String_;
		public unsafe Recommended Get (string channelId, string userId)
		{
			if (id_get_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_get_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/recommended/Recommended;");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_channelId);
			__args [1] = new JValue (native_userId);
			// TransferLocalRef gives the returned local reference to the wrapper, so, unlike the
			// two argument references, it needs no DeleteLocalRef here.
			var __ret = Java.Lang.Object.GetObject<Recommended> (JNIEnv.CallObjectMethod (Handle, id_get_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}

		static Delegate cb_getAll_Ljava_lang_String_;
		static Delegate GetGetAll_Ljava_lang_String_Handler ()
		{
			if (cb_getAll_Ljava_lang_String_ == null)
				cb_getAll_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetAll_Ljava_lang_String_));
			return cb_getAll_Ljava_lang_String_;
		}

		static IntPtr n_GetAll_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a Java list local reference for the Java caller.
			return JavaList<Recommended>.ToLocalJniHandle (__this.GetAll (userId));
		}

		IntPtr id_getAll_Ljava_lang_String_;
		public unsafe IList<Recommended> GetAll (string userId)
		{
			if (id_getAll_Ljava_lang_String_ == IntPtr.Zero)
				id_getAll_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAll", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			// The returned java.util.List is wrapped as a JavaList<Recommended> that takes
			// ownership of the local reference.
			var __ret = JavaList<Recommended>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAll_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}

		static Delegate cb_getAllLiveData_Ljava_lang_String_;
		static Delegate GetGetAllLiveData_Ljava_lang_String_Handler ()
		{
			if (cb_getAllLiveData_Ljava_lang_String_ == null)
				cb_getAllLiveData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetAllLiveData_Ljava_lang_String_));
			return cb_getAllLiveData_Ljava_lang_String_;
		}

		static IntPtr n_GetAllLiveData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAllLiveData (userId));
		}

		IntPtr id_getAllLiveData_Ljava_lang_String_;
		/// <summary>
		/// The LiveData is returned untyped; the signature carries no element type.
		/// </summary>
		public unsafe AndroidX.Lifecycle.LiveData GetAllLiveData (string userId)
		{
			if (id_getAllLiveData_Ljava_lang_String_ == IntPtr.Zero)
				id_getAllLiveData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAllLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			var __ret = Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (Handle, id_getAllLiveData_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __ret;
		}

		static Delegate cb_insert_Lae_selvelia_news_db_recommended_Recommended_;
		static Delegate GetInsert_Lae_selvelia_news_db_recommended_Recommended_Handler ()
		{
			if (cb_insert_Lae_selvelia_news_db_recommended_Recommended_ == null)
				cb_insert_Lae_selvelia_news_db_recommended_Recommended_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Insert_Lae_selvelia_news_db_recommended_Recommended_));
			return cb_insert_Lae_selvelia_news_db_recommended_Recommended_;
		}

		static void n_Insert_Lae_selvelia_news_db_recommended_Recommended_ (IntPtr jnienv, IntPtr native__this, IntPtr native_recommended)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var recommended = Java.Lang.Object.GetObject<Recommended> (native_recommended, JniHandleOwnership.DoNotTransfer);
			__this.Insert (recommended);
		}

		IntPtr id_insert_Lae_selvelia_news_db_recommended_Recommended_;
		/// <summary>
		/// No local references are created here: the argument's existing handle, or Java null, is
		/// borrowed, so there is nothing to release after the call.
		/// </summary>
		public unsafe void Insert (Recommended recommended)
		{
			if (id_insert_Lae_selvelia_news_db_recommended_Recommended_ == IntPtr.Zero)
				id_insert_Lae_selvelia_news_db_recommended_Recommended_ = JNIEnv.GetMethodID (class_ref, "insert", "(Lae/selvelia/news/db/recommended/Recommended;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (recommended == null ? IntPtr.Zero : recommended.Handle);
			JNIEnv.CallVoidMethod (Handle, id_insert_Lae_selvelia_news_db_recommended_Recommended_, __args);
		}

		static Delegate cb_insertAll_Ljava_util_List_;
		static Delegate GetInsertAll_Ljava_util_List_Handler ()
		{
			if (cb_insertAll_Ljava_util_List_ == null)
				cb_insertAll_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_InsertAll_Ljava_util_List_));
			return cb_insertAll_Ljava_util_List_;
		}

		static void n_InsertAll_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_recommended)
		{
			var __this = Java.Lang.Object.GetObject<IRecommendedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java list without taking ownership, since the caller keeps its
			// reference.
			var recommended = JavaList<Recommended>.FromJniHandle (native_recommended, JniHandleOwnership.DoNotTransfer);
			__this.InsertAll (recommended);
		}

		IntPtr id_insertAll_Ljava_util_List_;
		public unsafe void InsertAll (IList<Recommended> recommended)
		{
			if (id_insertAll_Ljava_util_List_ == IntPtr.Zero)
				id_insertAll_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertAll", "(Ljava/util/List;)V");
			// Builds a Java list local reference from the managed list; it is deleted once the
			// call returns.
			IntPtr native_recommended = JavaList<Recommended>.ToLocalJniHandle (recommended);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_recommended);
			JNIEnv.CallVoidMethod (Handle, id_insertAll_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_recommended);
		}
	}
}
