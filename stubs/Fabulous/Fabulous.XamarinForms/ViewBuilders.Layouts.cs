// Fabulous replacement: ViewBuilders updaters of the layouts and pages (children, content, navigation stack).
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using U = Fabulous.XamarinForms.Update;
using VA = Fabulous.XamarinForms.ViewAttributes;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;

namespace Fabulous.XamarinForms
{
    public static partial class ViewBuilders
    {
        public static void UpdateLayout(Prev prevOpt, ViewElement curr, Layout target)
        {
            UpdateView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.IsClippedToBoundsAttribKey, target, Layout.IsClippedToBoundsProperty);
            U.Prop(prevOpt, curr, VA.PaddingAttribKey, target, Layout.PaddingProperty);
            U.Prop(prevOpt, curr, VA.CascadeInputTransparentAttribKey, target, Layout.CascadeInputTransparentProperty);
        }

        public static void UpdateLayoutOfT<T>(Prev prevOpt, ViewElement curr, Layout<T> target) where T : Xamarin.Forms.View
        {
            UpdateLayout(prevOpt, curr, target);
            U.Children(prevOpt, curr, VA.ChildrenAttribKey, target.Children);
        }

        public static void UpdateStackLayout(Prev prevOpt, ViewElement curr, StackLayout target)
        {
            UpdateLayoutOfT(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.StackLayoutOrientationAttribKey, target, StackLayout.OrientationProperty);
            U.Prop(prevOpt, curr, VA.SpacingAttribKey, target, StackLayout.SpacingProperty);
        }

        public static void UpdateGrid(Prev prevOpt, ViewElement curr, Grid target)
        {
            U.Prop(prevOpt, curr, VA.RowDefinitionsAttribKey, target, Grid.RowDefinitionsProperty, U.Rows);
            U.Prop(prevOpt, curr, VA.ColumnDefinitionsAttribKey, target, Grid.ColumnDefinitionsProperty, U.Columns);
            U.Prop(prevOpt, curr, VA.RowSpacingAttribKey, target, Grid.RowSpacingProperty);
            U.Prop(prevOpt, curr, VA.ColumnSpacingAttribKey, target, Grid.ColumnSpacingProperty);
            UpdateLayoutOfT(prevOpt, curr, target);
        }

        public static void UpdateAbsoluteLayout(Prev prevOpt, ViewElement curr, AbsoluteLayout target) => UpdateLayoutOfT(prevOpt, curr, target);

        public static void UpdateContentView(Prev prevOpt, ViewElement curr, ContentView target)
        {
            UpdateLayout(prevOpt, curr, target);
            U.Child<Xamarin.Forms.View>(prevOpt, curr, VA.ContentAttribKey, () => target.Content, v => target.Content = v);
        }

        public static void UpdateFrame(Prev prevOpt, ViewElement curr, Frame target)
        {
            UpdateContentView(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.BorderColorAttribKey, target, Frame.BorderColorProperty);
            U.Prop(prevOpt, curr, VA.FrameCornerRadiusAttribKey, target, Frame.CornerRadiusProperty, v => (float)v);
            U.Prop(prevOpt, curr, VA.HasShadowAttribKey, target, Frame.HasShadowProperty);
        }

        public static void UpdateScrollView(Prev prevOpt, ViewElement curr, ScrollView target)
        {
            UpdateLayout(prevOpt, curr, target);
            U.Child<Xamarin.Forms.View>(prevOpt, curr, VA.ContentAttribKey, () => target.Content, v => target.Content = v);
        }

        public static void UpdatePage(Prev prevOpt, ViewElement curr, Page target)
        {
            UpdateVisualElement(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.TitleAttribKey, target, Page.TitleProperty);
            U.Prop(prevOpt, curr, VA.IconImageSourceAttribKey, target, Page.IconImageSourceProperty, v => v.ToImageSource());
            U.Prop(prevOpt, curr, VA.BackgroundImageSourceAttribKey, target, Page.BackgroundImageSourceProperty, v => v.ToImageSource());
            U.Prop(prevOpt, curr, VA.IsBusyAttribKey, target, Page.IsBusyProperty);
            U.Prop(prevOpt, curr, VA.PaddingAttribKey, target, Page.PaddingProperty);
            U.Prop(prevOpt, curr, VA.UseSafeAreaAttribKey, target, Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty);
            U.Children(prevOpt, curr, VA.ToolbarItemsAttribKey, target.ToolbarItems);
            U.Event(prevOpt, curr, VA.AppearingAttribKey, h => target.Appearing += h, h => target.Appearing -= h);
            U.Event(prevOpt, curr, VA.DisappearingAttribKey, h => target.Disappearing += h, h => target.Disappearing -= h);
            U.Event(prevOpt, curr, VA.PageLayoutChangedAttribKey, h => target.LayoutChanged += h, h => target.LayoutChanged -= h);
        }

        public static void UpdateContentPage(Prev prevOpt, ViewElement curr, ContentPage target)
        {
            UpdatePage(prevOpt, curr, target);
            U.Child<Xamarin.Forms.View>(prevOpt, curr, VA.ContentAttribKey, () => target.Content, v => target.Content = v);
        }

        /// <summary>The navigation stack follows the Pages attribute: pages kept at the bottom are patched in
        /// place, pages above them are popped and the new ones pushed (without animation).</summary>
        public static void UpdateNavigationPage(Prev prevOpt, ViewElement curr, NavigationPage target)
        {
            UpdatePage(prevOpt, curr, target);
            U.Prop(prevOpt, curr, VA.BarBackgroundColorAttribKey, target, NavigationPage.BarBackgroundColorProperty);
            U.Prop(prevOpt, curr, VA.BarTextColorAttribKey, target, NavigationPage.BarTextColorProperty);
            var prev = U.Prev(prevOpt, VA.PagesAttribKey);
            var pages = curr.TryGetAttributeKeyed(VA.PagesAttribKey);
            if (pages.IsSome)
            {
                var stack = target.Navigation.NavigationStack.ToList();
                var old = prev.IsSome ? prev.Value : new ViewElement[0];
                int keep = 0;
                while (keep < pages.Value.Length && keep < old.Length && keep < stack.Count && ViewHelpers.CanReuse(old[keep], pages.Value[keep]))
                {
                    pages.Value[keep].UpdateIncremental(old[keep], stack[keep]);
                    keep++;
                }
                for (int i = stack.Count - 1; i >= keep && i > 0; i--) target.Navigation.RemovePage(stack[i]);
                if (keep == 0 && stack.Count > 0 && pages.Value.Length > 0)
                {
                    target.Navigation.InsertPageBefore((Page)pages.Value[0].Create(), stack[0]);
                    target.Navigation.RemovePage(stack[0]);
                    keep = 1;
                }
                for (int i = keep; i < pages.Value.Length; i++) target.PushAsync((Page)pages.Value[i].Create(), false);
            }
            U.Event(prevOpt, curr, VA.PoppedAttribKey, h => target.Popped += h, h => target.Popped -= h);
            U.Event(prevOpt, curr, VA.PoppedToRootAttribKey, h => target.PoppedToRoot += h, h => target.PoppedToRoot -= h);
            U.Event(prevOpt, curr, VA.PushedAttribKey, h => target.Pushed += h, h => target.Pushed -= h);
        }
    }
}
