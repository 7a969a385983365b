// Android host stand-in: plain replacement of androidx.room.RoomDatabase, InvalidationTracker and
// DatabaseConfiguration; calls answer defaults.
using System;
using Android.Runtime;

namespace AndroidX.Room
{
	[Register ("androidx/room/RoomDatabase", DoNotGenerateAcw = true)]
	public abstract partial class RoomDatabase : Java.Lang.Object
	{
		public RoomDatabase () { }
		protected RoomDatabase (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract void ClearAllTables ();
		protected abstract InvalidationTracker CreateInvalidationTracker ();
		protected abstract AndroidX.Sqlite.Db.ISupportSQLiteOpenHelper CreateOpenHelper (DatabaseConfiguration config);
	}

	[Register ("androidx/room/InvalidationTracker", DoNotGenerateAcw = true)]
	public partial class InvalidationTracker : Java.Lang.Object
	{
		protected InvalidationTracker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("androidx/room/DatabaseConfiguration", DoNotGenerateAcw = true)]
	public partial class DatabaseConfiguration : Java.Lang.Object
	{
		protected DatabaseConfiguration (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
