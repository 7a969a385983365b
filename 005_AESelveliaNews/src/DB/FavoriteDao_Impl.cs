/*
 * Exposes a Java favorites data-access object to C# through JNI. Each method turns its managed
 * arguments into JNI values, calls the Java method of the same name by its descriptor, and turns
 * any result back into a managed object. All lookups of the Java class and its methods go through
 * the shared _members table. Java strings and lists made for a call are local references that each
 * method deletes in a finally block, so they are released even when the Java side throws. An
 * instance has to be built from a RoomDatabase, or has to wrap an existing Java handle, before its
 * methods can reach Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB {

	[global::Android.Runtime.Register ("ae/selvelia/news/db/FavoriteDao_Impl", DoNotGenerateAcw=true)]
	public sealed class FavoriteDao_Impl : global::Java.Lang.Object, global::AE.Selvelia.News.DB.IFavoriteDao {
		/// <summary>
		/// Binds this wrapper to the Java class by name. The string must match the one in the
		/// Register attribute and the class on the Java side, or member lookups cannot resolve.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/FavoriteDao_Impl", typeof (FavoriteDao_Impl));

		/// <summary>
		/// Raw JNI handle of the Java class, read from _members on each access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report to the Java.Lang.Object base which Java class
		/// and managed type this wrapper is bound to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the given reference.
		/// </summary>
		internal FavoriteDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe FavoriteDao_Impl (global::AndroidX.Room.RoomDatabase __db)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this wrapper, so a second
			// one is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument lives in a stack buffer for the JNI call; a null database is sent
				// to Java as a null reference (IntPtr.Zero).
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((__db == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __db).Handle);
				// StartCreateInstance builds the Java object through its RoomDatabase constructor.
				// SetHandle then binds it to this wrapper and takes over the local reference.
				// FinishCreateInstance, which receives this, runs only after the handle is set.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/room/RoomDatabase;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/room/RoomDatabase;)V", this, __args);
			} finally {
				// Keeps __db reachable until the Java constructor returns, so the handle read from
				// it stays valid during the call.
				GC.KeepAlive (__db);
			}
		}

		[global::Android.Runtime.Register ("changeNotifyStatus", "(Ljava/lang/String;ZLjava/lang/String;)V", "")]
		public unsafe void ChangeNotifyStatus (string channelId, bool status, string userId)
		{
			// Both strings become Java local references that the finally block deletes, whatever
			// the outcome.
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_channelId);
				// status is sent as a JNI boolean, matching the Z in the descriptor.
				__args [1] = new JniArgumentValue (status);
				__args [2] = new JniArgumentValue (native_userId);
				// The key is the Java method name plus its JNI descriptor, here (String, boolean,
				// String) returning void; the call dispatches on the Java object's actual class.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("changeNotifyStatus.(Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[global::Android.Runtime.Register ("delete", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void Delete (string channelId, string userId)
		{
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_channelId);
				__args [1] = new JniArgumentValue (native_userId);
				// channelId and userId go in that order, matching the two String parameters of the
				// Java delete method.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("delete.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[global::Android.Runtime.Register ("deleteAll", "(Ljava/lang/String;)V", "")]
		public unsafe void DeleteAll (string userId)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				// userId is the single String argument of the Java deleteAll method.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("deleteAll.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/Favorite;", "")]
		public unsafe global::AE.Selvelia.News.DB.Favorite Get (string channelId, string userId)
		{
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_channelId);
				__args [1] = new JniArgumentValue (native_userId);
				// The Java Favorite comes back as a local reference. GetObject turns it into a
				// managed Favorite and takes over that reference, so this method does not delete
				// it.
				var __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("get.(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/Favorite;", this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Favorite> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[global::Android.Runtime.Register ("getAll", "(Ljava/lang/String;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Favorite> GetAll (string userId)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAll.(Ljava/lang/String;)Ljava/util/List;", this, __args);
				// FromJniHandle turns the returned java.util.List into an IList of Favorite and
				// takes over the local reference.
				return global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Favorite>.FromJniHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[global::Android.Runtime.Register ("getAllLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetAllLiveData (string userId)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				var __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAllLiveData.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", this, __args);
				// The result uses the non-generic LiveData binding, so the C# signature does not
				// carry the element type.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		[global::Android.Runtime.Register ("insert", "(Lae/selvelia/news/db/Favorite;)V", "")]
		public unsafe void Insert (global::AE.Selvelia.News.DB.Favorite favorite)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the Favorite's handle is sent. The KeepAlive in the finally block keeps the
				// managed wrapper, and with it that handle, alive until Java returns.
				__args [0] = new JniArgumentValue ((favorite == null) ? IntPtr.Zero : ((global::Java.Lang.Object) favorite).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("insert.(Lae/selvelia/news/db/Favorite;)V", this, __args);
			} finally {
				GC.KeepAlive (favorite);
			}
		}

		[global::Android.Runtime.Register ("insertAll", "(Ljava/util/List;)V", "")]
		public unsafe void InsertAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Favorite> favorites)
		{
			// Builds a Java list from the managed list as a local reference. The finally block
			// deletes it, and favorites is kept alive until then.
			IntPtr native_favorites = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Favorite>.ToLocalJniHandle (favorites);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_favorites);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("insertAll.(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_favorites);
				GC.KeepAlive (favorites);
			}
		}

	}
}
