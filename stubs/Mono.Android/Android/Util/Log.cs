// Android host stand-in: android.util.Log (logcat). Lines go to Log.Sink; by default warnings and errors are written to stderr.
using System;

namespace Android.Util
{
	public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

	public static partial class Log
	{
		public static Action<LogPriority, string, string> Sink { get; set; } = (priority, tag, msg) => {
			if (priority >= LogPriority.Warn)
				Console.Error.WriteLine ($"{priority} {tag}: {msg}");
		};

		/// <summary>
		/// Returns 0 here, unlike Android, which returns the number of bytes written.
		/// </summary>
		public static int WriteLine (LogPriority priority, string tag, string msg) { Sink?.Invoke (priority, tag, msg); return 0; }
		public static int Verbose (string tag, string msg) => WriteLine (LogPriority.Verbose, tag, msg);
		public static int Debug (string tag, string msg) => WriteLine (LogPriority.Debug, tag, msg);
		public static int Info (string tag, string msg) => WriteLine (LogPriority.Info, tag, msg);
		public static int Warn (string tag, string msg) => WriteLine (LogPriority.Warn, tag, msg);
		public static int Error (string tag, string msg) => WriteLine (LogPriority.Error, tag, msg);
	}
}
