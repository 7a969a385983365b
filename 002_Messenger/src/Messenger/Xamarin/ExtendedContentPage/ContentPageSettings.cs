/*
 * Extends the content page with settings for the platform renderer: a bottom-inset flag fixed at
 * construction, safe-area options kept in bindable properties, and a hook that can take over the
 * back button.
 */
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.ExtendedContentPage
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExtendedContentPageModule
    {
        /// <summary>
        /// Off by default.
        /// </summary>
        public static readonly BindableProperty UseSafeArea = BindableProperty.Create("UseSafeArea", typeof(bool), typeof(ContentPageSettings), false);
        /// <summary>
        /// The null default is F#'s None, meaning no adjustment.
        /// </summary>
        public static readonly BindableProperty SafeAreaAdjustment = BindableProperty.Create("SafeAreaAdjustment", typeof(FSharpOption<Thickness>), typeof(ContentPageSettings), null);
    }

    /// <summary>
    /// The app's content page: a back-button callback, a safe-area switch with an optional
    /// adjustment, and whether the bottom inset is taken into account.
    /// </summary>
    public class ContentPageSettings : ContentPage
    {
        public ContentPageSettings(bool adjustBottomInset)
        {
            AdjustBottomInset = adjustBottomInset;
        }

        /// <summary>
        /// Set only in the constructor, so it cannot change after the page is created.
        /// </summary>
        public bool AdjustBottomInset { get; }

        public Func<bool> OnBackButtonPressedCallback { get; set; }

        public bool UseSafeArea
        {
            get => (bool)GetValue(ExtendedContentPageModule.UseSafeArea);
            set => SetValue(ExtendedContentPageModule.UseSafeArea, value);
        }

        public FSharpOption<Thickness> SafeAreaAdjustment
        {
            get => (FSharpOption<Thickness>)GetValue(ExtendedContentPageModule.SafeAreaAdjustment);
            set => SetValue(ExtendedContentPageModule.SafeAreaAdjustment, value);
        }

        /// <summary>
        /// When a callback is set, its result replaces the default handling, and true marks the
        /// press as handled. With no callback, the base handling runs.
        /// </summary>
        protected override bool OnBackButtonPressed() =>
            OnBackButtonPressedCallback != null ? OnBackButtonPressedCallback() : base.OnBackButtonPressed();
    }
}
