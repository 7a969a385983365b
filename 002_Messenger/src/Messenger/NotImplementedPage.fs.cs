/*
 * Builds a Fabulous view element for a centered black label, sized 64, showing a localized
 * not-implemented text. The view function collects five attributes and passes them to
 * ViewElement.Create together with three closure objects. The factory makes a new Label, the
 * updater applies the attributes to that label, and the third closure does nothing. The argument
 * to view is never read.
 */
namespace Messenger
{
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class NotImplementedPage
    {
        /// <summary>
        /// Generic in its ignored argument, so any value can be passed; the result depends only on
        /// the localized resource string and fixed styling.
        /// </summary>
        public static global::Fabulous.ViewElement view<a>(a _arg1)
        {
            string text = global::Localization.Resources.NotImplementedPage_NotImpl;
            global::Fabulous.XamarinForms.InputTypes.FontSize.Value value = global::Messenger.Fonts.size(64.0);
            global::Xamarin.Forms.LayoutOptions verticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            global::Xamarin.Forms.Color defaultColor = global::Xamarin.Forms.Color.Black;
            global::Xamarin.Forms.LayoutOptions horizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            // The builder capacity of 5 matches the five Add calls that follow.
            global::Fabulous.AttributesBuilder attributesBuilder = new global::Fabulous.AttributesBuilder(5);
            attributesBuilder.Add<global::Xamarin.Forms.LayoutOptions>(global::Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            attributesBuilder.Add<global::Xamarin.Forms.LayoutOptions>(global::Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
            attributesBuilder.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(global::Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, value);
            attributesBuilder.Add<string>(global::Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
            attributesBuilder.Add<global::Xamarin.Forms.Color>(global::Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, defaultColor);
            global::Fabulous.AttributesBuilder builder = attributesBuilder;
            // Create pairs the collected attributes with a factory for new controls, an updater
            // for the Label itself and an updater keyed by integer that here does nothing.
            return global::Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new global::Messenger.NotImplementedPage.LabelFactory(), new global::Messenger.NotImplementedPage.LabelUpdater(), new global::Messenger.NotImplementedPage.NoOpTargetUpdater(), builder);
        }

        [global::System.Serializable]
        internal sealed class LabelFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LabelFactory()
            {
            }

            /// <summary>
            /// Each call yields a fresh, unstyled Label; text, font size, color and layout options
            /// come only from the attributes applied later by LabelUpdater.
            /// </summary>
            public override global::Xamarin.Forms.Label Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }

        [global::System.Serializable]
        internal sealed class LabelUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.Label, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LabelUpdater()
            {
            }

            /// <summary>
            /// The previous element is ValueNone when there is nothing to compare against;
            /// UpdateLabel reads the attributes from curr, with prev as the earlier element, and
            /// sets them on target.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                // F# represents unit as null, so null is the only value this Unit-returning
                // override gives back.
                return null;
            }
        }

        [global::System.Serializable]
        internal sealed class NoOpTargetUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NoOpTargetUpdater()
            {
            }

            /// <summary>
            /// All four arguments are ignored and unit (null) is returned, so no keyed updates are
            /// ever applied to the target.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
    }
}
