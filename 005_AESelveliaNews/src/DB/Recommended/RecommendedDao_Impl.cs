/*
 * Wraps the Java class RecommendedDao_Impl as an IRecommendedDao built over an androidx.room
 * RoomDatabase. Its methods forward to Java methods named delete, deleteAll, deleteAllTyped, get,
 * getAll, getAllLiveData, insert and insertAll. An instance is first created from a RoomDatabase
 * peer. After that, each method converts its arguments to JniArgumentValue entries, calls the
 * matching Java method virtually through _members.InstanceMethods, and wraps any returned
 * reference as a Recommended, a list or a LiveData. Java strings and lists created for arguments
 * are local references deleted in finally blocks. Managed object arguments are passed to
 * GC.KeepAlive after the call so their handles stay valid during it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Recommended {
	[global::Android.Runtime.Register ("ae/selvelia/news/db/recommended/RecommendedDao_Impl", DoNotGenerateAcw=true)]
	public sealed partial class RecommendedDao_Impl : global::Java.Lang.Object, global::AE.Selvelia.News.DB.Recommended.IRecommendedDao {
		/// <summary>
		/// Resolves the JNI class handle through _members, the same way as the other bindings in
		/// this namespace.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java DAO object; transfer says whether the wrapper takes over the
		/// given reference.
		/// </summary>
		internal RecommendedDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/constructor[@name='RecommendedDao_Impl' and count(parameter)=1 and parameter[1][@type='androidx.room.RoomDatabase']]"
		[Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe RecommendedDao_Impl (global::AndroidX.Room.RoomDatabase __db) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already attached Java instance means there is nothing to create, so the
			// constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null database reaches the Java constructor as a null reference.
				__args [0] = new JniArgumentValue (__db == null ? IntPtr.Zero : ((global::Java.Lang.Object) __db).Handle);
				// Allocation, binding with SetHandle, then running the Java constructor must
				// happen in this order so the wrapper owns the handle before the constructor body
				// runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/room/RoomDatabase;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/room/RoomDatabase;)V", this, __args);
			} finally {
				GC.KeepAlive (__db);
			}
		}

		/// <summary>
		/// Lookup cache for RecommendedDao_Impl; every call below resolves its method id through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/recommended/RecommendedDao_Impl", typeof (RecommendedDao_Impl));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='delete' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("delete", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void Delete (string channelId, string userId)
		{
			const string __id = "delete.(Ljava/lang/String;Ljava/lang/String;)V";
			// Argument order here (channelId, then userId) must match the Java signature, not the
			// order these values are usually named in.
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_channelId);
				__args [1] = new JniArgumentValue (native_userId);
				// InvokeAbstractVoidMethod dispatches virtually on the Java object, unlike the
				// non-virtual calls used by the Recommended getters.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Deleting in finally releases both Java strings even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_channelId);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='deleteAll' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteAll", "(Ljava/lang/String;)V", "")]
		public unsafe void DeleteAll (string userId)
		{
			const string __id = "deleteAll.(Ljava/lang/String;)V";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				// deleteAll receives only the user id string.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='deleteAllTyped' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='ae.selvelia.news.db.channel.ChannelType']]"
		[Register ("deleteAllTyped", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)V", "")]
		public unsafe void DeleteAllTyped (string userId, global::AE.Selvelia.News.DB.Channel.ChannelType channelType)
		{
			const string __id = "deleteAllTyped.(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)V";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userId);
				// A null channelType is sent as a null reference; the user id string is the only
				// local reference to release.
				__args [1] = new JniArgumentValue (channelType == null ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (channelType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='get' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/recommended/Recommended;", "")]
		public unsafe global::AE.Selvelia.News.DB.Recommended.Recommended Get (string channelId, string userId)
		{
			const string __id = "get.(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/recommended/Recommended;";
			IntPtr native_channelId = JNIEnv.NewString (channelId);
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_channelId);
				__args [1] = new JniArgumentValue (native_userId);
				// InvokeAbstractObjectMethod returns a local reference to the Java result, or a
				// null reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject maps the handle to a managed Recommended and takes over the local
				// reference; a null reference from Java becomes null.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Recommended.Recommended> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_channelId);
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='getAll' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAll", "(Ljava/lang/String;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Recommended.Recommended> GetAll (string userId)
		{
			const string __id = "getAll.(Ljava/lang/String;)Ljava/util/List;";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// FromJniHandle wraps the returned java.util.List as an IList<Recommended> and
				// takes over its local reference.
				return global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Recommended.Recommended>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='getAllLiveData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAllLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetAllLiveData (string userId)
		{
			const string __id = "getAllLiveData.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The result is typed only as AndroidX.Lifecycle.LiveData because the JNI
				// signature carries no element type.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='insert' and count(parameter)=1 and parameter[1][@type='ae.selvelia.news.db.recommended.Recommended']]"
		[Register ("insert", "(Lae/selvelia/news/db/recommended/Recommended;)V", "")]
		public unsafe void Insert (global::AE.Selvelia.News.DB.Recommended.Recommended recommended)
		{
			const string __id = "insert.(Lae/selvelia/news/db/recommended/Recommended;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null recommended reaches Java as a null reference.
				__args [0] = new JniArgumentValue (recommended == null ? IntPtr.Zero : ((global::Java.Lang.Object) recommended).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (recommended);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.recommended']/class[@name='RecommendedDao_Impl']/method[@name='insertAll' and count(parameter)=1 and parameter[1][@type='java.util.List<ae.selvelia.news.db.recommended.Recommended>']]"
		[Register ("insertAll", "(Ljava/util/List;)V", "")]
		public unsafe void InsertAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Recommended.Recommended> recommended)
		{
			const string __id = "insertAll.(Ljava/util/List;)V";
			// Builds a Java list from the managed items as a local reference; the finally block
			// deletes it after insertAll returns or throws.
			IntPtr native_recommended = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Recommended.Recommended>.ToLocalJniHandle (recommended);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_recommended);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_recommended);
				// Keeps the managed list and the items it holds reachable until Java has finished
				// with the handle.
				GC.KeepAlive (recommended);
			}
		}
	}
}
