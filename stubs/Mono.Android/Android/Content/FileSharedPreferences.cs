// Android host stand-in: SharedPreferences kept as a JSON file (files/shared_prefs/<name>.json), one instance per name;
// an editor's changes are written on Commit/Apply, as on Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Android.Content
{
	internal sealed partial class FileSharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, FileSharedPreferences> open = new Dictionary<string, FileSharedPreferences> ();
		readonly string path;
		readonly Dictionary<string, JsonElement> values;

		FileSharedPreferences (string path)
		{
			this.path = path;
			values = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (path)) : new Dictionary<string, JsonElement> ();
		}

		internal static ISharedPreferences Open (string folder, string name)
		{
			lock (open) {
				if (!open.TryGetValue (name, out var prefs)) {
					Directory.CreateDirectory (Path.Combine (folder, "shared_prefs"));
					open [name] = prefs = new FileSharedPreferences (Path.Combine (folder, "shared_prefs", name + ".json"));
				}
				return prefs;
			}
		}

		/// <summary>
		/// All gives each value as its JSON text in a string, unlike Android, which returns the
		/// stored Integer, Boolean, String and so on.
		/// </summary>
		public IDictionary<string, object> All { get { lock (values) return values.ToDictionary (kv => kv.Key, kv => (object) kv.Value.ToString ()); } }
		public bool Contains (string key) { lock (values) return values.ContainsKey (key); }
		T Get<T> (string key, T defValue) { lock (values) return values.TryGetValue (key, out var v) ? v.Deserialize<T> () : defValue; }
		public string GetString (string key, string defValue) => Get (key, defValue);
		public int GetInt (string key, int defValue) => Get (key, defValue);
		public long GetLong (string key, long defValue) => Get (key, defValue);
		public float GetFloat (string key, float defValue) => Get (key, defValue);
		public bool GetBoolean (string key, bool defValue) => Get (key, defValue);
		public ISharedPreferencesEditor Edit () => new Editor (this);

		void Write (Dictionary<string, object> puts, HashSet<string> removes, bool clear)
		{
			lock (values) {
				if (clear)
					values.Clear ();
				foreach (var key in removes)
					values.Remove (key);
				foreach (var kv in puts)
					values [kv.Key] = JsonSerializer.SerializeToElement (kv.Value);
				File.WriteAllText (path, JsonSerializer.Serialize (values));
			}
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly FileSharedPreferences prefs;
			readonly Dictionary<string, object> puts = new Dictionary<string, object> ();
			readonly HashSet<string> removes = new HashSet<string> ();
			bool clear;
			public Editor (FileSharedPreferences prefs) { this.prefs = prefs; }
			ISharedPreferencesEditor Put (string key, object value) { puts [key] = value; removes.Remove (key); return this; }
			public ISharedPreferencesEditor PutString (string key, string value) => value == null ? Remove (key) : Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor Remove (string key) { removes.Add (key); puts.Remove (key); return this; }
			public ISharedPreferencesEditor Clear () { clear = true; return this; }
			/// <summary>
			/// Always true; a failed write throws here, where Android returns false. The editor
			/// also keeps its changes after Commit, unlike Android, which empties them.
			/// </summary>
			public bool Commit () { prefs.Write (puts, removes, clear); return true; }
			/// <summary>
			/// Writes the file at once, like Commit, while Android writes to disk in the
			/// background.
			/// </summary>
			public void Apply () => Commit ();
		}
	}
}
