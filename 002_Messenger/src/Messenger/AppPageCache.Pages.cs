using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ContentPageSettings = Messenger.Xamarin.ExtendedContentPage.ContentPageSettings;
using PageKeys = Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions;
using StartModels = Messenger.StartPage.Models;

namespace Messenger
{
    /// <summary>
    /// The page models of the pages on the app's stack, by page key: getOrCreate builds a page's
    /// model the first time it is asked for and keeps it until clearPageCache drops (and disposes)
    /// it. Pages built here: the start page (the sync page in AppPageCache.Sync.cs); every other page comes from createOtherPage (the
    /// factories of the other pages), and a page without one shows NotImplementedPage.
    /// </summary>
    public static partial class AppPageCache
    {
        static readonly Dictionary<string, PageModel> pageModels = new Dictionary<string, PageModel>();

        static partial void createOtherPage(AppPage page, ref PageModel model);

        static partial void createSyncPage(AppPage page, ref PageModel model);

        public static PageModel getOrCreate(AppPage page)
        {
            lock (pageModels)
            {
                if (pageModels.TryGetValue(page.Key, out PageModel model))
                    return model;
                if (page.Tag == AppPage.Tags.Start)
                    model = CreateStartPageModel(page, null);
                else if (page.Tag == AppPage.Tags.Sync)
                    createSyncPage(page, ref model);
                else
                    createOtherPage(page, ref model);
                model = model ?? CreateNotImplementedPageModel(page);
                pageModels[page.Key] = model;
                return model;
            }
        }

        public static FSharpOption<PageModel> getAnyType(AppPage page)
        {
            lock (pageModels)
                return pageModels.TryGetValue(page.Key, out PageModel model) ? FSharpOption<PageModel>.Some(model) : null;
        }

        public static void clearPageCache(AppPage page) => clearPageCacheByKey(page.Key);

        static void clearPageCacheByKey(string key)
        {
            PageModel model;
            lock (pageModels)
            {
                if (!pageModels.TryGetValue(key, out model))
                    return;
                pageModels.Remove(key);
            }
            model.dispose.Invoke(null);
        }

        /// <summary>
        /// Drops the chat page of a peer, so the next visit builds it again.
        /// </summary>
        internal static void resetChatPageCache(long peerId) => clearPageCacheByKey(AppPage.ChatKey(peerId));

        internal sealed partial class PageModelLookup
        {
            public override FSharpOption<PageModel> Invoke(Unit unitVar) => getAnyType(page);
        }

        /// <summary>
        /// The same rule for every page: with more than one page on the stack back publishes Pop
        /// and answers false (handled); with one, true (the platform closes the app).
        /// </summary>
        internal static bool GoBackFromStartPage(string pageId, int stackLength, Unit unitVar0)
        {
            if (stackLength > 1)
            {
                Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                return false;
            }
            return true;
        }

        internal static bool GoBackFromSyncPage(string pageId, int stackLength, Unit unitVar0) => GoBackFromStartPage(pageId, stackLength, unitVar0);
        internal static bool GoBackFromStickersStore(string pageId, int stackLength, Unit unitVar0) => GoBackFromStartPage(pageId, stackLength, unitVar0);
        internal static bool GoBackFromProfilePage(string pageId, int stackLength, Unit unitVar0) => GoBackFromStartPage(pageId, stackLength, unitVar0);
        internal static bool GoBackFromChatPage(string pageId, int stackLength, Unit unitVar0) => GoBackFromStartPage(pageId, stackLength, unitVar0);
        internal static bool TryPopBackstackSixth(string pageId, int stackLength, Unit unitVar0) => GoBackFromStartPage(pageId, stackLength, unitVar0);
        internal static bool TryPopBackstackSeventh(string pageId, int stackLength, Unit unitVar0) => GoBackFromStartPage(pageId, stackLength, unitVar0);

        /// <summary>
        /// The page over the navigation panel, for every page that has one: the layout of
        /// BuildNavigationGrid3 (content row, panel row).
        /// </summary>
        internal static ViewElement WithStartNavigationPanel(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement WithSyncNavigationPanel(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement WithStickersStoreNavigationPanel(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement WithProfileNavigationPanel(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement WithChatNavigationPanel(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement BuildNavigationGridFifth(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement BuildNavigationGridSixth(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);
        internal static ViewElement BuildNavigationGridSeventh(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildNavigationGrid3(navigationPanelPage, arg, unitVar);

        /// <summary>
        /// A page of the app: the page's own view, over it the visible panels (PageExtensions),
        /// over them the open hover page; back goes first to the hover page, then to onBack.
        /// </summary>
        internal static ViewElement BuildAppContentPage(ViewElement content, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, Func<bool> onBack)
        {
            List<ViewElement> children = new List<ViewElement> { content };
            foreach (MainPageExtension extension in PageExtensions.extensions)
                if (extension.isVisible.Invoke(null))
                    children.Add(extension.createView.Invoke(null));
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            if (hover != null)
                children.Add(hover.Value.getView.Invoke(null));
            Func<bool> back = () =>
            {
                if (hoverPage.contents != null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return true;
                }
                // The page answers true when the platform may go on (close the app).
                return !onBack();
            };
            AttributesBuilder attribs = new AttributesBuilder(3);
            attribs.Add(ViewAttributes.ContentAttribKey, Fabulous.XamarinForms.View.Grid(children));
            attribs.Add(PageKeys.OnBackButtonPressed, back);
            attribs.Add(PageKeys.UseSafeArea, useSafeArea);
            return ViewElement.Create<ContentPageSettings>(
                new PageKeys.PageStateFactory(null),
                new PageKeys.ContentPageUpdater(),
                FuncConvert.FromAction((int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) =>
                    ViewBuilders.UpdateContentPageAttachedProperties(key, prev, curr, target)),
                attribs);
        }

        /// <summary>
        /// A page run by its own loop (FabulousLoop) from initial: init (re)starts the loop and
        /// keeps the subscriptions the page's init returns until dispose; back asks the page
        /// (onBack: true lets it go on; none: always) and then pops.
        /// </summary>
        internal static PageModel CreateLoopPageModel<TModel, TMessage>(
            AppPage page,
            TModel initial,
            FSharpFunc<TMessage, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>> update,
            Func<TModel, FSharpFunc<TMessage, Unit>, ViewElement> view,
            Func<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> start,
            Func<TModel, FSharpFunc<TMessage, Unit>, bool> onBack)
        {
            string pageId = "Messenger/MainPage/" + page.Key;
            FSharpRef<FSharpOption<HoverPageModel>> hoverPage = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            // The main pages show the navigation panel under their view.
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel = OptionModule.Map(new NavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
            FSharpRef<LoopProgram<TModel, TMessage>> loop = new FSharpRef<LoopProgram<TModel, TMessage>>(
                new LoopProgram<TModel, TMessage>(pageId, initial, update,
                    FuncConvert.FromFunc((TModel model) => FuncConvert.FromFunc((FSharpFunc<TMessage, Unit> d) => view(model, d)))));
            FSharpFunc<TMessage, Unit> dispatch = FuncConvert.FromAction((TMessage msg) => loop.contents.dispatch(msg));
            FSharpRef<FSharpList<IDisposable>> subscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);

            FSharpFunc<int, ViewElement> getView = FuncConvert.FromFunc((int stackLength) =>
                BuildAppContentPage(
                    panel == null ? view(loop.contents.state.contents, dispatch) : BuildPageGrid(panel, view(loop.contents.state.contents, dispatch), null),
                    hoverPage,
                    useSafeArea,
                    () => (onBack == null || onBack(loop.contents.state.contents, dispatch)) && GoBackFromStartPage(pageId, stackLength, null)));
            FSharpFunc<Unit, Unit> init = FuncConvert.FromAction((Unit _) =>
            {
                panel?.Value.Item2.Invoke(null);
                foreach (IDisposable subscription in subscriptions.contents)
                    subscription.Dispose();
                loop.contents.stopped = false;
                Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>> started = start(dispatch);
                subscriptions.contents = started.Item2;
                foreach (FSharpFunc<FSharpFunc<TMessage, Unit>, Unit> command in started.Item1)
                    command.Invoke(dispatch);
            });
            FSharpFunc<Unit, Unit> dispose = FuncConvert.FromAction((Unit _) =>
            {
                loop.contents.stopped = true;
                foreach (IDisposable subscription in subscriptions.contents)
                    subscription.Dispose();
                subscriptions.contents = FSharpList<IDisposable>.Empty;
            });
            return new PageModel(page, getView, init, dispose, PageCacheType.Disable, true, null, hoverPage, new StickerPanelPageContainer(null, false), FuncConvert.FromAction((Unit _) => { }));
        }

        /// <summary>
        /// The sign-in flow (StartPage), from StartPage.defaultModel.
        /// </summary>
        internal static PageModel CreateStartPageModel(AppPage page, Unit unitVar)
        {
            return CreateLoopPageModel<StartModels.Model, StartModels.Message>(
                page,
                StartPage.StartPage.defaultModel,
                FuncConvert.FromFunc((StartModels.Message msg) => FuncConvert.FromFunc((StartModels.Model model) => StartPage.StartPage.update(msg, model))),
                StartPage.StartPage.view,
                StartPage.StartPage.init<StartModels.Message>,
                StartPage.StartPage.onBackButtonPressed);
        }

        /// <summary>
        /// A page whose screen is not in this build: it says so (NotImplementedPage).
        /// </summary>
        internal static PageModel CreateNotImplementedPageModel(AppPage page)
        {
            FSharpRef<FSharpOption<HoverPageModel>> hoverPage = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            string pageId = "Messenger/MainPage/" + page.Key;
            FSharpFunc<Unit, Unit> nothing = FuncConvert.FromAction((Unit _) => { });
            FSharpFunc<int, ViewElement> getView = FuncConvert.FromFunc((int stackLength) =>
                BuildAppContentPage(NotImplementedPage.view<AppPage>(page), hoverPage, SafeAreaUsage.getUseSafeArea(page), () => GoBackFromStartPage(pageId, stackLength, null)));
            return new PageModel(page, getView, nothing, nothing, PageCacheType.Disable, true, null, hoverPage, new StickerPanelPageContainer(null, false), nothing);
        }
    }
}
