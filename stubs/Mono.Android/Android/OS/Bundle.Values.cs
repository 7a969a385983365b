// Android host stand-in: android.os.Bundle's key/value store.
using System.Collections.Generic;

namespace Android.OS
{
	public sealed partial class Bundle
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public Bundle () { }
		public Bundle (Bundle b) { if (b != null) foreach (var kv in b.values) values [kv.Key] = kv.Value; }
		public bool IsEmpty => values.Count == 0;
		public int Size () => values.Count;
		public ICollection<string> KeySet () => values.Keys;
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public void Remove (string key) => values.Remove (key);
		public void Clear () => values.Clear ();
		public void PutAll (Bundle b) { foreach (var kv in b.values) values [kv.Key] = kv.Value; }
		/// <summary>
		/// A stored value that is neither a Java object nor a string, such as one from PutInt or
		/// PutBoolean, reads back as null here; Android returns it boxed.
		/// </summary>
		public Java.Lang.Object Get (string key) => values.TryGetValue (key, out var v) ? v as Java.Lang.Object ?? (v is string s ? new Java.Lang.String (s) : null) : null;
		public string GetString (string key) => values.TryGetValue (key, out var v) ? v as string : null;
		public string GetString (string key, string defaultValue) => GetString (key) ?? defaultValue;
		public int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public long GetLong (string key, long defaultValue = 0) => values.TryGetValue (key, out var v) && v is long l ? l : defaultValue;
		public bool GetBoolean (string key, bool defaultValue = false) => values.TryGetValue (key, out var v) && v is bool b ? b : defaultValue;
		public void PutString (string key, string value) => values [key] = value;
		public void PutInt (string key, int value) => values [key] = value;
		public void PutLong (string key, long value) => values [key] = value;
		public void PutBoolean (string key, bool value) => values [key] = value;
		public void PutParcelable (string key, IParcelable value) => values [key] = value;
		public void PutBundle (string key, Bundle value) => values [key] = value;
		internal void Put (string key, object value) => values [key] = value;
		internal object Raw (string key) => values.TryGetValue (key, out var v) ? v : null;
	}
}
