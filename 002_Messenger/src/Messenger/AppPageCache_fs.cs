/*
 * Builds the PageModel for three screens: developer settings, appearance settings and a user
 * selection screen reached through privacy settings. Each factory derives layout flags from the
 * page's tag and the platform, and creates a child update loop named after the page key. It then
 * wraps that loop in closures for dispatch, back handling, view building, start and dispose.
 * Several of those closures share mutable ref cells, so state set through one is seen by the
 * others. Every factory returns a model with caching disabled and back navigation tracked.
 */
using System.Collections.Generic;
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using FabulousLoop;
using xf = Xamarin.Forms;
using VisualNode = Fabulous.ViewElement;

namespace Messenger
{
  public static partial class AppPageCache
  {
    /// <summary>
    /// The page argument decides only the layout flags, the navigation panel and the loop key here.
    /// The child loop starts from DeveloperSettingsPage.empty rather than from data carried by the
    /// page.
    /// </summary>
    internal static PageModel CreateDeveloperSettingsPageModel(AppPage page, Unit unitVar)
    {
      // All four options start as None, since F# represents None as null. Later Map calls
      // therefore produce None and DefaultValue falls back to its default. With canGoBack None,
      // this screen gets no back handler.
      FSharpOption<FSharpFunc<SettingsPage.DeveloperSettingsPage.Model, FSharpFunc<FSharpFunc<SettingsPage.DeveloperSettingsPage.Message, Unit>, bool>>> canGoBack = (FSharpOption<FSharpFunc<SettingsPage.DeveloperSettingsPage.Model, FSharpFunc<FSharpFunc<SettingsPage.DeveloperSettingsPage.Message, Unit>, bool>>>)null;
      FSharpOption<PageCacheType> cacheType = (FSharpOption<PageCacheType>)null;
      FSharpOption<bool> backNavigationTracked = (FSharpOption<bool>)null;
      FSharpOption<FSharpFunc<SettingsPage.DeveloperSettingsPage.Model, Unit>> onWillDispose = (FSharpOption<FSharpFunc<SettingsPage.DeveloperSettingsPage.Model, Unit>>)null;
      // stickerPanel and hoverPage are created once per model and handed both to the view builder
      // and to PageModel, so both hold the same instances. hoverPage is a ref cell starting at
      // None, so a value stored later is visible through either holder.
      StickerPanelPageContainer stickerPanel = new StickerPanelPageContainer(null, false);
      FSharpRef<FSharpOption<HoverPageModel>> hoverPage = new FSharpRef<FSharpOption<HoverPageModel>>((FSharpOption<HoverPageModel>)null);
      bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
      // alreadyAwaked is a mutable cell starting at false, shared by the view builder and the
      // dispose action.
      FSharpRef<bool> alreadyAwaked = new FSharpRef<bool>(false);
      bool hasBottomMargin;
      // The flag is true only when the tag is 4 and the app runs on iOS. Any other tag or platform
      // gives false.
      if (page.Tag == 4)
        hasBottomMargin = Runtime.isiOS;
      else
        hasBottomMargin = false;
      bool hideNativeNavHair = hasBottomMargin;
      FSharpOption<xf.Thickness> bottomNavBarFix;
      // On iOS, tags 2, 3, 13 and 23 get a Thickness with a bottom of -12 and zero on the other
      // sides; every other tag gets None. For example, tag 13 on iOS yields Some(0,0,0,-12), while
      // tag 13 on any other platform yields None.
      if (Runtime.isiOS)
      {
        switch (page.Tag)
        {
          case 2:
          case 3:
          case 13:
          case 23:
            bottomNavBarFix = FSharpOption<xf.Thickness>.Some(new xf.Thickness(0.0, 0.0, 0.0, -12.0));
            break;
          default:
            bottomNavBarFix = (FSharpOption<xf.Thickness>)null;
            break;
        }
      }
      else
        bottomNavBarFix = (FSharpOption<xf.Thickness>) null;
      // getModelIfPageNeedsIt returns an option, so navigationPanel is None unless it yields a
      // model. In that case the mapper turns the model into a panel page paired with a
      // Unit-to-Unit function.
      FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new AppPageCache.DeveloperSettingsNavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
      // The list starts with capacity 5 and grows as needed. It sits in a ref cell shared by the
      // start closure and the dispose action, which is how items registered at start reach
      // disposal.
      FSharpRef<List<IDisposable>> compositeDisposables = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
      // The %s format appends page.Key to the fixed prefix, so key "x" gives
      // "Messenger/MainPage/x". The same string names the child loop and is passed to the view
      // builder and the start closure.
      string pageKey = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
      // The loop is stored in a ref cell so the dispatcher, back handler, view builder, dispose,
      // refresh and start closures all read it through one shared cell rather than each holding
      // its own reference.
      FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> childLoop = new FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>>(new LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>(pageKey, SettingsPage.DeveloperSettingsPage.empty, new AppPageCache.DeveloperSettingsUpdater(), new AppPageCache.DeveloperSettingsSubscriber()));
      // mapResult must exist before backHandler and makeView, because both take it as a
      // constructor argument.
      FSharpFunc<SettingsPage.DeveloperSettingsPage.Message, Unit> mapResult = new AppPageCache.DeveloperSettingsDispatcher(childLoop);
      // canGoBack is None, so Map skips the back handler and backHandler is None.
      FSharpOption<FSharpFunc<Unit, bool>> backHandler = OptionModule.Map<FSharpFunc<SettingsPage.DeveloperSettingsPage.Model, FSharpFunc<FSharpFunc<SettingsPage.DeveloperSettingsPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new AppPageCache.DeveloperSettingsBackHandler(childLoop, mapResult), canGoBack);
      FSharpFunc<int, VisualNode> makeView = new AppPageCache.DeveloperSettingsViewBuilder(stickerPanel, hoverPage, useSafeArea, alreadyAwaked, hideNativeNavHair, bottomNavBarFix, navigationPanel, pageKey, childLoop, mapResult, backHandler);
      FSharpFunc<Unit, Unit> pageDispose = new AppPageCache.DeveloperSettingsDisposeAction(alreadyAwaked, navigationPanel, compositeDisposables, childLoop);
      // onWillDispose is None, so the refresh mapper is not applied and onOnDispose is None.
      FSharpOption<FSharpFunc<Unit, Unit>> onOnDispose = OptionModule.Map<FSharpFunc<SettingsPage.DeveloperSettingsPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.DeveloperSettingsRefreshAction(childLoop), onWillDispose);
      FSharpFunc<Unit, Unit> pageStart = new AppPageCache.DeveloperSettingsStarter(compositeDisposables, pageKey, childLoop);
      AppPageCache.DeveloperSettingsLifecycle lifecycle = new AppPageCache.DeveloperSettingsLifecycle();
      // With cacheType and backNavigationTracked both None, the model gets PageCacheType.Disable
      // and back navigation tracking set to true.
      return new PageModel(page, makeView, pageDispose, pageStart, OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheType), OptionModule.DefaultValue<bool>(true, backNavigationTracked), onOnDispose, hoverPage, stickerPanel, lifecycle);
    }

    /// <summary>
    /// Wired the same way as the developer settings factory, except that canGoBack is Some, so a
    /// back handler is produced.
    /// </summary>
    internal static PageModel CreateAppearancePageModel(AppPage page, Unit unitVar)
    {
      // The function takes the current model and a dispatch function and returns a bool. Wrapping
      // it in Some makes the later Map call produce Some back handler.
      FSharpFunc<SettingsPage.AppearancePage.Model, FSharpFunc<FSharpFunc<SettingsPage.AppearancePage.Message, Unit>, bool>> fn = new AppPageCache.AppearanceCanNavigateBack();
      FSharpOption<FSharpFunc<SettingsPage.AppearancePage.Model, FSharpFunc<FSharpFunc<SettingsPage.AppearancePage.Message, Unit>, bool>>> canGoBack = FSharpOption<FSharpFunc<SettingsPage.AppearancePage.Model, FSharpFunc<FSharpFunc<SettingsPage.AppearancePage.Message, Unit>, bool>>>.Some(fn);
      FSharpOption<PageCacheType> cacheType = (FSharpOption<PageCacheType>)null;
      FSharpOption<bool> backNavigationTracked = (FSharpOption<bool>)null;
      FSharpOption<FSharpFunc<SettingsPage.AppearancePage.Model, Unit>> onWillDispose = (FSharpOption<FSharpFunc<SettingsPage.AppearancePage.Model, Unit>>)null;
      StickerPanelPageContainer stickerPanel = new StickerPanelPageContainer(null, false);
      FSharpRef<FSharpOption<HoverPageModel>> hoverPage = new FSharpRef<FSharpOption<HoverPageModel>>((FSharpOption<HoverPageModel>)null);
      bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
      FSharpRef<bool> alreadyAwaked = new FSharpRef<bool>(false);
      bool hasBottomMargin;
      if (page.Tag == 4)
        hasBottomMargin = Runtime.isiOS;
      else
        hasBottomMargin = false;
      bool hideNativeNavHair = hasBottomMargin;
      FSharpOption<xf.Thickness> bottomNavBarFix;
      if (Runtime.isiOS)
      {
        switch (page.Tag)
        {
          case 2:
          case 3:
          case 13:
          case 23:
            bottomNavBarFix = FSharpOption<xf.Thickness>.Some(new xf.Thickness(0.0, 0.0, 0.0, -12.0));
            break;
          default:
            bottomNavBarFix = (FSharpOption<xf.Thickness>)null;
            break;
        }
      }
      else
        bottomNavBarFix = (FSharpOption<xf.Thickness>) null;
      FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new AppPageCache.AppearanceNavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
      FSharpRef<List<IDisposable>> compositeDisposables = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
      string pageKey = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
      // The loop starts from AppearancePage.empty under the same key scheme as above.
      FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> childLoop = new FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>>(new LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>(pageKey, SettingsPage.AppearancePage.empty, new AppPageCache.AppearanceUpdater(), new AppPageCache.AppearanceSubscriber()));
      FSharpFunc<SettingsPage.AppearancePage.Message, Unit> mapResult = new AppPageCache.AppearanceDispatcher(childLoop);
      // backHandler is Some because canGoBack was Some. The handler closes over childLoop and
      // mapResult, so it reads and dispatches through the same loop as the view.
      FSharpOption<FSharpFunc<Unit, bool>> backHandler = OptionModule.Map<FSharpFunc<SettingsPage.AppearancePage.Model, FSharpFunc<FSharpFunc<SettingsPage.AppearancePage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new AppPageCache.AppearanceBackHandler(childLoop, mapResult), canGoBack);
      FSharpFunc<int, VisualNode> makeView = new AppPageCache.AppearanceViewBuilder(stickerPanel, hoverPage, useSafeArea, alreadyAwaked, hideNativeNavHair, bottomNavBarFix, navigationPanel, pageKey, childLoop, mapResult, backHandler);
      FSharpFunc<Unit, Unit> pageDispose = new AppPageCache.AppearanceDisposeAction(alreadyAwaked, navigationPanel, compositeDisposables, childLoop);
      FSharpOption<FSharpFunc<Unit, Unit>> onOnDispose = OptionModule.Map<FSharpFunc<SettingsPage.AppearancePage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.AppearanceRefreshAction(childLoop), onWillDispose);
      // Here the start closure is AppearanceLifecycle, while the last PageModel argument is a
      // separate AppearanceTeardown built without captured state.
      FSharpFunc<Unit, Unit> pageStart = new AppPageCache.AppearanceLifecycle(compositeDisposables, pageKey, childLoop);
      AppPageCache.AppearanceTeardown teardown = new AppPageCache.AppearanceTeardown();
      return new PageModel(page, makeView, pageDispose, pageStart, OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheType), OptionModule.DefaultValue<bool>(true, backNavigationTracked), onOnDispose, hoverPage, stickerPanel, teardown);
    }

    /// <summary>
    /// Unlike the two settings factories, this one seeds its child loop with data carried by the
    /// page. The cast to AppPage.SelectPrivacyUsers throws InvalidCastException for any other case,
    /// so callers must pass that case only.
    /// </summary>
    internal static PageModel CreateSelectUsersPageModel(AppPage page, Unit unitVar)
    {
      // item1 is the title, item2 the navigation message type and item3 the excluded user ids.
      // defaultModel takes them in the order title, type, excluded, not in field order.
      string chatTitle = ((AppPage.SelectPrivacyUsers) page).item1;
      IEnumerable<int> excludedUsers = ((AppPage.SelectPrivacyUsers) page).item3;
      Messenger.Models.PrivacyModel.SelectUsersNavigationMessage type = ((AppPage.SelectPrivacyUsers) page).item2;
      // This model takes the place of the empty model that the other two factories pass to
      // LoopProgram.
      SelectUsersPage.Model model = SelectUsersPage.defaultModel(chatTitle, type, excludedUsers);
      FSharpFunc<SelectUsersPage.Model, FSharpFunc<FSharpFunc<SelectUsersPage.Message, Unit>, bool>> fn = new AppPageCache.SelectUsersCanNavigateBack();
      FSharpOption<FSharpFunc<SelectUsersPage.Model, FSharpFunc<FSharpFunc<SelectUsersPage.Message, Unit>, bool>>> canGoBack = FSharpOption<FSharpFunc<SelectUsersPage.Model, FSharpFunc<FSharpFunc<SelectUsersPage.Message, Unit>, bool>>>.Some(fn);
      FSharpOption<PageCacheType> cacheType = (FSharpOption<PageCacheType>)null;
      FSharpOption<bool> backNavigationTracked = (FSharpOption<bool>)null;
      FSharpOption<FSharpFunc<SelectUsersPage.Model, Unit>> onWillDispose = (FSharpOption<FSharpFunc<SelectUsersPage.Model, Unit>>)null;
      StickerPanelPageContainer stickerPanel = new StickerPanelPageContainer(null, false);
      FSharpRef<FSharpOption<HoverPageModel>> hoverPage = new FSharpRef<FSharpOption<HoverPageModel>>((FSharpOption<HoverPageModel>)null);
      bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
      FSharpRef<bool> alreadyAwaked = new FSharpRef<bool>(false);
      bool hasBottomMargin;
      // Because page is already known to be SelectPrivacyUsers, this check and the switch below
      // depend only on that case's tag and the platform, so their results are fixed per platform.
      if (page.Tag == 4)
        hasBottomMargin = Runtime.isiOS;
      else
        hasBottomMargin = false;
      bool hideNativeNavHair = hasBottomMargin;
      FSharpOption<xf.Thickness> bottomNavBarFix;
      if (Runtime.isiOS)
      {
        switch (page.Tag)
        {
          case 2:
          case 3:
          case 13:
          case 23:
            bottomNavBarFix = FSharpOption<xf.Thickness>.Some(new xf.Thickness(0.0, 0.0, 0.0, -12.0));
            break;
          default:
            bottomNavBarFix = (FSharpOption<xf.Thickness>)null;
            break;
        }
      }
      else
        bottomNavBarFix = (FSharpOption<xf.Thickness>) null;
      // As above, the panel is present only when getModelIfPageNeedsIt yields a model for this
      // page.
      FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new AppPageCache.SelectUsersNavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
      FSharpRef<List<IDisposable>> compositeDisposables = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
      string pageKey = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
      // The loop starts from the model built from the page's fields rather than from an empty
      // model.
      FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> childLoop = new FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>>(new LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>(pageKey, model, new AppPageCache.SelectUsersUpdater(), new AppPageCache.SelectUsersSubscriber()));
      FSharpFunc<SelectUsersPage.Message, Unit> mapResult = new AppPageCache.SelectUsersDispatcher(childLoop);
      // backHandler is Some, as in the appearance factory, and closes over the same loop cell and
      // dispatcher.
      FSharpOption<FSharpFunc<Unit, bool>> backHandler = OptionModule.Map<FSharpFunc<SelectUsersPage.Model, FSharpFunc<FSharpFunc<SelectUsersPage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new AppPageCache.SelectUsersBackHandler(childLoop, mapResult), canGoBack);
      FSharpFunc<int, VisualNode> makeView = new AppPageCache.SelectUsersViewBuilder(stickerPanel, hoverPage, useSafeArea, alreadyAwaked, hideNativeNavHair, bottomNavBarFix, navigationPanel, pageKey, childLoop, mapResult, backHandler);
      FSharpFunc<Unit, Unit> pageDispose = new AppPageCache.SelectUsersDisposeAction(alreadyAwaked, navigationPanel, compositeDisposables, childLoop);
      FSharpOption<FSharpFunc<Unit, Unit>> onOnDispose = OptionModule.Map<FSharpFunc<SelectUsersPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.SelectUsersRefreshAction(childLoop), onWillDispose);
      // The start closure and the dispose action receive the same disposables cell, so anything
      // the start closure adds is released on dispose.
      FSharpFunc<Unit, Unit> pageStart = new AppPageCache.SelectUsersLifecycle(compositeDisposables, pageKey, childLoop);
      AppPageCache.SelectUsersTeardown teardown = new AppPageCache.SelectUsersTeardown();
      // As in the other factories, the None options resolve to caching disabled and back
      // navigation tracked.
      return new PageModel(page, makeView, pageDispose, pageStart, OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheType), OptionModule.DefaultValue<bool>(true, backNavigationTracked), onOnDispose, hoverPage, stickerPanel, teardown);
    }
  }
}
