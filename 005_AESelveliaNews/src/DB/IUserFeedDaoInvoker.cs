/*
 * Wraps a Java object implementing UserFeedDao for managed callers, and routes Java calls on a
 * managed implementation back into it. Construction validates the handle against the interface and
 * keeps a global reference to the object's class, on which every lazily cached method ID is
 * resolved until Dispose frees it. Outgoing calls turn string and list arguments into Java local
 * references, call through JNI, wrap any result and free those references. Each incoming n_
 * callback unwraps its borrowed arguments and forwards them to the managed object.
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
	[global::Android.Runtime.Register ("ae/selvelia/news/db/UserFeedDao", DoNotGenerateAcw=true)]
	internal class IUserFeedDaoInvoker : global::Java.Lang.Object, IUserFeedDao {
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new IUserFeedDao GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUserFeedDao> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException, before the base constructor stores the handle, if the
		/// object does not implement UserFeedDao.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (
						string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle),
							"ae.selvelia.news.db.UserFeedDao"));
			return handle;
		}

		/// <summary>
		/// Deleting class_ref and then zeroing it keeps a repeated Dispose from freeing the global
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class is fetched as a local reference and promoted to a global one so it survives
		/// beyond the current JNI call; the local reference is then released.
		/// </summary>
		public IUserFeedDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/UserFeedDao", typeof (IUserFeedDaoInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The delegate is cached per type for Java-to-managed calls; the method ID is cached per
		/// instance, because it depends on class_ref.
		/// </summary>
		static Delegate cb_delete_Ljava_lang_String_Ljava_lang_String_;
		IntPtr id_delete_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// userId comes first and filterId second, matching the Java signature; in the favorites
		/// Delete, userId is the second argument, so the two are not interchangeable.
		/// </summary>
		static void n_Delete_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId, IntPtr native_filterId)
		{
			IUserFeedDao __this = global::Java.Lang.Object.GetObject<IUserFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			string filterId = JNIEnv.GetString (native_filterId, JniHandleOwnership.DoNotTransfer);
			__this.Delete (userId, filterId);
		}

		static Delegate GetDelete_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_delete_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_delete_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Delete_Ljava_lang_String_Ljava_lang_String_);
			return cb_delete_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Example: Delete("u1", "f1") puts the Java string for "u1" in slot 0 and the one for "f1"
		/// in slot 1, matching the two-string descriptor; both references are freed only after Java
		/// returns.
		/// </summary>
		public unsafe void Delete (string userId, string filterId)
		{
			if (id_delete_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_delete_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_userId);
			__args [1] = new JValue (native_filterId);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_userId);
			JNIEnv.DeleteLocalRef (native_filterId);
		}

		static Delegate cb_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_;
		IntPtr id_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// The LiveData produced by the managed implementation is returned to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetNewsLiveData_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId, IntPtr native_filterId)
		{
			IUserFeedDao __this = global::Java.Lang.Object.GetObject<IUserFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
			string filterId = JNIEnv.GetString (native_filterId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetNewsLiveData (userId, filterId));
		}

		static Delegate GetGetNewsLiveData_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetNewsLiveData_Ljava_lang_String_Ljava_lang_String_);
			return cb_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The LiveData wrapper takes over the local reference returned by CallObjectMethod; only
		/// the two argument strings are deleted here.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData GetNewsLiveData (string userId, string filterId)
		{
			if (id_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNewsLiveData", "(Ljava/lang/String;Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_userId);
			__args [1] = new JValue (native_filterId);
			global::AndroidX.Lifecycle.LiveData __retval = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getNewsLiveData_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_userId);
			JNIEnv.DeleteLocalRef (native_filterId);
			return __retval;
		}

		static Delegate cb_insertAll_Ljava_util_List_;
		IntPtr id_insertAll_Ljava_util_List_;

		/// <summary>
		/// The incoming list is borrowed, so it is wrapped with DoNotTransfer and not released
		/// here.
		/// </summary>
		static void n_InsertAll_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			IUserFeedDao __this = global::Java.Lang.Object.GetObject<IUserFeedDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<AE.Selvelia.News.DB.UserFeed> channel = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.UserFeed>.FromJniHandle (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.InsertAll (channel);
		}

		static Delegate GetInsertAll_Ljava_util_List_Handler ()
		{
			if (cb_insertAll_Ljava_util_List_ == null)
				cb_insertAll_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertAll_Ljava_util_List_);
			return cb_insertAll_Ljava_util_List_;
		}

		/// <summary>
		/// The UserFeed items are converted into a local reference to a Java list, passed as the
		/// single argument, and deleted once the call returns.
		/// </summary>
		public unsafe void InsertAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.UserFeed> channel)
		{
			if (id_insertAll_Ljava_util_List_ == IntPtr.Zero)
				id_insertAll_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertAll", "(Ljava/util/List;)V");
			IntPtr native_channel = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.UserFeed>.ToLocalJniHandle (channel);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channel);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_insertAll_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_channel);
		}
	}
}
