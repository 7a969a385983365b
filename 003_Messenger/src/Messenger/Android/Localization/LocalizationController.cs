/*
 * Formats a caller-supplied pattern with string.Format, writes the result to the trace log under
 * Tag, and returns it unchanged.
 */
using Android.App;
using Android.Content;

namespace Messenger.Android.Localization
{
    using global::Android.OS;
	using Microsoft.FSharp.Core;

    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class LocalizationController
    {
        [Literal]
        public const string Tag = "Messenger/Android/LocalizationController";

        public static string formatString(string str, string[] args)
        {
            var locales = Application.Context.Resources.Configuration.Locales;

            // Example: pattern "{0} of {1}" with args ["3","5"] gives "3 of 5"; a placeholder
            // index past the end of args makes string.Format throw.
            string formatted = string.Format(str, args);
            Log.kprintf(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit>("getting formatted localization string %s"), Log.LogType.Trace).Invoke(formatted);
            return formatted;
        }
    }
}
