/*
 * Wraps a Java object that implements the NewsDao interface so managed code can call it through
 * INewsDao, and supplies the native callbacks Java uses when a managed type implements that
 * interface. Outbound, each member lazily looks up a JNI method ID on the object's runtime class
 * held in class_ref, converts its arguments to JNI values, calls the Java method and wraps the
 * result. Inbound, each Get...Handler builds and caches a delegate over an n_ method, which finds
 * the managed peer for the Java receiver, converts the arguments and forwards the call. class_ref
 * is set by the constructor and released by Dispose.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AE.Selvelia.News.DB.News {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.news.db.news']/interface[@name='NewsDao']"
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsDao", DoNotGenerateAcw=true)]
	internal class INewsDaoInvoker : global::Java.Lang.Object, global::AE.Selvelia.News.DB.News.INewsDao {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor.
		/// Every method ID in this class is looked up against it rather than against the interface
		/// class. It is IntPtr.Zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// JNI class of the NewsDao interface itself, taken from _members; Validate uses it for the
		/// instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the runtime class and the managed peer type it uses for
		/// this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a JNI handle, typed as INewsDao; transfer decides whether
		/// ownership of the handle moves to the returned object.
		/// </summary>
		public static new AE.Selvelia.News.DB.News.INewsDao? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle whose object does not implement
		/// NewsDao is rejected with an InvalidCastException before the base ever takes ownership of
		/// it. The exception message names the actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.news.NewsDao"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and then zeroes it, so a repeated Dispose skips the
		/// delete instead of releasing the same reference twice; the base dispose runs last.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	public INewsDaoInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns only a local reference, valid for the current native call.
		// Promoting it to a global reference keeps the class usable for the wrapper's lifetime,
		// after which the local one is released.
		IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
		class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
		global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
	}
		/// <summary>
		/// Cached delegate for the getAllLiveData callback. It is null until
		/// GetGetAllLiveDataHandler first runs, and because it is static, all instances share it.
		/// </summary>
		static Delegate? cb_getAllLiveData;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register connector string of INewsDao.AllLiveData. Creates the
		/// JNINativeWrapper delegate over n_GetAllLiveData on the first call and returns the cached
		/// one afterward; the other Get...Handler methods below follow the same pattern.
		/// </summary>
		static Delegate GetGetAllLiveDataHandler ()
		{
			if (cb_getAllLiveData == null)
				cb_getAllLiveData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAllLiveData);
			return cb_getAllLiveData;
		}

		/// <summary>
		/// Called from Java with the receiver's JNI handle. DoNotTransfer leaves that reference
		/// with the caller, and the LiveData result is returned as a new local reference for Java
		/// to own.
		/// </summary>
		static IntPtr n_GetAllLiveData (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.AllLiveData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache where IntPtr.Zero means not yet looked up; each id_ field
		/// below works the same way.
		/// </summary>
		IntPtr id_getAllLiveData;
		public unsafe global::AndroidX.Lifecycle.LiveData AllLiveData {
			get {
				if (id_getAllLiveData == IntPtr.Zero)
					id_getAllLiveData = JNIEnv.GetMethodID (class_ref, "getAllLiveData", "()Landroidx/lifecycle/LiveData;");
				// TransferLocalRef hands the local reference returned by CallObjectMethod to the
				// LiveData wrapper, so no separate DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (Handle, id_getAllLiveData), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.Clear ();
		}
#pragma warning restore 0169

		IntPtr id_clear;
		public unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clear);
		}

		static Delegate? cb_countForNewsId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCountForNewsId_Ljava_lang_String_Handler ()
		{
			if (cb_countForNewsId_Ljava_lang_String_ == null)
				cb_countForNewsId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_CountForNewsId_Ljava_lang_String_);
			return cb_countForNewsId_Ljava_lang_String_;
		}

		static int n_CountForNewsId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The string argument reference belongs to the Java caller, so it is read with
			// DoNotTransfer and copied into a managed string.
			string? id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CountForNewsId (id);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_countForNewsId_Ljava_lang_String_;
		public unsafe int CountForNewsId (string id)
		{
			if (id_countForNewsId_Ljava_lang_String_ == IntPtr.Zero)
				id_countForNewsId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "countForNewsId", "(Ljava/lang/String;)I");
			// NewString creates a local java.lang.String reference. It is placed in a one-slot
			// stack-allocated argument array and deleted once CallIntMethod has returned.
			IntPtr native_id = JNIEnv.NewString (id);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_id);
			var __rm = JNIEnv.CallIntMethod (Handle, id_countForNewsId_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_id);
			return __rm;
		}

		static Delegate? cb_deleteOutdated_J;
#pragma warning disable 0169
		static Delegate GetDeleteOutdated_JHandler ()
		{
			if (cb_deleteOutdated_J == null)
				cb_deleteOutdated_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_DeleteOutdated_J);
			return cb_deleteOutdated_J;
		}

		static int n_DeleteOutdated_J (IntPtr jnienv, IntPtr native__this, long thresholdMillis)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.DeleteOutdated (thresholdMillis);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_deleteOutdated_J;
		public unsafe int DeleteOutdated (long thresholdMillis)
		{
			if (id_deleteOutdated_J == IntPtr.Zero)
				id_deleteOutdated_J = JNIEnv.GetMethodID (class_ref, "deleteOutdated", "(J)I");
			// A long is passed by value inside the JValue, so unlike the string-taking methods
			// there is no local reference to release afterward.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (thresholdMillis);
			var __rm = JNIEnv.CallIntMethod (Handle, id_deleteOutdated_J, __args);
			return __rm;
		}

		static Delegate? cb_getNewsForChannel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetNewsForChannel_Ljava_lang_String_Handler ()
		{
			if (cb_getNewsForChannel_Ljava_lang_String_ == null)
				cb_getNewsForChannel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNewsForChannel_Ljava_lang_String_);
			return cb_getNewsForChannel_Ljava_lang_String_;
		}

		static IntPtr n_GetNewsForChannel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetNewsForChannel (id));
		}
#pragma warning restore 0169

		IntPtr id_getNewsForChannel_Ljava_lang_String_;
		public unsafe global::AndroidX.Lifecycle.LiveData GetNewsForChannel (string id)
		{
			if (id_getNewsForChannel_Ljava_lang_String_ == IntPtr.Zero)
				id_getNewsForChannel_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNewsForChannel", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_id = JNIEnv.NewString (id);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_id);
			// The result reference is taken over by the LiveData wrapper, while the argument
			// string native_id is still deleted explicitly on the next line.
			var __ret = global::Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (Handle, id_getNewsForChannel_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		static Delegate? cb_getNewsItem_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetNewsItem_Ljava_lang_String_Handler ()
		{
			if (cb_getNewsItem_Ljava_lang_String_ == null)
				cb_getNewsItem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNewsItem_Ljava_lang_String_);
			return cb_getNewsItem_Ljava_lang_String_;
		}

		static IntPtr n_GetNewsItem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetNewsItem (id));
		}
#pragma warning restore 0169

		IntPtr id_getNewsItem_Ljava_lang_String_;
		public unsafe global::AndroidX.Lifecycle.LiveData GetNewsItem (string id)
		{
			if (id_getNewsItem_Ljava_lang_String_ == IntPtr.Zero)
				id_getNewsItem_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNewsItem", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_id = JNIEnv.NewString (id);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_id);
			var __ret = global::Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod (Handle, id_getNewsItem_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		static Delegate? cb_insertIgnore_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetInsertIgnore_Ljava_util_List_Handler ()
		{
			if (cb_insertIgnore_Ljava_util_List_ == null)
				cb_insertIgnore_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_InsertIgnore_Ljava_util_List_);
			return cb_insertIgnore_Ljava_util_List_;
		}

		static IntPtr n_InsertIgnore_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// FromJniHandle with DoNotTransfer wraps the caller's java.util.List without taking
			// ownership of its reference.
			global::System.Collections.Generic.IList<AE.Selvelia.News.DB.News.News>? channel = Android.Runtime.JavaList<AE.Selvelia.News.DB.News.News>.FromJniHandle (native_channel, JniHandleOwnership.DoNotTransfer)!;
			// The IList of Long returned by the managed implementation is converted back into a
			// java.util.List local reference for Java to receive.
			return JavaList<global::Java.Lang.Long>.ToLocalJniHandle (__this.InsertIgnore (channel));
		}
#pragma warning restore 0169

		IntPtr id_insertIgnore_Ljava_util_List_;
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> InsertIgnore (global::System.Collections.Generic.IList<AE.Selvelia.News.DB.News.News> channel)
		{
			if (id_insertIgnore_Ljava_util_List_ == IntPtr.Zero)
				id_insertIgnore_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertIgnore", "(Ljava/util/List;)Ljava/util/List;");
			// ToLocalJniHandle turns the managed list into a java.util.List local reference, which
			// is deleted after the call; InsertReplace and Update use the same conversion.
			IntPtr native_channel = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (channel);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channel);
			// The result is wrapped with TransferLocalRef, so the returned IList wraps the Java
			// list object that the call produced and owns its reference.
			var __ret = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_insertIgnore_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_channel);
			return __ret;
		}

		static Delegate? cb_insertReplace_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetInsertReplace_Ljava_util_List_Handler ()
		{
			if (cb_insertReplace_Ljava_util_List_ == null)
				cb_insertReplace_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertReplace_Ljava_util_List_);
			return cb_insertReplace_Ljava_util_List_;
		}

		static void n_InsertReplace_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_news)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// As in n_InsertIgnore_Ljava_util_List_, the incoming list is wrapped without taking
			// ownership; nothing is returned to Java.
			global::System.Collections.Generic.IList<AE.Selvelia.News.DB.News.News>? news = Android.Runtime.JavaList<AE.Selvelia.News.DB.News.News>.FromJniHandle (native_news, JniHandleOwnership.DoNotTransfer)!;
			__this.InsertReplace (news);
		}
#pragma warning restore 0169

		IntPtr id_insertReplace_Ljava_util_List_;
		public unsafe void InsertReplace (global::System.Collections.Generic.IList<AE.Selvelia.News.DB.News.News> news)
		{
			if (id_insertReplace_Ljava_util_List_ == IntPtr.Zero)
				id_insertReplace_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertReplace", "(Ljava/util/List;)V");
			IntPtr native_news = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (news);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_news);
			JNIEnv.CallVoidMethod (Handle, id_insertReplace_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_news);
		}

		static Delegate? cb_update_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_util_List_Handler ()
		{
			if (cb_update_Ljava_util_List_ == null)
				cb_update_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Update_Ljava_util_List_);
			return cb_update_Ljava_util_List_;
		}

		static void n_Update_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_news)
		{
			global::AE.Selvelia.News.DB.News.INewsDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.News.INewsDao> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<AE.Selvelia.News.DB.News.News>? news = Android.Runtime.JavaList<AE.Selvelia.News.DB.News.News>.FromJniHandle (native_news, JniHandleOwnership.DoNotTransfer)!;
			__this.Update (news);
		}
#pragma warning restore 0169

		IntPtr id_update_Ljava_util_List_;
		public unsafe void Update (global::System.Collections.Generic.IList<AE.Selvelia.News.DB.News.News> news)
		{
			if (id_update_Ljava_util_List_ == IntPtr.Zero)
				id_update_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/List;)V");
			IntPtr native_news = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (news);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_news);
			JNIEnv.CallVoidMethod (Handle, id_update_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_news);
		}

		/// <summary>
		/// Peer-member table for the NewsDao JNI class, bound to this invoker type; java_class_ref,
		/// JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/NewsDao", typeof (INewsDaoInvoker));
	}
}
