/*
 * Holds the app's fixed palette as static readonly Xamarin.Forms colors, built once when the type
 * is first used. Most entries are constants made from hex strings or RGB(A) values. A few copy
 * values from Messenger.Colors. Accent, sectionTitleColor, Sage, Tint, Switch, selveliaButtonColor
 * and Base pick between two colors using the platform flags in Runtime. Initializers run once, in
 * declaration order, so those flags and Messenger.Colors are read at that moment and later changes
 * to them are not seen here.
 */
using Messenger;
using Xamarin.Forms;
namespace App.Layout
{
    static partial class ThemeColors
    {
        /// <summary>
        /// Opacity on a 0 to 1 scale that Fog turns into a 0 to 255 alpha; as a const it is inlined
        /// wherever it is used.
        /// </summary>
        private const double chatBubbleOpacity = 1d;

        internal static readonly Color mediumGray = Color.FromHex("cdcdcd");
        internal static readonly Color SecondaryText = Color.FromHex("8e8e93");
        internal static readonly Color LightBackground = Color.FromHex("f5f5f5");
        internal static readonly Color DisabledIcon = Color.FromHex("#B8B8B8");
        internal static readonly Color chatGreen = Color.FromHex("#3bb273");
        /// <summary>
        /// Eight hex digits are read as AARRGGBB, so 1e gives an alpha of 30/255, about 12 percent,
        /// over 767680.
        /// </summary>
        internal static readonly Color SearchBarFill = Color.FromHex("#1e767680");
        internal static readonly Color Warning = Color.FromHex("ffcc00");
        internal static readonly Color White = Color.FromHex("ffffff");
        /// <summary>
        /// Black at alpha 0x33, which is 51/255 or about 20 percent.
        /// </summary>
        internal static readonly Color Shadow = Color.FromHex("33000000");
        internal static readonly Color Error = Color.FromHex("#ff3b30");
        /// <summary>
        /// Copied from Messenger.Colors when this type initializes, so that value must already be
        /// set by then.
        /// </summary>
        internal static readonly Color BrandGreen = Messenger.Colors.selveliaGreen;
        internal static readonly Color Gray = Color.FromHex("#757575");

        internal static readonly Color Border = Color.FromHex("#B7B7B7");
        internal static readonly Color android_NavigationBarBack = Color.FromHex("#F3F3F3");
        internal static readonly Color SurfaceLight = Color.FromHex("#FBFBFB");
        internal static readonly Color PaleYellow = Color.FromRgb(252, 239, 186);

        internal static readonly Color Charcoal =
            Color.FromRgb(57, 57, 57);

        internal static readonly Color SageGreen =
            Color.FromRgb(123, 171, 139);

        internal static readonly Color android_AccentTextColor = Color.FromRgb(0, 168, 120);

        internal static readonly Color Mist = Color.FromRgb(227, 227, 227);

        internal static readonly Color Olive =
            Color.FromRgb(189, 185, 104);

        internal static readonly Color Butter =
            Color.FromRgb(250, 225, 122);

        internal static readonly Color Mint = Color.FromRgb(59, 178, 115);
        internal static readonly Color Vermilion =
            Color.FromHex("#DB4633");

        internal static readonly Color Cream = Color.FromRgb(255, 226, 126);

        internal static readonly Color Apricot =
            Color.FromRgb(255, 198, 99);

        internal static readonly Color Crimson = Color.FromRgb(224, 32, 32);

        internal static readonly Color Sunflower = Color.FromRgb(255, 225, 122);

        /// <summary>
        /// The double overload takes each channel from 0 to 1, so 243/255 is about 0.953, with 95
        /// percent alpha.
        /// </summary>
        internal static readonly Color SurfaceTranslucent =
            Color.FromRgba(243 / 255d, 243 / 255d, 243 / 255d, 0.95);

        internal static readonly Color Snow = Color.FromRgb(248, 248, 248);

        internal static readonly Color ios_SearchBarTextBackgroundColor =
            Color.FromRgb(233, 233, 233);

        internal static readonly Color Slate =
            Color.FromRgba(60 / 255d, 60 / 255d, 67 / 255d, 0.6);

        internal static readonly Color Steel = Color.FromRgb(138, 138, 142);

        internal static readonly Color Pewter =
            Color.FromRgb(197, 197, 199);

            /// <summary>
            /// The 0.4 argument makes every argument bind to the double overload, so this is black
            /// at 40 percent alpha.
            /// </summary>
            internal static readonly Color Scrim =
            Color.FromRgba(0, 0, 0, 0.4);
        /// <summary>
        /// Chosen once when the type initializes: iOS gets RGB 0,168,120 and any other platform
        /// gets 3bb273.
        /// </summary>
        internal static readonly Color Accent =
            (global::Messenger.Runtime.isiOS == true) ? Color.FromRgb(0, 168, 120) :
            Color.FromHex("3bb273");

        internal static readonly Color Highlight = Color.FromRgb(255, 225, 122);
        internal static readonly Color Amber = Color.FromRgb(240, 152, 11);
        /// <summary>
        /// All arguments are ints, so the 0 to 255 overload applies and alpha 0 makes the color
        /// fully transparent whatever the RGB.
        /// </summary>
        internal static readonly Color Transparent = Color.FromRgba(0, 0, 0, 0);
        internal static readonly Color Dimmer =  Color.FromRgba(0, 0, 0, 0.3);

        internal static readonly Color Glow = Color.FromRgb(250, 225, 122);
        internal static readonly Color Ember = Color.FromRgb(240, 152, 11);

        /// <summary>
        /// Alpha 0x99 is 153/255, 60 percent black; Ink below uses 0xde, about 87 percent, and
        /// FadedInk uses 0x8a, about 54 percent.
        /// </summary>
        internal static readonly Color Overlay = Color.FromHex("#99000000");
        internal static readonly Color Ink = Color.FromHex("#de000000");
        internal static readonly Color FadedInk = Color.FromHex("#8a000000");

        internal static readonly Color settingBarsBackgroundColor =
                Color.FromRgb(153, 170, 187);
        /// <summary>
        /// The int overload applies, with alpha (int)(chatBubbleOpacity * 255), which is 255 at 1;
        /// at 0.5 it would truncate 127.5 to 127.
        /// </summary>
        internal static readonly Color Fog =
            Color.FromRgba(230, 230, 230, (int)(chatBubbleOpacity * 255));
        internal static readonly Color Ash =
            Color.FromRgb(175, 175, 175);

        internal static readonly Color Lemon = Color.FromHex("FAE17A");
        internal static readonly Color Onyx = Color.FromHex("313131");

        /// <summary>
        /// Read as AARRGGBB: 60 percent alpha over 3c3c43, which is RGB 60,60,67, the same values
        /// Slate builds from doubles.
        /// </summary>
        internal static readonly Color Haze = Color.FromHex("993c3c43");


        internal static readonly Color Straw = Color.FromHex("e8d06d");
        internal static readonly Color ios_editSearchFontColor = Color.FromHex("f5f5f5");
        internal static readonly Color ios_editSearchCancelBackgoundColor = Color.FromRgba(60 / 255d, 60 / 255d, 67 / 255d, 0.60);
        internal static readonly Color iosBlack = Color.FromHex("#3c3c43");
        internal static readonly Color iosPlaceHolderColor = Color.FromHex("#f1c763");
        internal static readonly Color iosBackground = Color.FromRgb(250, 225, 122);
        internal static readonly Color Pebble = Color.FromHex("#8a8a8e");
        internal static readonly Color backGroundColor = Color.FromRgb(250, 225, 122);
        internal static readonly Color borderColor = Color.FromHex("#1F767680");
        internal static readonly Color Jade = Color.FromRgb(59, 178, 115);
        internal static readonly Color Coral = Color.FromHex("#ec4654");
        internal static readonly Color greenSwitch = Color.FromHex("#3bb273");

        internal static readonly Color seperatorColor = Color.FromRgb(236, 236, 236);
        internal static readonly Color greyOverlay = Color.FromHex("#61000000");
        /// <summary>
        /// Uses the same RGB 60,60,67 as seperatorLine below, but at 29 percent alpha.
        /// </summary>
        internal static readonly Color separator_ios = Color.FromRgba(60 / 255d, 60 / 255d, 67 / 255d, 0.29);
        internal static readonly Color seperatorLine = Color.FromRgb(60, 60, 67);


        /// <summary>
        /// Android gets 757575 and other platforms get c4c4c6, fixed when the type is first used.
        /// </summary>
        internal static readonly Color sectionTitleColor = Runtime.isAndroid ? Color.FromHex("#757575")
                                                                  : Color.FromHex("#c4c4c6");


        internal static readonly Color Sage = Runtime.isAndroid ? Color.FromHex("#7bab8b") :  Color.FromRgb(59, 178, 115);
        internal static readonly Color android_messageSender_iOS = Color.FromHex("#bebec0");
        internal static readonly Color android_messageSeen = Color.FromHex("#ececec");
        internal static readonly Color android_TabBackColor = Color.FromHex("#FFF4F4F4");
        internal static readonly Color Gold =  Color.FromRgb(240, 213, 102);
        internal static readonly Color Black = Color.FromRgb(0, 0, 0);
        /// <summary>
        /// These platform splits read from Messenger.Colors, so Tint, Switch, selveliaButtonColor
        /// and Base depend on both Runtime and that class being ready first.
        /// </summary>
        internal static readonly Color Tint = Runtime.isAndroid ? Messenger.Colors.orange : Messenger.Colors.white;
        internal static readonly Color Switch =  Runtime.isAndroid ? Messenger.Colors.orange_background : Messenger.Colors.greenSwitch;
        internal static readonly Color selveliaButtonColor =  Runtime.isAndroid ? Messenger.Colors.basic_dark87 : Messenger.Colors.iosButton;
        /// <summary>
        /// Platforms other than Android get the built-in Color.Black rather than a Messenger.Colors
        /// entry.
        /// </summary>
        internal static readonly Color Base = Runtime.isAndroid ? Messenger.Colors.basic_dark038 : Color.Black;
    }
}
