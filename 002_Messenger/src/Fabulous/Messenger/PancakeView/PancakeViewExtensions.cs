/*
 * Defines the attribute keys of PancakeView: background and border gradients, border colour, dash
 * pattern and thickness, corner radius, offset angle, padding, content, shadow and sides. View
 * builders store values under these static instances, and updaters read them to copy onto the
 * control.
 */
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using DashPattern = Xamarin.Forms.PancakeView.DashPattern;
using DropShadow = Xamarin.Forms.PancakeView.DropShadow;
using GradientStopCollection = Xamarin.Forms.PancakeView.GradientStopCollection;

namespace Fabulous.Messenger.PancakeView
{
    /// <summary>
    /// The attribute keys of Xamarin.Forms.PancakeView.PancakeView, shared by the views that build it
    /// and the updaters that copy the values onto the control.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class PancakeViewExtensions
    {
        /// <summary>
        /// A whole-number angle, kept separate from the border gradient's angle below.
        /// </summary>
        public static readonly AttributeKey<int> backgroundGradientAngleKey = new AttributeKey<int>("PancakeView_BackgroundGradientAngle");
        /// <summary>
        /// The background and border each have their own stop collection and key.
        /// </summary>
        public static readonly AttributeKey<GradientStopCollection> backgroundGradientStopsAttribKey = new AttributeKey<GradientStopCollection>("PancakeView_BackgroundGradientStops");
        public static readonly AttributeKey<Color> borderColorAttribKey = new AttributeKey<Color>("PancakeView_BorderColor");
        public static readonly AttributeKey<DashPattern> borderDashPatternAttribKey = new AttributeKey<DashPattern>("PancakeView_BorderDashPattern");
        public static readonly AttributeKey<int> borderGradientAngleAttribKey = new AttributeKey<int>("PancakeView_BorderGradientAngle");
        public static readonly AttributeKey<GradientStopCollection> borderGradientStopsAttribKey = new AttributeKey<GradientStopCollection>("PancakeView_BorderGradientStops");
        /// <summary>
        /// Held as float, unlike the double-typed keys here, so a value stored under it must be a
        /// float.
        /// </summary>
        public static readonly AttributeKey<float> borderThicknessAttribKey = new AttributeKey<float>("PancakeView_BorderThickness");
        /// <summary>
        /// A CornerRadius, so each corner can have its own radius.
        /// </summary>
        public static readonly AttributeKey<CornerRadius> cornerRadiusAttribKey = new AttributeKey<CornerRadius>("PancakeView_CornerRadius");
        public static readonly AttributeKey<double> offsetAngleAttribKey = new AttributeKey<double>("PancakeView_OffsetAngle");
        /// <summary>
        /// Padding has its own PancakeView key, separate from any shared view padding key.
        /// </summary>
        public static readonly AttributeKey<Thickness> paddingAttribKey = new AttributeKey<Thickness>("PancakeView_Padding");
        /// <summary>
        /// The content is a child view description, which the updater turns into a view.
        /// </summary>
        public static readonly AttributeKey<ViewElement> pancakeContentAttribKey = new AttributeKey<ViewElement>("PancakeView_Content");
        public static readonly AttributeKey<DropShadow> shadowAttribKey = new AttributeKey<DropShadow>("PancakeView_Shadow");
        /// <summary>
        /// The number of sides is a whole number, held as an int.
        /// </summary>
        public static readonly AttributeKey<int> sidesAttribKey = new AttributeKey<int>("PancakeView_Sides");
    }
}
