using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform
{
    /// <summary>
    /// Log capture state: the capturing process (None while not capturing), the config it was read
    /// from and its CaptureLogs value; LogManagerInitializer sets them up.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class LogManager
    {
        internal static FSharpOption<Java.Lang.Process> proc;
        internal static int initStage;
        internal static Messenger.Shared.IConfig config;
        internal static bool captureLogs;

        static LogManager()
        {
            LogManagerInitializer.InitState = 0;
            _ = LogManagerInitializer.InitState;
        }
    }
}
