/*
 * Builds page models for three pages: help, new call, and calls. Each method fills a PageModel
 * with closures that share one set of mutable reference cells. The central cell holds a
 * FabulousLoop.LoopProgram keyed by a token derived from the page key, and the dispatch, view,
 * disappear, navigation and lifecycle closures all read it through that cell. The three methods
 * differ only in the page's model and message types and in their cache settings. Only the calls
 * page starts from a model seeded with data from the page, and only it asks for single-page
 * caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Fabulous;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Creates the help page's model. The four optional hooks below start as None, so PageModel
        /// receives the defaults chosen in the final call.
        /// </summary>
        internal static PageModel CreateHelpPageModel(AppPage page, Unit unitVar)
        {
            // Because this stays None, the OptionModule.Map further down also yields None, and no
            // navigated-from check is attached.
            FSharpOption<FSharpFunc<SettingsPage.HelpPage.Model, FSharpFunc<FSharpFunc<SettingsPage.HelpPage.Message, Unit>, bool>>> onNavigatedFrom = null;
            // With no override, PageModel gets PageCacheType.Disable from DefaultValue, and
            // useCaching falls back to true.
            FSharpOption<PageCacheType> cacheType = null;
            FSharpOption<bool> useCaching = null;
            FSharpOption<FSharpFunc<SettingsPage.HelpPage.Model, Unit>> onNavigatedTo = null;
            // This container and the bottom-sheet cell go both to the view builder and to
            // PageModel, so the two share the same instances.
            StickerPanelPageContainer pageModelVar = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> mutStickersBottomSheetRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea0 = SafeAreaUsage.getUseSafeArea(page);
            // This flag starts false and is shared by the view builder and the disappear handler,
            // so a change made by one is seen by the other.
            FSharpRef<bool> mutAfterPop = new FSharpRef<bool>(false);
            // This is true only on iOS when the page tag equals 4; on every other platform or tag
            // it is false.
            bool dontUseCachingWithoutNavAnimation = (page.Tag == 4 && Runtime.isiOS);
            FSharpOption<Thickness> extraSafeAreaPadding;
            // Only on iOS, and only for tags 2, 3, 13 and 23, the view builder gets a Thickness
            // whose bottom is -12. Every other case passes None.
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:
                    case 3:
                    case 13:
                    case 23:
                        extraSafeAreaPadding = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
                        break;
                    default:
                        extraSafeAreaPadding = null;
                        break;
                }
            }
            else
            {
                extraSafeAreaPadding = null;
            }
            // A navigation-panel tuple exists only when getModelIfPageNeedsIt returns Some. The
            // same option value is given to the view builder and the disappear handler.
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> useNavigationPanel0 = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(
                new HelpNavigationPanelMapper(),
                NavigationPanel.getModelIfPageNeedsIt(page));
            // This subscription list starts empty with capacity 5. The disappear handler and the
            // lifecycle object share it through the reference cell.
            FSharpRef<List<IDisposable>> subsManager = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            // Applies the printf format to page.Key; for example, a key "abc" gives
            // "Messenger/MainPage/abc". The same token names the loop program and is passed to the
            // view builder and the lifecycle.
            string updaateTokenBasedOnChatId0 = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                    new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")
                    ).Invoke(page.Key);
            // The loop program starts from SettingsPage.HelpPage.empty with the help update and
            // subscribe functions. It is wrapped in a reference cell so every closure below reads
            // whatever program the cell holds when it runs.
            FSharpRef<FabulousLoop.LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> subsPageModel = new FSharpRef<FabulousLoop.LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>>(
                new FabulousLoop.LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>(updaateTokenBasedOnChatId0, SettingsPage.HelpPage.empty,
                    new HelpPageUpdate(),
                    new HelpPageSubscribe()));
            // Dispatch is built before the closures that take it, because the navigated-from check
            // and the view builder both capture it.
            FSharpFunc<SettingsPage.HelpPage.Message, Unit> dispatchMapped = new HelpPageDispatch(subsPageModel);
            FSharpOption<FSharpFunc<Unit, bool>> onNavigatedFromMapped = OptionModule.Map<FSharpFunc<SettingsPage.HelpPage.Model, FSharpFunc<FSharpFunc<SettingsPage.HelpPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(
                new HelpPageEnabledCheck(subsPageModel, dispatchMapped),
                onNavigatedFrom);
            // The view builder captures every piece of shared state built above, so it has to come
            // after all of it.
            FSharpFunc<int, ViewElement> pageFunc = new HelpPageViewBuilder(pageModelVar, mutStickersBottomSheetRef, useSafeArea0, mutAfterPop, dontUseCachingWithoutNavAnimation, extraSafeAreaPadding, useNavigationPanel0, updaateTokenBasedOnChatId0, subsPageModel, dispatchMapped, onNavigatedFromMapped);
            // The disappear handler uses the same after-pop flag, navigation panel, subscription
            // list and program cell as the view builder.
            FSharpFunc<Unit, Unit> onSwitchingMapped = new HelpPageDisappearHandler(mutAfterPop, useNavigationPanel0, subsManager, subsPageModel);
            // Since onNavigatedTo is None, this map produces None and PageModel gets no
            // navigated-to action.
            FSharpOption<FSharpFunc<Unit, Unit>> setOnNavigatedTo = OptionModule.Map<FSharpFunc<SettingsPage.HelpPage.Model, Unit>, FSharpFunc<Unit, Unit>>(
                new HelpPageModelAction(subsPageModel),
                onNavigatedTo);
            // The argument order matters. PageModel receives the page, the view function, the
            // disappear handler, the lifecycle, the cache type, the caching flag, the navigated-to
            // option, the bottom-sheet cell, the container, and the default values.
            return new PageModel(page, pageFunc, onSwitchingMapped, new HelpPageLifecycle(subsManager, updaateTokenBasedOnChatId0, subsPageModel),
                OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheType), OptionModule.DefaultValue<bool>(true, useCaching), setOnNavigatedTo, mutStickersBottomSheetRef, pageModelVar,
                new HelpPageDefaults());
        }

        /// <summary>
        /// Does the same wiring as the help page, but for NewCallPage types. Its cache type is also
        /// Disable and useCaching is true.
        /// </summary>
        internal static PageModel CreateNewCallPageModel(AppPage page, Unit unitVar)
        {
            FSharpOption<FSharpFunc<NewCallPage.Model, FSharpFunc<FSharpFunc<NewCallPage.Message, Unit>, bool>>> onNavigatedFrom = null;
            FSharpOption<PageCacheType> cacheType = null;
            FSharpOption<bool> useCaching = null;
            FSharpOption<FSharpFunc<NewCallPage.Model, Unit>> onNavigatedTo = null;
            StickerPanelPageContainer pageModelVar = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> mutStickersBottomSheetRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea0 = SafeAreaUsage.getUseSafeArea(page);
            FSharpRef<bool> mutAfterPop = new FSharpRef<bool>(false);
            // The same iOS-only rule for tag 4 applies here.
            bool dontUseCachingWithoutNavAnimation = (page.Tag == 4 && Runtime.isiOS);
            FSharpOption<Thickness> extraSafeAreaPadding;
            // The tag table is the same as in the help page: on iOS only, tags 2, 3, 13 and 23 get
            // the -12 bottom padding.
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:
                    case 3:
                    case 13:
                    case 23:
                        extraSafeAreaPadding = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
                        break;
                    default:
                        extraSafeAreaPadding = null;
                        break;
                }
            }
            else
            {
                extraSafeAreaPadding = null;
            }
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> useNavigationPanel0 = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(
                new NewCallNavigationPanelMapper(),
                NavigationPanel.getModelIfPageNeedsIt(page));
            FSharpRef<List<IDisposable>> subsManager = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            // The token follows the same format, so two pages with the same key would produce the
            // same loop name.
            string updaateTokenBasedOnChatId0 = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                    new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")
                    ).Invoke(page.Key);
            // The new call loop starts from NewCallPage.empty, a fixed value that does not depend
            // on the page.
            FSharpRef<FabulousLoop.LoopProgram<NewCallPage.Model, NewCallPage.Message>> subsPageModel = new FSharpRef<FabulousLoop.LoopProgram<NewCallPage.Model, NewCallPage.Message>>(
                new FabulousLoop.LoopProgram<NewCallPage.Model, NewCallPage.Message>(updaateTokenBasedOnChatId0, NewCallPage.empty,
                    new NewCallPageUpdate(),
                    new NewCallPageSubscribe()));
            // Every closure built after this line shares this program cell and dispatch function.
            FSharpFunc<NewCallPage.Message, Unit> dispatchMapped = new NewCallPageDispatch(subsPageModel);
            FSharpOption<FSharpFunc<Unit, bool>> onNavigatedFromMapped = OptionModule.Map<FSharpFunc<NewCallPage.Model, FSharpFunc<FSharpFunc<NewCallPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(
                new NewCallPageEnabledCheck(subsPageModel, dispatchMapped),
                onNavigatedFrom);
            FSharpFunc<int, ViewElement> pageFunc = new NewCallPageViewBuilder(pageModelVar, mutStickersBottomSheetRef, useSafeArea0, mutAfterPop, dontUseCachingWithoutNavAnimation, extraSafeAreaPadding, useNavigationPanel0, updaateTokenBasedOnChatId0, subsPageModel, dispatchMapped, onNavigatedFromMapped);
            FSharpFunc<Unit, Unit> onSwitchingMapped = new NewCallPageDisappearHandler(mutAfterPop, useNavigationPanel0, subsManager, subsPageModel);
            FSharpOption<FSharpFunc<Unit, Unit>> setOnNavigatedTo = OptionModule.Map<FSharpFunc<NewCallPage.Model, Unit>, FSharpFunc<Unit, Unit>>(
                new NewCallPageModelAction(subsPageModel),
                onNavigatedTo);
            // No cache type is given, so DefaultValue resolves it to PageCacheType.Disable.
            return new PageModel(page, pageFunc, onSwitchingMapped, new NewCallPageLifecycle(subsManager, updaateTokenBasedOnChatId0, subsPageModel),
                OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheType), OptionModule.DefaultValue<bool>(true, useCaching), setOnNavigatedTo, mutStickersBottomSheetRef, pageModelVar,
                new NewCallPageDefaults());
        }

        /// <summary>
        /// Builds the calls page's model. It differs from the other two in two ways: the initial
        /// model is seeded from the page, and caching is requested.
        /// </summary>
        internal static PageModel CreateCallsPageModel(AppPage page, Unit unitVar)
        {
            // This direct cast throws InvalidCastException if the page is not the Calls case, so
            // callers must pass only AppPage.Calls here.
            AppPage.Calls pageTv = (AppPage.Calls)page;
            long chatId = pageTv.item;
            // The chat id read from the page goes into CallsPage.empty, so each calls page starts
            // from a model tied to its own chat.
            CallsPage.Model pModel = CallsPage.empty(chatId);
            FSharpOption<FSharpFunc<CallsPage.Model, FSharpFunc<FSharpFunc<CallsPage.Message, Unit>, bool>>> onNavigatedFrom = null;
            // Unlike the other two methods, this sets Some(Single), so DefaultValue passes
            // PageCacheType.Single to PageModel rather than Disable.
            FSharpOption<PageCacheType> cacheType = FSharpOption<PageCacheType>.Some(PageCacheType.Single);
            FSharpOption<bool> useCaching = null;
            FSharpOption<FSharpFunc<CallsPage.Model, Unit>> onNavigatedTo = null;
            StickerPanelPageContainer pageModelVar = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> mutStickersBottomSheetRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea0 = SafeAreaUsage.getUseSafeArea(page);
            FSharpRef<bool> mutAfterPop = new FSharpRef<bool>(false);
            bool dontUseCachingWithoutNavAnimation = (page.Tag == 4 && Runtime.isiOS);
            FSharpOption<Thickness> extraSafeAreaPadding;
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:
                    case 3:
                    case 13:
                    case 23:
                        extraSafeAreaPadding = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
                        break;
                    default:
                        extraSafeAreaPadding = null;
                        break;
                }
            }
            else
            {
                extraSafeAreaPadding = null;
            }
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> useNavigationPanel0 = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(
                new CallsNavigationPanelMapper(),
                NavigationPanel.getModelIfPageNeedsIt(page));
            FSharpRef<List<IDisposable>> subsManager = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            string updaateTokenBasedOnChatId0 = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                    new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")
                    ).Invoke(page.Key);
            // The loop starts from pModel instead of a fixed empty value, so a calls page for a
            // different chat id starts with different state.
            FSharpRef<FabulousLoop.LoopProgram<CallsPage.Model, CallsPage.Message>> subsPageModel = new FSharpRef<FabulousLoop.LoopProgram<CallsPage.Model, CallsPage.Message>>(
                new FabulousLoop.LoopProgram<CallsPage.Model, CallsPage.Message>(updaateTokenBasedOnChatId0, pModel,
                    new CallsPageUpdate(),
                    new CallsPageSubscribe()));
            FSharpFunc<CallsPage.Message, Unit> dispatchMapped = new CallsPageDispatch(subsPageModel);
            FSharpOption<FSharpFunc<Unit, bool>> onNavigatedFromMapped = OptionModule.Map<FSharpFunc<CallsPage.Model, FSharpFunc<FSharpFunc<CallsPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(
                new CallsPageEnabledCheck(subsPageModel, dispatchMapped),
                onNavigatedFrom);
            // The view builder gets the same eleven values as in the other factories, in the same
            // order.
            FSharpFunc<int, ViewElement> pageFunc = new CallsPageViewBuilder(pageModelVar, mutStickersBottomSheetRef, useSafeArea0, mutAfterPop, dontUseCachingWithoutNavAnimation, extraSafeAreaPadding, useNavigationPanel0, updaateTokenBasedOnChatId0, subsPageModel, dispatchMapped, onNavigatedFromMapped);
            FSharpFunc<Unit, Unit> onSwitchingMapped = new CallsPageDisappearHandler(mutAfterPop, useNavigationPanel0, subsManager, subsPageModel);
            FSharpOption<FSharpFunc<Unit, Unit>> setOnNavigatedTo = OptionModule.Map<FSharpFunc<CallsPage.Model, Unit>, FSharpFunc<Unit, Unit>>(
                new CallsPageModelAction(subsPageModel),
                onNavigatedTo);
            // Only the cache type differs from the other factories here. It resolves to Single,
            // while useCaching still defaults to true.
            return new PageModel(page, pageFunc, onSwitchingMapped, new CallsPageLifecycle(subsManager, updaateTokenBasedOnChatId0, subsPageModel),
                OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheType), OptionModule.DefaultValue<bool>(true, useCaching), setOnNavigatedTo, mutStickersBottomSheetRef, pageModelVar,
                new CallsPageDefaults());
        }
    }
}
