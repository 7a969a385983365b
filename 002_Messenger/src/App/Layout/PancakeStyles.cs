/*
 * Holds shared static state for building a PancakeView through Fabulous. The state includes a
 * default ViewElement, gradient stops, and F# option values typed for PancakeView settings such as
 * corner radius, padding, border, drop shadow and rotation. It also holds layout options, integer
 * keys, several AttributesBuilder instances, and function values that create and update a
 * PancakeView. The class has no methods, so any code in the same assembly reads these internal
 * fields directly and writes the ones that are not readonly. Each field is hidden from the
 * debugger's variable windows, so inspect it through a watch expression or the Immediate window
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Fabulous;
using Microsoft.FSharp.Collections;
using Xamarin.Forms.PancakeView;


namespace App.Layout
{
    /// <summary>
    /// Being static, the class has no instances. Its fields are set up once by the type initializer
    /// before first use, and every caller and thread sees the same values.
    /// </summary>
    static class PancakeStyles
    {
        /// <summary>
        /// DebuggerBrowsable(Never) only hides the field in debugger views and has no effect at run
        /// time. This single ViewElement is shared by everything that reads it, and readonly fixes
        /// which object the field refers to, not that object's state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ViewElement DefaultView;

        /// <summary>
        /// Readonly fixes which collection object the field refers to, not its contents. Stops
        /// added to or removed from it are seen by every user of this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GradientStopCollection PrimaryGradientStops;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GradientStopCollection SecondaryGradientStops;

        /// <summary>
        /// Unlike most neighbouring fields, this one and EndGradientStop are not readonly, so any
        /// code in the assembly can replace them after type initialization. Every later reader sees
        /// the replacement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GradientStop StartGradientStop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GradientStop EndGradientStop;

        /// <summary>
        /// F# represents None for FSharpOption as null. Test with the static
        /// FSharpOption.get_IsSome, which accepts null, before reading Value, because reading Value
        /// on a null field throws. This rule holds for every FSharpOption field that follows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewElement> OptionalView;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.CornerRadius> OptionalCornerRadius;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Thickness> OptionalPadding;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<int> OptionalShadowIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<GradientStopCollection> OptionalBackgroundGradients;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.Color> OptionalBackgroundColor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<int> OptionalBorderWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<GradientStopCollection> OptionalBorderGradients;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.PancakeView.DashPattern> OptionalDashPattern;

        /// <summary>
        /// Here float is System.Single, while OptionalRotation below holds a double. An option of
        /// one type cannot be stored in a field of the other without mapping its value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<float> OptionalBorderOpacity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Xamarin.Forms.PancakeView.DropShadow> OptionalDropShadow;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<double> OptionalRotation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<int> OptionalElevation;

        /// <summary>
        /// LayoutOptions is a value type, so each read of this field yields a copy. Because the
        /// field is readonly, the stored value cannot be changed after type initialization.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions StartLayoutOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions EndLayoutOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int DefaultSpacing;

        /// <summary>
        /// An F# list is immutable. Consing or appending builds a new list and leaves this one
        /// unchanged, so it can be shared without copying.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<int> ColumnDefinitions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IEnumerable<int> ItemSequence;

        /// <summary>
        /// An enumerator carries a position. Each MoveNext on this one shared instance moves it
        /// forward for every reader, and readonly only prevents replacing the instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IEnumerator<int> ItemEnumerator;

        /// <summary>
        /// AttributesBuilder collects attributes by mutation. Readonly pins only the reference, so
        /// attributes added through this field stay in this one shared builder.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributesBuilder ViewAttributes;

        /// <summary>
        /// When this holds None it is null, following the same rule as the other FSharpOption
        /// fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<ViewRef> OptionalViewRef;

        /// <summary>
        /// This and the other integer key fields are bare ints. Nothing at compile time ties a key
        /// to the type of value paired with it, so mismatches surface only at run time or not at
        /// all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey4;

        /// <summary>
        /// This is a second AttributesBuilder field, and the same sharing rule as ViewAttributes
        /// applies to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributesBuilder LayoutAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey6;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey7;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey8;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey9;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey10;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey11;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey12;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey13;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey14;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey15;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey16;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey17;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey18;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey19;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey20;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey21;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey22;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey23;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey24;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey25;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey26;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey27;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ScaleKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey28;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey29;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AnchorXKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AnchorYKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ZIndexKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributesBuilder ShapeAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int DashLengthKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int DashGapKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey30;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey31;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey32;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey33;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey34;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int TextColorKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int FontSizeKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey35;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int TextAlignmentKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int LineHeightKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int LetterSpacingKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int MaxLinesKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int TruncationKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey36;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ImageSourceKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey37;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ItemSpacingKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey38;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey39;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey40;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ScrollPositionKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int AttributeKey41;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ProgressKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int ValueKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int StepKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributesBuilder ControlAttributes;

        /// <summary>
        /// Call Invoke with the F# unit value, which is passed as null from C#, to get a
        /// PancakeView. The type does not say whether each call returns a new view or a shared one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, PancakeView> CreatePancakeView;

        /// <summary>
        /// This function is curried three levels deep. Invoke with an
        /// FSharpValueOption&lt;ViewElement&gt; returns a function awaiting a ViewElement, which in
        /// turn returns one awaiting the PancakeView, and that last call returns Unit.
        /// FSharpValueOption is a struct whose absent case is ValueNone rather than null, unlike
        /// the FSharpOption fields above. FSharpFunc.InvokeFast can pass all three arguments in one
        /// call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Microsoft.FSharp.Core.FSharpFunc<Fabulous.ViewElement, Microsoft.FSharp.Core.FSharpFunc<PancakeView, Microsoft.FSharp.Core.Unit>>> UpdatePancakeView;

        /// <summary>
        /// This field is not readonly, so any code in the assembly can change it, and every reader
        /// sees the latest value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitState;
    }
}
