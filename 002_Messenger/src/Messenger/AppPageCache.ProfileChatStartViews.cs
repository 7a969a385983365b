/*
 * Helpers for the profile, chat, stickers store, sync and start pages, plus the page model for the
 * avatar page. Each page has a back handler that reads the shared hover-page ref and the sticker
 * panel container. The handler either publishes a close message and returns false, or delegates to
 * that page's GoBackFrom method. Each view function renders from the current model held in the
 * loop ref, may wrap the result in a navigation panel, and may apply system safe-area padding.
 * BuildAvatarPageModel builds those shared refs, the loop and the dispatcher, and hands the same
 * instances to the renderer, startup, disposer and PageModel so they all see one state.
 */
using Fabulous;
using Fabulous.XamarinForms;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Messenger;
using Messenger.ChatPage;
using Messenger.ChatPage.Model;
using Messenger.CommunicationProfile.Profile;
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage.Types;
using Messenger.StartPage.Models;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Decides what a back press does on the profile page. With a hover page and no sticker
        /// panel model, it publishes CloseHoverPage and returns false. A sticker panel model that
        /// is shown gets dismissed and the method returns false. A panel model that exists but is
        /// hidden does not block GoBackFromProfilePage. The optional callback is consulted only
        /// when there is neither a hover page nor a panel model. Otherwise the result is whatever
        /// GoBackFromProfilePage returns.
        /// </summary>
        internal static bool HandleBackForProfilePage(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit unitArg)
        {
            // Hover page and panel model are read once into locals, and every branch below tests
            // these locals rather than the ref or container again.
            FSharpOption<HoverPageModel> contents = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.PanelModel;
            // The two outer branches differ in one case only: no hover page and no panel model.
            // Here the callback is asked first, while the no-callback branch goes back directly.
            if (FSharpOption<FSharpFunc<Unit, bool>>.get_IsSome(backPressed))
            {
                FSharpOption<FSharpFunc<Unit, bool>> someBackPressed = backPressed;
                if (FSharpOption<HoverPageModel>.get_IsSome(contents))
                {
                    // A hover page with no sticker panel model is closed by publishing
                    // CloseHoverPage, and false is returned without calling GoBackFromProfilePage.
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    // With both a hover page and a panel model present, navigation goes back
                    // directly: the hover page is not closed first and IsShown is not checked.
                    return AppPageCache.GoBackFromProfilePage(pageId, stackLength, null);
                }
                else
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        // A panel model whose container reports IsShown false does not stop the
                        // back navigation.
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromProfilePage(pageId, stackLength, null);
                        }
                        // A visible panel is dismissed instead: FadeMascot(true) goes to the chat
                        // page command stream, then CloseStickersPanelPage is published on the app
                        // stream, and false is returned.
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    // IsSome was tested on backPressed above, so Value is present here. The page's
                    // callback receives unit and its bool decides: true goes back, false leaves
                    // the page in place.
                    FSharpFunc<Unit, bool> onBackPressed = someBackPressed.Value;
                    if (onBackPressed.Invoke(null))
                    {
                        return AppPageCache.GoBackFromProfilePage(pageId, stackLength, null);
                    }
                    return false;
                }
            }
            else
            {
                // Without a callback the logic mirrors the branch above, except that the
                // no-overlay case navigates back without asking anyone.
                if (FSharpOption<HoverPageModel>.get_IsNone(contents))
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromProfilePage(pageId, stackLength, null);
                        }
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    // No hover page and no panel model: nothing to dismiss, so the result comes
                    // from GoBackFromProfilePage.
                    return AppPageCache.GoBackFromProfilePage(pageId, stackLength, null);
                }
                else
                {
                    // Same hover-page rule as with a callback: close the hover page only when
                    // there is no panel model, otherwise go back directly.
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromProfilePage(pageId, stackLength, null);
                }
            }
        }

        /// <summary>
        /// Renders the profile page. The model is read from loop.contents.state.contents on each
        /// call, so every render uses whatever state the loop holds at that moment rather than a
        /// captured copy.
        /// </summary>
        internal static ViewElement ViewProfilePage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<LoopProgram<Messenger.CommunicationProfile.Profile.Model, Messenger.CommunicationProfile.Profile.Message>> loop, Unit unitVar0)
        {
            ViewElement pageView = Messenger.CommunicationProfile.Profile.CommunicationProfilePage.view(loop.contents.state.contents, dispatch);
            // When navigationPanelPage is None, the page view is returned unwrapped. Otherwise
            // WithProfileNavigationPanel receives the whole option together with the page view.
            ViewElement view = FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>.get_IsNone(navigationPanelPage)
                ? pageView
                : AppPageCache.WithProfileNavigationPanel(navigationPanelPage, pageView, null);
            // The padding flag is a ref read at render time, so code holding the same ref can
            // switch padding on or off between renders. When true, the Padding attribute is set to
            // the device's system safe-area insets.
            if (addContentSafeAreaPadding.contents)
            {
                Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;
                return view.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            return view;
        }

        /// <summary>
        /// Returns a new ProfileUpdaterFactory instance on every call. The curried function takes
        /// an int, an optional ViewElement, a ViewElement and a T, in that order, and returns unit.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateProfileUpdater<T>()
        {
            return new AppPageCache.ProfileUpdaterFactory<T>();
        }

        /// <summary>
        /// Same decision table as HandleBackForProfilePage: hover page without panel model closes
        /// the hover page, shown panel is dismissed, and the callback is consulted only with no
        /// overlays. Every navigation goes through GoBackFromChatPage instead.
        /// </summary>
        internal static bool HandleBackForChatPage(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit unitArg)
        {
            FSharpOption<HoverPageModel> contents = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.PanelModel;
            if (FSharpOption<FSharpFunc<Unit, bool>>.get_IsSome(backPressed))
            {
                FSharpOption<FSharpFunc<Unit, bool>> someBackPressed = backPressed;
                // A hover page with a panel model still present skips CloseHoverPage and goes
                // straight to GoBackFromChatPage.
                if (FSharpOption<HoverPageModel>.get_IsSome(contents))
                {
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromChatPage(pageId, stackLength, null);
                }
                else
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromChatPage(pageId, stackLength, null);
                        }
                        // Dismissing a shown panel publishes two messages in this order and
                        // returns false without navigating.
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    FSharpFunc<Unit, bool> onBackPressed = someBackPressed.Value;
                    // The callback's false keeps the chat page; true lets GoBackFromChatPage
                    // decide the final result.
                    if (onBackPressed.Invoke(null))
                    {
                        return AppPageCache.GoBackFromChatPage(pageId, stackLength, null);
                    }
                    return false;
                }
            }
            else
            {
                // No callback: a hidden panel or no panel at all both lead to GoBackFromChatPage.
                if (FSharpOption<HoverPageModel>.get_IsNone(contents))
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromChatPage(pageId, stackLength, null);
                        }
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromChatPage(pageId, stackLength, null);
                }
                else
                {
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromChatPage(pageId, stackLength, null);
                }
            }
        }

        /// <summary>
        /// Renders the chat page from the loop's current model. It optionally wraps the result with
        /// WithChatNavigationPanel and applies safe-area insets as padding when the shared flag is
        /// true.
        /// </summary>
        internal static ViewElement ViewChatPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<Messenger.ChatPage.Model.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<LoopProgram<Messenger.Models.ChatPage.Model, Messenger.ChatPage.Model.Message>> loop, Unit unitVar0)
        {
            // The state is fetched through two refs, the loop and its state, at call time, so a
            // loop replaced in the outer ref is picked up here.
            ViewElement pageView = Messenger.ChatPage.ChatPage.view(loop.contents.state.contents, dispatch);
            ViewElement view = FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>.get_IsNone(navigationPanelPage)
                ? pageView
                : AppPageCache.WithChatNavigationPanel(navigationPanelPage, pageView, null);
            if (addContentSafeAreaPadding.contents)
            {
                Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;
                return view.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            return view;
        }

        /// <summary>
        /// Each call yields a fresh ChatUpdaterFactory with the same curried shape as the profile
        /// updater.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateChatUpdater<T>()
        {
            return new AppPageCache.ChatUpdaterFactory<T>();
        }

        /// <summary>
        /// Back handling for the stickers store, with the same decision table as the other handlers
        /// and GoBackFromStickersStore as the navigation step. The sticker panel check uses the
        /// container passed in, not anything from the store page's own model.
        /// </summary>
        internal static bool HandleBackForStickersStore(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit unitArg)
        {
            FSharpOption<HoverPageModel> contents = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.PanelModel;
            if (FSharpOption<FSharpFunc<Unit, bool>>.get_IsSome(backPressed))
            {
                FSharpOption<FSharpFunc<Unit, bool>> someBackPressed = backPressed;
                if (FSharpOption<HoverPageModel>.get_IsSome(contents))
                {
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    // Hover page plus panel model: go back from the store without closing the
                    // hover page.
                    return AppPageCache.GoBackFromStickersStore(pageId, stackLength, null);
                }
                else
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromStickersStore(pageId, stackLength, null);
                        }
                        // Even on the stickers store, dismissing a shown panel fades the mascot
                        // through the chat page command stream before closing the panel.
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    FSharpFunc<Unit, bool> onBackPressed = someBackPressed.Value;
                    // The callback is consulted only when there is no hover page and no panel
                    // model.
                    if (onBackPressed.Invoke(null))
                    {
                        return AppPageCache.GoBackFromStickersStore(pageId, stackLength, null);
                    }
                    return false;
                }
            }
            else
            {
                if (FSharpOption<HoverPageModel>.get_IsNone(contents))
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromStickersStore(pageId, stackLength, null);
                        }
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromStickersStore(pageId, stackLength, null);
                }
                else
                {
                    // Hover page without a panel model: close it and return false.
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromStickersStore(pageId, stackLength, null);
                }
            }
        }

        /// <summary>
        /// Renders the stickers store from the loop's current model. The result is wrapped by
        /// WithStickersStoreNavigationPanel only when a panel tuple is present, and padded by the
        /// safe-area insets when the flag is set.
        /// </summary>
        internal static ViewElement ViewStickersStorePage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Messages, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<LoopProgram<Messenger.ChatPage.Stickers.StickersStorePage.Model, Messenger.ChatPage.Stickers.StickersStorePage.Messages>> loop, Unit unitVar0)
        {
            ViewElement pageView = Messenger.ChatPage.Stickers.StickersStorePage.view(loop.contents.state.contents, dispatch);
            ViewElement view = FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>.get_IsNone(navigationPanelPage)
                ? pageView
                : AppPageCache.WithStickersStoreNavigationPanel(navigationPanelPage, pageView, null);
            // With the flag false, the view goes out without any padding attribute set here.
            if (addContentSafeAreaPadding.contents)
            {
                Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;
                return view.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            return view;
        }

        /// <summary>
        /// New StickersStoreUpdaterFactory per call, matching the curried int, optional
        /// ViewElement, ViewElement, T shape.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateStickersStoreUpdater<T>()
        {
            return new AppPageCache.StickersStoreUpdaterFactory<T>();
        }

        /// <summary>
        /// Back handling for the sync page, with the same decision table as the other handlers and
        /// GoBackFromSyncPage as the navigation step.
        /// </summary>
        internal static bool HandleBackForSyncPage(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit unitArg)
        {
            FSharpOption<HoverPageModel> contents = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.PanelModel;
            if (FSharpOption<FSharpFunc<Unit, bool>>.get_IsSome(backPressed))
            {
                FSharpOption<FSharpFunc<Unit, bool>> someBackPressed = backPressed;
                if (FSharpOption<HoverPageModel>.get_IsSome(contents))
                {
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromSyncPage(pageId, stackLength, null);
                }
                else
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromSyncPage(pageId, stackLength, null);
                        }
                        // A shown panel is dismissed with FadeMascot(true) then
                        // CloseStickersPanelPage, and false is returned.
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    FSharpFunc<Unit, bool> onBackPressed = someBackPressed.Value;
                    // True from the callback lets GoBackFromSyncPage produce the result; false
                    // keeps the sync page.
                    if (onBackPressed.Invoke(null))
                    {
                        return AppPageCache.GoBackFromSyncPage(pageId, stackLength, null);
                    }
                    return false;
                }
            }
            else
            {
                if (FSharpOption<HoverPageModel>.get_IsNone(contents))
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromSyncPage(pageId, stackLength, null);
                        }
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromSyncPage(pageId, stackLength, null);
                }
                else
                {
                    // Without a callback, a hover page and no panel model still closes the hover
                    // page rather than navigating.
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromSyncPage(pageId, stackLength, null);
                }
            }
        }

        /// <summary>
        /// Renders the sync page from the loop's current model, then applies the optional
        /// navigation panel and safe-area padding in that order, so padding is set on the wrapped
        /// view when a panel is used.
        /// </summary>
        internal static ViewElement ViewSyncPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SyncPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<LoopProgram<SyncPage.Model, SyncPage.Message>> loop, Unit unitVar0)
        {
            ViewElement pageView = SyncPage.view(loop.contents.state.contents, dispatch);
            ViewElement view = FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>.get_IsNone(navigationPanelPage)
                ? pageView
                : AppPageCache.WithSyncNavigationPanel(navigationPanelPage, pageView, null);
            if (addContentSafeAreaPadding.contents)
            {
                Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;
                return view.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            return view;
        }

        /// <summary>
        /// Fresh SyncUpdaterFactory per call.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateSyncUpdater<T>()
        {
            return new AppPageCache.SyncUpdaterFactory<T>();
        }

        /// <summary>
        /// Back handling for the start page, using the same decision table as the other handlers,
        /// with GoBackFromStartPage as the navigation step.
        /// </summary>
        internal static bool HandleBackForStartPage(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit unitArg)
        {
            FSharpOption<HoverPageModel> contents = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.PanelModel;
            if (FSharpOption<FSharpFunc<Unit, bool>>.get_IsSome(backPressed))
            {
                FSharpOption<FSharpFunc<Unit, bool>> someBackPressed = backPressed;
                if (FSharpOption<HoverPageModel>.get_IsSome(contents))
                {
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromStartPage(pageId, stackLength, null);
                }
                else
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromStartPage(pageId, stackLength, null);
                        }
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    FSharpFunc<Unit, bool> onBackPressed = someBackPressed.Value;
                    // With no overlays, the start page callback decides whether
                    // GoBackFromStartPage runs.
                    if (onBackPressed.Invoke(null))
                    {
                        return AppPageCache.GoBackFromStartPage(pageId, stackLength, null);
                    }
                    return false;
                }
            }
            else
            {
                if (FSharpOption<HoverPageModel>.get_IsNone(contents))
                {
                    if (!FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        if (!stickerPanelPage.IsShown)
                        {
                            return AppPageCache.GoBackFromStartPage(pageId, stackLength, null);
                        }
                        Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromStartPage(pageId, stackLength, null);
                }
                else
                {
                    // Hover page with no panel model: publish CloseHoverPage and return false;
                    // with a panel model, go back.
                    if (FSharpOption<StickerPanelPageModel>.get_IsNone(stickerPanel))
                    {
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                    return AppPageCache.GoBackFromStartPage(pageId, stackLength, null);
                }
            }
        }

        /// <summary>
        /// Renders the start page. The padding check runs after wrapping, so when a navigation
        /// panel is present the safe-area padding goes on the wrapper rather than on the inner page
        /// view.
        /// </summary>
        internal static ViewElement ViewStartPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<Messenger.StartPage.Models.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<LoopProgram<Messenger.StartPage.Models.Model, Messenger.StartPage.Models.Message>> loop, Unit unitVar0)
        {
            ViewElement pageView = Messenger.StartPage.StartPage.view(loop.contents.state.contents, dispatch);
            ViewElement view = FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>.get_IsNone(navigationPanelPage)
                ? pageView
                : AppPageCache.WithStartNavigationPanel(navigationPanelPage, pageView, null);
            if (addContentSafeAreaPadding.contents)
            {
                Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;
                return view.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            return view;
        }

        /// <summary>
        /// Builds the PageModel for an avatar page. One model, one loop ref, one dispatcher and a
        /// set of shared refs are created, and the same instances go to the renderer, startup,
        /// disposer and close handler. Each of them therefore works on one loop and one
        /// subscription list.
        /// </summary>
        internal static PageModel BuildAvatarPageModel(AppPage page, Unit unitVar)
        {
            // The cast throws InvalidCastException when page is any case other than
            // AppPage.Avatar, so callers must pass only avatar pages.
            AppPage.Avatar avatar = (AppPage.Avatar)page;
            PeerData peerData = avatar._peerData;
            // Starting model: the peer data from the page, an empty array of optional image
            // sources, and the literal values false, 1 and 0.
            AvatarPage.Model model = new AvatarPage.Model(peerData, Array.Empty<FSharpOption<ImageSource>>(), false, 1, 0);
            // These four options are all None. Mapping None below gives None for backPressed and
            // onClose, cacheType falls back to PageCacheType.Disable, and enabled falls back to
            // true.
            FSharpOption<FSharpFunc<AvatarPage.Model, FSharpFunc<FSharpFunc<AvatarPage.Message, Unit>, bool>>> onBackPressed = null;
            FSharpOption<PageCacheType> cacheType = null;
            FSharpOption<bool> enabled = null;
            FSharpOption<FSharpFunc<AvatarPage.Model, Unit>> onClose = null;
            // The sticker panel container starts with no panel model and false. The back handlers
            // above treat a container with no model as having no panel.
            StickerPanelPageContainer stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            // Hover page starts as None. The same ref is later given to both the renderer and the
            // PageModel, so either one sees changes made through it.
            FSharpRef<FSharpOption<HoverPageModel>> hoverPage = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            // Padding flag starts false. The same ref goes to the renderer and the startup, so the
            // startup can change what the renderer sees.
            FSharpRef<bool> addContentSafeAreaPadding = new FSharpRef<bool>(false);
            // True only when the page's Tag equals 4 and the app runs on iOS; on any other
            // platform it is false whatever the tag.
            bool useIOSLayout = page.Tag == 4 && Runtime.isiOS;
            FSharpOption<Thickness> marginOption;
            // The bottom margin of -12 is used only on iOS and only for Tag values 2, 3, 13 or 23.
            // Every other tag, and every non-iOS platform, gets None.
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:

                    case 3:

                    case 13:

                    case 23:
                        {
                            marginOption = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
                            break;
                        }
                    default:
                        {
                            marginOption = null;
                            break;
                        }
                }
            }
            else
            {
                marginOption = null;
            }
            FSharpOption<Thickness> margin = marginOption;
            // getModelIfPageNeedsIt returns an option. When it is None the result stays None and
            // the page view is not wrapped; when it is Some, NavigationPanelMapper turns the model
            // into a panel page and callback pair.
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new AppPageCache.NavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
            // An empty list with initial capacity 5 inside a ref. The same ref is handed to both
            // startup and disposer, so the disposer works on whatever the startup adds.
            FSharpRef<List<IDisposable>> subscriptions = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            // Program name is the fixed prefix plus the page key: a key "abc" gives
            // "Messenger/MainPage/abc". It names the loop and is also passed to the renderer and
            // disposer.
            string programName = "Messenger/MainPage/" + page.Key;
            // The loop is held in a ref so the dispatcher, renderer, startup, disposer and close
            // handler all reach the same LoopProgram through one shared cell.
            FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop = new FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>>(new LoopProgram<AvatarPage.Model, AvatarPage.Message>(programName, model, new AppPageCache.AvatarPageUpdater(), new AppPageCache.AvatarPageViewer()));
            // The dispatcher captures the loop ref, not the loop itself, so messages reach
            // whatever program the ref holds when dispatch runs.
            FSharpFunc<AvatarPage.Message, Unit> dispatch = new AppPageCache.AvatarPageDispatcher(loop);
            // onBackPressed is None here, so this Map yields None and AvatarPageBackHandler is
            // constructed but never invoked through backPressed.
            FSharpOption<FSharpFunc<Unit, bool>> backPressed = OptionModule.Map<FSharpFunc<AvatarPage.Model, FSharpFunc<FSharpFunc<AvatarPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new AppPageCache.AvatarPageBackHandler(loop, dispatch), onBackPressed);
            // PageModel arguments in order: the page, the renderer with every shared ref and
            // option, the startup, the disposer, the resolved cache type (Disable), enabled
            // (true), the mapped close handler (None), the hover-page ref, the sticker container
            // and a new PageLifecycleHandler.
            PageModel pageModel = new PageModel(page, new AppPageCache.AvatarPageRenderer(stickerPanelPageContainer, hoverPage, useSafeArea, addContentSafeAreaPadding, useIOSLayout, margin, navigationPanelPage, programName, loop, dispatch, backPressed), new AppPageCache.AvatarPageStartup(peerData, addContentSafeAreaPadding, navigationPanelPage, subscriptions, loop), new AppPageCache.AvatarPageDisposer(subscriptions, programName, loop), FSharpOption<PageCacheType>.get_IsSome(cacheType) ? cacheType.Value : PageCacheType.Disable, FSharpOption<bool>.get_IsSome(enabled) ? enabled.Value : true, OptionModule.Map<FSharpFunc<AvatarPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.AvatarPageOnClose(loop), onClose), hoverPage, stickerPanelPageContainer, new AppPageCache.PageLifecycleHandler());
            return pageModel;
        }
    }
}
