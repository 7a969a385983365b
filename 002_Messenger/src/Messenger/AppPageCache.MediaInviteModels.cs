/*
 * Builds the page models for three screens: taking a photo or video, browsing a list of images,
 * and inviting contacts. Each factory follows the same steps. It reads the page's data, creates a
 * message loop around the initial model, and wraps that loop in dispatcher, view, pop and
 * lifecycle function objects. It then packs them into a PageModel. Those objects share state
 * through FSharpRef cells, so writes made through one cell are seen by every holder of that cell:
 * the loop, a handled flag, a subscription list and a hover-page slot.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Task = System.Threading.Tasks.Task;
using System.Runtime.CompilerServices;
using Fabulous;
using Fabulous.XamarinForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Fabulous.XamarinForms.View;
using Localization;
using MtProto.Api;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Expects page to be the TakePhotoVideo case of AppPage. Returns a PageModel whose cache
        /// type is Disable, whose safe-area flag is true and whose destroy action is None.
        /// </summary>
        internal static PageModel CreateTakePhotoVideoPageModel(AppPage page, Unit unitVar)
        {
            // The cast throws InvalidCastException if any other AppPage case is passed in, so
            // callers must match the factory to the page case.
            var library = (AppPage.TakePhotoVideo)page;

            var pageParams = library.item1;
            var messagePack = library.item2;
            var onPageClosed = library.item4;
            var isImageMode = library.isImageMode;

            var model = new TakePhotoVideoPage.Model(
              new ViewRef<Messenger.Xamarin.InputField.InputFieldControl>(),
              null,
              messagePack,
              true,
              onPageClosed,
              Resources.PhotoVideoPage_Header
            );

            // These four options start as None, and nothing in this method sets them. So the Map
            // and DefaultValue calls below fall back to None, PageCacheType.Disable and true.
            FSharpOption<FSharpFunc<TakePhotoVideoPage.Model, FSharpFunc<FSharpFunc<TakePhotoVideoPage.Message, Unit>, bool>>> automaticUpdateModelSucceed = null;
            FSharpOption<PageCacheType> workType = null;
            FSharpOption<bool> useSafeArea = null;
            var popupHolder = null as FSharpOption<FSharpFunc<TakePhotoVideoPage.Model, Unit>>;

            // The same container and hover cell are handed to the view factory and to the
            // PageModel. Both therefore work on one shared instance.
            var stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            // Mutable cell that starts with no hover page; readers see whatever is stored there
            // later, not a snapshot.
            var hoverPageRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            var safeArea = SafeAreaUsage.getUseSafeArea(page);
            var handled = new FSharpRef<bool>(false);
            // True only on iOS when the page's Tag equals 4.
            var isIos = Runtime.isiOS && page.Tag == 4;
            // On iOS with Tag 2, 3, 13 or 23, this yields Some of a Thickness with bottom -12. On
            // any other tag or platform, it yields None.
            var bottomSafeAreaMargin = Runtime.isiOS && (page.Tag == 2 || page.Tag == 3 || page.Tag == 13 || page.Tag == 23) ? new FSharpOption<global::Xamarin.Forms.Thickness>(new global::Xamarin.Forms.Thickness(0, 0, 0, -12)) : null;
            // None when NavigationPanel.getModelIfPageNeedsIt returns None. Otherwise the selector
            // turns the panel model into a panel page and an action.
            var navSidePopup = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new NavigationPanelSelector(), NavigationPanel.getModelIfPageNeedsIt(page));

            // Shared between the pop effect and the lifecycle handler, so subscriptions that one
            // adds can be reached by the other. The 5 is only the list's starting capacity.
            var pageSubscriptions = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            // Formats the page key into the loop's identifier. For example, a Key of "Camera"
            // gives "Messenger/MainPage/Camera".
            var pageType = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
            // Loop
            var loopRef = new FSharpRef<FabulousLoop.LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>>(new FabulousLoop.LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>(pageType,
                model,
                new TakePhotoVideoInit(),
                new TakePhotoVideoUpdate()));
            // Send message
            FSharpFunc<TakePhotoVideoPage.Message, Unit> postMessage = new TakePhotoVideoDispatcher(loopRef);

            // Because automaticUpdateModelSucceed is None, Map returns None here. The active
            // predicate and its captured loopRef and postMessage are not used unless that option
            // is Some.
            FSharpOption<FSharpFunc<Unit, bool>> handledOverlayPop =
              OptionModule.Map<
                FSharpFunc<TakePhotoVideoPage.Model, FSharpFunc<FSharpFunc<TakePhotoVideoPage.Message, Unit>, bool>>,
                FSharpFunc<Unit, bool>>(
                  new TakePhotoVideoActivePredicate(loopRef, postMessage), automaticUpdateModelSucceed);

            // The view factory captures every shared cell. It also captures postMessage, so views
            // built from it send messages through the same loop that loopRef holds.
            FSharpFunc<int, ViewElement> pageView = new TakePhotoVideoViewFactory(stickerPanelPageContainer, hoverPageRef, safeArea, handled, isIos, bottomSafeAreaMargin, navSidePopup, pageType, loopRef, postMessage, handledOverlayPop);

            // Unlike the other two factories' effects, this pop effect also receives the page
            // parameters and the image-mode flag read from the page.
            FSharpFunc<Unit, Unit> beforePop = new TakePhotoVideoEffect(pageParams, isImageMode, handled, navSidePopup, pageSubscriptions, loopRef);

            // popupHolder is None, so destroy is None as well.
            FSharpOption<FSharpFunc<Unit, Unit>> destroy =
              OptionModule.Map<FSharpFunc<TakePhotoVideoPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new TakePhotoVideoCloseHandler(loopRef), popupHolder);

            // The argument order matters to PageModel: the view, the pop effect, the lifecycle
            // handler, the cache type, the safe-area flag, the destroy action, the hover cell, the
            // sticker container and the default handler.
            return new PageModel(page, pageView,
              beforePop,
              new TakePhotoVideoLifecycleHandler(pageSubscriptions, pageType, loopRef),
              OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, workType),
              OptionModule.DefaultValue<bool>(true, useSafeArea),
              destroy,
              hoverPageRef,
              stickerPanelPageContainer,
              new TakePhotoVideoDefaultHandler());
        }

        /// <summary>
        /// Expects the Images case of AppPage; the same cell-sharing and fallback rules as the
        /// photo/video factory apply.
        /// </summary>
        internal static PageModel CreateImagesPageModel(AppPage page, Unit unitVar)
        {
            // The cast throws InvalidCastException for any other AppPage case.
            var library = (AppPage.Images)page;
            var resizedDrawingAccessesFinal = library.item5;
            var entityCaptionId = library.item1;
            var paths = library.item2;
            var selected = library.item4;
            var indexChoice = library.item3;

            // The page's items are reordered to fit the model's constructor. The order is item2,
            // item5, item3, item4, then item1.
            var model = new ImageListPage.Model(paths, resizedDrawingAccessesFinal, indexChoice, selected, entityCaptionId);
            FSharpOption<FSharpFunc<ImageListPage.Model, FSharpFunc<FSharpFunc<ImageListPage.Message, Unit>, bool>>> automaticUpdateModelSucceed = null;
            FSharpOption<PageCacheType> workType = null;
            FSharpOption<bool> useSafeArea = null;
            // Unlike the other two factories, this one supplies a model callback, so destroy is
            // built from it below instead of staying None.
            FSharpFunc<ImageListPage.Model, Unit> forceDenyDelete = new ImageListDisplayHandler();
            // Wrapping the handler in Some is what makes the Map call below produce a value.
            var navigationFunc = FSharpOption<FSharpFunc<ImageListPage.Model, Unit>>.Some(forceDenyDelete);

            var stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            var hoverPageRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            var safeArea = SafeAreaUsage.getUseSafeArea(page);
            var handled = new FSharpRef<bool>(false);
            var isIos = Runtime.isiOS && page.Tag == 4;
            var bottomSafeAreaMargin = Runtime.isiOS && (page.Tag == 2 || page.Tag == 3 || page.Tag == 13 || page.Tag == 23) ? new FSharpOption<global::Xamarin.Forms.Thickness>(new global::Xamarin.Forms.Thickness(0, 0, 0, -12)) : null;
            var navSidePopup = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new ImagesNavigationPanelSelector(), NavigationPanel.getModelIfPageNeedsIt(page));

            var pageSubscriptions = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            var pageType = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
            // Loop
            var loopRef = new FSharpRef<FabulousLoop.LoopProgram<ImageListPage.Model, ImageListPage.Message>>(new FabulousLoop.LoopProgram<ImageListPage.Model, ImageListPage.Message>(pageType, model, new ImageListInit(), new ImageListUpdate()));
            // Send message
            FSharpFunc<ImageListPage.Message, Unit> postMessage = new ImageListDispatcher(loopRef);

            FSharpOption<FSharpFunc<Unit, bool>> handledOverlayPop =
              OptionModule.Map<
                FSharpFunc<ImageListPage.Model, FSharpFunc<FSharpFunc<ImageListPage.Message, Unit>, bool>>,
                FSharpFunc<Unit, bool>>(
                  new ImageListActivePredicate(loopRef, postMessage), automaticUpdateModelSucceed);

            FSharpFunc<int, ViewElement> pageView = new ImageListViewFactory(stickerPanelPageContainer, hoverPageRef, safeArea, handled, isIos, bottomSafeAreaMargin, navSidePopup, pageType, loopRef, postMessage, handledOverlayPop);

            FSharpFunc<Unit, Unit> beforePop = new ImageListEffect(handled, navSidePopup, pageSubscriptions, loopRef);

            // destroy is Some of whatever ImageListCloseHandler builds from
            // ImageListDisplayHandler, with the loop cell captured.
            FSharpOption<FSharpFunc<Unit, Unit>> destroy =
              OptionModule.Map<FSharpFunc<ImageListPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new ImageListCloseHandler(loopRef), navigationFunc);

            return new PageModel(page, pageView,
              beforePop,
              new ImageListLifecycleHandler(pageSubscriptions, pageType, loopRef),
              OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, workType),
              OptionModule.DefaultValue<bool>(true, useSafeArea),
              destroy,
              hoverPageRef,
              stickerPanelPageContainer,
              new ImageListDefaultHandler());
        }

        /// <summary>
        /// Takes no data from the page case itself: its loop, created below, starts from
        /// InviteContactsPage.empty, and destroy stays None because popupHolder is None.
        /// </summary>
        internal static PageModel CreateInviteContactsPageModel(AppPage page, Unit unitVar)
        {
            FSharpOption<FSharpFunc<InviteContactsPage.Model, FSharpFunc<FSharpFunc<InviteContactsPage.Message, Unit>, bool>>> automaticUpdateModelSucceed = null;
            FSharpOption<PageCacheType> workType = null;
            FSharpOption<bool> useSafeArea = null;
            var popupHolder = null as FSharpOption<FSharpFunc<InviteContactsPage.Model, Unit>>;

            var stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            var hoverPageRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            var safeArea = SafeAreaUsage.getUseSafeArea(page);
            var handled = new FSharpRef<bool>(false);
            var isIos = Runtime.isiOS && page.Tag == 4;
            var bottomSafeAreaMargin = Runtime.isiOS && (page.Tag == 2 || page.Tag == 3 || page.Tag == 13 || page.Tag == 23) ? new FSharpOption<global::Xamarin.Forms.Thickness>(new global::Xamarin.Forms.Thickness(0, 0, 0, -12)) : null;
            var navSidePopup = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new InviteNavigationPanelSelector(), NavigationPanel.getModelIfPageNeedsIt(page));

            var pageSubscriptions = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            var pageType = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
            // Loop
            var loopRef = new FSharpRef<FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>>(new FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>(pageType, InviteContactsPage.empty, new InviteContactsInit(), new InviteContactsUpdate()));

            // Send message
            FSharpFunc<InviteContactsPage.Message, Unit> postMessage = new InviteContactsDispatcher(loopRef);

            // automaticUpdateModelSucceed is None here too, so handledOverlayPop is None.
            FSharpOption<FSharpFunc<Unit, bool>> handledOverlayPop =
              OptionModule.Map<
                FSharpFunc<InviteContactsPage.Model, FSharpFunc<FSharpFunc<InviteContactsPage.Message, Unit>, bool>>,
                FSharpFunc<Unit, bool>>(
                  new InviteContactsActivePredicate(loopRef, postMessage), automaticUpdateModelSucceed);

            FSharpFunc<int, ViewElement> pageView = new InviteContactsViewFactory(stickerPanelPageContainer, hoverPageRef, safeArea, handled, isIos, bottomSafeAreaMargin, navSidePopup, pageType, loopRef, postMessage, handledOverlayPop);

            // Gets the same handled flag, panel option, subscription list and loop cell as the
            // view factory and lifecycle handler. It does not get any page data.
            FSharpFunc<Unit, Unit> beforePop = new InviteContactsEffect(handled, navSidePopup, pageSubscriptions, loopRef);

            // Mapping over the None in popupHolder gives None, so this page has no destroy action.
            FSharpOption<FSharpFunc<Unit, Unit>> destroy =
              OptionModule.Map<FSharpFunc<InviteContactsPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new InviteContactsCloseHandler(loopRef), popupHolder);

            // The cache type falls back to Disable and the safe-area flag to true, because
            // workType and useSafeArea were never set.
            return new PageModel(page, pageView,
              beforePop,
              new InviteContactsLifecycleHandler(pageSubscriptions, pageType, loopRef),
              OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, workType),
              OptionModule.DefaultValue<bool>(true, useSafeArea),
              destroy,
              hoverPageRef,
              stickerPanelPageContainer,
              new InviteContactsDefaultHandler());
        }
    }
}
