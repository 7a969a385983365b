// Android host stand-in: plain replacement of android.content.SharedPreferences and its Editor.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
	public partial interface ISharedPreferences : IJavaObject
	{
		/// <summary>
		/// Unlike Android, there is no string-set getter and no change-listener registration.
		/// </summary>
		IDictionary<string, object> All { get; }
		bool Contains (string key);
		string GetString (string key, string defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		float GetFloat (string key, float defValue);
		bool GetBoolean (string key, bool defValue);
		ISharedPreferencesEditor Edit ();
	}

	[Register ("android/content/SharedPreferences$Editor", "", "Android.Content.ISharedPreferencesEditorInvoker")]
	public partial interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor PutFloat (string key, float value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor Remove (string key);
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		void Apply ();
	}

	public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }
}
