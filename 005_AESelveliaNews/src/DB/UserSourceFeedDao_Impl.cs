/*
 * Managed peer for a concrete Java class implementing IUserSourceFeedDao, built from a Room
 * database. Unlike a cached-method-ID invoker, it dispatches through _members.InstanceMethods
 * using "name.(signature)" strings. Each method converts its arguments and invokes the Java method
 * virtually on this instance. In a finally block it then releases the local references it created
 * and calls GC.KeepAlive on the managed arguments, so their handles stay valid for the whole call
 * even if it throws.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB
{
	[Register ("ae/selvelia/news/db/UserSourceFeedDao_Impl", DoNotGenerateAcw = true)]
	public sealed class UserSourceFeedDao_Impl : Java.Lang.Object, IUserSourceFeedDao
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/UserSourceFeedDao_Impl", typeof (UserSourceFeedDao_Impl));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this peer takes ownership of
		/// it.
		/// </summary>
		internal UserSourceFeedDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe UserSourceFeedDao_Impl (AndroidX.Room.RoomDatabase __db)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroidx/room/RoomDatabase;)V";

			// If a Java instance is already bound to this object, creating a second one is
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__db == null ? IntPtr.Zero : __db.Handle);
				// Creates the Java object using the constructor signature for the runtime type
				// from GetType(). SetHandle takes ownership of the returned local reference, and
				// FinishCreateInstance then completes construction.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps __db reachable until the Java constructor has used its handle.
				GC.KeepAlive (__db);
			}
		}

		[Register ("delete", "(Ljava/lang/String;Lae/selvelia/news/db/FeedType;)V", "")]
		public unsafe void Delete (string userId, FeedType feedType)
		{
			const string __id = "delete.(Ljava/lang/String;Lae/selvelia/news/db/FeedType;)V";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (feedType == null ? IntPtr.Zero : feedType.Handle);
				// Dispatches virtually on this instance, so a Java override of delete is the one
				// that runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (feedType);
			}
		}

		[Register ("getNewsMediaLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe AndroidX.Lifecycle.LiveData GetNewsMediaLiveData (string userId)
		{
			const string __id = "getNewsMediaLiveData.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The wrapper takes ownership of the returned local reference, so only the
				// argument's reference is released in finally.
				return Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[Register ("getNewsTopicsLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe AndroidX.Lifecycle.LiveData GetNewsTopicsLiveData (string userId)
		{
			const string __id = "getNewsTopicsLiveData.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return Java.Lang.Object.GetObject<AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[Register ("insertAll", "(Ljava/util/List;)V", "")]
		public unsafe void InsertAll (IList<UserSourceFeed> channel)
		{
			const string __id = "insertAll.(Ljava/util/List;)V";
			// The Java list built from the managed list is a local reference that the finally
			// block deletes.
			IntPtr native_channel = JavaList<UserSourceFeed>.ToLocalJniHandle (channel);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channel);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_channel);
				GC.KeepAlive (channel);
			}
		}
	}
}
