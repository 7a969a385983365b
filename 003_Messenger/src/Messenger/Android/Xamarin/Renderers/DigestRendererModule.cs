/*
 * Holds the navigation views shared by DigestFragment and tears them down through tryDispose, an
 * F# function wrapping ClearDigestViews. Each non-null view is disposed in turn: coordinator, then
 * frame layout, then host fragment. All three properties are then set to null, so the next
 * OnCreateView builds new ones.
 */
using System;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Navigation.Fragment;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
    public static class DigestRendererModule
    {
        public static FrameLayout navFrameLayout { get; set; }
        public static NavHostFragment navHostFragment { get; set; }
        public static CoordinatorLayout navCoordinator { get; set; }

        public static FSharpFunc<Unit, Unit> tryDispose { get; set; } = FuncConvert.FromAction(new Action(ClearDigestViews));

        /// <summary>
        /// Each dispose helper swallows exceptions, so a failure on one view still lets the others
        /// be disposed and the properties be cleared.
        /// </summary>
        private static void DisposeCoordinatorLayout(CoordinatorLayout obj)
        {
            try
            {
                obj.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private static void DisposeFrameLayout(FrameLayout obj)
        {
            try
            {
                obj.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private static void DisposeNavHostFragment(NavHostFragment obj)
        {
            try
            {
                obj.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private static void ClearDigestViews()
        {
            if (navCoordinator != null)
            {
                DisposeCoordinatorLayout(navCoordinator);
            }
            if (navFrameLayout != null)
            {
                DisposeFrameLayout(navFrameLayout);
            }
            if (navHostFragment != null)
            {
                DisposeNavHostFragment(navHostFragment);
            }
            // The properties are cleared whether or not their view was disposed, so afterwards all
            // three are null.
            navFrameLayout = null;
            navHostFragment = null;
            navCoordinator = null;
        }
    }
}
