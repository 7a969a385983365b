/*
 * Gives the Messenger screens a flat set of named colors, each a read-only static property whose
 * getter returns one entry of ThemeColors. Nothing is stored in this class, so every read goes
 * back to ThemeColors and returns whatever that entry holds at the moment of the call. Each
 * property reads a different ThemeColors entry, so the caller's name for a color and the theme's
 * name for it often differ, and the theme entry alone decides what is drawn. There is no state, no
 * setup and no call order to keep.
 */
using App.Layout;
using Xamarin.Forms;

namespace Messenger
{
    /// <summary>
    /// The attributes mark the class as an F# module that requires qualified access, so F# callers
    /// must write Colors.gray and cannot open the module to use the bare names; C# callers see an
    /// ordinary static class.
    /// </summary>
    [Microsoft.FSharp.Core.RequireQualifiedAccess(),Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class Colors
    {
        /// <summary>
        /// Each Value mapping marks the property as a module-level value for F# callers, yet the
        /// getter still runs on each read instead of handing back a stored copy.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color gray
        {
            get
            {
                // gray reads Neutral, not the Gray entry. Gray is read by cbFgEnabledColor, so
                // recoloring ThemeColors.Gray leaves this property unchanged.
                return ThemeColors.Neutral;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color darkGray
        {
            get
            {
                // darkGray and lightGray read SecondaryText and LightBackground, which are
                // unrelated to Neutral. Adjusting one of the three gray aliases leaves the other
                // two as they are.
                return ThemeColors.SecondaryText;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color lightGray
        {
            get
            {
                return ThemeColors.LightBackground;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color inputPlaceHolderLightGray
        {
            get
            {
                // inputPlaceHolderLightGray reads DisabledIcon, while inputFieldPlaceholderGray
                // further down reads Placeholder. The two placeholder aliases come from separate
                // entries, so retuning only one lets them drift apart.
                return ThemeColors.DisabledIcon;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color selveliaGreen
        {
            get
            {
                // The greens are spread over separate entries: Green here, plus SageGreen for
                // greyishGreen, Lime for greenSwitch, Mint for sea_green, Emerald for checkIcon,
                // Forest for sendButton, Jade for unreadCount and Sage for checkboxColor. There is
                // no single green to change.
                return ThemeColors.Green;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color battleshipGray12
        {
            get
            {
                // battleshipGray12 reads SearchBarFill, while searchBackground reads Cloud. The
                // two search-related colors are therefore set separately.
                return ThemeColors.SearchBarFill;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color marigold
        {
            get
            {
                // marigold and orangey_red expose the theme's Warning and Error entries under
                // plain color names. A status color picked through these aliases follows the
                // status entry, not a fixed hue.
                return ThemeColors.Warning;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color white
        {
            get
            {
                return ThemeColors.White;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color black02
        {
            get
            {
                // black02 reads Shadow. The digits are only part of the identifier; the value
                // comes wholly from the theme entry.
                return ThemeColors.Shadow;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color orangey_red
        {
            get
            {
                // The reds come from three entries: Error here, Crimson for cancelRed and Coral
                // for failedCall. Changing Error recolors only this alias in this class.
                return ThemeColors.Error;
            }
        }

        /// <summary>
        /// Links read BrandGreen, while selveliaGreen reads Green. Links and the other green
        /// accents can therefore differ, and each must be recolored on its own.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color hyperlink
        {
            get
            {
                return ThemeColors.BrandGreen;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color cbFgEnabledColor
        {
            get
            {
                // The four cb properties form enabled and disabled pairs. Fg reads Gray and
                // Border, and Bg reads CheckboxBackground and SurfaceLight. Changing an enabled
                // entry leaves its disabled partner as it is.
                return ThemeColors.Gray;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color cbFgDisabledColor
        {
            get
            {
                return ThemeColors.Border;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color cbBgEnabledColor
        {
            get
            {
                return ThemeColors.CheckboxBackground;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color cbBgDisabledColor
        {
            get
            {
                return ThemeColors.SurfaceLight;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color lightYellow
        {
            get
            {
                // The yellows come from five separate entries: lightYellow (PaleYellow), yellow
                // (Lemon), darkYellow (Olive), fillObjectWhiteYellow (Butter) and
                // recordingTextLightYellow (Straw). None of them is derived from another.
                return ThemeColors.PaleYellow;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color yellowGreen
        {
            get
            {
                // yellowGreen returns the Charcoal entry, and callers get whatever that entry
                // holds, whatever the alias suggests. Check the ThemeColors member, not the
                // property name, before assuming a hue.
                return ThemeColors.Charcoal;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color greyishGreen
        {
            get
            {
                return ThemeColors.SageGreen;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color greenSwitch
        {
            get
            {
                // greenSwitch reads Lime. It is separate from switchButton (Tint) and
                // switchBackground (Switch) at the end of the class, so the switch-related colors
                // change independently.
                return ThemeColors.Lime;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color check_disabled
        {
            get
            {
                // check_disabled reads Mist and checkIcon reads Emerald. The disabled look is its
                // own entry; it is not worked out from the enabled color.
                return ThemeColors.Mist;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color darkYellow
        {
            get
            {
                return ThemeColors.Olive;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color fillObjectWhiteYellow
        {
            get
            {
                return ThemeColors.Butter;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color sea_green
        {
            get
            {
                return ThemeColors.Mint;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color nicknameColor
        {
            get
            {
                // nicknameColor reads Vermilion, while usernameMention reads Mention. The two
                // name-related colors are independent entries.
                return ThemeColors.Vermilion;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color orange_background
        {
            get
            {
                // orange_background (Cream), orange (Apricot) and orangeButton (Sunflower) read
                // three distinct entries, so the orange tones must be retuned one by one.
                return ThemeColors.Cream;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color orange
        {
            get
            {
                return ThemeColors.Apricot;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color cancelRed
        {
            get
            {
                return ThemeColors.Crimson;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color orangeButton
        {
            get
            {
                return ThemeColors.Sunflower;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color chatHeader
        {
            get
            {
                // chatHeader returns SurfaceTranslucent as it stands. The getter adds no alpha or
                // shading of its own, so any see-through effect is whatever the entry carries.
                return ThemeColors.SurfaceTranslucent;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color grey
        {
            get
            {
                // grey reads Snow, whereas gray reads Neutral. The two spellings are separate
                // properties with separate colors, so using one in place of the other changes what
                // is drawn.
                return ThemeColors.Snow;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color commentBackgroundColor
        {
            get
            {
                return ThemeColors.CommentBackground;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color commentPlaceholderColor
        {
            get
            {
                // commentPlaceholderColor reads Slate. It is apart from commentBackgroundColor's
                // CommentBackground and from the two placeholder aliases above.
                return ThemeColors.Slate;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color fileSize
        {
            get
            {
                // fileSize and dateColor are named for the text they color, not for a hue. They
                // read Steel and Pewter respectively.
                return ThemeColors.Steel;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color dateColor
        {
            get
            {
                return ThemeColors.Pewter;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color scrollViewBorder
        {
            get
            {
                // scrollViewBorder reads Scrim, unrelated to settingsBorder's Divider. Borders on
                // different views do not share an entry.
                return ThemeColors.Scrim;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color onlineCircle
        {
            get
            {
                return ThemeColors.Accent;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color gradientStartAndroid
        {
            get
            {
                // The Android and iOS gradients read four separate entries: Highlight to Amber,
                // and Glow to Ember. The two platforms' gradients can differ, and each end must be
                // changed on its own. Nothing here checks the platform; both pairs are returned
                // everywhere.
                return ThemeColors.Highlight;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color gradientEndAndroid
        {
            get
            {
                return ThemeColors.Amber;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color imageGradientStart
        {
            get
            {
                // imageGradientStart reads Transparent and imageGradientEnd reads Dimmer. A caller
                // that builds the gradient gets these two entries as they stand, with no blending
                // done here.
                return ThemeColors.Transparent;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color imageGradientEnd
        {
            get
            {
                return ThemeColors.Dimmer;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color gradientStartiOS
        {
            get
            {
                return ThemeColors.Glow;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color gradientEndiOS
        {
            get
            {
                return ThemeColors.Ember;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color basic_dark06
        {
            get
            {
                // The four basic_dark properties read Overlay, Ink, FadedInk and Smoke. Their
                // numeric suffixes are only part of the names and feed into no value.
                return ThemeColors.Overlay;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color basic_dark87
        {
            get
            {
                return ThemeColors.Ink;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color basic_dark054
        {
            get
            {
                return ThemeColors.FadedInk;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color basic_dark038
        {
            get
            {
                return ThemeColors.Smoke;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color disabled_gray
        {
            get
            {
                return ThemeColors.Fog;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color disabled_icon_color
        {
            get
            {
                // disabled_icon_color reads Ash, while the DisabledIcon entry is read by
                // inputPlaceHolderLightGray above. When tracing which screen uses a theme color,
                // match by entry, not by name.
                return ThemeColors.Ash;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color yellow
        {
            get
            {
                return ThemeColors.Lemon;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color recordingGray
        {
            get
            {
                // The four recording properties read Onyx, Haze, Straw and Silver. Each is
                // separate, so recoloring the recording views means touching all four entries.
                return ThemeColors.Onyx;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color recordingTextLightGray
        {
            get
            {
                return ThemeColors.Haze;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color recordingTextLightYellow
        {
            get
            {
                return ThemeColors.Straw;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color recordingLightGrayBoxView
        {
            get
            {
                return ThemeColors.Silver;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color iosButton
        {
            get
            {
                // iosButton and settings_iOS_lightGray return Azure and Pearl on every platform.
                // The name does not limit where the getter works, and no platform check runs here.
                return ThemeColors.Azure;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color settings_iOS_lightGray
        {
            get
            {
                return ThemeColors.Pearl;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color checkIcon
        {
            get
            {
                return ThemeColors.Emerald;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color sendButton
        {
            get
            {
                return ThemeColors.Forest;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color secondaryButtonTextColor
        {
            get
            {
                return ThemeColors.Pebble;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color replyPanel
        {
            get
            {
                return ThemeColors.Ivory;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color searchBackground
        {
            get
            {
                return ThemeColors.Cloud;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color unreadCount
        {
            get
            {
                return ThemeColors.Jade;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color failedCall
        {
            get
            {
                // failedCall reads Coral, not Error, so it does not share a color with
                // orangey_red. succeedCall reads Success.
                return ThemeColors.Coral;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color succeedCall
        {
            get
            {
                return ThemeColors.Success;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color settingsBorder
        {
            get
            {
                // settingsBorder (Divider) and helpDividerColor (Separator) are separate entries,
                // so dividers on different screens can differ.
                return ThemeColors.Divider;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color settingsInfoMessageLightGrayColor
        {
            get
            {
                return ThemeColors.Muted;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color helpDividerColor
        {
            get
            {
                return ThemeColors.Separator;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color usernameMention
        {
            get
            {
                return ThemeColors.Mention;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color helpArrowColor
        {
            get
            {
                // helpArrowColor reads Chevron, an entry not read by any other property here.
                return ThemeColors.Chevron;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color checkboxColor
        {
            get
            {
                // checkboxColor reads Sage, which is a different ThemeColors member from the
                // SageGreen read by greyishGreen.
                return ThemeColors.Sage;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color inputFieldPlaceholderGray
        {
            get
            {
                return ThemeColors.Placeholder;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color grayBackground
        {
            get
            {
                // grayBackground reads Background and inputBackground reads InputFill. Page and
                // input backgrounds are therefore separate entries.
                return ThemeColors.Background;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color inputBackground
        {
            get
            {
                return ThemeColors.InputFill;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color docIconBackground
        {
            get
            {
                return ThemeColors.Gold;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color settingsMainTextColorBlack
        {
            get
            {
                // settingsMainTextColorBlack reads the Black entry, paired in name only with
                // white, which reads White.
                return ThemeColors.Black;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color switchButton
        {
            get
            {
                return ThemeColors.Tint;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color switchBackground
        {
            get
            {
                return ThemeColors.Switch;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color startButton
        {
            get
            {
                // A new alias follows the same shape: a read-only static property returning one
                // ThemeColors member and carrying the Value mapping, so F# callers treat it like
                // the others.
                return ThemeColors.Primary;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Color subGroupHeader
        {
            get
            {
                return ThemeColors.Base;
            }
        }
    }
}
