// Fabulous replacement: ViewBuilders updaters of the base element types (Element, VisualElement, View) and
// the attached-property updaters of every control.
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using U = Fabulous.XamarinForms.Update;
using VA = Fabulous.XamarinForms.ViewAttributes;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;

namespace Fabulous.XamarinForms
{
    public static partial class ViewBuilders
    {
        public static void UpdateElement(Prev prevOpt, ViewElement curr, Element target)
        {
            U.Prop(prevOpt, curr, VA.AutomationIdAttribKey, target, Element.AutomationIdProperty);
            U.Value(prevOpt, curr, VA.ClassIdAttribKey, v => target.ClassId = v, () => target.ClassId = null);
            U.Value(prevOpt, curr, VA.StyleIdAttribKey, v => target.StyleId = v, () => target.StyleId = null);
            U.Children(prevOpt, curr, VA.EffectsAttribKey, target.Effects);
            U.Child<Menu>(prevOpt, curr, VA.MenuAttribKey, () => Element.GetMenu(target), v => Element.SetMenu(target, v));
        }

        public static void UpdateNavigableElement(Prev prevOpt, ViewElement curr, NavigableElement target)
        {
            UpdateElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.StyleAttribKey, target, NavigableElement.StyleProperty);
            U.Value(prevOpt, curr, VA.StyleClassAttribKey, v => target.StyleClass = v, () => target.StyleClass = null);
        }

        public static void UpdateVisualElement(Prev prevOpt, ViewElement curr, VisualElement target)
        {
            UpdateNavigableElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.AnchorXAttribKey, target, VisualElement.AnchorXProperty);
            U.Prop(prevOpt, curr, VA.AnchorYAttribKey, target, VisualElement.AnchorYProperty);
            U.Prop(prevOpt, curr, VA.BackgroundColorAttribKey, target, VisualElement.BackgroundColorProperty);
            U.Child<Brush>(prevOpt, curr, VA.BackgroundAttribKey, () => target.Background, v => target.Background = v);
            U.Children(prevOpt, curr, VA.BehaviorsAttribKey, target.Behaviors);
            U.Child<Xamarin.Forms.Shapes.Geometry>(prevOpt, curr, VA.ClipAttribKey, () => target.Clip, v => target.Clip = v);
            U.Prop(prevOpt, curr, VA.FlowDirectionAttribKey, target, VisualElement.FlowDirectionProperty);
            U.Prop(prevOpt, curr, VA.HeightRequestAttribKey, target, VisualElement.HeightRequestProperty);
            U.Prop(prevOpt, curr, VA.WidthRequestAttribKey, target, VisualElement.WidthRequestProperty);
            U.Prop(prevOpt, curr, VA.InputTransparentAttribKey, target, VisualElement.InputTransparentProperty);
            U.Prop(prevOpt, curr, VA.IsEnabledAttribKey, target, VisualElement.IsEnabledProperty);
            U.Prop(prevOpt, curr, VA.IsTabStopAttribKey, target, VisualElement.IsTabStopProperty);
            U.Prop(prevOpt, curr, VA.IsVisibleAttribKey, target, VisualElement.IsVisibleProperty);
            U.Prop(prevOpt, curr, VA.MinimumHeightRequestAttribKey, target, VisualElement.MinimumHeightRequestProperty);
            U.Prop(prevOpt, curr, VA.MinimumWidthRequestAttribKey, target, VisualElement.MinimumWidthRequestProperty);
            U.Prop(prevOpt, curr, VA.OpacityAttribKey, target, VisualElement.OpacityProperty);
            U.Value(prevOpt, curr, VA.ResourcesAttribKey, v => { foreach (var r in v) target.Resources[r.Item1] = r.Item2; }, null);
            U.Prop(prevOpt, curr, VA.RotationAttribKey, target, VisualElement.RotationProperty);
            U.Prop(prevOpt, curr, VA.RotationXAttribKey, target, VisualElement.RotationXProperty);
            U.Prop(prevOpt, curr, VA.RotationYAttribKey, target, VisualElement.RotationYProperty);
            U.Prop(prevOpt, curr, VA.ScaleAttribKey, target, VisualElement.ScaleProperty);
            U.Prop(prevOpt, curr, VA.ScaleXAttribKey, target, VisualElement.ScaleXProperty);
            U.Prop(prevOpt, curr, VA.ScaleYAttribKey, target, VisualElement.ScaleYProperty);
            U.Value(prevOpt, curr, VA.StylesAttribKey, v => { foreach (var s in v) target.Resources.Add(s); }, null);
            U.Value(prevOpt, curr, VA.StyleSheetsAttribKey, v => { foreach (var s in v) target.Resources.Add(s); }, null);
            U.Prop(prevOpt, curr, VA.TabIndexAttribKey, target, VisualElement.TabIndexProperty);
            U.Prop(prevOpt, curr, VA.TranslationXAttribKey, target, VisualElement.TranslationXProperty);
            U.Prop(prevOpt, curr, VA.TranslationYAttribKey, target, VisualElement.TranslationYProperty);
            U.Prop(prevOpt, curr, VA.VisualAttribKey, target, VisualElement.VisualProperty);
            U.Event(prevOpt, curr, VA.VisualElementFocusedAttribKey, h => target.Focused += h, h => target.Focused -= h);
            U.Event(prevOpt, curr, VA.VisualElementUnfocusedAttribKey, h => target.Unfocused += h, h => target.Unfocused -= h);
            U.Event(prevOpt, curr, VA.SizeChangedAttribKey, h => target.SizeChanged += h, h => target.SizeChanged -= h);
            UpdateShellAttributes(prevOpt, curr, target);
        }

        static void UpdateShellAttributes(Prev prevOpt, ViewElement curr, BindableObject target)
        {
            U.Child<BackButtonBehavior>(prevOpt, curr, VA.ShellBackButtonBehaviorAttribKey, () => Shell.GetBackButtonBehavior(target), v => Shell.SetBackButtonBehavior(target, v));
            U.Prop(prevOpt, curr, VA.ShellBackgroundColorAttribKey, target, Shell.BackgroundColorProperty);
            U.Prop(prevOpt, curr, VA.ShellDisabledColorAttribKey, target, Shell.DisabledColorProperty);
            U.Prop(prevOpt, curr, VA.ShellForegroundColorAttribKey, target, Shell.ForegroundColorProperty);
            U.Prop(prevOpt, curr, VA.ShellFlyoutBehaviorAttribKey, target, Shell.FlyoutBehaviorProperty);
            U.Prop(prevOpt, curr, VA.ShellNavBarIsVisibleAttribKey, target, Shell.NavBarIsVisibleProperty);
            U.Prop(prevOpt, curr, VA.ShellNavBarHasShadowAttribKey, target, Shell.NavBarHasShadowProperty);
            U.Prop(prevOpt, curr, VA.ShellPresentationModeAttribKey, target, Shell.PresentationModeProperty);
            U.Child<SearchHandler>(prevOpt, curr, VA.ShellSearchHandlerAttribKey, () => Shell.GetSearchHandler(target), v => Shell.SetSearchHandler(target, v));
            U.Prop(prevOpt, curr, VA.ShellTabBarBackgroundColorAttribKey, target, Shell.TabBarBackgroundColorProperty);
            U.Prop(prevOpt, curr, VA.ShellTabBarDisabledColorAttribKey, target, Shell.TabBarDisabledColorProperty);
            U.Prop(prevOpt, curr, VA.ShellTabBarForegroundColorAttribKey, target, Shell.TabBarForegroundColorProperty);
            U.Prop(prevOpt, curr, VA.ShellTabBarIsVisibleAttribKey, target, Shell.TabBarIsVisibleProperty);
            U.Prop(prevOpt, curr, VA.ShellTabBarTitleColorAttribKey, target, Shell.TabBarTitleColorProperty);
            U.Prop(prevOpt, curr, VA.ShellTabBarUnselectedColorAttribKey, target, Shell.TabBarUnselectedColorProperty);
            U.Prop(prevOpt, curr, VA.ShellTitleColorAttribKey, target, Shell.TitleColorProperty);
            U.Child<Xamarin.Forms.View>(prevOpt, curr, VA.ShellTitleViewAttribKey, () => Shell.GetTitleView(target), v => Shell.SetTitleView(target, v));
            U.Prop(prevOpt, curr, VA.ShellUnselectedColorAttribKey, target, Shell.UnselectedColorProperty);
        }

        public static void UpdateView(Prev prevOpt, ViewElement curr, Xamarin.Forms.View target)
        {
            UpdateVisualElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.HorizontalOptionsAttribKey, target, Xamarin.Forms.View.HorizontalOptionsProperty);
            U.Prop(prevOpt, curr, VA.VerticalOptionsAttribKey, target, Xamarin.Forms.View.VerticalOptionsProperty);
            U.Prop(prevOpt, curr, VA.MarginAttribKey, target, Xamarin.Forms.View.MarginProperty);
            U.Children(prevOpt, curr, VA.GestureRecognizersAttribKey, target.GestureRecognizers);
        }

        // Attached properties: every element carries its own grid cell / absolute bounds for its parent.
        public static void UpdateElementAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        /// <summary>
        /// These stubs ignore propertyKey, and every type-specific updater here makes the same
        /// U.Attached call; in Fabulous, each updater acts only on its own type's attached
        /// properties whose key matches propertyKey.
        /// </summary>
        public static void UpdateViewAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateLabelAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateGridAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateAbsoluteLayoutAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateContentPageAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateContentViewAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateEditorAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateEffectAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateEntryAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateImageAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateNavigationPageAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateProgressBarAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateSearchBarAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
        public static void UpdateTapGestureRecognizerAttachedProperties(int propertyKey, Prev prevOpt, ViewElement curr, object target) => U.Attached(prevOpt, curr, target);
    }
}
