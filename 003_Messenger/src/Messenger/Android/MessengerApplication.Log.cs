/*
 * Maps the shared logger's entry type to an Android log priority and writes the entry's tag and
 * text at that priority.
 */
using System;

namespace Messenger.Android
{
    public partial class MessengerApplication
    {
        /// <summary>
        /// Writes each log entry (type, tag, text) to the platform log.
        /// </summary>
        internal void HandleLogEntry(Tuple<global::Log.LogType, string, string> entry)
        {
            // Trace and Verbose both become Verbose; any type not listed, such as Error, falls to
            // Error.
            var priority = entry.Item1 switch
            {
                global::Log.LogType.Trace => global::Android.Util.LogPriority.Verbose,
                global::Log.LogType.Verbose => global::Android.Util.LogPriority.Verbose,
                global::Log.LogType.Debug => global::Android.Util.LogPriority.Debug,
                global::Log.LogType.Info => global::Android.Util.LogPriority.Info,
                global::Log.LogType.Warn => global::Android.Util.LogPriority.Warn,
                _ => global::Android.Util.LogPriority.Error,
            };
            // Item2 is the tag and Item3 the message text.
            global::Android.Util.Log.WriteLine(priority, entry.Item2, entry.Item3);
        }
    }
}
