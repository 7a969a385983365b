// Android host stand-in: plain replacement of com.google.firebase.crashlytics.FirebaseCrashlytics; reports stay on this machine
// (custom keys are kept, logs and exceptions go to the trace output).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Firebase.Crashlytics
{
	[Register ("com/google/firebase/crashlytics/FirebaseCrashlytics", DoNotGenerateAcw = true)]
	public partial class FirebaseCrashlytics : Java.Lang.Object
	{
		static readonly FirebaseCrashlytics instance = new FirebaseCrashlytics ();
		public static FirebaseCrashlytics Instance => instance;
		public IDictionary<string, string> CustomKeys { get; } = new Dictionary<string, string> ();
		public bool CollectionEnabled { get; private set; }
		public void SetCrashlyticsCollectionEnabled (bool enabled) => CollectionEnabled = enabled;
		public void SetCustomKey (string key, string value) => CustomKeys [key] = value;
		public void SetCustomKey (string key, int value) => CustomKeys [key] = value.ToString ();
		public void SetCustomKey (string key, long value) => CustomKeys [key] = value.ToString ();
		public void SetCustomKey (string key, bool value) => CustomKeys [key] = value.ToString ();
		/// <summary>
		/// The user id is kept as an ordinary "userId" custom key, while Crashlytics keeps the user
		/// identifier apart from custom keys.
		/// </summary>
		public void SetUserId (string identifier) => CustomKeys ["userId"] = identifier;
		public void Log (string message) => System.Diagnostics.Trace.WriteLine (message, "crashlytics");
		public void RecordException (Java.Lang.Throwable throwable) => System.Diagnostics.Trace.WriteLine (throwable?.ToString (), "crashlytics");
	}
}
