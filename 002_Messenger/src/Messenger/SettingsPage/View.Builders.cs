using System;
using System.Collections.Generic;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FView = Fabulous.XamarinForms.View;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;

namespace Messenger.SettingsPage
{
    /// <summary>F# list helpers of the settings views.</summary>
    internal static class ViewF
    {
        internal static FSharpList<T> FSharpListOfIEnumerable<T>(IEnumerable<T> items) => ListModule.OfSeq(items);
    }

    /// <summary>Row sizes of the settings screens.</summary>
    internal static class Geometry
    {
        /// <summary>The height of one settings row.</summary>
        internal const double maxRowHeight = 56.0;
    }

    internal static class ScreenHelper
    {
        /// <summary>The row definitions of a grid of one row of the given height.</summary>
        internal static FSharpList<Dimension> dims(double height) => FSharpList<Dimension>.Cons(Dimension.NewAbsolute(height), FSharpList<Dimension>.Empty);
    }

    public static partial class View
    {
        public static partial class Settings
        {
            // The chained-style builders the rows start from (Label().Text(..)...).
            internal static ViewElement Label() => FView.Label();
            internal static ViewElement Grid() => FView.Grid();
            internal static ViewElement BoxView() => FView.BoxView();
            internal static ViewElement Switch() => FView.Switch();
            internal static ViewElement Slider() => FView.Slider();
            internal static ViewElement TapGestureRecognizer(Action command) => FView.TapGestureRecognizer(command);

            /// <summary>Names the header's back button, so it can be found (and tapped) by its id.</summary>
            internal sealed class ElementCreatedHandler : FSharpFunc<object, Unit>
            {
                public override Unit Invoke(object element)
                {
                    if (element is global::Xamarin.Forms.Element e) e.AutomationId = "back";
                    return null;
                }
            }
        }
    }
}
