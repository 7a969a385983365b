/*
 * Embeds a navigation host for the digest screen into a Xamarin.Forms page. The coordinator
 * layout, frame and NavHostFragment live in static fields of DigestRendererModule. They are built
 * and committed to the activity's fragment manager only when all three are null; later renderers
 * reuse them. Before showing the view, each renderer copies the Forms element's user id, backend
 * URLs and top-bar callback into DigestFragment's static properties. DigestFragment reads these
 * when it adds its news and sport child fragments, and it exposes swipe-refresh state and app-bar
 * control to those children.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Navigation.Fragment;
using AndroidX.SwipeRefreshLayout.Widget;
using Messenger.Widgets.Android.Shared.Digest;
using Microsoft.FSharp.Core;
using Xamarin.Forms.Platform.Android;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;

namespace Messenger.Android.Xamarin.Renderers
{
    /// <summary>
    /// Registered under a fixed Java class name so Android can refer to this managed fragment by
    /// that name.
    /// </summary>
    [Serializable]
    [global::Android.Runtime.Register("ae.selvelia.app.DigestFragment")]
    public class DigestFragment : global::AndroidX.Fragment.App.Fragment, ISwipeManagerSourceWrapper, IExternalAppBarController
    {
        /// <summary>
        /// This and the following static values are shared by every instance and must be set before
        /// OnViewCreated runs, since they are read there.
        /// </summary>
        public static string NewsBackendUrl { get; set; }

        public static string SportBackendUrl { get; set; }

        public static int UserId { get; set; }

        /// <summary>
        /// ShowAppBar and HideAppBar call this with true and false; it is not null-checked.
        /// </summary>
        public static Action<bool> TopBarAction { get; set; }

        /// <summary>
        /// The tags identify the child fragments, so a recreated view does not add second copies.
        /// </summary>
        readonly string TAG_NEWS = "News";

        readonly string TAG_SPORT = "Sport";

        public SwipeRefreshManager SwipeRefreshManager { get; private set; }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated by numeric resource id without attaching to the container,
            // which the fragment manager attaches itself.
            return inflater.Inflate(2131558447, container, false);
        }

        public override void OnViewCreated(View view, Bundle bundle)
        {
            base.OnViewCreated(view, bundle);

            // The swipe manager exists only when the root view is a SwipeRefreshLayout; otherwise
            // it stays null.
            if (view is SwipeRefreshLayout swipeRefreshLayout)
            {
                SwipeRefreshManager = new SwipeRefreshManager(swipeRefreshLayout, new SwipeRefreshObserver(this));
            }

            // After a state restore the child manager already holds the tagged fragment, so it is
            // added only when missing.
            if (ChildFragmentManager.FindFragmentByTag(TAG_NEWS) == null)
            {
                var digestFragment = global::Messenger.Widgets.Android.News.Fragment.Digest.DigestFragment.NewInstance(UserId, NewsBackendUrl);

                // The commit is queued and not run immediately; the returned transaction id is not
                // used.
                int value = ChildFragmentManager.BeginTransaction().Add(2131362210, digestFragment, TAG_NEWS).Commit();
            }

            if (ChildFragmentManager.FindFragmentByTag(TAG_SPORT) == null)
            {
                var digestFragment = global::Messenger.Widgets.Android.Sport.Fragment.Digest.DigestFragment.NewInstance(UserId, SportBackendUrl);

                int value = ChildFragmentManager.BeginTransaction().Add(2131362327, digestFragment, TAG_SPORT).Commit();
            }

        }

        void IExternalAppBarController.ShowAppBar() => TopBarAction(true);

        void IExternalAppBarController.HideAppBar() => TopBarAction(false);

        bool ISwipeManagerSourceWrapper.IsRefreshing => SwipeRefreshManager.IsRefreshing;

        /// <summary>
        /// Rebuilt on every access: each child fragment is cast to the listener interface, and null
        /// entries are dropped.
        /// </summary>
        IList<IOnSwipeRefreshListener> ISwipeManagerSourceWrapper.OnSwipeRefreshListeners => new List<IOnSwipeRefreshListener>(Microsoft.FSharp.Collections.SeqModule.Filter(
                            FSharpFunc<IOnSwipeRefreshListener, bool>.FromConverter(a => a != null), Microsoft.FSharp.Collections.SeqModule.Map(FSharpFunc<global::AndroidX.Fragment.App.Fragment, IOnSwipeRefreshListener>.FromConverter(fragment => (IOnSwipeRefreshListener)fragment), ChildFragmentManager.Fragments)));
    }

    [Serializable]
    public class DigestRenderer : ViewRenderer<global::Messenger.Xamarin.Digest.Digest, View>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<global::Messenger.Xamarin.Digest.Digest> e)
        {
            base.OnElementChanged(e);

            var context = Element;

            if (context is { } element)
            {
                // The host fragment needs SupportFragmentManager, so nothing is set up outside a
                // FormsAppCompatActivity.
                if ((Context as FormsAppCompatActivity) is { } context1)
                {
                    // True only when none of the three shared objects exist yet.
                    var isFirstCreation = DigestRendererModule.navCoordinator == null && DigestRendererModule.navHostFragment == null && DigestRendererModule.navFrameLayout == null;

                    if (isFirstCreation)
                    {
                        DigestRendererModule.navCoordinator = new CoordinatorLayout(Context);
                        DigestRendererModule.navHostFragment = NavHostFragment.Create(2132082691);
                        DigestRendererModule.navFrameLayout = new FrameLayout(Context);
                    }

                    // These are refreshed on every element change, so the most recently rendered
                    // element's values are the ones the fragment reads.
                    DigestFragment.NewsBackendUrl = Element.NewsBackendUrl;
                    DigestFragment.SportBackendUrl = Element.SportBackendUrl;
                    DigestFragment.UserId = Element.UserId;
                    DigestFragment.TopBarAction = Element.TopBarAction;

                    if (isFirstCreation)
                    {
                        var layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                        // The fragment transaction below locates its container by this id, so the
                        // frame needs a non-zero id.
                        DigestRendererModule.navFrameLayout.Id = int.MaxValue;
                        DigestRendererModule.navFrameLayout.LayoutParameters = layoutParams;
                        DigestRendererModule.navFrameLayout.Tag = new Java.Lang.String("digest_frame_wrapper");

                        DigestRendererModule.navCoordinator.LayoutParameters = layoutParams;
                        DigestRendererModule.navCoordinator.AddView(DigestRendererModule.navFrameLayout);

                        FragmentTransaction fragmentTransaction = context1.SupportFragmentManager.BeginTransaction();

                        // The host fragment is added into the frame and marked as the primary
                        // navigation fragment. CommitAllowingStateLoss lets the commit go through
                        // even after the activity's state is saved.
                        int _fragmentTransaction = fragmentTransaction.Add(DigestRendererModule.navFrameLayout.Id, DigestRendererModule.navHostFragment).SetPrimaryNavigationFragment(DigestRendererModule.navHostFragment).CommitAllowingStateLoss();
                    }

                    // The same shared coordinator becomes the native control on both first and
                    // later creations.
                    SetNativeControl(DigestRendererModule.navCoordinator);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Swapping in a throwaway stub means base disposal acts on the stub instead of the
            // shared coordinator that later renderers reuse.
            SetNativeControl(new ViewStub(Context));

            base.Dispose(disposing);
        }
    }
}
