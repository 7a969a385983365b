/*
 * Builds the app's root Fabulous program out of an init, an update and a view function. init picks
 * the first page from the stored self id and auth key and returns a command that later posts a
 * Loop message; that message runs every page extension's init and then the chosen page's init.
 * update forwards Loop and Navigation messages to Navigation.update and handles ModeChanged
 * itself. view renders a NavigationPage whose single child is a NavigationContainer, and
 * UpdatePageView swaps the page shown in it. State is shared through the model's currentPage ref,
 * AppPageCache, the XFPageCache dictionaries keyed by StaticKey, and the static queue.
 */
using System;
using System.Threading;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using NavigationContainer = Messenger.Xamarin.NavigationContainer.NavigationContainer;
using iOSPlatform = Xamarin.Forms.PlatformConfiguration.iOS;
using iOSNavigationPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage;
using StatusBarTextColorMode = Xamarin.Forms.PlatformConfiguration.iOSSpecific.StatusBarTextColorMode;

namespace Messenger
{
    public static partial class MainPage
    {
        /// <summary>
        /// Prefix passed with every log entry written from this class.
        /// </summary>
        internal const string Tag = "Messenger/MainPage";

        /// <summary>
        /// Static queue shared by every page switch: UpdatePageView hands its asynchronous switch
        /// work to ExecuteAsync on this instance.
        /// </summary>
        public static Shared.AsyncQueue queue { get; } = new Shared.AsyncQueue();

        /// <summary>
        /// Turns a plain message into a printf format with no placeholders, so kprintf writes it
        /// under Tag at the given level.
        /// </summary>
        private static void LogMessage(string message, Log.LogType logType) =>
            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>(message), logType);

        /// <summary>
        /// Returns the start page together with its page model's init function; the function is not
        /// invoked here, and init wraps it into a deferred command.
        /// </summary>
        public static Tuple<AppPage, FSharpFunc<Unit, Unit>> getPageAndInit(Models.Common.AppStartData data)
        {
            int selfId = Shared.Config.Current.SelfId;
            byte[] authKey = Shared.Config.Current.AuthKey;
            // A null or zero-length key counts as not logged in, even when a self id is stored.
            bool isValidAuthKey = authKey != null && authKey.Length > 0;

            AppPage loadPageType;
            PageModel pageModel;

            if (selfId > 0 && isValidAuthKey)
            {
                // An incoming call goes straight to the call screen and skips the notification and
                // push-token registration below.
                if (data is Models.Common.AppStartData.IncomingCall incomingCall)
                {
                    loadPageType = AppPage.NewCallScreen(incomingCall.internalId, incomingCall.Item2);
                    pageModel = AppPageCache.getOrCreate(loadPageType);
                    return Tuple.Create(loadPageType, pageModel.init);
                }

                // Puts the id, read as unsigned, into the low 32 bits and sets bit 32; for
                // example, selfId 5 gives 4294967301.
                long selfPeerId = (uint)selfId | 4294967296L;

                // Registration happens only for a logged-in start that is not an incoming call.
                Runtime.registerNotifications.Invoke(null);
                PushTokenApi.registerDeviceForPushNotifications(Shared.Client.current);

                loadPageType = AppPage.NewChatsInfoPage(Models.ChatsInfoPage.CommunicationType.Dialogs, selfPeerId);
                pageModel = AppPageCache.getOrCreate(loadPageType);
                return Tuple.Create(loadPageType, pageModel.init);
            }

            // A stored id without a usable key is an inconsistent state, so a drop is published
            // before falling through to the Start page.
            if (selfId > 0)
            {
                LogMessage("SelfId is greater than zero but authKey is missed! Resetting data...", Log.LogType.Warn);
                Streams.Drop.dropsStream.Pub(null);
            }

            loadPageType = AppPage.Start;
            pageModel = AppPageCache.getOrCreate(loadPageType);
            return Tuple.Create(loadPageType, pageModel.init);
        }

        /// <summary>
        /// Wraps init as a function that ignores its argument. It runs every extension's init
        /// first, then the page's init, and returns NoOp so navigation is left unchanged.
        /// </summary>
        internal static FSharpFunc<T, NavigationMessage> CreateInitHandler<T>(FSharpFunc<Unit, Unit> init)
        {
            return FuncConvert.FromFunc((T _) =>
            {
                LogMessage("Invoking init on first run", Log.LogType.Trace);

                foreach (MainPageExtension ext in PageExtensions.extensions)
                    ext.init.Invoke(null);

                init.Invoke(null);
                return NavigationMessage.NoOp;
            });
        }

        /// <summary>
        /// Builds the initial model with a single-page stack. Page initialisation is not run here;
        /// it is deferred into a Loop message command.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>> init(Models.Common.AppStartData data, Unit unitVar)
        {
            LogMessage("Initializing...", Log.LogType.Trace);
            Tuple<AppPage, FSharpFunc<Unit, Unit>> pageAndInit = getPageAndInit(data);
            AppPage page = pageAndInit.Item1;
            FSharpFunc<Unit, Unit> pageInit = pageAndInit.Item2;

            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // The async is delayed, so the Loop message is only built and dispatched when the
            // command runs after the program has installed the model.
            FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>> cmd = Cmd.ofAsyncMsg<AppMessage>(
                builder.Delay(FuncConvert.FromFunc(() =>
                {
                    AppMessage msg = AppMessage.NewLoop(CreateInitHandler<Unit>(pageInit));
                    return builder.Return(msg);
                })));

            // currentPage starts empty and is first set by UpdatePageView. The container ref is
            // filled once the container is created, and the page stack holds just the start page.
            Model model = new Model(
                new FSharpRef<FSharpOption<AppPage>>(null),
                new ViewRef<NavigationContainer>(),
                FSharpList<AppPage>.Cons(page, FSharpList<AppPage>.Empty),
                null);

            LogMessage("Initializing done!", Log.LogType.Trace);
            return Tuple.Create(model, cmd);
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>> update<TMessage>(AppMessage msg, Model model)
        {
            // A Loop message carries a function; invoking it produces the NavigationMessage that
            // Navigation.update applies.
            if (msg is AppMessage.Loop loop)
                return Navigation.update<TMessage>(model, loop.Item.Invoke(null));

            // Any message that is neither Loop nor ModeChanged is cast to Navigation and its inner
            // navigation message is applied.
            if (!(msg is AppMessage.ModeChanged modeChanged))
                return Navigation.update<TMessage>(model, ((AppMessage.Navigation)msg).Item);

            AppMode mode = modeChanged.Item;

            FSharpFunc<AppMode, FSharpFunc<int, Unit>> logModeChanged = Log.kprintf<FSharpFunc<AppMode, FSharpFunc<int, Unit>>>(
                Tag,
                new PrintfFormat<FSharpFunc<AppMode, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<AppMode, int>>("Mode changed %A %A"),
                Log.LogType.Trace);
            // Supplies both format arguments, the new mode and the current self id, in one call.
            FSharpFunc<AppMode, int>.InvokeFast<Unit>(logModeChanged, mode, Shared.Config.Current.SelfId);

            if (mode.IsBackground)
            {
                // The current page is the head of the stack; an empty stack yields an empty key.
                FSharpOption<AppPage> head = ListModule.TryHead(model.pages);
                string currentPage = head != null ? head.Value.Key : "";

                Log.kprintf<FSharpFunc<string, Unit>>(
                    Tag,
                    new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("ModeChanged - invoking isLeavePage for %s"),
                    Log.LogType.Trace).Invoke(currentPage);

                // The call screen is exempt, so leaving the app during a call does not run its
                // isLeave handler.
                if (!string.Equals(currentPage, "call_screen_page"))
                {
                    FSharpOption<PageModel> pageState = head != null ? AppPageCache.getAnyType(head.Value) : null;
                    // Both the cached page model and its isLeave handler are optional; the handler
                    // runs only when both exist.
                    if (pageState != null && pageState.Value.isLeave != null)
                        pageState.Value.isLeave.Value.Invoke(null);
                }
            }

            // ModeChanged never alters the model and never issues commands.
            return Tuple.Create(model, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>.Empty);
        }

        /// <summary>
        /// Adapts the attached-property updater into the curried F# function shape that
        /// ViewElement.Create expects.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateAttachedUpdater<T>()
        {
            return FuncConvert.FromAction((int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) =>
                ViewBuilders.UpdateNavigationPageAttachedProperties(key, prev, curr, target));
        }

        /// <summary>
        /// Brings the Xamarin page for appPage up to date with view and, unless it is already
        /// shown, switches the container to it asynchronously.
        /// </summary>
        internal static void UpdatePageView(Model model, ViewElement view, NavigationContainer navContainer, AppPage appPage)
        {
            Tuple<Page, bool> pageAndIsNew = GetOrCreatePage(view, appPage);
            Page page = pageAndIsNew.Item1;
            bool isNew = pageAndIsNew.Item2;

            // Diffs the new view against the one last applied for this StaticKey, then stores the
            // new view for the next diff.
            FSharpOption<ViewElement> previousView = Dictionary.tryFind(appPage.StaticKey, XFPageCache.currentViewElementCache);
            view.UpdateIncremental(previousView.Value, page);
            XFPageCache.currentViewElementCache[appPage.StaticKey] = view;

            // An existing page that is already current needs no switch; a newly created page
            // always continues to the switch.
            if (!isNew)
            {
                FSharpOption<AppPage> current = model.currentPage.Value;
                if (current != null && string.Equals(current.Value.StaticKey, appPage.StaticKey))
                    return;
            }

            // currentPage is updated synchronously, before the async switch runs, so later renders
            // already treat appPage as current.
            FSharpOption<AppPage> prevPage = model.currentPage.Value;
            model.currentPage.Value = FSharpOption<AppPage>.Some(appPage);

            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Waits for the main-thread synchronization context and switches onto it, because
            // navContainer is touched in the steps that follow.
            FSharpAsync<Unit> switchPage = queue.ExecuteAsync(builder.Delay(FuncConvert.FromFunc(() =>
                builder.Bind(FSharpAsync.AwaitTask(Device.GetMainThreadSynchronizationContextAsync()), FuncConvert.FromFunc((SynchronizationContext context) =>
                    builder.Bind(FSharpAsync.SwitchToContext(context), FuncConvert.FromFunc((Unit switched) =>
                    {
                        // Captured before the switch, so the page being replaced can still be
                        // removed afterwards.
                        Page prevPageElement = navContainer.CurrentPage;

                        return builder.Bind(navContainer.SwitchPageAsync(page, model.transition), FuncConvert.FromFunc((Unit pageSwitched) =>
                        {
                            FSharpOption<PageModel> prevPageState = prevPage != null ? AppPageCache.getAnyType(prevPage.Value) : null;

                            // The previous page is torn down only if its model is not consumed and
                            // it is a different page object. Teardown clears both caches, removes
                            // it from the container, then disposes its renderer.
                            if (prevPage != null && prevPageState != null && !prevPageState.Value.isConsumed && !object.Equals(prevPageElement, page))
                            {
                                AppPageCache.clearPageCache(prevPage.Value);
                                XFPageCache.pageCache.Remove(prevPage.Value.StaticKey);

                                return builder.Bind(navContainer.RemoveChildPageAsync(prevPageElement), FuncConvert.FromFunc((Unit removed) =>
                                {
                                    ((FSharpFunc<Unit, Platform.Dependency.IDependency<Platform.IViewDisposer>>)Platform.Dependency.Container.deps[typeof(Platform.IViewDisposer)]).Invoke(null).Dependency.DisposeRenderer(prevPageElement);
                                    return builder.Zero();
                                }));
                            }

                            return builder.Zero();
                        }));
                    })))))));

            // Starts the switch without awaiting it, so UpdatePageView returns before the page
            // change completes.
            FSharpAsync.Start(switchPage, null);
        }

        /// <summary>
        /// The page the container starts with: the page on top of the stack (created and cached
        /// like any other), or an empty page when the stack is empty.
        /// </summary>
        internal static Page navContainer(Model model, FSharpOption<AppPage> pageModel, ViewElement pageView, Unit unitVar)
        {
            return pageModel != null ? GetOrCreatePage(pageView, pageModel.Value).Item1 : new ContentPage();
        }

        /// <summary>
        /// On a cache hit the page is returned with false. On a miss the view is realised, stored
        /// in both caches and returned with true.
        /// </summary>
        internal static Tuple<Page, bool> GetOrCreatePage(ViewElement view, AppPage appPage)
        {
            FSharpOption<Page> cachedPage = Dictionary.tryFind(appPage.StaticKey, XFPageCache.pageCache);
            if (cachedPage != null)
                return Tuple.Create(cachedPage.Value, false);

            Page page = (Page)view.Create();
            XFPageCache.pageCache.Add(appPage.StaticKey, page);
            XFPageCache.currentViewElementCache[appPage.StaticKey] = view;
            return Tuple.Create(page, true);
        }

        public static ViewElement view<TDispatch>(Model model, TDispatch dispatch)
        {
            FSharpOption<AppPage> pageModel = ListModule.TryHead(model.pages);

            // getView receives the stack depth; an empty stack renders the NotImplementedPage view
            // instead.
            ViewElement pageView = pageModel != null
                ? AppPageCache.getOrCreate(pageModel.Value).getView.Invoke(model.pages.Length)
                : NotImplementedPage.view<Model>(model);

            FSharpFunc<NavigationContainer, FSharpFunc<AppPage, Unit>> switchPage =
                FuncConvert.FromAction((NavigationContainer container, AppPage appPage) => UpdatePageView(model, pageView, container, appPage));

            FSharpOption<NavigationContainer> currentContainer = model.navContainerRef.TryValue;
            // On later renders the container already exists and is updated directly. On the first
            // render it does not exist yet, so the created callback below performs the first
            // switch.
            if (currentContainer != null && pageModel != null)
                UpdatePageView(model, pageView, currentContainer.Value, pageModel.Value);

            FSharpFunc<NavigationContainer, Unit> created = FuncConvert.FromAction((NavigationContainer container) =>
            {
                // The outer NavigationPage's bar is hidden for the container.
                NavigationPage.SetHasNavigationBar(container, false);
                if (pageModel != null)
                    switchPage.Invoke(container).Invoke(pageModel.Value);
            });

            // Capacity 2 matches the two attributes added next.
            AttributesBuilder containerAttribs = new AttributesBuilder(2);
            // Binding the ref lets later renders find the container through navContainerRef.
            containerAttribs.Add<ViewRef>(ViewElement.RefAttribKey, model.navContainerRef.Unbox);
            containerAttribs.Add<Color>(ViewAttributes.BackgroundColorAttribKey, Color.White);

            ViewElement containerElement = ViewElement.Create<NavigationContainer>(
                FuncConvert.FromFunc(() =>
                {
                    NavigationContainer container = new NavigationContainer(navContainer(model, pageModel, pageView, null));
                    created.Invoke(container);
                    return container;
                }),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> prev, ViewElement source, NavigationContainer target) =>
                    ViewBuilders.UpdatePage(prev, source, target)),
                CreateAttachedUpdater<object>(),
                containerAttribs);

            // A bar text colour is set only on iOS.
            FSharpOption<Color> barTextColor = Runtime.isiOS ? FSharpOption<Color>.Some(Color.Black) : null;

            // Capacity counts the optional bar colour plus the created callback and the pages
            // list.
            AttributesBuilder attribs = new AttributesBuilder((barTextColor == null ? 0 : 1) + 1 + 1);
            attribs.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, FuncConvert.FromAction((object target) =>
            {
                NavigationPage navPage = (NavigationPage)target;
                // Applied through the iOS platform-specific API: the status bar text colour is
                // left unadjusted and the bar is made non-translucent.
                iOSNavigationPage.SetIsNavigationBarTranslucent(
                    iOSNavigationPage.SetStatusBarTextColorMode(navPage.On<iOSPlatform>(), StatusBarTextColorMode.DoNotAdjust),
                    false);
            }));
            if (barTextColor != null)
                attribs.Add<Color>(ViewAttributes.BarTextColorAttribKey, barTextColor.Value);
            // The container is the NavigationPage's only page; page changes happen inside the
            // container rather than through this stack.
            attribs.Add<ViewElement[]>(ViewAttributes.PagesAttribKey, new[] { containerElement });

            return ViewElement.Create<NavigationPage>(
                FuncConvert.FromFunc(() => new NavigationPage()),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> prev, ViewElement curr, NavigationPage target) =>
                    ViewBuilders.UpdateNavigationPage(prev, curr, target)),
                FuncConvert.FromAction((int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) =>
                    ViewBuilders.UpdateNavigationPageAttachedProperties(key, prev, curr, target)),
                attribs);
        }
    }
}
