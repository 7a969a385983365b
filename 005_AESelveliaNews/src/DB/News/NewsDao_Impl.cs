/*
 * Exposes a Java Room DAO object to managed code: each member forwards to the Java method with the
 * same name and JNI signature through the shared `_members` table. Arguments become JNI values
 * (strings become local Java strings, lists become local Java lists), and returned object handles
 * are wrapped as managed `LiveData` or lists that take over the returned local reference. Local
 * references made for arguments are deleted in `finally` blocks, and managed arguments are kept
 * reachable until the call returns. An instance comes either from a `RoomDatabase` or from
 * wrapping an existing Java handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.News {
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsDao_Impl", DoNotGenerateAcw=true)]
	public sealed class NewsDao_Impl : global::Java.Lang.Object, global::AE.Selvelia.News.DB.News.INewsDao {
		/// <summary>
		/// Caches the JNI class and method lookups, keyed by the name-plus-signature strings that
		/// each member passes, and every member of this class goes through this one table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/NewsDao_Impl", typeof (NewsDao_Impl));

		/// <summary>
		/// Hides the base `class_ref` so that code using this type gets the JNI class handle of
		/// this Java class rather than a base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		/// <summary>
		/// Wraps a Java object that already exists, and `transfer` says whether this wrapper takes
		/// ownership of the given reference.
		/// </summary>
		internal NewsDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsDao_Impl']/constructor[@name='NewsDao_Impl' and count(parameter)=1 and parameter[1][@type='androidx.room.RoomDatabase']]"
		[Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe NewsDao_Impl (global::AndroidX.Room.RoomDatabase __db)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is already bound to a Java object, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null database is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((__db == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __db).Handle);
				// `StartCreateInstance` allocates the Java object for the runtime type, and
				// `SetHandle` binds it and takes the local reference. Only then does
				// `FinishCreateInstance` run the Java constructor with `__args`, so the handle has
				// to be set between the two calls.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/room/RoomDatabase;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/room/RoomDatabase;)V", this, __args);
			} finally {
				// Only the raw handle of `__db` was passed, so the managed object is held
				// reachable until the JNI call has finished.
				global::System.GC.KeepAlive (__db);
			}
		}

		public unsafe global::AndroidX.Lifecycle.LiveData AllLiveData {
			[Register ("getAllLiveData", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				const string __id = "getAllLiveData.()Landroidx/lifecycle/LiveData;";
				// The call is dispatched virtually on the Java object, so the Java implementation
				// decides what is returned.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod  (__id, this, null);
				// Wraps the returned local reference as managed `LiveData` and takes ownership of
				// it.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("clear", "()V", "")]
		public unsafe void Clear ()
		{
			const string __id = "clear.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod  (__id, this, null);
		}

		[Register ("countForNewsId", "(Ljava/lang/String;)I", "")]
		public unsafe int CountForNewsId (string id)
		{
			const string __id = "countForNewsId.(Ljava/lang/String;)I";
			// Converts `id` into a Java string local reference, which the `finally` block deletes
			// even when the call throws.
			var native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				// Returns the `int` the Java method gives back, unchanged.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		[Register ("deleteOutdated", "(J)I", "")]
		public unsafe int DeleteOutdated (long thresholdMillis)
		{
			const string __id = "deleteOutdated.(J)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// `thresholdMillis` is passed by value as a Java `long`, and the Java method's `int`
			// result is returned as is, so no reference needs cleanup.
			__args [0] = new JniArgumentValue (thresholdMillis);
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
		}

		[Register ("getNewsForChannel", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetNewsForChannel (string id)
		{
			const string __id = "getNewsForChannel.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			var native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				// Same pattern as `GetNewsItem`: one string argument in, a `LiveData` handle out
				// that the wrapper takes over.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod  (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		[Register ("getNewsItem", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetNewsItem (string id)
		{
			const string __id = "getNewsItem.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			var native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod  (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		[Register ("insertIgnore", "(Ljava/util/List;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> InsertIgnore (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.News.News>? channel)
		{
			const string __id = "insertIgnore.(Ljava/util/List;)Ljava/util/List;";
			// Copies the managed list into a Java list local reference, which is deleted in
			// `finally` after the call.
			var native_channel = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (channel);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channel);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod  (__id, this, __args);
				// Wraps the returned Java list of `Long` as a managed list that owns the returned
				// reference.
				return global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_channel);
				// Keeps `channel` reachable until the Java call has used the list built from it.
				global::System.GC.KeepAlive (channel);
			}
		}

		[Register ("insertReplace", "(Ljava/util/List;)V", "")]
		public unsafe void InsertReplace (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.News.News>? news)
		{
			const string __id = "insertReplace.(Ljava/util/List;)V";
			// Same marshalling as `InsertIgnore`, but the Java method returns nothing.
			var native_news = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (news);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_news);
				_members.InstanceMethods.InvokeAbstractVoidMethod  (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_news);
				global::System.GC.KeepAlive (news);
			}
		}

		[Register ("update", "(Ljava/util/List;)V", "")]
		public unsafe void Update (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.News.News>? news)
		{
			const string __id = "update.(Ljava/util/List;)V";
			// The list is converted the same way as for the insert methods, and both the local
			// reference and the managed list are released only after the call.
			var native_news = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (news);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_news);
				_members.InstanceMethods.InvokeAbstractVoidMethod  (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_news);
				global::System.GC.KeepAlive (news);
			}
		}
	}
}
