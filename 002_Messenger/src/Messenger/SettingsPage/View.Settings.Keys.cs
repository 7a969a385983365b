/*
 * Holds the fixed values the settings screens use for a row's trailing marker: a gray right arrow
 * or a green check. Each marker's text and font family come from a pair in Icons, and each has a
 * font size of 17 and is placed at the end and centred vertically. Each marker has one shared
 * attribute builder, and its row, layout and label attribute properties all return that same
 * instance, so anything added through one of them shows through the others. Each marker also has
 * Label creation, update and attached-property closures. getFontSize chooses between two sizes by
 * platform, then converts the chosen size with Fonts.size.
 */
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.SettingsPage
{
    public static partial class View
    {
        /// <summary>The font size for the platform: android on Android, ios on iOS.</summary>
        internal static Fabulous.XamarinForms.InputTypes.FontSize.Value getFontSize(double android, double ios) => global::Messenger.Fonts.size(Runtime.isiOS ? ios : android);

        /// <summary>
        /// The values App.Layout.ViewSettings copies: the slot counts of its row attribute sets
        /// (0: the sets grow as attributes are added), the gray arrow and the green check that end
        /// a settings row, and the Label closures that build them. No ref, no created handler.
        /// </summary>
        public static partial class Settings
        {
            /// <summary>
            /// All of these are compile-time zeros. Any builder sized from one of them therefore
            /// starts with no reserved slots and grows as attributes are added.
            /// </summary>
            internal const int RowCount2 = 0, RowCount3 = 0, RowCount4 = 0, RowCount5 = 0, RowCount6 = 0, RowCount7 = 0, RowCount8 = 0, RowCount9 = 0, RowCount10 = 0, RowCount11 = 0, RowCount12 = 0, RowCount13 = 0, RowCount14 = 0, RowCount15 = 0, RowCount16 = 0, RowCount17 = 0, RowCount18 = 0, RowCount19 = 0, RowCount20 = 0, RowCount21 = 0, RowCount22 = 0, RowCount23 = 0, RowCount24 = 0, RowCount25 = 0, RowCount26 = 0, RowCount27 = 0, RowCount28 = 0, RowCount29 = 0, RowCount30 = 0, RowCount31 = 0, RowCount32 = 0, RowCount33 = 0, RowCount34 = 0, RowCount35 = 0, RowCount36 = 0, RowCount37 = 0, RowCount38 = 0, RowCount39 = 0, RowCount40 = 0, RowCount41 = 0, RowCount42 = 0, RowCount43 = 0, RowCount44 = 0, RowCount45 = 0, RowCount46 = 0, RowCount47 = 0, RowCount48 = 0, RowCount49 = 0, RowCount50 = 0, RowCount51 = 0, RowCount52 = 0, RowCount53 = 0, RowCount54 = 0, RowCount55 = 0, RowCount56 = 0, RowCount57 = 0, RowCount58 = 0, RowCount59 = 0, RowCount60 = 0, RowCount61 = 0, RowCount62 = 0, RowCount63 = 0, RowCount64 = 0, RowCount65 = 0, RowCount66 = 0, RowCount67 = 0, RowCount68 = 0, RowCount69 = 0, RowCount70 = 0, RowCount71 = 0, RowCount72 = 0, RowCount73 = 0, RowCount74 = 0, RowCount75 = 0, RowCount76 = 0, RowCount77 = 0, RowCount78 = 0, RowCount79 = 0, RowCount80 = 0, RowCount81 = 0, RowCount83 = 0, RowCount84 = 0, RowCount85 = 0, RowCount86 = 0, RowCount87 = 0, RowCount88 = 0, RowCount89 = 0, RowCount90 = 0, RowCount91 = 0, RowCount92 = 0, RowCount93 = 0, RowCount94 = 0, RowCount95 = 0, RowCount96 = 0, RowCount97 = 0, RowCount98 = 0, RowCount99 = 0, RowCount100 = 0, RowCount101 = 0, RowCount102 = 0, RowCount103 = 0, RowCount104 = 0, RowCount105 = 0, RowCount106 = 0, RowCount107 = 0, RowCount108 = 0, RowCount109 = 0, RowCount110 = 0, RowCount111 = 0, RowCount112 = 0, RowCount113 = 0, RowCount114 = 0, RowCount115 = 0, RowCount116 = 0, RowCount117 = 0, RowCount118 = 0, RowCount119 = 0, RowCount120 = 0, RowCount121 = 0, RowCount122 = 0, RowCount123 = 0, RowCount124 = 0, RowCount125 = 0, RowCount126 = 0, RowCount127 = 0, RowCount128 = 0, RowCount129 = 0, RowCount130 = 0, RowCount131 = 0, RowCount132 = 0, RowCount133 = 0, RowCount134 = 0, RowCount135 = 0, RowCount136 = 0, RowCount137 = 0, RowCount138 = 0, RowCount139 = 0, RowCount140 = 0, RowCount141 = 0, RowCount142 = 0, RowCount143 = 0, RowCount144 = 0, RowCount145 = 0, RowCount146 = 0, RowCount147 = 0, RowCount148 = 0, RowCount149 = 0, RowCount150 = 0, RowCount151 = 0, RowCount152 = 0, RowCount153 = 0, RowCount154 = 0, RowCount155 = 0, RowCount156 = 0, RowCount157 = 0, RowCount158 = 0, RowCount159 = 0, RowCount160 = 0, RowCount161 = 0, RowCount162 = 0;
            /// <summary>
            /// Both markers declare four attributes. The shared builders below are created with
            /// room for 6, which is more than that count.
            /// </summary>
            internal const int ArrowRowAttributeCount = 4, FooterRowAttributeCount = 4;
            /// <summary>
            /// F# represents None for an option as null, so neither marker carries a view ref.
            /// </summary>
            internal static readonly FSharpOption<ViewRef> ArrowRef = null, FooterRef = null;
            internal static readonly FSharpOption<FSharpFunc<object, Unit>> ArrowCreated = null, FooterCreated = null;
            /// <summary>
            /// Each marker has one static readonly builder, so the same instance lasts for the
            /// process. Whatever is added to it stays there for every later row that reads it.
            /// </summary>
            internal static readonly AttributesBuilder ArrowAttributes = new AttributesBuilder(6), FooterAttributes = new AttributesBuilder(6);
            /// <summary>
            /// These three properties are aliases. Each returns the ArrowAttributes instance
            /// itself, not a copy.
            /// </summary>
            internal static AttributesBuilder ArrowRowAttributes => ArrowAttributes;
            internal static AttributesBuilder ArrowLayoutAttributes => ArrowAttributes;
            internal static AttributesBuilder ArrowLabelAttributes => ArrowAttributes;
            /// <summary>
            /// Same aliasing for the check marker: all three properties return the FooterAttributes
            /// instance.
            /// </summary>
            internal static AttributesBuilder FooterRowAttributes => FooterAttributes;
            internal static AttributesBuilder FooterLayoutAttributes => FooterAttributes;
            internal static AttributesBuilder FooterLabelAttributes => FooterAttributes;
            /// <summary>
            /// Icons.arrowRight is a pair. Item1 is the text to show and Item2 is the font family
            /// it has to be drawn with, so both values here must come from the same pair.
            /// </summary>
            internal static string ArrowText => Icons.arrowRight.Item1;
            internal static string ArrowFontFamily => Icons.arrowRight.Item2;
            /// <summary>
            /// The check marker reads text and font family from the same kind of pair,
            /// Icons.checkCircuit.
            /// </summary>
            internal static string FooterText => Icons.checkCircuit.Item1;
            internal static string FooterFontFamily => Icons.checkCircuit.Item2;
            /// <summary>
            /// Both sizes are fixed at 17 on every platform. getFontSize, by contrast, chooses by
            /// Runtime.isiOS.
            /// </summary>
            internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value ArrowFontSize = global::Messenger.Fonts.size(17d), FooterFontSize = global::Messenger.Fonts.size(17d);
            /// <summary>
            /// Gray marks a row that leads somewhere; green marks a row that is checked.
            /// </summary>
            internal static readonly Color ArrowTextColor = Color.Gray, FooterTextColor = Color.Green;
            /// <summary>
            /// End with Center keeps the marker at the trailing edge of its row, halfway down the
            /// row's height.
            /// </summary>
            internal static readonly LayoutOptions ArrowHorizontalOptions = LayoutOptions.End, ArrowVerticalOptions = LayoutOptions.Center,
                FooterHorizontalOptions = LayoutOptions.End, FooterVerticalOptions = LayoutOptions.Center;

            /// <summary>
            /// Makes the native Label for the arrow's ViewElement. Each call returns a new control.
            /// </summary>
            internal sealed class LabelFactory : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }
            /// <summary>
            /// Identical to LabelFactory, but the check marker gets its own closure object.
            /// </summary>
            internal sealed class LabelFactoryAlt : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }
            /// <summary>
            /// Hands one diff step to UpdateLabel. prev is the earlier element if there is one,
            /// curr is the new element and target is the live Label. It returns null, which is F#
            /// unit.
            /// </summary>
            internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
            { public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target); return null; } }
            /// <summary>
            /// Same diff step as LabelUpdater, kept separate for the check marker.
            /// </summary>
            internal sealed class LabelUpdaterAlt : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
            { public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target); return null; } }
            /// <summary>
            /// This attached-property step does nothing. The label therefore gets no grid or layout
            /// attached values from its element.
            /// </summary>
            internal sealed class LabelAttachedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            { public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null; }
            internal sealed class LabelAttachedNoOpAlt : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            { public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null; }
        }
    }
}
