/*
 * Builds the page models for three settings screens: privacy-rule selection, privacy and language.
 * Each factory creates one loop program holding the screen's model and stores it in a shared ref
 * cell. The dispatcher, back handler, view builder, effects runner, model action and signal
 * handler all capture that cell. The view builder, effects and signal handler also share refs for
 * the sticker-animation flag, the hover return value and the disposables list. The three factories
 * differ only in the starting model, whether a back-navigation callback exists, and the cache
 * settings passed to the resulting PageModel.
 */
namespace Messenger {
  public static partial class AppPageCache {
    /// <summary>
    /// Requires page to be the SelectPrivacyRules case, because the cast below throws
    /// InvalidCastException for any other case. The page's payload seeds the loop model, whereas
    /// the other two factories start from an empty model. It is also the only factory here that
    /// supplies a back-navigation callback. unitVar is never read.
    /// </summary>
    internal static global::Messenger.PageModel CreateSelectPrivacyRulesPageModel(global::Messenger.AppPage page, Microsoft.FSharp.Core.Unit unitVar) {
        global::Messenger.AppPage.SelectPrivacyRules privacyRulesPage = (global::Messenger.AppPage.SelectPrivacyRules)page;
        global::Messenger.Models.PrivacyModel.WhoCanSee who;
        // The payload items are read out of declaration order, so check the item numbers against
        // the create arguments rather than relying on position: item1 is the text key, item2 the
        // category, item3 the who-can-see value.
        who = privacyRulesPage.item3;
        string textKey;
        textKey = privacyRulesPage.item1;
        global::Messenger.Models.PrivacyModel.PrivacyCategory category;
        category = privacyRulesPage.item2;
        // create takes them as (textKey, category, who), so this model carries the page's current
        // selection into the loop from the first render.
        Messenger.SettingsPage.SelectPrivacyRulesPage.Model model = Messenger.SettingsPage.SelectPrivacyRulesPage.create(textKey, category, who);
        Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Message, Microsoft.FSharp.Core.Unit>, bool>> canNavigateBack;
        canNavigateBack = new global::Messenger.AppPageCache.SelectPrivacyRulesPageCanNavigateBack();
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Message, Microsoft.FSharp.Core.Unit>, bool>>> backNavigationOption;
        // Wrapping the callback in Some is what makes backHandler below a Some. In the other two
        // factories this option stays None, and those pages get no back handler.
        backNavigationOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Message, Microsoft.FSharp.Core.Unit>, bool>>>.Some(canNavigateBack);
        // These three options are left as None so the DefaultValue calls near the end fall back to
        // their defaults: cache type Disable and manual recache true. No model callback is
        // produced.
        Microsoft.FSharp.Core.FSharpOption<global::Messenger.PageCacheType> cacheTypeOption = null;
        Microsoft.FSharp.Core.FSharpOption<bool> recacheOption = null;
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Microsoft.FSharp.Core.Unit>> modelCallbackOption = null;
        global::Messenger.StickerPanelPageContainer bindView;
        bindView = new global::Messenger.StickerPanelPageContainer(null, false);
        Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> returnValue;
        // Starts as None. The same ref goes both to the view builder and to the returned
        // PageModel, so a value the view stores here is what the page model later exposes.
        returnValue = new Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>>(null);
        bool useSafeAreaPage;
        useSafeAreaPage = global::Messenger.SafeAreaUsage.getUseSafeArea(page);
        Microsoft.FSharp.Core.FSharpRef<bool> wasStartedStickerAnimation;
        // Mutable flag shared between the view builder and the effects runner. It starts false for
        // every newly built page model, so a fresh model never inherits a previous page's
        // animation state.
        wasStartedStickerAnimation = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
        bool ios;
        // True only when the app runs on iOS and the page tag is 4. On any other platform it is
        // false whatever the tag.
        ios = global::Messenger.Runtime.isiOS && page.Tag == 4;
        Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding;
        // The bottom padding is an option. For example, on iOS with tag 13 it becomes
        // Some(Thickness(0,0,0,-12)), a negative bottom inset. On iOS with tag 5, or on any other
        // platform with tag 13, it is None. A None leaves padding unset rather than zero.
        if (global::Messenger.Runtime.isiOS) {
            switch (page.Tag) {
              case 2: 
              case 3: 
              case 13: 
              case 23:
                  {
                      iosBottomPadding = Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>.Some(new global::Xamarin.Forms.Thickness(0, 0, 0, -12));
                      break;
                  }
              default:
                  {
                      iosBottomPadding = null;
                      break;
                  }
            }
        } else {
            iosBottomPadding = null;
        }
        Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> panelModel;
        // Option.Map runs the mapper only when getModelIfPageNeedsIt returns Some. Pages that need
        // no navigation panel therefore get None, and the view and effects receive no panel tuple.
        panelModel = global::Microsoft.FSharp.Core.OptionModule.Map<global::Messenger.NavigationPanel.Model, global::System.Tuple<global::Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>(new global::Messenger.AppPageCache.SelectPrivacyRulesPageNavigationPanelMapper(), global::Messenger.NavigationPanel.getModelIfPageNeedsIt(page));
        Microsoft.FSharp.Core.FSharpRef<global::System.Collections.Generic.List<global::System.IDisposable>> disposables;
        // The list has an initial capacity of 5 and is held in a ref cell. The effects runner and
        // the signal handler then share one slot, and either can add to the list or replace it and
        // the other sees the change.
        disposables = new Microsoft.FSharp.Core.FSharpRef<global::System.Collections.Generic.List<global::System.IDisposable>>(new global::System.Collections.Generic.List<global::System.IDisposable>(5));
        string key;
        // Produces "Messenger/MainPage/" followed by page.Key; a page key of "abc" gives
        // "Messenger/MainPage/abc". The same key is passed to the loop program, the view builder
        // and the signal handler, so all three identify the page the same way.
        key = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
        Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Messenger.SettingsPage.SelectPrivacyRulesPage.Message>> started;
        // The loop program gets the key, the initial model and this page's updater and subscriber.
        // It is boxed in a ref so every closure below shares one mutable slot instead of holding
        // its own copy of the program.
        started = new Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Messenger.SettingsPage.SelectPrivacyRulesPage.Message>>(new global::FabulousLoop.LoopProgram<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Messenger.SettingsPage.SelectPrivacyRulesPage.Message>(key, model, new global::Messenger.AppPageCache.SelectPrivacyRulesPageUpdater(), new global::Messenger.AppPageCache.SelectPrivacyRulesPageSubscriber()));
        Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Message, Microsoft.FSharp.Core.Unit> handleMsg;
        // The dispatcher is handed the ref cell rather than the program. It is the dispatch
        // function given to the back handler and the view builder.
        handleMsg = new global::Messenger.AppPageCache.SelectPrivacyRulesPageDispatcher(started);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>> backHandler;
        // The model→dispatch→bool callback becomes a unit→bool function, bound to the shared
        // program and dispatcher. Because backNavigationOption is Some here, backHandler is always
        // Some for this page.
        backHandler = global::Microsoft.FSharp.Core.OptionModule.Map<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Message, Microsoft.FSharp.Core.Unit>, bool>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>>(new global::Messenger.AppPageCache.SelectPrivacyRulesPageBackHandler(started, handleMsg), backNavigationOption);
        Microsoft.FSharp.Core.FSharpFunc<int, global::Fabulous.ViewElement> createNewPage;
        // The view factory takes an int and returns a Fabulous ViewElement. It closes over every
        // piece of shared state built above, so it must be constructed after started, handleMsg
        // and backHandler exist.
        createNewPage = new global::Messenger.AppPageCache.SelectPrivacyRulesPageViewBuilder(bindView, returnValue, useSafeAreaPage, wasStartedStickerAnimation, ios, iosBottomPadding, panelModel, key, started, handleMsg, backHandler);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> runEffects;
        // Only this factory passes the privacy category to its effects runner. The other two
        // effects runners receive just the animation flag, panel, disposables and program.
        runEffects = new global::Messenger.AppPageCache.SelectPrivacyRulesPageEffects(category, wasStartedStickerAnimation, panelModel, disposables, started);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> modelCallback;
        // modelCallbackOption is None, so Option.Map returns None and the PageModel carries no
        // model callback.
        modelCallback = global::Microsoft.FSharp.Core.OptionModule.Map<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.SelectPrivacyRulesPage.Model, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(new global::Messenger.AppPageCache.SelectPrivacyRulesPageModelAction(started), modelCallbackOption);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> onSignal;
        // The signal handler gets the disposables ref, the key and the program ref, the same
        // instances the effects runner and view builder use.
        onSignal = new global::Messenger.AppPageCache.SelectPrivacyRulesPageSignalHandler(disposables, key, started);
        global::Messenger.PageCacheType cached;
        // With cacheTypeOption None this evaluates to PageCacheType.Disable.
        cached = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<global::Messenger.PageCacheType>(global::Messenger.PageCacheType.Disable, cacheTypeOption);
        bool canRecacheManually;
        // With recacheOption None this evaluates to true, so this page allows manual recaching.
        canRecacheManually = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<bool>(true, recacheOption);
        // The PageModel takes its arguments positionally. The page, view factory, effects, signal
        // handler, cache type, recache flag, model callback, return-value ref and container must
        // stay in this order. Each page also passes its own default signal handler as the last
        // argument.
        return new global::Messenger.PageModel(page, createNewPage, runEffects, onSignal, cached, canRecacheManually, modelCallback, returnValue, bindView, new global::Messenger.AppPageCache.SelectPrivacyRulesPageDefaultSignalHandler());
    }

    /// <summary>
    /// Works for any page case because it reads no payload. The loop starts from PrivacyPage.empty
    /// and no back-navigation callback is supplied, so backHandler ends up None. The cache settings
    /// take their defaults: Disable and manual recache allowed. unitVar is never read.
    /// </summary>
    internal static global::Messenger.PageModel CreatePrivacyPageModel(global::Messenger.AppPage page, Microsoft.FSharp.Core.Unit unitVar) {
        // Being None, this makes the Option.Map for backHandler below yield None.
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Message, Microsoft.FSharp.Core.Unit>, bool>>> backNavigationOption = null;
        Microsoft.FSharp.Core.FSharpOption<global::Messenger.PageCacheType> cacheTypeOption = null;
        Microsoft.FSharp.Core.FSharpOption<bool> recacheOption = null;
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Model, Microsoft.FSharp.Core.Unit>> modelCallbackOption = null;
        global::Messenger.StickerPanelPageContainer bindView;
        bindView = new global::Messenger.StickerPanelPageContainer(null, false);
        Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> returnValue;
        // Starts as None and is shared between the view builder and the returned PageModel, the
        // same as for the privacy-rules page.
        returnValue = new Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>>(null);
        bool useSafeAreaPage;
        useSafeAreaPage = global::Messenger.SafeAreaUsage.getUseSafeArea(page);
        Microsoft.FSharp.Core.FSharpRef<bool> wasStartedStickerAnimation;
        wasStartedStickerAnimation = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
        bool ios;
        // True only for tag 4 on iOS.
        ios = global::Messenger.Runtime.isiOS && page.Tag == 4;
        Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding;
        // Negative bottom inset only for iOS pages tagged 2, 3, 13 or 23. Every other case, and
        // every non-iOS platform, gets None.
        if (global::Messenger.Runtime.isiOS) {
            switch (page.Tag) {
              case 2: 
              case 3: 
              case 13: 
              case 23:
                  {
                      iosBottomPadding = Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>.Some(new global::Xamarin.Forms.Thickness(0, 0, 0, -12));
                      break;
                  }
              default:
                  {
                      iosBottomPadding = null;
                      break;
                  }
            }
        } else {
            iosBottomPadding = null;
        }
        Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> panelModel;
        // Only this page's mapper differs; the result is None when getModelIfPageNeedsIt reports
        // no panel.
        panelModel = global::Microsoft.FSharp.Core.OptionModule.Map<global::Messenger.NavigationPanel.Model, global::System.Tuple<global::Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>(new global::Messenger.AppPageCache.PrivacyPageNavigationPanelMapper(), global::Messenger.NavigationPanel.getModelIfPageNeedsIt(page));
        Microsoft.FSharp.Core.FSharpRef<global::System.Collections.Generic.List<global::System.IDisposable>> disposables;
        disposables = new Microsoft.FSharp.Core.FSharpRef<global::System.Collections.Generic.List<global::System.IDisposable>>(new global::System.Collections.Generic.List<global::System.IDisposable>(5));
        string key;
        // The key takes the form "Messenger/MainPage/<page.Key>", shared by the loop program, view
        // and signal handler.
        key = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
        Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<Messenger.SettingsPage.PrivacyPage.Model, Messenger.SettingsPage.PrivacyPage.Message>> started;
        // The model starts from PrivacyPage.empty, so any page data must come through the updater
        // or subscriber rather than from the AppPage value.
        started = new Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<Messenger.SettingsPage.PrivacyPage.Model, Messenger.SettingsPage.PrivacyPage.Message>>(new global::FabulousLoop.LoopProgram<Messenger.SettingsPage.PrivacyPage.Model, Messenger.SettingsPage.PrivacyPage.Message>(key, Messenger.SettingsPage.PrivacyPage.empty, new global::Messenger.AppPageCache.PrivacyPageUpdater(), new global::Messenger.AppPageCache.PrivacyPageSubscriber()));
        Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Message, Microsoft.FSharp.Core.Unit> handleMsg;
        handleMsg = new global::Messenger.AppPageCache.PrivacyPageDispatcher(started);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>> backHandler;
        // Since backNavigationOption is None, the mapper is never applied and backHandler is None.
        backHandler = global::Microsoft.FSharp.Core.OptionModule.Map<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Message, Microsoft.FSharp.Core.Unit>, bool>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>>(new global::Messenger.AppPageCache.PrivacyPageBackHandler(started, handleMsg), backNavigationOption);
        Microsoft.FSharp.Core.FSharpFunc<int, global::Fabulous.ViewElement> createNewPage;
        createNewPage = new global::Messenger.AppPageCache.PrivacyPageViewBuilder(bindView, returnValue, useSafeAreaPage, wasStartedStickerAnimation, ios, iosBottomPadding, panelModel, key, started, handleMsg, backHandler);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> runEffects;
        // Unlike the privacy-rules effects, no category is passed here.
        runEffects = new global::Messenger.AppPageCache.PrivacyPageEffects(wasStartedStickerAnimation, panelModel, disposables, started);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> modelCallback;
        // modelCallbackOption is None, so no model callback is produced.
        modelCallback = global::Microsoft.FSharp.Core.OptionModule.Map<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Model, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(new global::Messenger.AppPageCache.PrivacyPageModelAction(started), modelCallbackOption);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> onSignal;
        // Shares the disposables ref, key and program ref with the effects runner and view builder
        // built above.
        onSignal = new global::Messenger.AppPageCache.PrivacyPageSignalHandler(disposables, key, started);
        global::Messenger.PageCacheType cached;
        // Falls back to PageCacheType.Disable.
        cached = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<global::Messenger.PageCacheType>(global::Messenger.PageCacheType.Disable, cacheTypeOption);
        bool canRecacheManually;
        // Falls back to true.
        canRecacheManually = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<bool>(true, recacheOption);
        return new global::Messenger.PageModel(page, createNewPage, runEffects, onSignal, cached, canRecacheManually, modelCallback, returnValue, bindView, new global::Messenger.AppPageCache.PrivacyPageDefaultSignalHandler());
    }

    /// <summary>
    /// Like the privacy factory, it reads no payload, starts from LanguagePage.empty and has no
    /// back handler. It is the only one of the three that sets the cache options explicitly, and it
    /// turns manual recaching off. unitVar is never read.
    /// </summary>
    internal static global::Messenger.PageModel CreateLanguagePageModel(global::Messenger.AppPage page, Microsoft.FSharp.Core.Unit unitVar) {
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Message, Microsoft.FSharp.Core.Unit>, bool>>> backNavigationOption = null;
        global::Messenger.PageCacheType pageCacheType;
        pageCacheType = global::Messenger.PageCacheType.Disable;
        Microsoft.FSharp.Core.FSharpOption<global::Messenger.PageCacheType> cacheTypeOption;
        // Some(Disable) yields the same cache type as the default would. It is the recache option
        // below that changes the outcome.
        cacheTypeOption = Microsoft.FSharp.Core.FSharpOption<global::Messenger.PageCacheType>.Some(pageCacheType);
        Microsoft.FSharp.Core.FSharpOption<bool> recacheOption;
        // Some(false) overrides the default of true, so the resulting PageModel reports that
        // manual recaching is not allowed.
        recacheOption = Microsoft.FSharp.Core.FSharpOption<bool>.Some(false);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Model, Microsoft.FSharp.Core.Unit>> modelCallbackOption = null;
        global::Messenger.StickerPanelPageContainer bindView;
        bindView = new global::Messenger.StickerPanelPageContainer(null, false);
        Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> returnValue;
        // Starts as None and is shared by the view builder and the PageModel.
        returnValue = new Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>>(null);
        bool useSafeAreaPage;
        useSafeAreaPage = global::Messenger.SafeAreaUsage.getUseSafeArea(page);
        Microsoft.FSharp.Core.FSharpRef<bool> wasStartedStickerAnimation;
        wasStartedStickerAnimation = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
        bool ios;
        // True only for tag 4 on iOS.
        ios = global::Messenger.Runtime.isiOS && page.Tag == 4;
        Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding;
        // Same padding rule as the other pages: Thickness(0,0,0,-12) only for iOS tags 2, 3, 13
        // and 23, otherwise None.
        if (global::Messenger.Runtime.isiOS) {
            switch (page.Tag) {
              case 2: 
              case 3: 
              case 13: 
              case 23:
                  {
                      iosBottomPadding = Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>.Some(new global::Xamarin.Forms.Thickness(0, 0, 0, -12));
                      break;
                  }
              default:
                  {
                      iosBottomPadding = null;
                      break;
                  }
            }
        } else {
            iosBottomPadding = null;
        }
        Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> panelModel;
        // The panel tuple exists only when getModelIfPageNeedsIt returns Some for this page.
        panelModel = global::Microsoft.FSharp.Core.OptionModule.Map<global::Messenger.NavigationPanel.Model, global::System.Tuple<global::Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>(new global::Messenger.AppPageCache.LanguagePageNavigationPanelMapper(), global::Messenger.NavigationPanel.getModelIfPageNeedsIt(page));
        Microsoft.FSharp.Core.FSharpRef<global::System.Collections.Generic.List<global::System.IDisposable>> disposables;
        disposables = new Microsoft.FSharp.Core.FSharpRef<global::System.Collections.Generic.List<global::System.IDisposable>>(new global::System.Collections.Generic.List<global::System.IDisposable>(5));
        string key;
        // The key is "Messenger/MainPage/" followed by page.Key.
        key = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
        Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<Messenger.SettingsPage.LanguagePage.Model, Messenger.SettingsPage.LanguagePage.Message>> started;
        // The loop starts from LanguagePage.empty with this page's updater and subscriber.
        started = new Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<Messenger.SettingsPage.LanguagePage.Model, Messenger.SettingsPage.LanguagePage.Message>>(new global::FabulousLoop.LoopProgram<Messenger.SettingsPage.LanguagePage.Model, Messenger.SettingsPage.LanguagePage.Message>(key, Messenger.SettingsPage.LanguagePage.empty, new global::Messenger.AppPageCache.LanguagePageUpdater(), new global::Messenger.AppPageCache.LanguagePageSubscriber()));
        Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Message, Microsoft.FSharp.Core.Unit> handleMsg;
        handleMsg = new global::Messenger.AppPageCache.LanguagePageDispatcher(started);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>> backHandler;
        // backNavigationOption is None, so this is None.
        backHandler = global::Microsoft.FSharp.Core.OptionModule.Map<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Model, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Message, Microsoft.FSharp.Core.Unit>, bool>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>>(new global::Messenger.AppPageCache.LanguagePageBackHandler(started, handleMsg), backNavigationOption);
        Microsoft.FSharp.Core.FSharpFunc<int, global::Fabulous.ViewElement> createNewPage;
        createNewPage = new global::Messenger.AppPageCache.LanguagePageViewBuilder(bindView, returnValue, useSafeAreaPage, wasStartedStickerAnimation, ios, iosBottomPadding, panelModel, key, started, handleMsg, backHandler);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> runEffects;
        // The effects runner shares the animation flag, panel, disposables and program ref with
        // the other closures.
        runEffects = new global::Messenger.AppPageCache.LanguagePageEffects(wasStartedStickerAnimation, panelModel, disposables, started);
        Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>> modelCallback;
        modelCallback = global::Microsoft.FSharp.Core.OptionModule.Map<Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.LanguagePage.Model, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(new global::Messenger.AppPageCache.LanguagePageModelAction(started), modelCallbackOption);
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> onSignal;
        // Uses the same disposables ref and key as the effects runner.
        onSignal = new global::Messenger.AppPageCache.LanguagePageSignalHandler(disposables, key, started);
        global::Messenger.PageCacheType cached;
        // Evaluates to Disable from the explicit Some above.
        cached = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<global::Messenger.PageCacheType>(global::Messenger.PageCacheType.Disable, cacheTypeOption);
        bool canRecacheManually;
        // Evaluates to false because recacheOption is Some(false); this is the only factory here
        // where it is false.
        canRecacheManually = global::Microsoft.FSharp.Core.OptionModule.DefaultValue<bool>(true, recacheOption);
        return new global::Messenger.PageModel(page, createNewPage, runEffects, onSignal, cached, canRecacheManually, modelCallback, returnValue, bindView, new global::Messenger.AppPageCache.LanguagePageDefaultSignalHandler());
    }
  }
}
