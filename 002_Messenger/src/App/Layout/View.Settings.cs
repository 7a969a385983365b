/*
 * Builds, once per process, the styling values and two prebuilt label view elements for the
 * settings screen, and keeps them in static fields. The static constructor picks text colors and
 * letter spacing by testing the isiOS flag from the statically imported Messenger.Runtime, and
 * copies glyph, font family and font size values from the Icons and Fonts helpers. It then runs
 * two blocks with the same shape, one for the arrow icon and one for the footer check icon. Each
 * block derives a run of row index values from counts on the Settings view type, adds one to two
 * of them when an optional ref or created handler is present, writes layout and label attributes
 * into builders owned by Settings, and ends by creating a Label element. Because those Add calls
 * go into objects held by Settings, running this constructor changes that type's state as well as
 * filling its own fields.
 */
using Microsoft.FSharp.Core;
using Element = Fabulous.ViewElement;
using Decorator = Fabulous.AttributesBuilder;
using Settings = Messenger.SettingsPage.View.Settings;
using Colors = Messenger.Colors;
using Icons = Messenger.Icons;
using Fonts = Messenger.Fonts;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Xamarin.Forms;
using static Messenger.Runtime;

namespace App.Layout
{
    static class SettingsStyles
    {
        /// <summary>
        /// Padding of 16 on the left and right and 8 on the top and bottom, from the two-value
        /// Thickness constructor. Like every field in this class it carries
        /// DebuggerBrowsable(Never), so debugger variable windows hide it. It can only be read by
        /// evaluating it by name. It is readonly, so its value is fixed once the static constructor
        /// has run.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Thickness PagePadding;

        /// <summary>
        /// Main text color, chosen per platform: Colors.settingsMainTextColorBlack on iOS and
        /// Colors.basic_dark87 on every other platform.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color PrimaryTextColor;

        /// <summary>
        /// Colors.settings_iOS_lightGray on iOS; elsewhere Colors.basic_dark87, the same value as
        /// PrimaryTextColor. The two colors therefore differ only on iOS.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color SecondaryTextColor;

        /// <summary>
        /// On iOS this matches PrimaryTextColor (settingsMainTextColorBlack); elsewhere it uses
        /// Colors.basic_dark038. So detail and primary text share a color only on iOS.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color DetailTextColor;

        /// <summary>
        /// Shares SecondaryTextColor's light gray on iOS; other platforms use Colors.basic_dark06
        /// instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color PlaceholderTextColor;

        /// <summary>
        /// -0.41 on iOS and 0.15 on other platforms. The sign differs between platforms, so a
        /// shared default cannot replace the per-platform choice.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly double TitleLetterSpacing;

        /// <summary>
        /// Same -0.41 as TitleLetterSpacing on iOS; other platforms use 0.4, which is larger than
        /// the title's 0.15.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly double ValueLetterSpacing;

        /// <summary>
        /// Arrow label element, built as the last step of the arrow block by
        /// Element.Create&lt;Label&gt; with the Settings factory, updater and no-op attached
        /// objects and Settings.ArrowAttributes. The arrow builders have already been filled when
        /// this element is created.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Element ArrowRightIcon;

        /// <summary>
        /// Item1 of the Icons.arrowRight tuple; ArrowRightFontFamily below holds Item2 of the same
        /// tuple.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string ArrowRightGlyph;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string ArrowRightFontFamily;

        /// <summary>
        /// Result of Fonts.size(16.0). FooterFontSize goes through the same call with 17.0, so the
        /// two sizes differ by one unit of whatever Fonts.size accepts.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FontSize.Value BodyFontSize;

        /// <summary>
        /// LayoutOptions.End; FooterTrailingOptions holds the same value for the footer block.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LayoutOptions TrailingOptions;

        /// <summary>
        /// Fixed Color.Gray, the same on every platform, unlike the per-platform text colors above.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color GrayTextColor;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LayoutOptions CenterOptions;

        /// <summary>
        /// Refers to the same object as Settings.ArrowLabelAttributes once font family, font size,
        /// text and text color have been added to it, in that order. Any later change made through
        /// either name is seen through both.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator LabelAttributes;

        /// <summary>
        /// Holds null, which is how F# represents None for an option, so no view ref is set by
        /// default. FooterDefaultRef does the same for the footer block.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpOption<ViewRef> DefaultRef;

        /// <summary>
        /// Null means None here as well: no created handler is attached by default.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpOption<FSharpFunc<object, Unit>> DefaultCreatedHandler;

        /// <summary>
        /// Arrow-block row indices run from 1 to 81. Index 1 is fixed at 0. Most others copy the
        /// matching Settings.RowCountN, while 3, 4, 11, 12, 18 and 20 add one to it. Indices 78 and
        /// 81 add one only when an optional value is present.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex1;

        /// <summary>
        /// Equal to Settings.RowCount2 with no offset, unlike its neighbours 3 and 4.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex2;

        /// <summary>
        /// Settings.RowCount3 + 1; a count of 2, for example, gives 3.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex3;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex4;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex5;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex6;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex7;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex8;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex9;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex10;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex11;

        /// <summary>
        /// Settings.RowCount12 + 1, the second of the pair 11 and 12 that both carry the offset.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex12;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex13;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex14;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex15;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex16;

        /// <summary>
        /// Refers to the same object as Settings.ArrowLayoutAttributes, after the horizontal and
        /// then the vertical layout options have been added.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator SectionAttributes;

        /// <summary>
        /// Copies Settings.RowCount17 with no offset, between the offset indices 12 and 18.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex17;

        /// <summary>
        /// Settings.RowCount18 + 1; together with index 20 this is the last fixed offset before the
        /// conditional ones.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex18;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex19;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex20;

        /// <summary>
        /// Refers to the same object as Settings.ArrowRowAttributes. It holds a ref entry only when
        /// Settings.ArrowRef is set and a created entry only when Settings.ArrowCreated is set. If
        /// neither is set, nothing is added here.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator RowAttributes;

        /// <summary>
        /// Indices 21 through 77 are plain copies of Settings.RowCount21 through RowCount77 with no
        /// offset.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex21;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex22;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex23;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex24;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex25;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex26;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex27;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex28;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex29;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex30;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex31;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex32;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex33;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex34;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex35;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex36;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex37;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex38;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex39;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex40;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex41;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex42;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex43;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex44;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex45;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex46;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex47;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex48;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex49;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex50;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex51;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex52;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex53;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex54;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex55;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex56;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex57;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex58;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex59;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex60;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex61;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex62;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex63;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex64;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex65;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex66;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex67;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex68;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex69;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex70;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex71;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex72;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex73;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex74;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex75;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex76;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex77;

        /// <summary>
        /// Equals Settings.RowCount78 when Settings.ArrowRef is None, and one more when it holds a
        /// value. With a count of 4 this gives 5 with a ref and 4 without. The same ArrowRef check
        /// decides whether the ref attribute is added to the row builder.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex78;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex79;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex80;

        /// <summary>
        /// Depends on Settings.ArrowCreated the same way: RowCount81 when it is None, RowCount81 +
        /// 1 when a handler is present.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex81;

        /// <summary>
        /// Only allocated here, sized by Settings.ArrowRowAttributeCount. The ref and created
        /// entries for the arrow row are added to Settings.ArrowRowAttributes, not to this builder.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator FooterIconAttributes;

        /// <summary>
        /// Footer label element, created as the very last step of the constructor with the Alt
        /// factory, updater and no-op attached objects and Settings.FooterAttributes.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Element FooterLabel;

        /// <summary>
        /// Item1 of the Icons.checkCircuit tuple; FooterFontFamily holds its Item2.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string FooterGlyph;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string FooterFontFamily;

        /// <summary>
        /// Result of Fonts.size(17.0), one step above BodyFontSize's 16.0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FontSize.Value FooterFontSize;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LayoutOptions FooterTrailingOptions;

        /// <summary>
        /// Fixed Color.Green on every platform.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color GreenTextColor;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LayoutOptions FooterCenterOptions;

        /// <summary>
        /// Refers to the same object as Settings.FooterLabelAttributes after its four label
        /// attributes have been added in the same order as the arrow label's.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator FooterAttributes;

        /// <summary>
        /// Null, so None: the footer block has no default ref or created handler either.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpOption<ViewRef> FooterDefaultRef;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpOption<FSharpFunc<object, Unit>> FooterDefaultCreatedHandler;

        /// <summary>
        /// Footer indices 82 to 162 mirror arrow indices 1 to 81 at an offset of 81. Index 82 is 0
        /// like index 1. Indices 84, 85, 92, 93, 99 and 101 add one like 3, 4, 11, 12, 18 and 20.
        /// Index 159 pairs with 78 and index 162 pairs with 81.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex82;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex83;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex84;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex85;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex86;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex87;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex88;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex89;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex90;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex91;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex92;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex93;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex94;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex95;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex96;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex97;

        /// <summary>
        /// Refers to the same object as Settings.FooterLayoutAttributes after the horizontal and
        /// vertical options have been added.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator SwitchAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex98;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex99;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex100;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex101;

        /// <summary>
        /// Refers to the same object as Settings.FooterRowAttributes. It holds ref and created
        /// entries only when Settings.FooterRef and Settings.FooterCreated have values.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator ToggleRowAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex102;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex103;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex104;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex105;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex106;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex107;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex108;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex109;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex110;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex111;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex112;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex113;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex114;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex115;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex116;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex117;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex118;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex119;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex120;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex121;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex122;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex123;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex124;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex125;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex126;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex127;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex128;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex129;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex130;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex131;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex132;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex133;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex134;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex135;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex136;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex137;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex138;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex139;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex140;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex141;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex142;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex143;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex144;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex145;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex146;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex147;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex148;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex149;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex150;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex151;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex152;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex153;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex154;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex155;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex156;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex157;

        /// <summary>
        /// Settings.RowCount159 when Settings.FooterRef is None, one more when it holds a value,
        /// matching index 78 in the arrow block.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex158;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex159;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex160;

        /// <summary>
        /// Settings.RowCount162, plus one when Settings.FooterCreated holds a handler, matching
        /// index 81.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex161;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int SettingRowIndex162;

        /// <summary>
        /// Only allocated, sized by Settings.FooterRowAttributeCount. The footer ref and created
        /// entries go into Settings.FooterRowAttributes instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Decorator ExtraRowAttributes;

        /// <summary>
        /// Unlike the other fields this one is not readonly, and the static constructor does not
        /// assign it. It therefore holds 0 until other code writes to it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int SettingRowIndexLast;

        #region Initializer

        /// <summary>
        /// Runs once, before the first access to any member of the class, and assigns the readonly
        /// fields top to bottom. If any step throws, the runtime reports a
        /// TypeInitializationException and the class stays unusable for the rest of the process. An
        /// exception from an Add call on a Settings builder would therefore also block every style
        /// value here.
        /// </summary>
        static SettingsStyles()
        {
            // Two-argument Thickness: 16 goes to the left and right, 8 to the top and bottom.
            PagePadding = new Thickness(16, 8);
            // Each per-platform value starts as default(Color) and is then overwritten in both
            // branches, so the default never reaches a field.
            var primaryTextColor = default(Color);
            // isiOS comes from the statically imported Messenger.Runtime. It is read again for
            // each of the six per-platform choices in this constructor.
            if (isiOS)
            {
                primaryTextColor = Colors.settingsMainTextColorBlack;
            }
            else
            {
                primaryTextColor = Colors.basic_dark87;
            }
            PrimaryTextColor = primaryTextColor;
            // Same pattern as the primary color; only the iOS branch differs from
            // PrimaryTextColor.
            var secondaryTextColor = default(Color);
            if (isiOS)
            {
                secondaryTextColor = Colors.settings_iOS_lightGray;
            }
            else
            {
                secondaryTextColor = Colors.basic_dark87;
            }
            SecondaryTextColor = secondaryTextColor;
            // The iOS branch reuses the primary black, and the other branch uses basic_dark038.
            var detailTextColor = default(Color);
            if (isiOS)
            {
                detailTextColor = Colors.settingsMainTextColorBlack;
            }
            else
            {
                detailTextColor = Colors.basic_dark038;
            }
            DetailTextColor = detailTextColor;
            // The iOS branch reuses the secondary light gray, and the other branch uses
            // basic_dark06.
            var placeholderTextColor = default(Color);
            if (isiOS)
            {
                placeholderTextColor = Colors.settings_iOS_lightGray;
            }
            else
            {
                placeholderTextColor = Colors.basic_dark06;
            }
            PlaceholderTextColor = placeholderTextColor;
            // Declared without an initializer; both branches assign it, which satisfies C#
            // definite assignment before the field is set.
            double titleLetterSpacing;
            if (isiOS)
            {
                titleLetterSpacing = -0.41;
            }
            else
            {
                titleLetterSpacing = 0.15;
            }
            TitleLetterSpacing = titleLetterSpacing;
            // Same shape as the title spacing, but the non-iOS value is 0.4 instead of 0.15.
            double valueLetterSpacing;
            if (isiOS)
            {
                valueLetterSpacing = -0.41;
            }
            else
            {
                valueLetterSpacing = 0.4;
            }
            ValueLetterSpacing = valueLetterSpacing;
            // The two parts of the arrowRight tuple are copied into separate fields: glyph text
            // from Item1, font family from Item2.
            ArrowRightGlyph = Icons.arrowRight.Item1;
            ArrowRightFontFamily = Icons.arrowRight.Item2;
            // Body text size from Fonts.size with 16.0; the footer block later uses 17.0.
            BodyFontSize = Fonts.size(16d);
            TrailingOptions = LayoutOptions.End;
            GrayTextColor = Color.Gray;
            CenterOptions = LayoutOptions.Center;
            // Null assigns None to both F# options, so by default neither a ref nor a created
            // handler is attached.
            DefaultRef = null;
            DefaultCreatedHandler = null;
            // The first arrow index is fixed at 0 rather than read from Settings, matching index
            // 82 in the footer block.
            SettingRowIndex1 = 0;
            SettingRowIndex2 = Settings.RowCount2;
            // Adds one to Settings.RowCount3: a count of 2 gives 3. The same offset recurs at 4,
            // 11, 12, 18 and 20.
            SettingRowIndex3 = Settings.RowCount3 + 1;
            SettingRowIndex4 = Settings.RowCount4 + 1;
            SettingRowIndex5 = Settings.RowCount5;
            SettingRowIndex6 = Settings.RowCount6;
            SettingRowIndex7 = Settings.RowCount7;
            SettingRowIndex8 = Settings.RowCount8;
            SettingRowIndex9 = Settings.RowCount9;
            SettingRowIndex10 = Settings.RowCount10;
            SettingRowIndex11 = Settings.RowCount11 + 1;
            SettingRowIndex12 = Settings.RowCount12 + 1;
            SettingRowIndex13 = Settings.RowCount13;
            SettingRowIndex14 = Settings.RowCount14;
            SettingRowIndex15 = Settings.RowCount15;
            SettingRowIndex16 = Settings.RowCount16;
            SettingRowIndex17 = Settings.RowCount17;
            SettingRowIndex18 = Settings.RowCount18 + 1;
            SettingRowIndex19 = Settings.RowCount19;
            SettingRowIndex20 = Settings.RowCount20 + 1;
            SettingRowIndex21 = Settings.RowCount21;
            SettingRowIndex22 = Settings.RowCount22;
            SettingRowIndex23 = Settings.RowCount23;
            SettingRowIndex24 = Settings.RowCount24;
            SettingRowIndex25 = Settings.RowCount25;
            SettingRowIndex26 = Settings.RowCount26;
            SettingRowIndex27 = Settings.RowCount27;
            SettingRowIndex28 = Settings.RowCount28;
            SettingRowIndex29 = Settings.RowCount29;
            SettingRowIndex30 = Settings.RowCount30;
            SettingRowIndex31 = Settings.RowCount31;
            SettingRowIndex32 = Settings.RowCount32;
            SettingRowIndex33 = Settings.RowCount33;
            SettingRowIndex34 = Settings.RowCount34;
            SettingRowIndex35 = Settings.RowCount35;
            SettingRowIndex36 = Settings.RowCount36;
            SettingRowIndex37 = Settings.RowCount37;
            SettingRowIndex38 = Settings.RowCount38;
            SettingRowIndex39 = Settings.RowCount39;
            SettingRowIndex40 = Settings.RowCount40;
            SettingRowIndex41 = Settings.RowCount41;
            SettingRowIndex42 = Settings.RowCount42;
            SettingRowIndex43 = Settings.RowCount43;
            SettingRowIndex44 = Settings.RowCount44;
            SettingRowIndex45 = Settings.RowCount45;
            SettingRowIndex46 = Settings.RowCount46;
            SettingRowIndex47 = Settings.RowCount47;
            SettingRowIndex48 = Settings.RowCount48;
            SettingRowIndex49 = Settings.RowCount49;
            SettingRowIndex50 = Settings.RowCount50;
            SettingRowIndex51 = Settings.RowCount51;
            SettingRowIndex52 = Settings.RowCount52;
            SettingRowIndex53 = Settings.RowCount53;
            SettingRowIndex54 = Settings.RowCount54;
            SettingRowIndex55 = Settings.RowCount55;
            SettingRowIndex56 = Settings.RowCount56;
            SettingRowIndex57 = Settings.RowCount57;
            SettingRowIndex58 = Settings.RowCount58;
            SettingRowIndex59 = Settings.RowCount59;
            SettingRowIndex60 = Settings.RowCount60;
            SettingRowIndex61 = Settings.RowCount61;
            SettingRowIndex62 = Settings.RowCount62;
            SettingRowIndex63 = Settings.RowCount63;
            SettingRowIndex64 = Settings.RowCount64;
            SettingRowIndex65 = Settings.RowCount65;
            SettingRowIndex66 = Settings.RowCount66;
            SettingRowIndex67 = Settings.RowCount67;
            SettingRowIndex68 = Settings.RowCount68;
            SettingRowIndex69 = Settings.RowCount69;
            SettingRowIndex70 = Settings.RowCount70;
            SettingRowIndex71 = Settings.RowCount71;
            SettingRowIndex72 = Settings.RowCount72;
            SettingRowIndex73 = Settings.RowCount73;
            SettingRowIndex74 = Settings.RowCount74;
            SettingRowIndex75 = Settings.RowCount75;
            SettingRowIndex76 = Settings.RowCount76;
            SettingRowIndex77 = Settings.RowCount77;
            // Picks Settings.RowCount78 or RowCount78 + 1 by whether Settings.ArrowRef is None
            // (null). Example: a count of 4 gives 5 with a ref and stays 4 without one.
            int refRowIndex;
            if (Settings.ArrowRef == null)
            {
                refRowIndex = Settings.RowCount78;
            }
            else
            {
                refRowIndex = Settings.RowCount78 + 1;
            }
            SettingRowIndex78 = refRowIndex;
            SettingRowIndex79 = Settings.RowCount79;
            SettingRowIndex80 = Settings.RowCount80;
            // Same rule for Settings.ArrowCreated: with RowCount81 = 6, the index is 7 when a
            // handler is present and 6 when it is None.
            int createdRowIndex;
            if (Settings.ArrowCreated == null)
            {
                createdRowIndex = Settings.RowCount81;
            }
            else
            {
                createdRowIndex = Settings.RowCount81 + 1;
            }
            SettingRowIndex81 = createdRowIndex;
            // Allocates a new builder sized by Settings.ArrowRowAttributeCount; the arrow row
            // entries below go into the Settings builder instead.
            FooterIconAttributes = new Decorator(Settings.ArrowRowAttributeCount);
            // The null check excludes None before .Value unwraps the option. The ref entry is
            // added under RefAttribKey only when a ref exists, the same condition that raised
            // index 78.
            if (Settings.ArrowRef != null)
            {
                Settings.ArrowRowAttributes.Add(Element.RefAttribKey, Settings.ArrowRef.Value);
            }
            // The created handler is added under CreatedAttribKey only when one exists, the same
            // condition that raised index 81.
            if (Settings.ArrowCreated != null)
            {
                Settings.ArrowRowAttributes.Add(Element.CreatedAttribKey, Settings.ArrowCreated.Value);
            }
            // Stores a reference to the Settings row builder itself, so RowAttributes sees exactly
            // the entries just added.
            RowAttributes = Settings.ArrowRowAttributes;
            // Horizontal options are added before vertical options. This fixes their order in
            // Settings.ArrowLayoutAttributes, which SectionAttributes then refers to.
            Settings.ArrowLayoutAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, Settings.ArrowHorizontalOptions);
            Settings.ArrowLayoutAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, Settings.ArrowVerticalOptions);
            SectionAttributes = Settings.ArrowLayoutAttributes;
            // Font family, font size, text and text color are added in that order to
            // Settings.ArrowLabelAttributes. The values come from Settings, not from the
            // ArrowRightGlyph, ArrowRightFontFamily or BodyFontSize fields set above.
            Settings.ArrowLabelAttributes.Add(ViewAttributes.FontFamilyAttribKey, Settings.ArrowFontFamily);
            Settings.ArrowLabelAttributes.Add(ViewAttributes.FontSizeAttribKey, Settings.ArrowFontSize);
            Settings.ArrowLabelAttributes.Add(ViewAttributes.TextAttribKey, Settings.ArrowText);
            Settings.ArrowLabelAttributes.Add(ViewAttributes.TextColorAttribKey, Settings.ArrowTextColor);
            LabelAttributes = Settings.ArrowLabelAttributes;
            // Creates the arrow Label element from the Settings factory, updater and no-op
            // attached objects with Settings.ArrowAttributes. This runs after every arrow builder
            // above has been filled.
            ArrowRightIcon = Element.Create<Label>(new Settings.LabelFactory(), new Settings.LabelUpdater(), new Settings.LabelAttachedNoOp(), Settings.ArrowAttributes);
            // Footer block: same steps as the arrow block, with the Icons.checkCircuit tuple, size
            // 17.0 and Color.Green.
            FooterGlyph = Icons.checkCircuit.Item1;
            FooterFontFamily = Icons.checkCircuit.Item2;
            // Footer size from Fonts.size with 17.0, one step above the body size.
            FooterFontSize = Fonts.size(17d);
            FooterTrailingOptions = LayoutOptions.End;
            GreenTextColor = Color.Green;
            FooterCenterOptions = LayoutOptions.Center;
            // Both footer options are None, as in the arrow block.
            FooterDefaultRef = null;
            FooterDefaultCreatedHandler = null;
            // Fixed at 0, like arrow index 1, which sits 81 positions earlier.
            SettingRowIndex82 = 0;
            SettingRowIndex83 = Settings.RowCount83;
            // Settings.RowCount84 + 1, the footer counterpart of arrow index 3; indices 85, 92,
            // 93, 99 and 101 follow the same offset.
            SettingRowIndex84 = Settings.RowCount84 + 1;
            SettingRowIndex85 = Settings.RowCount85 + 1;
            SettingRowIndex86 = Settings.RowCount86;
            SettingRowIndex87 = Settings.RowCount87;
            SettingRowIndex88 = Settings.RowCount88;
            SettingRowIndex89 = Settings.RowCount89;
            SettingRowIndex90 = Settings.RowCount90;
            SettingRowIndex91 = Settings.RowCount91;
            // Counterparts of arrow indices 11 and 12: both add one to their Settings count.
            SettingRowIndex92 = Settings.RowCount92 + 1;
            SettingRowIndex93 = Settings.RowCount93 + 1;
            SettingRowIndex94 = Settings.RowCount94;
            SettingRowIndex95 = Settings.RowCount95;
            SettingRowIndex96 = Settings.RowCount96;
            SettingRowIndex97 = Settings.RowCount97;
            SettingRowIndex98 = Settings.RowCount98;
            // Counterpart of arrow index 18: a count of 3 gives 4.
            SettingRowIndex99 = Settings.RowCount99 + 1;
            SettingRowIndex100 = Settings.RowCount100;
            // Counterpart of arrow index 20, the last fixed offset in the footer run.
            SettingRowIndex101 = Settings.RowCount101 + 1;
            // Indices 102 through 158 copy their Settings counts with no offset, mirroring arrow
            // indices 21 through 77.
            SettingRowIndex102 = Settings.RowCount102;
            SettingRowIndex103 = Settings.RowCount103;
            SettingRowIndex104 = Settings.RowCount104;
            SettingRowIndex105 = Settings.RowCount105;
            SettingRowIndex106 = Settings.RowCount106;
            SettingRowIndex107 = Settings.RowCount107;
            SettingRowIndex108 = Settings.RowCount108;
            SettingRowIndex109 = Settings.RowCount109;
            SettingRowIndex110 = Settings.RowCount110;
            SettingRowIndex111 = Settings.RowCount111;
            SettingRowIndex112 = Settings.RowCount112;
            SettingRowIndex113 = Settings.RowCount113;
            SettingRowIndex114 = Settings.RowCount114;
            SettingRowIndex115 = Settings.RowCount115;
            SettingRowIndex116 = Settings.RowCount116;
            SettingRowIndex117 = Settings.RowCount117;
            SettingRowIndex118 = Settings.RowCount118;
            SettingRowIndex119 = Settings.RowCount119;
            SettingRowIndex120 = Settings.RowCount120;
            SettingRowIndex121 = Settings.RowCount121;
            SettingRowIndex122 = Settings.RowCount122;
            SettingRowIndex123 = Settings.RowCount123;
            SettingRowIndex124 = Settings.RowCount124;
            SettingRowIndex125 = Settings.RowCount125;
            SettingRowIndex126 = Settings.RowCount126;
            SettingRowIndex127 = Settings.RowCount127;
            SettingRowIndex128 = Settings.RowCount128;
            SettingRowIndex129 = Settings.RowCount129;
            SettingRowIndex130 = Settings.RowCount130;
            SettingRowIndex131 = Settings.RowCount131;
            SettingRowIndex132 = Settings.RowCount132;
            SettingRowIndex133 = Settings.RowCount133;
            SettingRowIndex134 = Settings.RowCount134;
            SettingRowIndex135 = Settings.RowCount135;
            SettingRowIndex136 = Settings.RowCount136;
            SettingRowIndex137 = Settings.RowCount137;
            SettingRowIndex138 = Settings.RowCount138;
            SettingRowIndex139 = Settings.RowCount139;
            SettingRowIndex140 = Settings.RowCount140;
            SettingRowIndex141 = Settings.RowCount141;
            SettingRowIndex142 = Settings.RowCount142;
            SettingRowIndex143 = Settings.RowCount143;
            SettingRowIndex144 = Settings.RowCount144;
            SettingRowIndex145 = Settings.RowCount145;
            SettingRowIndex146 = Settings.RowCount146;
            SettingRowIndex147 = Settings.RowCount147;
            SettingRowIndex148 = Settings.RowCount148;
            SettingRowIndex149 = Settings.RowCount149;
            SettingRowIndex150 = Settings.RowCount150;
            SettingRowIndex151 = Settings.RowCount151;
            SettingRowIndex152 = Settings.RowCount152;
            SettingRowIndex153 = Settings.RowCount153;
            SettingRowIndex154 = Settings.RowCount154;
            SettingRowIndex155 = Settings.RowCount155;
            SettingRowIndex156 = Settings.RowCount156;
            SettingRowIndex157 = Settings.RowCount157;
            SettingRowIndex158 = Settings.RowCount158;
            // Picks Settings.RowCount159 or RowCount159 + 1 by whether Settings.FooterRef is None,
            // mirroring index 78. A count of 4 gives 5 with a ref and 4 without.
            int footerRefRowIndex;
            if (Settings.FooterRef == null)
            {
                footerRefRowIndex = Settings.RowCount159;
            }
            else
            {
                footerRefRowIndex = Settings.RowCount159 + 1;
            }
            SettingRowIndex159 = footerRefRowIndex;
            SettingRowIndex160 = Settings.RowCount160;
            SettingRowIndex161 = Settings.RowCount161;
            // Same rule driven by Settings.FooterCreated, mirroring index 81.
            int footerCreatedRowIndex;
            if (Settings.FooterCreated == null)
            {
                footerCreatedRowIndex = Settings.RowCount162;
            }
            else
            {
                footerCreatedRowIndex = Settings.RowCount162 + 1;
            }
            SettingRowIndex162 = footerCreatedRowIndex;
            // Allocates a new builder sized by Settings.FooterRowAttributeCount; the footer row
            // entries go into Settings.FooterRowAttributes instead.
            ExtraRowAttributes = new Decorator(Settings.FooterRowAttributeCount);
            // The ref entry is added only after the null check rules out None, the same condition
            // that raised index 159.
            if (Settings.FooterRef != null)
            {
                Settings.FooterRowAttributes.Add(Element.RefAttribKey, Settings.FooterRef.Value);
            }
            // The created handler is added only when present, the same condition that raised index
            // 162.
            if (Settings.FooterCreated != null)
            {
                Settings.FooterRowAttributes.Add(Element.CreatedAttribKey, Settings.FooterCreated.Value);
            }
            // Stores a reference to the Settings footer row builder, not a copy.
            ToggleRowAttributes = Settings.FooterRowAttributes;
            // Horizontal then vertical options, the same order as the arrow layout builder.
            Settings.FooterLayoutAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, Settings.FooterHorizontalOptions);
            Settings.FooterLayoutAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, Settings.FooterVerticalOptions);
            SwitchAttributes = Settings.FooterLayoutAttributes;
            // Four label attributes in the same order as the arrow label: font family, size, text,
            // text color, all taken from Settings footer values.
            Settings.FooterLabelAttributes.Add(ViewAttributes.FontFamilyAttribKey, Settings.FooterFontFamily);
            Settings.FooterLabelAttributes.Add(ViewAttributes.FontSizeAttribKey, Settings.FooterFontSize);
            Settings.FooterLabelAttributes.Add(ViewAttributes.TextAttribKey, Settings.FooterText);
            Settings.FooterLabelAttributes.Add(ViewAttributes.TextColorAttribKey, Settings.FooterTextColor);
            FooterAttributes = Settings.FooterLabelAttributes;
            // Creates the footer Label from the Alt factory, updater and no-op attached objects
            // and Settings.FooterAttributes. This is the final step, after all footer builders are
            // filled.
            FooterLabel = Element.Create<Label>(new Settings.LabelFactoryAlt(), new Settings.LabelUpdaterAlt(), new Settings.LabelAttachedNoOpAlt(), Settings.FooterAttributes);
        }

        #endregion
    }
}
