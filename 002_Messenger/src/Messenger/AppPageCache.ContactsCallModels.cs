/*
 * Builds the cached page models for the contacts page, the group call page and the call screen,
 * one factory per page, each returning a PageModel. Every factory follows the same steps: make the
 * starting page model, choose the per-page options, create the shared mutable cells (sticker
 * container, hover model ref, safe-area flag, disposables list), and work out the iOS padding and
 * navigation panel. It then wraps the model in a FabulousLoop program kept in a ref cell. The
 * view, dispatch, cleanup and disposer objects all capture that same ref cell and those same
 * cells, so they act on one program instance.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Messenger.Shared;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Because createMsgId and initCommand stay null, this page gets no back-navigation check
        /// and no select-messages handler. Its cache type falls back to Disable and panels default
        /// to true.
        /// </summary>
        internal static PageModel CreateContactsPageModel(AppPage page, Unit unitVar)
        {
            // The starting model depends on whether the user has already denied contacts
            // permissions, as read from the current config.
            var model = ContactsPage.empty(Config.Current.UserDeniedContactsPermissions);
            // A null FSharpOption is None, so later OptionModule.Map calls over these options also
            // produce None, and DefaultValue picks its fallback.
            FSharpOption<FSharpFunc<ContactsPage.Model, FSharpFunc<FSharpFunc<ContactsPage.Message, Unit>, bool>>> createMsgId = null;
            FSharpOption<PageCacheType> cacheType = null;
            FSharpOption<bool> isWithPanels = null;
            FSharpOption<FSharpFunc<ContactsPage.Model, Unit>> initCommand = null;
            // This container, the hover ref and the safe-area flag are handed to both the view
            // function and the PageModel, so both see the same instances for the life of the page.
            var _stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> _hoverPageModelRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            var useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            // Ref cell shared by the view and the cleanup function; because it is a reference, a
            // change made through one holder is visible to the other.
            var _safeAreaInsetsUpdated = new FSharpRef<bool>(false);
            // True only for the main page on iOS; on every other platform or page it is false.
            var useSystemXamarinSafeAreaInsets = page.IsMainPage && Runtime.isiOS;
            FSharpOption<Thickness> padding;
            // Padding depends only on platform and page tag. For example, on iOS with Tag 13 it is
            // Some(bottom -12), on iOS with Tag 5 it is None, and off iOS it is always None.
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:
                    case 3:
                    case 13:
                    case 23:
                        // The negative bottom value shrinks the bottom inset by 12 rather than
                        // adding space.
                        padding = FSharpOption<Thickness>.Some(new Thickness(right: 0, left: 0, bottom: -12, top: 0));
                        break;
                    default:
                        padding = null;
                        break;
                }
            }
            else
                padding = null;

            // When the page needs a navigation panel, its model is mapped to a panel page plus a
            // Unit-to-Unit function; otherwise the result stays None.
            var mappedNavigationPanelModel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new ContactsNavigationPanelMapper(),
                NavigationPanel.getModelIfPageNeedsIt(page)
            );
            // Shared between the cleanup function and the disposer so both work on the same list;
            // 5 is only the starting capacity, not a limit.
            var disposables = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));

            // Formats the program key with the page key, so page.Key "abc" gives
            // "Messenger/MainPage/abc"; pages with equal keys share a key string.
            var key = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);

            // The loop program combines the key, the starting model and this page's init and
            // update functions.
            var programDefinition = new FabulousLoop.LoopProgram<ContactsPage.Model, ContactsPage.Message>(key, model, new ContactsProgramInit(), new ContactsProgramUpdate());

            // The program is placed in a ref cell before anything else captures it, so dispatch,
            // view, cleanup and disposer all read the same cell's contents.
            var _dispatchResult = new FSharpRef<FabulousLoop.LoopProgram<ContactsPage.Model, ContactsPage.Message>>(programDefinition);

            // Dispatch is created after the ref cell exists because it holds that cell, and it is
            // then passed into both the navigation check and the view.
            FSharpFunc<ContactsPage.Message, Unit> dispatch = new ContactsDispatch(_dispatchResult);

            // Since createMsgId is None, canGoBack is always None here.
            var canGoBack = OptionModule.Map<FSharpFunc<ContactsPage.Model, FSharpFunc<FSharpFunc<ContactsPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new ContactsCanNavigate(_dispatchResult, dispatch), createMsgId);
            // The view function receives every shared cell, the padding, the panel, the key, the
            // program cell, dispatch and canGoBack, and builds the view from an int argument.
            FSharpFunc<int, ViewElement> createViewFunc = new ContactsView(_stickerPanelPageContainer, _hoverPageModelRef, useSafeArea, _safeAreaInsetsUpdated, useSystemXamarinSafeAreaInsets, padding, mappedNavigationPanelModel, key, _dispatchResult, dispatch, canGoBack);
            // Cleanup uses the same safe-area flag, panel, disposables and program cell that the
            // view uses.
            FSharpFunc<Unit, Unit> createDispose = new ContactsCleanup(_safeAreaInsetsUpdated, mappedNavigationPanelModel, disposables, _dispatchResult);

            // With initCommand None, no select-messages handler is produced for this page.
            var selectMessagesHandlerAction = OptionModule.Map<FSharpFunc<ContactsPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new ContactsToggleMapper(_dispatchResult), initCommand);

            // Cache type resolves to Disable and panels to true because both options are None.
            var pageModel = new PageModel(page, createViewFunc, createDispose, new ContactsDisposer(disposables, key, _dispatchResult), OptionModule.DefaultValue(PageCacheType.Disable, cacheType), OptionModule.DefaultValue(true, isWithPanels), selectMessagesHandlerAction, _hoverPageModelRef, _stickerPanelPageContainer, new ContactsPageTail());

            return pageModel;
        }

        /// <summary>
        /// The page must be the GroupCallPage case; any other AppPage case makes the cast below
        /// throw InvalidCastException.
        /// </summary>
        internal static PageModel CreateGroupCallPageModel(AppPage page, Unit unitVar)
        {
            // Group id and username come from the page case and seed the group call model.
            var details = ((AppPage.GroupCallPage)page);
            var username = details._username;
            var groupId = details._groupId;

            var model = new GroupCallPage.Model(groupId, username);
            FSharpOption<FSharpFunc<GroupCallPage.Model, FSharpFunc<FSharpFunc<GroupCallPage.Message, Unit>, bool>>> createMsgId = null;
            // Wrapped in Some, so DefaultValue later yields Multiple, not the Disable fallback.
            var cacheType = PageCacheType.Multiple;
            FSharpOption<PageCacheType> cacheTypeOption = FSharpOption<PageCacheType>.Some(cacheType);
            // Some(false) overrides the true default, so this page is built without panels.
            FSharpOption<bool> isWithPanels = FSharpOption<bool>.Some(false);
            FSharpOption<FSharpFunc<GroupCallPage.Model, Unit>> initCommand = null;
            var _stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> _hoverPageModelRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            var useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            var _safeAreaInsetsUpdated = new FSharpRef<bool>(false);
            var useSystemXamarinSafeAreaInsets = page.IsMainPage && Runtime.isiOS;
            FSharpOption<Thickness> padding;
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:
                    case 3:
                    case 13:
                    case 23:
                        padding = FSharpOption<Thickness>.Some(new Thickness(right: 0, left: 0, bottom: -12, top: 0));
                        break;
                    default:
                        padding = null;
                        break;
                }
            }
            else
                padding = null;

            var mappedNavigationPanelModel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new GroupCallNavigationPanelMapper(),
                NavigationPanel.getModelIfPageNeedsIt(page)
            );
            var disposables = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));

            var key = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);

            var programDefinition = new FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>(key, model, new GroupCallProgramInit(), new GroupCallProgramUpdate());

            var _dispatchResult = new FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>>(programDefinition);

            FSharpFunc<GroupCallPage.Message, Unit> dispatch = new GroupCallDispatch(_dispatchResult);

            var canGoBack = OptionModule.Map<FSharpFunc<GroupCallPage.Model, FSharpFunc<FSharpFunc<GroupCallPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new GroupCallCanNavigate(_dispatchResult, dispatch), createMsgId);
            FSharpFunc<int, ViewElement> createViewFunc = new GroupCallView2(_stickerPanelPageContainer, _hoverPageModelRef, useSafeArea, _safeAreaInsetsUpdated, useSystemXamarinSafeAreaInsets, padding, mappedNavigationPanelModel, key, _dispatchResult, dispatch, canGoBack);
            FSharpFunc<Unit, Unit> createDispose = new GroupCallCleanup(_safeAreaInsetsUpdated, mappedNavigationPanelModel, disposables, _dispatchResult);

            var selectMessagesHandlerAction = OptionModule.Map<FSharpFunc<GroupCallPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new GroupCallToggleMapper(_dispatchResult), initCommand);

            var pageModel = new PageModel(page, createViewFunc, createDispose, new GroupCallDisposer(disposables, key, _dispatchResult), OptionModule.DefaultValue(PageCacheType.Disable, cacheTypeOption), OptionModule.DefaultValue(true, isWithPanels), selectMessagesHandlerAction, _hoverPageModelRef, _stickerPanelPageContainer, new GroupCallPageTail());

            return pageModel;
        }

        /// <summary>
        /// The page must be the CallScreen case, otherwise the cast below throws
        /// InvalidCastException.
        /// </summary>
        internal static PageModel CreateCallScreenPageModel(AppPage page, Unit unitVar)
        {
            // The info and internal id are used twice: to create the model and again in the
            // cleanup function.
            var details = ((AppPage.CallScreen)page);
            var info = details._info;
            var internalId = details._internalId;

            var model = CallScreenPage.create(internalId, info);
            FSharpOption<FSharpFunc<CallScreenPage.Model, FSharpFunc<FSharpFunc<CallScreenPage.Message, Unit>, bool>>> createMsgId = null;
            var cacheType = PageCacheType.Single;
            FSharpOption<PageCacheType> cacheTypeOption = FSharpOption<PageCacheType>.Some(cacheType);
            FSharpOption<bool> isWithPanels = null;
            // The close action is the only initCommand set among these three factories, so this
            // page alone gets a Some select-messages handler.
            FSharpFunc<CallScreenPage.Model, Unit> closeAction = new CallScreenCloseAction();
            FSharpOption<FSharpFunc<CallScreenPage.Model, Unit>> initCommand = FSharpOption<FSharpFunc<CallScreenPage.Model, Unit>>.Some(closeAction);
            var _stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> _hoverPageModelRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            var useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            var _safeAreaInsetsUpdated = new FSharpRef<bool>(false);
            var useSystemXamarinSafeAreaInsets = page.IsMainPage && Runtime.isiOS;
            FSharpOption<Thickness> padding;
            if (Runtime.isiOS)
            {
                switch (page.Tag)
                {
                    case 2:
                    case 3:
                    case 13:
                    case 23:
                        padding = FSharpOption<Thickness>.Some(new Thickness(right: 0, left: 0, bottom: -12, top: 0));
                        break;
                    default:
                        padding = null;
                        break;
                }
            }
            else
                padding = null;

            var mappedNavigationPanelModel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new CallScreenNavigationPanelMapper(),
                NavigationPanel.getModelIfPageNeedsIt(page)
            );
            var disposables = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));

            var key = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);

            var programDefinition = new FabulousLoop.LoopProgram<CallScreenPage.Model, CallScreenPage.Message>(key, model, new CallScreenProgramInit(), new CallScreenProgramUpdate());

            var _dispatchResult = new FSharpRef<FabulousLoop.LoopProgram<CallScreenPage.Model, CallScreenPage.Message>>(programDefinition);

            FSharpFunc<CallScreenPage.Message, Unit> dispatch = new CallScreenDispatch(_dispatchResult);

            var canGoBack = OptionModule.Map<FSharpFunc<CallScreenPage.Model, FSharpFunc<FSharpFunc<CallScreenPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new CallScreenCanNavigate(_dispatchResult, dispatch), createMsgId);
            FSharpFunc<int, ViewElement> createViewFunc = new CallScreenView(_stickerPanelPageContainer, _hoverPageModelRef, useSafeArea, _safeAreaInsetsUpdated, useSystemXamarinSafeAreaInsets, padding, mappedNavigationPanelModel, key, _dispatchResult, dispatch, canGoBack);
            // Unlike the other two pages, cleanup here also receives the call info and internal id
            // alongside the shared cells.
            FSharpFunc<Unit, Unit> createDispose = new CallScreenCleanup(info, internalId, _safeAreaInsetsUpdated, mappedNavigationPanelModel, disposables, _dispatchResult);

            // Because initCommand is Some, this map yields Some handler built around the shared
            // program cell.
            var selectMessagesHandlerAction = OptionModule.Map<FSharpFunc<CallScreenPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new CallScreenToggleMapper(_dispatchResult), initCommand);

            // Cache type resolves to Single from the Some option, and panels default to true since
            // isWithPanels is None.
            var pageModel = new PageModel(page, createViewFunc, createDispose, new CallScreenDisposer(disposables, key, _dispatchResult), OptionModule.DefaultValue(PageCacheType.Disable, cacheTypeOption), OptionModule.DefaultValue(true, isWithPanels), selectMessagesHandlerAction, _hoverPageModelRef, _stickerPanelPageContainer, new CallScreenPageTail());

            return pageModel;
        }
    }
}
