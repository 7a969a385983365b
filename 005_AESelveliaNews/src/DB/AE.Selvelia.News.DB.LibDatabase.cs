/*
 * Binds a Java Room database class so .NET code can use it and managed subclasses can implement
 * it. LibDatabase declares abstract accessors for eight DAOs. Each accessor has three supporting
 * members: a cached delegate, a getter named in its Register attribute that builds the delegate
 * once, and a native callback. That callback finds the managed peer and hands the returned DAO
 * back to Java as a local reference. LibDatabaseInvoker is the concrete type that wraps a Java
 * instance when the managed type is abstract, and it forwards every abstract member into Java.
 * Companion wraps the Java companion object, whose create method builds a database from a Context.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB {

	/// <summary>
	/// <para>Main database description.</para>
	/// </summary>
	/// <java-name>
	/// ae/selvelia/news/db/LibDatabase
	/// </java-name>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/LibDatabase", DoNotGenerateAcw=true)]
	public abstract class LibDatabase : global::AndroidX.Room.RoomDatabase {
		/// <summary>
		/// Holds the JNI callback for channelDao once it has been built. It stays null until the
		/// runtime first asks GetChannelDaoHandler for it.
		/// </summary>
		static Delegate? cb_channelDao;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ChannelDao names this method. The runtime calls it to get the
		/// native entry point for channelDao when the Java object is backed by a managed subclass.
		/// The delegate is created on the first call and the cached one is returned afterwards.
		/// </summary>
		static Delegate GetChannelDaoHandler ()
		{
			if (cb_channelDao == null)
				cb_channelDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ChannelDao);
			return cb_channelDao;
		}

		/// <summary>
		/// Java calls this when it invokes channelDao on a managed subclass. The peer is looked up
		/// with DoNotTransfer because the reference belongs to the JNI caller. The DAO returned by
		/// the managed override is turned into a new local reference, which Java then owns.
		/// </summary>
		static IntPtr n_ChannelDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ChannelDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// channelDao
		/// </java-name>
		[global::Android.Runtime.Register ("channelDao", "()Lae/selvelia/news/db/channel/ChannelDao;", "GetChannelDaoHandler")]
		public abstract AE.Selvelia.News.DB.Channel.IChannelDao ChannelDao ();
		/// <summary>
		/// Cached callback for channelNewsDao, filled on the first request in the same way as
		/// cb_channelDao.
		/// </summary>
		static Delegate? cb_channelNewsDao;
#pragma warning disable 0169
		static Delegate GetChannelNewsDaoHandler ()
		{
			if (cb_channelNewsDao == null)
				cb_channelNewsDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ChannelNewsDao);
			return cb_channelNewsDao;
		}

		/// <summary>
		/// Resolves the managed peer without taking its reference and returns the ChannelNewsDao
		/// override's result as a local handle for Java.
		/// </summary>
		static IntPtr n_ChannelNewsDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ChannelNewsDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// channelNewsDao
		/// </java-name>
		[global::Android.Runtime.Register ("channelNewsDao", "()Lae/selvelia/news/db/channel/ChannelNewsDao;", "GetChannelNewsDaoHandler")]
		public abstract AE.Selvelia.News.DB.Channel.IChannelNewsDao ChannelNewsDao ();
		/// <summary>
		/// Cached callback for favoriteDao, created lazily by GetFavoriteDaoHandler.
		/// </summary>
		static Delegate? cb_favoriteDao;
#pragma warning disable 0169
		static Delegate GetFavoriteDaoHandler ()
		{
			if (cb_favoriteDao == null)
				cb_favoriteDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FavoriteDao);
			return cb_favoriteDao;
		}

		static IntPtr n_FavoriteDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.FavoriteDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// favoriteDao
		/// </java-name>
		[global::Android.Runtime.Register ("favoriteDao", "()Lae/selvelia/news/db/FavoriteDao;", "GetFavoriteDaoHandler")]
		public abstract global::AE.Selvelia.News.DB.IFavoriteDao FavoriteDao ();
		/// <summary>
		/// Cached callback for filterDao, created lazily by GetFilterDaoHandler.
		/// </summary>
		static Delegate? cb_filterDao;
#pragma warning disable 0169
		static Delegate GetFilterDaoHandler ()
		{
			if (cb_filterDao == null)
				cb_filterDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FilterDao);
			return cb_filterDao;
		}

		static IntPtr n_FilterDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.FilterDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// filterDao
		/// </java-name>
		[global::Android.Runtime.Register ("filterDao", "()Lae/selvelia/news/db/filter/FilterDao;", "GetFilterDaoHandler")]
		public abstract AE.Selvelia.News.DB.Filter.IFilterDao FilterDao ();
		/// <summary>
		/// Cached callback for newsDao, created lazily by GetNewsDaoHandler.
		/// </summary>
		static Delegate? cb_newsDao;
#pragma warning disable 0169
		static Delegate GetNewsDaoHandler ()
		{
			if (cb_newsDao == null)
				cb_newsDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_NewsDao);
			return cb_newsDao;
		}

		static IntPtr n_NewsDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.NewsDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// newsDao
		/// </java-name>
		[global::Android.Runtime.Register ("newsDao", "()Lae/selvelia/news/db/news/NewsDao;", "GetNewsDaoHandler")]
		public abstract AE.Selvelia.News.DB.News.INewsDao NewsDao ();
		/// <summary>
		/// Cached callback for recommendedDao, created lazily by GetRecommendedDaoHandler.
		/// </summary>
		static Delegate? cb_recommendedDao;
#pragma warning disable 0169
		static Delegate GetRecommendedDaoHandler ()
		{
			if (cb_recommendedDao == null)
				cb_recommendedDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_RecommendedDao);
			return cb_recommendedDao;
		}

		static IntPtr n_RecommendedDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RecommendedDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// recommendedDao
		/// </java-name>
		[global::Android.Runtime.Register ("recommendedDao", "()Lae/selvelia/news/db/recommended/RecommendedDao;", "GetRecommendedDaoHandler")]
		public abstract AE.Selvelia.News.DB.Recommended.IRecommendedDao RecommendedDao ();
		/// <summary>
		/// Cached callback for userFeedDao, created lazily by GetUserFeedDaoHandler.
		/// </summary>
		static Delegate? cb_userFeedDao;
#pragma warning disable 0169
		static Delegate GetUserFeedDaoHandler ()
		{
			if (cb_userFeedDao == null)
				cb_userFeedDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_UserFeedDao);
			return cb_userFeedDao;
		}

		static IntPtr n_UserFeedDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.UserFeedDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// userFeedDao
		/// </java-name>
		[global::Android.Runtime.Register ("userFeedDao", "()Lae/selvelia/news/db/UserFeedDao;", "GetUserFeedDaoHandler")]
		public abstract global::AE.Selvelia.News.DB.IUserFeedDao UserFeedDao ();
		/// <summary>
		/// Cached callback for userSourceFeedDao, created lazily by GetUserSourceFeedDaoHandler. It
		/// is the last of the eight DAO accessors.
		/// </summary>
		static Delegate? cb_userSourceFeedDao;
#pragma warning disable 0169
		static Delegate GetUserSourceFeedDaoHandler ()
		{
			if (cb_userSourceFeedDao == null)
				cb_userSourceFeedDao = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_UserSourceFeedDao);
			return cb_userSourceFeedDao;
		}

		static IntPtr n_UserSourceFeedDao (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.LibDatabase __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.LibDatabase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.UserSourceFeedDao ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// userSourceFeedDao
		/// </java-name>
		[global::Android.Runtime.Register ("userSourceFeedDao", "()Lae/selvelia/news/db/UserSourceFeedDao;", "GetUserSourceFeedDaoHandler")]
		public abstract global::AE.Selvelia.News.DB.IUserSourceFeedDao UserSourceFeedDao ();
		/// <summary>
		/// JNI handle of the Java class ae/selvelia/news/db/LibDatabase, resolved through _members.
		/// The new modifier hides the base class's class_ref, so lookups made through this type use
		/// this class.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the member table of this type, so that instance method calls made through it
		/// resolve against the LibDatabase Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the base Java.Lang.Object which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value decides whether this wrapper
		/// takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected LibDatabase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			;
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LibDatabase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A non-zero handle here means the Java peer already exists. This happens when Java
			// created the object and is activating its managed side, so no second instance may be
			// made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// GetType() is used rather than typeof(LibDatabase), so that a managed subclass gets
			// the Java class registered for that subclass. The order Start, SetHandle, Finish must
			// be kept: the handle has to be set before FinishCreateInstance runs.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Per-type JNI member table keyed on the Java class name. All of this type's handle, type
		/// and method lookups go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/LibDatabase", typeof (LibDatabase));

		/// <java-name>
		/// ae/selvelia/news/db/LibDatabase$Companion
		/// </java-name>
		[global::Android.Runtime.Register ("ae/selvelia/news/db/LibDatabase$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// JNI handle of the ae/selvelia/news/db/LibDatabase$Companion class, taken from the
			/// companion's own member table.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Internal, so a Companion is only obtained by wrapping an existing Java companion
			/// object, never constructed from managed code.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
				;
			}

			[Register ("create", "(Landroid/content/Context;)Lae/selvelia/news/db/LibDatabase;", "")]
			public unsafe LibDatabase Create (global::Android.Content.Context? appContext)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null appContext is passed to Java as a zero handle.
					__args [0] = new JniArgumentValue ((appContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appContext).Handle);
					// Called nonvirtually because Companion is sealed, so no managed override can
					// exist.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("create.(Landroid/content/Context;)Lae/selvelia/news/db/LibDatabase;", this, __args);
					// TransferLocalRef lets the returned wrapper take ownership of the local
					// reference Java returned.
					return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.LibDatabase> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps appContext reachable until the Java call has returned, so its handle
					// stays valid while Java is using it.
					global::System.GC.KeepAlive (appContext);
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/LibDatabase$Companion", typeof (Companion));
		}
	}

	/// <summary>
	/// Registered under the same Java class as LibDatabase. It gives the runtime a concrete type to
	/// instantiate when a Java LibDatabase has to be wrapped, since LibDatabase itself is abstract.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/LibDatabase", DoNotGenerateAcw=true)]
	internal class LibDatabaseInvoker : LibDatabase {

		public LibDatabaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// A separate member table whose managed peer type is the invoker, while it still points at
		/// the LibDatabase Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/LibDatabase", typeof (LibDatabaseInvoker));
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// channelDao
		/// </java-name>
		[global::Android.Runtime.Register ("channelDao", "()Lae/selvelia/news/db/channel/ChannelDao;", "GetChannelDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.Channel.IChannelDao ChannelDao ()
		{
			// Calls the Java implementation through InvokeAbstractObjectMethod, so dispatch
			// follows the Java object's actual class. The result is wrapped with TransferLocalRef
			// so the wrapper owns the returned reference.
			const string __id = "channelDao.()Lae/selvelia/news/db/channel/ChannelDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// channelNewsDao
		/// </java-name>
		[global::Android.Runtime.Register ("channelNewsDao", "()Lae/selvelia/news/db/channel/ChannelNewsDao;", "GetChannelNewsDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.Channel.IChannelNewsDao ChannelNewsDao ()
		{
			// Forwards to Java's channelNewsDao in the same way, taking over the returned local
			// reference.
			const string __id = "channelNewsDao.()Lae/selvelia/news/db/channel/ChannelNewsDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Channel.IChannelNewsDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// favoriteDao
		/// </java-name>
		[global::Android.Runtime.Register ("favoriteDao", "()Lae/selvelia/news/db/FavoriteDao;", "GetFavoriteDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.IFavoriteDao FavoriteDao ()
		{
			// Forwards to Java's favoriteDao and wraps the result as IFavoriteDao.
			const string __id = "favoriteDao.()Lae/selvelia/news/db/FavoriteDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.IFavoriteDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// filterDao
		/// </java-name>
		[global::Android.Runtime.Register ("filterDao", "()Lae/selvelia/news/db/filter/FilterDao;", "GetFilterDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.Filter.IFilterDao FilterDao ()
		{
			// Forwards to Java's filterDao and wraps the result as IFilterDao.
			const string __id = "filterDao.()Lae/selvelia/news/db/filter/FilterDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Filter.IFilterDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// newsDao
		/// </java-name>
		[global::Android.Runtime.Register ("newsDao", "()Lae/selvelia/news/db/news/NewsDao;", "GetNewsDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.News.INewsDao NewsDao ()
		{
			// Forwards to Java's newsDao and wraps the result as INewsDao.
			const string __id = "newsDao.()Lae/selvelia/news/db/news/NewsDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.News.INewsDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// recommendedDao
		/// </java-name>
		[global::Android.Runtime.Register ("recommendedDao", "()Lae/selvelia/news/db/recommended/RecommendedDao;", "GetRecommendedDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.Recommended.IRecommendedDao RecommendedDao ()
		{
			// Forwards to Java's recommendedDao and wraps the result as IRecommendedDao.
			const string __id = "recommendedDao.()Lae/selvelia/news/db/recommended/RecommendedDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Recommended.IRecommendedDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// userFeedDao
		/// </java-name>
		[global::Android.Runtime.Register ("userFeedDao", "()Lae/selvelia/news/db/UserFeedDao;", "GetUserFeedDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.IUserFeedDao UserFeedDao ()
		{
			// Forwards to Java's userFeedDao and wraps the result as IUserFeedDao.
			const string __id = "userFeedDao.()Lae/selvelia/news/db/UserFeedDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.IUserFeedDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// <para>Data access objects.</para>
		/// </summary>
		/// <java-name>
		/// userSourceFeedDao
		/// </java-name>
		[global::Android.Runtime.Register ("userSourceFeedDao", "()Lae/selvelia/news/db/UserSourceFeedDao;", "GetUserSourceFeedDaoHandler")]
		public override unsafe global::AE.Selvelia.News.DB.IUserSourceFeedDao UserSourceFeedDao ()
		{
			// Forwards to Java's userSourceFeedDao and wraps the result as IUserSourceFeedDao.
			const string __id = "userSourceFeedDao.()Lae/selvelia/news/db/UserSourceFeedDao;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.IUserSourceFeedDao> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// Overrides the abstract RoomDatabase member that clears the tables. It makes a void call
		/// with no arguments into the Java implementation.
		/// </summary>
		[global::Android.Runtime.Register ("clearAllTables", "()V", "GetClearAllTablesHandler")]
		public override unsafe void ClearAllTables ()
		{
			const string __id = "clearAllTables.()V";
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}
		
		/// <summary>
		/// Overrides the abstract RoomDatabase factory for the invalidation tracker. It returns the
		/// tracker the Java object builds, owned by the new wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("createInvalidationTracker", "()Landroidx/room/InvalidationTracker;", "GetCreateInvalidationTrackerHandler")]
		protected override unsafe global::AndroidX.Room.InvalidationTracker CreateInvalidationTracker ()
		{
			const string __id = "createInvalidationTracker.()Landroidx/room/InvalidationTracker;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Room.InvalidationTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
		
		/// <summary>
		/// Passes the DatabaseConfiguration to the Java implementation and wraps the open helper it
		/// returns.
		/// </summary>
		[global::Android.Runtime.Register ("createOpenHelper", "(Landroidx/room/DatabaseConfiguration;)Landroidx/sqlite/db/SupportSQLiteOpenHelper;", "GetCreateOpenHelper_Landroidx_room_DatabaseConfiguration_Handler")]
		protected override unsafe global::AndroidX.Sqlite.Db.ISupportSQLiteOpenHelper CreateOpenHelper (global::AndroidX.Room.DatabaseConfiguration p0)
		{
			const string __id = "createOpenHelper.(Landroidx/room/DatabaseConfiguration;)Landroidx/sqlite/db/SupportSQLiteOpenHelper;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null configuration is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Sqlite.Db.ISupportSQLiteOpenHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps p0 alive until the Java call has finished with its handle.
				global::System.GC.KeepAlive (p0);
			}
		}
		
	}}
