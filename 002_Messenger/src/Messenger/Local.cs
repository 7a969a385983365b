/*
 * Chooses and applies the app's UI language. setCulture builds a CultureInfo, derives
 * flowDirection from its text direction, applies it to the thread, CultureInfo.CurrentCulture and
 * the resource class, saves the short code in the shared config, then tells a platform locale
 * changer. getCurrentCulture returns the saved code, otherwise the system language if supported,
 * otherwise defaultCulture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    public static class Local
    {
        public const string defaultCulture = "en-US";

        /// <summary>
        /// Two-letter codes compared against TwoLetterISOLanguageName; a system language missing
        /// here falls back to defaultCulture.
        /// </summary>
        private static readonly string[] AvailableCultures = { "en", "fr", "ar", "es", "tr", "id", "hi", "fa", "ur" };
        private static readonly HashSet<string> CultureSet = new HashSet<string>(AvailableCultures);
        private static readonly UmAlQuraCalendar Calendar = new UmAlQuraCalendar();

        public static string[] availableCultures => AvailableCultures;

        public static HashSet<string> cultureSet => CultureSet;

        public static FlowDirection flowDirection { get; set; } = FlowDirection.LeftToRight;

        internal static UmAlQuraCalendar IslamicCalendar => Calendar;

        public static void setCulture(string culture)
        {
            // The saved config below keeps the unmapped code, so "ar" is stored and later returned
            // as "ar".
            string name = string.Equals(culture, "ar") ? "ar-ae" : culture;

            // An unknown name makes this constructor throw before any state has changed.
            CultureInfo info = new CultureInfo(name);

            if (info.TextInfo.IsRightToLeft)
            {
                flowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                flowDirection = FlowDirection.LeftToRight;
            }

            Thread.CurrentThread.CurrentCulture = info;
            Thread.CurrentThread.CurrentUICulture = info;

            CultureInfo.CurrentCulture = info;
            global::Localization.Resources.Culture = info;

            // save culture
            Messenger.Shared.Config.Current.Culture = FSharpOption<string>.Some(culture);

            if (Runtime.isiOS)
            {
                // iOS returns here, so the LocaleManager handler is never invoked on iOS.
                DependencyService.Resolve<Messenger.Platform.Dependency.IDependency<Messenger.Platform.ILocaleManager>>().Dependency.ChangeLocale(info.TwoLetterISOLanguageName);
                return;
            }

            FSharpOption<Localization.LocaleManager.LocaleHandler> api = Localization.LocaleManager.Current;
            // With no handler registered, the culture is still applied locally; only the callback
            // is skipped.
            if (api != null)
            {
                api.Value.ChangeLanguage.Invoke(info.TwoLetterISOLanguageName);
            }
        }

        public static string getCurrentCulture()
        {
            if (Runtime.isiOS)
            {
                // Clearing the saved value makes iOS always fall through to the system language
                // check.
                Messenger.Shared.Config.Current.Culture = null;
            }

            FSharpOption<string> saved = Messenger.Shared.Config.Current.Culture;
            if (saved != null)
            {
                return saved.Value;
            }

            if (cultureSet.TryGetValue(CultureInfo.CurrentCulture.TwoLetterISOLanguageName, out string culture))
            {
                return culture;
            }
            return defaultCulture;
        }
    }
}
