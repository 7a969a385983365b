/*
 * Builds the page models for three settings pages: sound selection, notification and sound, and
 * data storage. Each factory creates its own set of shared mutable cells: the hover model, the
 * navigated-to flag, the subscription list and the running loop program. It starts a LoopProgram
 * with an initial model, an updater and a subscriber, and wraps the program cell in a dispatcher.
 * It then hands these same cells to the view function, the load, change and cleanup handlers, and
 * the PageModel that bundles them. The three methods differ only in their model and message types,
 * how the initial model is obtained, and which handler classes they use.
 */
using Fabulous;
using FabulousLoop;
using Messenger;
using static Messenger.Shared.Storage.Types.Notification;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Messenger
{
  public static partial class AppPageCache
  {
    /// <summary>
    /// Sound selection page factory; the page's item becomes the initial model of the loop program.
    /// </summary>
    internal static PageModel CreateSoundSelectionPageModel(AppPage page, Unit unitVar)
    {
      // The cast throws InvalidCastException if the page is any other AppPage case, so this
      // factory must only be registered for sound selection pages.
      AppPage.SoundSelection soundSelectionPage = (AppPage.SoundSelection)page;
      TypedMessageSettings item = soundSelectionPage.item;
      // These four options are null, which is F# None. Every OptionModule.Map over them yields
      // None, and each DefaultValue below falls back to its default.
      FSharpOption<FSharpFunc<TypedMessageSettings, FSharpFunc<FSharpFunc<global::Messenger.SettingsPage.Notification.SoundSelection.Message, Unit>, bool>>> navigatingCheck = null;
      FSharpOption<PageCacheType> cacheTypeOption = null;
      FSharpOption<bool> clearStackOption = null;
      FSharpOption<FSharpFunc<TypedMessageSettings, Unit>> leavePage = null;
      StickerPanelPageContainer stickerPanel = new StickerPanelPageContainer(null, false);
      // The hover model and the sticker panel are passed to both the view function and the
      // PageModel, so both see the same instances.
      Microsoft.FSharp.Core.FSharpRef<FSharpOption<HoverPageModel>> hoverModelStore = new Microsoft.FSharp.Core.FSharpRef<FSharpOption<HoverPageModel>>(null);
      bool safeArea = SafeAreaUsage.getUseSafeArea(page);
      // Mutable cell starting at false, shared by the view function and the load handler so they
      // read and write one flag.
      Microsoft.FSharp.Core.FSharpRef<bool> isPageNavigatedTo = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
      bool isMobile2Page;
      // fixiOS is true only when the page tag is 4 and the app runs on iOS; every other
      // combination gives false.
      if (page.Tag == 4)
      {
        isMobile2Page = Runtime.isiOS;
      }
      else
      {
        isMobile2Page = false;
      }
      bool fixiOS = isMobile2Page;
      FSharpOption<Thickness> modalPadding;
      // On iOS, pages with tag 2, 3, 13 or 23 get Some(Thickness(0, 0, 0, -12)), a bottom value of
      // -12. Any other tag, and any other platform, gets None.
      if (Runtime.isiOS)
      {
        switch (page.Tag)
        {
        case 2:
        case 3:
        case 13:
        case 23:
          modalPadding = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
          break;
        default:
          modalPadding = null;
          break;
        }
      }
      else
      {
        modalPadding = null;
      }
      FSharpOption<Thickness> modal = modalPadding;
      // If getModelIfPageNeedsIt returns None, Map returns None without calling the mapper, so the
      // view and load handler receive no panel.
      FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new NavigationPanelModelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
      // The list starts with capacity 5 but grows if more subscriptions are added. The list is
      // held in a ref cell so the load and cleanup handlers share it.
      Microsoft.FSharp.Core.FSharpRef<List<IDisposable>> subs = new Microsoft.FSharp.Core.FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
      // Builds the program key from the page key; for example, a key of "abc" gives
      // "Messenger/MainPage/abc". The same string is given to the program, the view and the
      // cleanup handler.
      string loadS = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
      // The program sits in an FSharpRef, so the dispatcher, view, handlers and cleanup all share
      // one cell and see whatever program it holds.
      FSharpRef<LoopProgram<TypedMessageSettings, global::Messenger.SettingsPage.Notification.SoundSelection.Message>> program = new FSharpRef<LoopProgram<TypedMessageSettings, global::Messenger.SettingsPage.Notification.SoundSelection.Message>>(new LoopProgram<TypedMessageSettings, global::Messenger.SettingsPage.Notification.SoundSelection.Message>(loadS, item, new SoundSelectionUpdater(), new SoundSelectionSubscriber()));
      // The dispatcher captures the cell, not the program, which is why the cell must exist before
      // this line.
      FSharpFunc<global::Messenger.SettingsPage.Notification.SoundSelection.Message, Unit> dispatch = new SoundSelectionDispatcher(program);
      // Because navigatingCheck is None, this is always None here, and the view receives no
      // navigation check.
      FSharpOption<FSharpFunc<Unit, bool>> MainPageNavigatedTo = OptionModule.Map<FSharpFunc<TypedMessageSettings, FSharpFunc<FSharpFunc<global::Messenger.SettingsPage.Notification.SoundSelection.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new SoundSelectionEnabledCheck(program, dispatch), navigatingCheck);
      // The view function maps an int to a ViewElement and captures every piece of state built
      // above, so they must all exist first.
      FSharpFunc<int, ViewElement> update = new SoundSelectionView(stickerPanel, hoverModelStore, safeArea, isPageNavigatedTo, fixiOS, modal, navigationPanel, loadS, program, dispatch, MainPageNavigatedTo);
      FSharpFunc<Unit, Unit> navigatedFrom = new SoundSelectionOnLoad(isPageNavigatedTo, navigationPanel, subs, program);
      FSharpOption<FSharpFunc<Unit, Unit>> navigatedTo = OptionModule.Map<FSharpFunc<TypedMessageSettings, Unit>, FSharpFunc<Unit, Unit>>(new SoundSelectionOnChange(program), leavePage);
      // With no option given, caching is PageCacheType.Disable.
      PageCacheType cacheType = OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheTypeOption);
      // With no option given, this flag defaults to true.
      bool clearStackWithoutAnimationOnNavigate = OptionModule.DefaultValue<bool>(true, clearStackOption);
      SoundSelectionPageEvents loadPageAsyncWithoutCache = new SoundSelectionPageEvents();
      // The cleanup handler gets the same subs list, key and program cell as the load handler, so
      // it acts on whatever those shared cells hold when it runs.
      return new PageModel(page, update, navigatedFrom, new SoundSelectionCleanup(subs, loadS, program), cacheType, clearStackWithoutAnimationOnNavigate, navigatedTo, hoverModelStore, stickerPanel, loadPageAsyncWithoutCache);
    }
    /// <summary>
    /// Notification and sound page factory. Unlike the other two, it does not cast the page, so any
    /// AppPage case is accepted.
    /// </summary>
    internal static PageModel CreateNotificationAndSoundPageModel(AppPage page, Unit unitVar)
    {
      FSharpOption<FSharpFunc<global::Messenger.Shared.Storage.Types.Notification.Settings, FSharpFunc<FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, Unit>, bool>>> navigatingCheck = null;
      FSharpOption<PageCacheType> cacheTypeOption = null;
      FSharpOption<bool> clearStackOption = null;
      FSharpOption<FSharpFunc<global::Messenger.Shared.Storage.Types.Notification.Settings, Unit>> leavePage = null;
      StickerPanelPageContainer stickerPanel = new StickerPanelPageContainer(null, false);
      Microsoft.FSharp.Core.FSharpRef<FSharpOption<HoverPageModel>> hoverModelStore = new Microsoft.FSharp.Core.FSharpRef<FSharpOption<HoverPageModel>>(null);
      // Safe-area use is read from the page here, the same way as in the other factories.
      bool safeArea = SafeAreaUsage.getUseSafeArea(page);
      Microsoft.FSharp.Core.FSharpRef<bool> isPageNavigatedTo = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
      bool isMobile2Page;
      if (page.Tag == 4)
      {
        isMobile2Page = Runtime.isiOS;
      }
      else
      {
        isMobile2Page = false;
      }
      bool fixiOS = isMobile2Page;
      FSharpOption<Thickness> modalPadding;
      if (Runtime.isiOS)
      {
        switch (page.Tag)
        {
        case 2:
        case 3:
        case 13:
        case 23:
          modalPadding = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
          break;
        default:
          modalPadding = null;
          break;
        }
      }
      else
      {
        modalPadding = null;
      }
      FSharpOption<Thickness> modal = modalPadding;
      // Same pattern as the other factories; only the mapper type differs.
      FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new NotificationAndSoundMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
      Microsoft.FSharp.Core.FSharpRef<List<IDisposable>> subs = new Microsoft.FSharp.Core.FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
      // Same key format, so two pages with equal keys produce equal program keys.
      string loadS = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
      // SettingsModule.create is passed as the initial model instead of a value taken from the
      // page.
      FSharpRef<LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> program = new FSharpRef<LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>>(new LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>(loadS, SettingsModule.create, new NotificationAndSoundUpdater(), new NotificationAndSoundSubscriber()));
      // Dispatcher over the shared program cell, created before the view and the enabled check
      // that take it.
      FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, Unit> dispatch = new NotificationAndSoundDispatcher(program);
      FSharpOption<FSharpFunc<Unit, bool>> MainPageNavigatedTo = OptionModule.Map<FSharpFunc<global::Messenger.Shared.Storage.Types.Notification.Settings, FSharpFunc<FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new NotificationAndSoundEnabledCheck(program, dispatch), navigatingCheck);
      // Receives the same modal padding and fixiOS values, computed from this page's tag.
      FSharpFunc<int, ViewElement> update = new NotificationAndSoundView(stickerPanel, hoverModelStore, safeArea, isPageNavigatedTo, fixiOS, modal, navigationPanel, loadS, program, dispatch, MainPageNavigatedTo);
      FSharpFunc<Unit, Unit> navigatedFrom = new NotificationAndSoundOnLoad(isPageNavigatedTo, navigationPanel, subs, program);
      // leavePage is None, so navigatedTo is None and the NotificationAndSoundOnChange instance is
      // never used by Map.
      FSharpOption<FSharpFunc<Unit, Unit>> navigatedTo = OptionModule.Map<FSharpFunc<global::Messenger.Shared.Storage.Types.Notification.Settings, Unit>, FSharpFunc<Unit, Unit>>(new NotificationAndSoundOnChange(program), leavePage);
      PageCacheType cacheType = OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheTypeOption);
      bool clearStackWithoutAnimationOnNavigate = OptionModule.DefaultValue<bool>(true, clearStackOption);
      NotificationAndSoundPageEvents loadPageAsyncWithoutCache = new NotificationAndSoundPageEvents();
      // The PageModel argument order matches the other factories: view, load handler, cleanup,
      // cache type, stack flag, change handler, hover cell, sticker panel, events.
      return new PageModel(page, update, navigatedFrom, new NotificationAndSoundCleanup(subs, loadS, program), cacheType, clearStackWithoutAnimationOnNavigate, navigatedTo, hoverModelStore, stickerPanel, loadPageAsyncWithoutCache);
    }
    /// <summary>
    /// Data storage page factory; the page's item is a chat id that seeds both the model and the
    /// load handler.
    /// </summary>
    internal static PageModel CreateDataStoragePageModel(AppPage page, Unit unitVar)
    {
      // As with sound selection, any page that is not AppPage.DataStorage makes this cast throw.
      AppPage.DataStorage dataStoragePage = (AppPage.DataStorage)page;
      long chatId = dataStoragePage.item;
      // The initial model pairs the chat id with 0L as its second value.
      global::Messenger.SettingsPage.DataStoragePage.Model initModel = new global::Messenger.SettingsPage.DataStoragePage.Model(chatId, 0L);
      FSharpOption<FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Model, FSharpFunc<FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Message, Unit>, bool>>> navigatingCheck = null;
      FSharpOption<PageCacheType> cacheTypeOption = null;
      FSharpOption<bool> clearStackOption = null;
      FSharpOption<FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Model, Unit>> leavePage = null;
      StickerPanelPageContainer stickerPanel = new StickerPanelPageContainer(null, false);
      Microsoft.FSharp.Core.FSharpRef<FSharpOption<HoverPageModel>> hoverModelStore = new Microsoft.FSharp.Core.FSharpRef<FSharpOption<HoverPageModel>>(null);
      bool safeArea = SafeAreaUsage.getUseSafeArea(page);
      Microsoft.FSharp.Core.FSharpRef<bool> isPageNavigatedTo = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
      bool isMobile2Page;
      if (page.Tag == 4)
      {
        isMobile2Page = Runtime.isiOS;
      }
      else
      {
        isMobile2Page = false;
      }
      bool fixiOS = isMobile2Page;
      FSharpOption<Thickness> modalPadding;
      if (Runtime.isiOS)
      {
        switch (page.Tag)
        {
        case 2:
        case 3:
        case 13:
        case 23:
          modalPadding = FSharpOption<Thickness>.Some(new Thickness(0.0, 0.0, 0.0, -12.0));
          break;
        default:
          modalPadding = null;
          break;
        }
      }
      else
      {
        modalPadding = null;
      }
      FSharpOption<Thickness> modal = modalPadding;
      // navigationPanel is None unless NavigationPanel.getModelIfPageNeedsIt returns a model for
      // this page.
      FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanel = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new DataStorageMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
      Microsoft.FSharp.Core.FSharpRef<List<IDisposable>> subs = new Microsoft.FSharp.Core.FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
      string loadS = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
      // The loop program starts from initModel, so its first state always carries the page's chat
      // id.
      FSharpRef<LoopProgram<global::Messenger.SettingsPage.DataStoragePage.Model, global::Messenger.SettingsPage.DataStoragePage.Message>> program = new FSharpRef<LoopProgram<global::Messenger.SettingsPage.DataStoragePage.Model, global::Messenger.SettingsPage.DataStoragePage.Message>>(new LoopProgram<global::Messenger.SettingsPage.DataStoragePage.Model, global::Messenger.SettingsPage.DataStoragePage.Message>(loadS, initModel, new DataStorageUpdater(), new DataStorageSubscriber()));
      FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Message, Unit> dispatch = new DataStorageDispatcher(program);
      FSharpOption<FSharpFunc<Unit, bool>> MainPageNavigatedTo = OptionModule.Map<FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Model, FSharpFunc<FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new DataStorageEnabledCheck(program, dispatch), navigatingCheck);
      FSharpFunc<int, ViewElement> update = new DataStorageView(stickerPanel, hoverModelStore, safeArea, isPageNavigatedTo, fixiOS, modal, navigationPanel, loadS, program, dispatch, MainPageNavigatedTo);
      // Only this load handler also takes the chat id, in addition to the shared flag, panel,
      // subscriptions and program cell.
      FSharpFunc<Unit, Unit> navigatedFrom = new DataStorageOnLoad(chatId, isPageNavigatedTo, navigationPanel, subs, program);
      FSharpOption<FSharpFunc<Unit, Unit>> navigatedTo = OptionModule.Map<FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Model, Unit>, FSharpFunc<Unit, Unit>>(new DataStorageOnChange(program), leavePage);
      PageCacheType cacheType = OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, cacheTypeOption);
      bool clearStackWithoutAnimationOnNavigate = OptionModule.DefaultValue<bool>(true, clearStackOption);
      // A new events object is created on each call, so page models never share one.
      DataStoragePageEvents loadPageAsyncWithoutCache = new DataStoragePageEvents();
      // Cleanup is built here inline but holds the same subs, key and program cell as the load
      // handler above.
      return new PageModel(page, update, navigatedFrom, new DataStorageCleanup(subs, loadS, program), cacheType, clearStackWithoutAnimationOnNavigate, navigatedTo, hoverModelStore, stickerPanel, loadPageAsyncWithoutCache);
    }
  }
}
