using Xamarin.Forms;

namespace App.Layout
{
    /// <summary>
    /// The names Messenger.Colors reads that the table in ThemeColors.cs holds under other names.
    /// Each stands for the table entry of the same use (the Colors property it serves is named in
    /// the comment); where the table has no entry of that exact use, the nearest one (same hue and
    /// role) is taken.
    /// </summary>
    static partial class ThemeColors
    {
        internal static Color Lime => greenSwitch;              // greenSwitch
        internal static Color Green => chatGreen;               // selveliaGreen (the brand green, #3bb273)
        internal static Color Neutral => Gray;                  // gray
        internal static Color CheckboxBackground => chatGreen;  // cbBgEnabledColor
        internal static Color CommentBackground => LightBackground; // commentBackgroundColor
        internal static Color Smoke => greyOverlay;             // basic_dark038 (black at 38%)
        internal static Color Silver => Mist;                   // recordingLightGrayBoxView
        internal static Color Azure => android_AccentTextColor; // iosButton
        internal static Color Pearl => Pewter;                  // settings_iOS_lightGray
        internal static Color Emerald => Jade;                  // checkIcon
        internal static Color Forest => chatGreen;              // sendButton
        internal static Color Ivory => Snow;                    // replyPanel
        internal static Color Cloud => ios_SearchBarTextBackgroundColor; // searchBackground
        internal static Color Success => chatGreen;             // succeedCall
        internal static Color Divider => seperatorColor;        // settingsBorder
        internal static Color Muted => Steel;                   // settingsInfoMessageLightGrayColor
        internal static Color Separator => separator_ios;       // helpDividerColor
        internal static Color Mention => android_AccentTextColor; // usernameMention
        internal static Color Chevron => Pewter;                // helpArrowColor
        internal static Color Placeholder => SecondaryText;     // inputFieldPlaceholderGray
        internal static Color Background => LightBackground;    // grayBackground
        internal static Color InputFill => SearchBarFill;       // inputBackground
        internal static Color Primary => chatGreen;             // startButton
    }
}
