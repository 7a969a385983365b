/*
 * Supplies the view for a fragment that hosts the cross_nav navigation graph, built from views
 * held in static properties of DigestRendererModule. Missing pieces are created on demand and
 * reused by later calls until that module's tryDispose clears them. The host fragment is added by
 * tag through the child fragment manager, and the returned coordinator consumes system window
 * insets.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.View;
using AndroidX.Fragment.App;
using AndroidX.Navigation.Fragment;
using Messenger.Widgets.Android.Shared.Digest;
using Microsoft.FSharp.Core;
using Activity = Android.App.Activity;

namespace Messenger.Android.Xamarin.Renderers
{
    public class DigestFragment : Fragment, IOnSwipeRefreshListener
    {
        public static string newsBackendUrl { get; set; } = string.Empty;
        public static string sportBackendUrl { get; set; } = string.Empty;
        public static int userId { get; set; } = -1;

        public static FSharpFunc<Activity, Action<string>> topBarAction { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                // Each shared piece is created only while its property is null, so repeat calls
                // reuse the same instances.
                if (DigestRendererModule.navFrameLayout == null)
                {
                    DigestRendererModule.navFrameLayout = new FrameLayout(inflater.Context);
                    DigestRendererModule.navFrameLayout.Id = View.GenerateViewId();
                }

                if (DigestRendererModule.navHostFragment == null)
                {
                    DigestRendererModule.navHostFragment = NavHostFragment.Create(Resource.Navigation.cross_nav);
                }

                if (DigestRendererModule.navCoordinator == null)
                {
                    DigestRendererModule.navCoordinator = new CoordinatorLayout(inflater.Context);
                }

                var name = "HostFragment";
                // A fresh id is generated on every call, replacing the one set at creation, and
                // the transaction below targets that id.
                DigestRendererModule.navFrameLayout.Id = View.GenerateViewId();

                var ft = this.ChildFragmentManager.BeginTransaction();
                // The tag check stops a second host fragment from being added when the child
                // manager already holds one named HostFragment.
                if (this.ChildFragmentManager.FindFragmentByTag(name) == null)
                {
                    ft.Replace(DigestRendererModule.navFrameLayout.Id, DigestRendererModule.navHostFragment, name).Commit();
                }

                if (DigestRendererModule.navCoordinator != null)
                {
                    ViewCompat.SetOnApplyWindowInsetsListener(
                        DigestRendererModule.navCoordinator,
                        new ConsumeInsetsListener()
                    );
                }
                return DigestRendererModule.navCoordinator;
            }
            catch (Exception)
            {
                // Any failure while building the views returns null, leaving the fragment without
                // a view.
                return null;
            }
        }

        public void OnRefresh(IOnCompleteListener onCompleted)
        {
            // Refresh has no work here and reports completion at once.
            onCompleted.OnComplete();
        }

        private sealed class ConsumeInsetsListener : Java.Lang.Object, IOnApplyWindowInsetsListener
        {
            public WindowInsetsCompat OnApplyWindowInsets(View v, WindowInsetsCompat insets)
            {
                // Consuming the insets stops them from being passed on to the coordinator's
                // children.
                return insets.ConsumeSystemWindowInsets();
            }
        }
    }
}
