/*
 * Supplies font family names for the views: an icon font name resolved for the running platform,
 * plus four text weights chosen by Runtime.isAndroid between Android system families and iOS SF UI
 * Text names. Each value is computed once in a static initializer and exposed through a read-only
 * property.
 */
using Xamarin.Forms;

namespace Messenger
{
    public static class Fonts
    {
        /// <summary>
        /// Resolved once at type initialization, so on Android this holds the "name.ttf#name" form
        /// for the whole run.
        /// </summary>
        private static readonly string SelveliaIcons = ResolveFontName("selvelia_bold_new");

        private static readonly string MainRegular = Runtime.isAndroid ? "sans-serif" : ".SFUIText";
        private static readonly string MainThin = Runtime.isAndroid ? "sans-serif-thin" : ".SFUIText-Light";
        /// <summary>
        /// On Android the bold entry uses the same "sans-serif" family as the regular one.
        /// </summary>
        private static readonly string MainBold = Runtime.isAndroid ? "sans-serif" : ".SFUIText-Bold";
        private static readonly string MainSemibold = Runtime.isAndroid ? "sans-serif-medium" : ".SFUIText-Semibold";

        internal static string ResolveFontName(string name)
        {
            if (string.Equals(Device.RuntimePlatform, "Android"))
            {
                // Android loads custom fonts as "file#family", e.g. "selvelia_bold_new" becomes
                // "selvelia_bold_new.ttf#selvelia_bold_new".
                return string.Format("{0}.ttf#{0}", name);
            }
            // Any platform other than Android gets the bare name unchanged.
            return name;
        }

        public static string selveliaIcons => SelveliaIcons;

        public static string mainRegular => MainRegular;

        public static string mainThin => MainThin;

        public static string mainBold => MainBold;

        public static string mainSemibold => MainSemibold;

        /// <summary>
        /// Fabulous' font size of a number (InputTypes.Fonts.size), under the name the views use.
        /// </summary>
        public static Fabulous.XamarinForms.InputTypes.FontSize.Value size(double size) => Fabulous.XamarinForms.InputTypes.Fonts.size(size);
    }
}
