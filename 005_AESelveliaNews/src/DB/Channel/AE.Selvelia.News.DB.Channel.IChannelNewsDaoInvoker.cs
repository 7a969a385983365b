/*
 * Lets managed code call a Java object that implements the ChannelNewsDao interface over JNI, and
 * routes calls made from Java into a managed IChannelNewsDao. Validate checks the handle's type
 * before the base constructor runs. The constructor then caches a global reference to the object's
 * runtime class, and Dispose frees it. Each outbound method looks up its JNI method ID against
 * that class on first use and caches it. It turns the arguments into JNI local references, makes
 * the call, and deletes those references. The static n_ callbacks wrap incoming handles without
 * taking ownership of them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel {
	[global::Android.Runtime.Register ("ae/selvelia/news/db/channel/ChannelNewsDao", DoNotGenerateAcw=true)]
	internal class IChannelNewsDaoInvoker : global::Java.Lang.Object, global::AE.Selvelia.News.DB.Channel.IChannelNewsDao {

		/// <summary>
		/// Global reference to the wrapped object's concrete runtime class, not the interface
		/// class. It is used for method ID lookup and as ThresholdClass, and stays valid until
		/// Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface class reference held by _members, which Validate uses for its instance-of
		/// check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Per-instance method IDs that stay zero until the first call to the matching method,
		/// which looks each one up against class_ref.
		/// </summary>
		IntPtr id_deleteChannelNews_Ljava_lang_String_;
		IntPtr id_getChannelNews_Ljava_lang_String_;
		IntPtr id_insertIgnore_Ljava_util_List_;
		public static new global::AE.Selvelia.News.DB.Channel.IChannelNewsDao GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelNewsDao> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle of the wrong Java type throws
		/// InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.channel.ChannelNewsDao"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Resetting to zero after deletion means a repeated Dispose does not delete the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IChannelNewsDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid in the current JNI
			// frame. It is promoted to a global reference for the wrapper's lifetime, and then the
			// local one is released.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_deleteChannelNews_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDeleteChannelNews_Ljava_lang_String_Handler ()
		{
			// The delegate is created on the first request and reused for every later request.
			if (cb_deleteChannelNews_Ljava_lang_String_ == null)
				cb_deleteChannelNews_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteChannelNews_Ljava_lang_String_);
			return cb_deleteChannelNews_Ljava_lang_String_;
		}

		static void n_DeleteChannelNews_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId)
		{
			// The Java caller owns both handles, so DoNotTransfer wraps them without deleting
			// them.
			global::AE.Selvelia.News.DB.Channel.IChannelNewsDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelNewsDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			__this.DeleteChannelNews (channelId);
		}
#pragma warning restore 0169

		public unsafe void DeleteChannelNews (string channelId)
		{
			if (id_deleteChannelNews_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteChannelNews_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteChannelNews", "(Ljava/lang/String;)V");
			// NewString creates a local reference that must be freed after the call, which the
			// last line of this method does.
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelId);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_deleteChannelNews_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_channelId);
		}

		static Delegate cb_getChannelNews_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetChannelNews_Ljava_lang_String_Handler ()
		{
			if (cb_getChannelNews_Ljava_lang_String_ == null)
				cb_getChannelNews_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetChannelNews_Ljava_lang_String_);
			return cb_getChannelNews_Ljava_lang_String_;
		}

		static IntPtr n_GetChannelNews_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelId)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelNewsDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelNewsDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string channelId = JNIEnv.GetString (native_channelId, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference that becomes the return value handed
			// back to Java.
			return JNIEnv.ToLocalJniHandle (__this.GetChannelNews (channelId));
		}
#pragma warning restore 0169

		public unsafe global::AndroidX.Lifecycle.LiveData GetChannelNews (string channelId)
		{
			if (id_getChannelNews_Ljava_lang_String_ == IntPtr.Zero)
				id_getChannelNews_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getChannelNews", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelId);
			// TransferLocalRef hands the returned local reference to the LiveData wrapper, so only
			// the argument reference is deleted here.
			global::AndroidX.Lifecycle.LiveData __ret = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getChannelNews_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_channelId);
			return __ret;
		}

		static Delegate cb_insertIgnore_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetInsertIgnore_Ljava_util_List_Handler ()
		{
			if (cb_insertIgnore_Ljava_util_List_ == null)
				cb_insertIgnore_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertIgnore_Ljava_util_List_);
			return cb_insertIgnore_Ljava_util_List_;
		}

		static void n_InsertIgnore_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_items)
		{
			global::AE.Selvelia.News.DB.Channel.IChannelNewsDao __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelNewsDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Presents the Java list as a managed IList of ChannelNews without taking ownership of
			// the caller's handle.
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.ChannelNews> items = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.ChannelNews>.FromJniHandle (native_items, JniHandleOwnership.DoNotTransfer);
			__this.InsertIgnore (items);
		}
#pragma warning restore 0169

		public unsafe void InsertIgnore (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Channel.ChannelNews> items)
		{
			if (id_insertIgnore_Ljava_util_List_ == IntPtr.Zero)
				id_insertIgnore_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertIgnore", "(Ljava/util/List;)V");
			// Converts the managed list into a Java list local reference, which is deleted once
			// the Java method returns.
			IntPtr native_items = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Channel.ChannelNews>.ToLocalJniHandle (items);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_items);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_insertIgnore_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_items);
		}

		/// <summary>
		/// Binds the Java interface name to this type and supplies the peer class used by
		/// java_class_ref and ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/channel/ChannelNewsDao", typeof (IChannelNewsDaoInvoker));
	}
}
