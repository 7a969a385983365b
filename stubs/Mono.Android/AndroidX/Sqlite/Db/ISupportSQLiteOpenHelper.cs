// Android host stand-in: plain replacement of androidx.sqlite.db.SupportSQLiteOpenHelper.
using Android.Runtime;

namespace AndroidX.Sqlite.Db
{
	[Register ("androidx/sqlite/db/SupportSQLiteOpenHelper", "", "AndroidX.Sqlite.Db.ISupportSQLiteOpenHelperInvoker")]
	public partial interface ISupportSQLiteOpenHelper : IJavaObject { }
}
