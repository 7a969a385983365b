// Android host stand-in: plain replacement of android.database.Cursor.
using Android.Runtime;

namespace Android.Database
{
	[Register ("android/database/Cursor", "", "Android.Database.ICursorInvoker")]
	public partial interface ICursor : IJavaObject
	{
		/// <summary>
		/// Holds only a few of Android's Cursor members.
		/// </summary>
		int Count { get; }
		bool MoveToFirst ();
		bool MoveToNext ();
		int GetColumnIndex (string columnName);
		long GetLong (int columnIndex);
		string GetString (int columnIndex);
		void Close ();
	}
}
