// Messenger.Core: logging module (F# module Log at the top level), written from its callers.
using System;
using Microsoft.FSharp.Core;
using Messenger.Core;

public static class Log
{
    /// <summary>
    /// Levels rise in order from Trace (0) to Error (5); nothing here filters by level, so every
    /// level is published.
    /// </summary>
    public enum LogType { Trace, Verbose, Debug, Info, Warn, Error }

    public static class Internal
    {
        /// <summary>
        /// Mutable switch checked on every write; setting it to false drops lines before they reach
        /// logStream.
        /// </summary>
        public static bool logsEnabled = true;
    }

    /// <summary>Every log line goes here as (level, tag, text).</summary>
    public static readonly EventStream<Tuple<LogType, string, string>> logStream = new EventStream<Tuple<LogType, string, string>>();

    /// <summary>
    /// Publishes (level, tag, text) on logStream; Pub runs the subscribers synchronously on the
    /// calling thread.
    /// </summary>
    static void write(LogType level, string tag, string text)
    {
        if (!Internal.logsEnabled) return;
        logStream.Pub(Tuple.Create(level, tag, text));
    }

    /// <summary>printf-style logging: returns the curried printer that finally writes one line.</summary>
    public static T kprintf<T>(string tag, PrintfFormat<T, Unit, string, Unit> format, LogType level) =>
        PrintfModule.PrintFormatToStringThen(FuncConvert.FromFunc<string, Unit>(s => { write(level, tag, s); return null; }), format);

    /// <summary>
    /// Each one fixes the level and passes the tag and format on to kprintf.
    /// </summary>
    public static T tracef<T>(string tag, PrintfFormat<T, Unit, string, Unit> format) => kprintf(tag, format, LogType.Trace);
    public static T verbosef<T>(string tag, PrintfFormat<T, Unit, string, Unit> format) => kprintf(tag, format, LogType.Verbose);
    public static T errorf<T>(string tag, PrintfFormat<T, Unit, string, Unit> format) => kprintf(tag, format, LogType.Error);

    /// <summary>
    /// Returns a function that writes each string it is given as one line at the fixed level; the
    /// enabled check happens at write time, not when the function is made.
    /// </summary>
    static FSharpFunc<string, Unit> line(string tag, LogType level) => FuncConvert.FromFunc<string, Unit>(s => { write(level, tag, s); return null; });
    public static FSharpFunc<string, Unit> trace(string tag) => line(tag, LogType.Trace);
    public static FSharpFunc<string, Unit> verbose(string tag) => line(tag, LogType.Verbose);
    public static FSharpFunc<string, Unit> warn(string tag) => line(tag, LogType.Warn);
    public static FSharpFunc<string, Unit> error(string tag) => line(tag, LogType.Error);
}
