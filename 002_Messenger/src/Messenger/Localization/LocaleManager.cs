/*
 * Holds an optional language-change callback that Local.setCulture invokes with a two-letter code
 * on non-iOS platforms; Current is null until assigned.
 */
using Microsoft.FSharp.Core;

namespace Localization
{
    public static class LocaleManager
    {
        public sealed class LocaleHandler
        {
            public LocaleHandler(FSharpFunc<string, Unit> changeLanguage)
            {
                ChangeLanguage = changeLanguage;
            }

            public FSharpFunc<string, Unit> ChangeLanguage { get; }
        }

        public static FSharpOption<LocaleHandler> Current { get; set; } = null;
    }
}
