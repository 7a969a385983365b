/*
 * Wraps a Java object that implements the FavoriteDao interface so managed code can call it, and
 * lets Java call into a managed implementation of the same interface. The constructor checks the
 * handle against the interface class and keeps a global reference to the object's runtime class.
 * Each outgoing call resolves its JNI method ID against that class on first use, turns string
 * arguments into Java local references, invokes the method, wraps any result and then frees the
 * references it created. Each incoming path pairs a static n_ callback, which unwraps JNI
 * arguments and forwards them to the managed object, with a handler getter that builds and caches
 * its delegate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Java.Interop;
using AndroidX.Lifecycle;
using Java.Lang;
using AndroidX.Room;

namespace AE.Selvelia.News.DB {
	/// <summary>
	/// Register maps this type to the Java interface name; DoNotGenerateAcw means no Java wrapper
	/// class is produced for it, because the Java object it wraps already exists.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/FavoriteDao", DoNotGenerateAcw=true)]
	internal class IFavoriteDaoInvoker : global::Java.Lang.Object, IFavoriteDao {
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, set in the
		/// constructor and released in Dispose; every method ID below is looked up on it, so it
		/// must stay valid until disposal.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// JNI handle of the FavoriteDao interface itself, as opposed to class_ref, which is the
		/// implementing class; Validate checks handles against this one.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed peer for a handle, reusing an existing wrapper where the runtime
		/// already has one; transfer says whether the caller's reference is handed over.
		/// </summary>
		public static new IFavoriteDao GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFavoriteDao> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so an object that does not implement
		/// FavoriteDao is rejected with an InvalidCastException naming its real class before any
		/// wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (
						string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle),
							"ae.selvelia.news.db.FavoriteDao"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference and zeroes it, so a second Dispose does not delete it
		/// twice; the base call then releases the object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Takes a local reference to the object's class, promotes it to a global one that outlives
		/// the current JNI frame, then drops the local one so it does not stay in the local
		/// reference table.
		/// </summary>
		public IFavoriteDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Per-type metadata binding the Java interface name to this managed type, shared by every
		/// instance; JniPeerMembers, ThresholdType and java_class_ref all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/FavoriteDao", typeof (IFavoriteDaoInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper stands for when it resolves members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The cb_ field caches the delegate that Java calls into and is shared by all instances;
		/// the id_ field caches the method ID per instance, because it is resolved against that
		/// instance's class_ref.
		/// </summary>
		static Delegate cb_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_;
		IntPtr id_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_;

		/// <summary>
		/// Entry point when Java calls changeNotifyStatus on a managed implementation: the receiver
		/// and both strings are borrowed from the Java caller, hence DoNotTransfer, and the boolean
		/// arrives as a plain value.
		/// </summary>
		static void n_ChangeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId, bool status, IntPtr native_userId)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			__this.ChangeNotifyStatus (channelId, status, userId);
		}

		/// <summary>
		/// Builds the delegate on the first request and returns the same one afterwards; the
		/// delegate type in the cast must match the callback's parameter list exactly.
		/// </summary>
		static Delegate GetChangeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_Handler ()
		{
			if (cb_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_ == null)
				cb_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_V) n_ChangeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_);
			return cb_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_;
		}

		/// <summary>
		/// Example: ChangeNotifyStatus("c1", true, "u1") fills three JValue slots in descriptor
		/// order (Ljava/lang/String;ZLjava/lang/String;)V, so slot 0 holds the Java string for
		/// "c1", slot 1 holds true and slot 2 holds the Java string for "u1"; reordering slots
		/// without changing the descriptor would pass mismatched types to Java.
		/// </summary>
		public unsafe void ChangeNotifyStatus (string channelId, bool status, string userId)
		{
			if (id_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_ == IntPtr.Zero)
				id_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "changeNotifyStatus", "(Ljava/lang/String;ZLjava/lang/String;)V");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_channelId);
			__args [1] = new JValue (status);
			__args [2] = new JValue (native_userId);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_changeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_, __args);
			// The two string references are freed only after CallVoidMethod returns, because Java
			// reads them during the call.
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		static Delegate cb_delete_Ljava_lang_String_Ljava_lang_String_;
		IntPtr id_delete_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Unwraps the borrowed receiver and both strings in the same way as the other callbacks,
		/// then forwards them to the managed Delete.
		/// </summary>
		static void n_Delete_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId, IntPtr native_userId)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			__this.Delete (channelId, userId);
		}

		static Delegate GetDelete_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_delete_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_delete_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Delete_Ljava_lang_String_Ljava_lang_String_);
			return cb_delete_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Resolves the two-string delete method once per instance, passes channelId before userId
		/// as the descriptor requires, and frees both local strings after the call.
		/// </summary>
		public unsafe void Delete (string channelId, string userId)
		{
			if (id_delete_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_delete_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_channelId);
			__args [1] = new JValue (native_userId);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		static Delegate cb_deleteAll_Ljava_lang_String_;
		IntPtr id_deleteAll_Ljava_lang_String_;

		/// <summary>
		/// Forwards a Java deleteAll call and its single borrowed string to the managed
		/// implementation.
		/// </summary>
		static void n_DeleteAll_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAll (userId);
		}

		static Delegate GetDeleteAll_Ljava_lang_String_Handler ()
		{
			if (cb_deleteAll_Ljava_lang_String_ == null)
				cb_deleteAll_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteAll_Ljava_lang_String_);
			return cb_deleteAll_Ljava_lang_String_;
		}

		/// <summary>
		/// One-argument form of the same pattern: one local string in one slot, freed after the
		/// call.
		/// </summary>
		public unsafe void DeleteAll (string userId)
		{
			if (id_deleteAll_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteAll_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteAll", "(Ljava/lang/String;)V");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_deleteAll_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_userId);
		}

		static Delegate cb_get_Ljava_lang_String_Ljava_lang_String_;
		IntPtr id_get_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Hands the managed result back to Java as a new local reference, which becomes the JNI
		/// return value.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId, IntPtr native_userId)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (channelId, userId));
		}

		static Delegate GetGet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_get_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_get_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_String_Ljava_lang_String_);
			return cb_get_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// CallObjectMethod yields a local reference that TransferLocalRef hands to the resulting
		/// wrapper, so that reference is not deleted here; only the two argument strings are.
		/// </summary>
		public unsafe global::AE.Selvelia.News.DB.Favorite Get (string channelId, string userId)
		{
			if (id_get_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_get_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/Favorite;");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_channelId);
			__args [1] = new JValue (native_userId);
			global::AE.Selvelia.News.DB.Favorite __retval = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Favorite> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_get_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_channelId);
			JNIEnv.DeleteLocalRef (native_userId);
			return __retval;
		}

		static Delegate cb_getAll_Ljava_lang_String_;
		IntPtr id_getAll_Ljava_lang_String_;

		/// <summary>
		/// Converts the managed list into a Java list reference for the caller, so Java receives a
		/// java.util.List whatever IList the implementation returns.
		/// </summary>
		static IntPtr n_GetAll_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Favorite>.ToLocalJniHandle (__this.GetAll (userId));
		}

		static Delegate GetGetAll_Ljava_lang_String_Handler ()
		{
			if (cb_getAll_Ljava_lang_String_ == null)
				cb_getAll_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetAll_Ljava_lang_String_);
			return cb_getAll_Ljava_lang_String_;
		}

		/// <summary>
		/// The returned java.util.List is wrapped by JavaList, which takes over the local
		/// reference, so the caller gets an IList over the Java list.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Favorite> GetAll (string userId)
		{
			if (id_getAll_Ljava_lang_String_ == IntPtr.Zero)
				id_getAll_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAll", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Favorite> __retval = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Favorite>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAll_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __retval;
		}

		static Delegate cb_getAllLiveData_Ljava_lang_String_;
		IntPtr id_getAllLiveData_Ljava_lang_String_;

		/// <summary>
		/// Forwards getAllLiveData and returns the resulting LiveData to Java as a local reference.
		/// </summary>
		static IntPtr n_GetAllLiveData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAllLiveData (userId));
		}

		static Delegate GetGetAllLiveData_Ljava_lang_String_Handler ()
		{
			if (cb_getAllLiveData_Ljava_lang_String_ == null)
				cb_getAllLiveData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetAllLiveData_Ljava_lang_String_);
			return cb_getAllLiveData_Ljava_lang_String_;
		}

		/// <summary>
		/// The result is wrapped as a plain LiveData, the type named in the descriptor; only the
		/// userId string is created and freed here.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData GetAllLiveData (string userId)
		{
			if (id_getAllLiveData_Ljava_lang_String_ == IntPtr.Zero)
				id_getAllLiveData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAllLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_userId);
			global::AndroidX.Lifecycle.LiveData __retval = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAllLiveData_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			return __retval;
		}



		static Delegate cb_insert_Lae_selvelia_news_db_Favorite_;
		IntPtr id_insert_Lae_selvelia_news_db_Favorite_;

		/// <summary>
		/// The favorite object is borrowed from the Java caller; GetObject finds or creates its
		/// managed wrapper without taking ownership of the reference.
		/// </summary>
		static void n_Insert_Lae_selvelia_news_db_Favorite_ (IntPtr jnienv, IntPtr native__this, IntPtr native_favorite)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AE.Selvelia.News.DB.Favorite favorite = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Favorite> (native_favorite, JniHandleOwnership.DoNotTransfer);
			__this.Insert (favorite);
		}

		static Delegate GetInsert_Lae_selvelia_news_db_Favorite_Handler ()
		{
			if (cb_insert_Lae_selvelia_news_db_Favorite_ == null)
				cb_insert_Lae_selvelia_news_db_Favorite_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Insert_Lae_selvelia_news_db_Favorite_);
			return cb_insert_Lae_selvelia_news_db_Favorite_;
		}

		/// <summary>
		/// The favorite's existing handle is passed directly, so no local reference is created and
		/// none is deleted afterwards; a null favorite becomes IntPtr.Zero, which Java sees as
		/// null.
		/// </summary>
		public unsafe void Insert (global::AE.Selvelia.News.DB.Favorite favorite)
		{
			if (id_insert_Lae_selvelia_news_db_Favorite_ == IntPtr.Zero)
				id_insert_Lae_selvelia_news_db_Favorite_ = JNIEnv.GetMethodID (class_ref, "insert", "(Lae/selvelia/news/db/Favorite;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (favorite == null ? IntPtr.Zero : ((global::Java.Lang.Object) favorite).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_insert_Lae_selvelia_news_db_Favorite_, __args);
		}

		static Delegate cb_insertAll_Ljava_util_List_;
		IntPtr id_insertAll_Ljava_util_List_;

		/// <summary>
		/// Wraps the incoming Java list as an IList without taking ownership before forwarding it.
		/// </summary>
		static void n_InsertAll_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_favorites)
		{
			IFavoriteDao __this = global::Java.Lang.Object.GetObject<IFavoriteDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<AE.Selvelia.News.DB.Favorite> favorites = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Favorite>.FromJniHandle (native_favorites, JniHandleOwnership.DoNotTransfer);
			__this.InsertAll (favorites);
		}

		static Delegate GetInsertAll_Ljava_util_List_Handler ()
		{
			if (cb_insertAll_Ljava_util_List_ == null)
				cb_insertAll_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertAll_Ljava_util_List_);
			return cb_insertAll_Ljava_util_List_;
		}

		/// <summary>
		/// ToLocalJniHandle yields a local reference to a Java list holding the favorites, which is
		/// deleted after the call in the same way as the string arguments in the other methods.
		/// </summary>
		public unsafe void InsertAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Favorite> favorites)
		{
			if (id_insertAll_Ljava_util_List_ == IntPtr.Zero)
				id_insertAll_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertAll", "(Ljava/util/List;)V");
			IntPtr native_favorites = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Favorite>.ToLocalJniHandle (favorites);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_favorites);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_insertAll_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_favorites);
		}

	}
}
