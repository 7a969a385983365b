/*
 * Binds each settings-area page's F# update, view and init functions, plus the mutable cells a
 * running page needs, into small sealed closure types that a page builder can create. Every page
 * gets the same set of types. Some are built from nothing or from the page's update or view
 * function alone. Others take the page's LoopProgram through an FSharpRef cell. The lifecycle
 * types also share the started flag, the disposables list and the page key. Beyond binding
 * arguments, only the SelectUsers updater does work of its own: it passes a finished selection to
 * the privacy rules page before updating itself.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using FabulousLoop;
using Microsoft.FSharp.Core;

namespace Messenger
{
    // The closures the page builders of AppPageCache.PrivacyLanguageModels.cs and AppPageCache_fs.cs name, one set per page.
    public static partial class AppPageCache
    {
        // SelectPrivacyRulesPage
        internal sealed class SelectPrivacyRulesPageNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Binds SelectPrivacyRulesPage.update at construction and takes no arguments, so every
        /// instance carries the same function; the other pages' parameterless updaters and
        /// subscribers follow the same pattern.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageUpdater : LoopUpdater<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageUpdater() : base(SettingsPage.SelectPrivacyRulesPage.update) { } }
        /// <summary>
        /// Gets the same SelectPrivacyRulesPage.view that SelectPrivacyRulesPageViewBuilder passes
        /// as the last argument to its base, so swapping this page's view means editing both
        /// constructors.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageSubscriber : LoopView<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageSubscriber() : base(SettingsPage.SelectPrivacyRulesPage.view) { } }
        /// <summary>
        /// Takes the loop as an FSharpRef cell rather than a LoopProgram value, so a program stored
        /// into the cell after construction is still reached through it. The back handler, view
        /// builder, effects, model action and signal handler all take the same kind of cell.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageDispatcher : LoopDispatch<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageDispatcher(FSharpRef<LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Needs both the loop cell and the page's dispatch function, the same pair the view
        /// builder receives, whereas the dispatcher needs only the cell.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageBackHandler : LoopBack<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageBackHandler(FSharpRef<LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop, FSharpFunc<SettingsPage.SelectPrivacyRulesPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        /// <summary>
        /// AlwaysBack is built with no arguments, so this type holds no page state for deciding
        /// whether back navigation is allowed.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageCanNavigateBack : AlwaysBack<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { }
        /// <summary>
        /// Forwards its eleven constructor arguments to LoopPageView unchanged and in the same
        /// order, then appends SelectPrivacyRulesPage.view as the twelfth. Every view builder in
        /// this file has this shape, so a change to LoopPageView's parameters means editing all of
        /// them the same way.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageViewBuilder : LoopPageView<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>
        {
            /// <summary>
            /// useSafeArea and ios are plain bools fixed at construction, while started and
            /// hoverPage are FSharpRef cells whose contents can change after the builder exists;
            /// the effects type takes a started cell of the same type.
            /// </summary>
            internal SelectPrivacyRulesPageViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, string key, FSharpRef<LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop, FSharpFunc<SettingsPage.SelectPrivacyRulesPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.SelectPrivacyRulesPage.view) { }
        }
        /// <summary>
        /// Captures category in a lambda so LoopStart gets a one-parameter init, the same shape
        /// PrivacyPageEffects passes as a method group. Whenever the lambda runs, init receives the
        /// category fixed at construction together with the argument d. The disposables cell taken
        /// here is the same type that the signal handler's LoopStop receives.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageEffects : LoopStart<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageEffects(Models.PrivacyModel.PrivacyCategory category, FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop) : base(started, panel, disposables, loop, d => SettingsPage.SelectPrivacyRulesPage.init(category, d)) { } }
        /// <summary>
        /// Takes only the loop cell; unlike the effects type and the signal handler, it gets no
        /// started flag, no disposables cell and no key.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageModelAction : LoopModelAction<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageModelAction(FSharpRef<LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Receives the disposables cell type that LoopStart also takes, the page key that
        /// LoopPageView also takes, and the loop cell.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageSignalHandler : LoopStop<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message> { internal SelectPrivacyRulesPageSignalHandler(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop) : base(disposables, key, loop) { } }
        /// <summary>
        /// NoAction is built with no arguments, so this handler holds no page state.
        /// </summary>
        internal sealed class SelectPrivacyRulesPageDefaultSignalHandler : NoAction { }
        // PrivacyPage
        internal sealed class PrivacyPageNavigationPanelMapper : PanelMapper { }
        internal sealed class PrivacyPageUpdater : LoopUpdater<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageUpdater() : base(SettingsPage.PrivacyPage.update) { } }
        internal sealed class PrivacyPageSubscriber : LoopView<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageSubscriber() : base(SettingsPage.PrivacyPage.view) { } }
        internal sealed class PrivacyPageDispatcher : LoopDispatch<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageDispatcher(FSharpRef<LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop) : base(loop) { } }
        internal sealed class PrivacyPageBackHandler : LoopBack<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageBackHandler(FSharpRef<LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop, FSharpFunc<SettingsPage.PrivacyPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class PrivacyPageCanNavigateBack : AlwaysBack<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { }
        /// <summary>
        /// Same pass-through as SelectPrivacyRulesPageViewBuilder, ending with PrivacyPage.view.
        /// </summary>
        internal sealed class PrivacyPageViewBuilder : LoopPageView<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>
        {
            internal PrivacyPageViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, string key, FSharpRef<LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop, FSharpFunc<SettingsPage.PrivacyPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.PrivacyPage.view) { }
        }
        /// <summary>
        /// Passes PrivacyPage.init straight to LoopStart as a method group, because no extra value
        /// such as the category in SelectPrivacyRulesPageEffects has to be bound.
        /// </summary>
        internal sealed class PrivacyPageEffects : LoopStart<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageEffects(FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop) : base(started, panel, disposables, loop, SettingsPage.PrivacyPage.init) { } }
        internal sealed class PrivacyPageModelAction : LoopModelAction<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageModelAction(FSharpRef<LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Same disposables, key and loop arguments as SelectPrivacyRulesPageSignalHandler, typed
        /// to PrivacyPage.
        /// </summary>
        internal sealed class PrivacyPageSignalHandler : LoopStop<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message> { internal PrivacyPageSignalHandler(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class PrivacyPageDefaultSignalHandler : NoAction { }
        // LanguagePage
        internal sealed class LanguagePageNavigationPanelMapper : PanelMapper { }
        internal sealed class LanguagePageUpdater : LoopUpdater<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageUpdater() : base(SettingsPage.LanguagePage.update) { } }
        internal sealed class LanguagePageSubscriber : LoopView<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageSubscriber() : base(SettingsPage.LanguagePage.view) { } }
        internal sealed class LanguagePageDispatcher : LoopDispatch<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageDispatcher(FSharpRef<LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Pairs the loop cell with LanguagePage's dispatch function, like the other back handlers.
        /// </summary>
        internal sealed class LanguagePageBackHandler : LoopBack<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageBackHandler(FSharpRef<LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop, FSharpFunc<SettingsPage.LanguagePage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class LanguagePageCanNavigateBack : AlwaysBack<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { }
        internal sealed class LanguagePageViewBuilder : LoopPageView<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>
        {
            /// <summary>
            /// Forwards the same eleven arguments as the other view builders and appends
            /// LanguagePage.view.
            /// </summary>
            internal LanguagePageViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, string key, FSharpRef<LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop, FSharpFunc<SettingsPage.LanguagePage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.LanguagePage.view) { }
        }
        /// <summary>
        /// Calls the four-argument LoopStart constructor, so unlike PrivacyPageEffects it supplies
        /// no init function. Adding one means switching to the five-argument form, passing either a
        /// method group or a lambda as SelectPrivacyRulesPageEffects does.
        /// </summary>
        internal sealed class LanguagePageEffects : LoopStart<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageEffects(FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop) : base(started, panel, disposables, loop) { } }
        internal sealed class LanguagePageModelAction : LoopModelAction<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageModelAction(FSharpRef<LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Derives from LoopStop with the disposables cell, key and loop cell, matching the other
        /// pages' signal handlers.
        /// </summary>
        internal sealed class LanguagePageSignalHandler : LoopStop<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message> { internal LanguagePageSignalHandler(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class LanguagePageDefaultSignalHandler : NoAction { }
        // DeveloperSettings
        internal sealed class DeveloperSettingsNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Binds SettingsPage.DeveloperSettingsPage.update; the type names in this group drop the
        /// "Page" suffix that the F# module name keeps.
        /// </summary>
        internal sealed class DeveloperSettingsUpdater : LoopUpdater<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsUpdater() : base(SettingsPage.DeveloperSettingsPage.update) { } }
        internal sealed class DeveloperSettingsSubscriber : LoopView<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsSubscriber() : base(SettingsPage.DeveloperSettingsPage.view) { } }
        internal sealed class DeveloperSettingsDispatcher : LoopDispatch<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsDispatcher(FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> loop) : base(loop) { } }
        internal sealed class DeveloperSettingsBackHandler : LoopBack<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsBackHandler(FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> loop, FSharpFunc<SettingsPage.DeveloperSettingsPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class DeveloperSettingsCanNavigateBack : AlwaysBack<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { }
        internal sealed class DeveloperSettingsViewBuilder : LoopPageView<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>
        {
            /// <summary>
            /// Same pass-through as the other view builders, ending with
            /// DeveloperSettingsPage.view.
            /// </summary>
            internal DeveloperSettingsViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, string key, FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> loop, FSharpFunc<SettingsPage.DeveloperSettingsPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.DeveloperSettingsPage.view) { }
        }
        /// <summary>
        /// Derives from LoopStart and uses the same four-argument base call as LanguagePageEffects,
        /// so no init function is supplied for this page either.
        /// </summary>
        internal sealed class DeveloperSettingsDisposeAction : LoopStart<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsDisposeAction(FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// Derives from LoopModelAction and takes only the loop cell.
        /// </summary>
        internal sealed class DeveloperSettingsRefreshAction : LoopModelAction<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsRefreshAction(FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Derives from LoopStop and takes the disposables cell, key and loop cell, like the other
        /// pages' signal handlers.
        /// </summary>
        internal sealed class DeveloperSettingsStarter : LoopStop<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message> { internal DeveloperSettingsStarter(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.DeveloperSettingsPage.Model, SettingsPage.DeveloperSettingsPage.Message>> loop) : base(disposables, key, loop) { } }
        /// <summary>
        /// Derives from NoAction with no arguments.
        /// </summary>
        internal sealed class DeveloperSettingsLifecycle : NoAction { }
        // Appearance
        internal sealed class AppearanceNavigationPanelMapper : PanelMapper { }
        internal sealed class AppearanceUpdater : LoopUpdater<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceUpdater() : base(SettingsPage.AppearancePage.update) { } }
        internal sealed class AppearanceSubscriber : LoopView<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceSubscriber() : base(SettingsPage.AppearancePage.view) { } }
        internal sealed class AppearanceDispatcher : LoopDispatch<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceDispatcher(FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop) : base(loop) { } }
        internal sealed class AppearanceBackHandler : LoopBack<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceBackHandler(FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop, FSharpFunc<SettingsPage.AppearancePage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class AppearanceCanNavigateBack : AlwaysBack<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { }
        internal sealed class AppearanceViewBuilder : LoopPageView<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>
        {
            /// <summary>
            /// Same pass-through as the other view builders, ending with AppearancePage.view.
            /// </summary>
            internal AppearanceViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, string key, FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop, FSharpFunc<SettingsPage.AppearancePage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.AppearancePage.view) { }
        }
        /// <summary>
        /// Derives from LoopStart with the four-argument base call, so it supplies no init
        /// function.
        /// </summary>
        internal sealed class AppearanceDisposeAction : LoopStart<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceDisposeAction(FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop) : base(started, panel, disposables, loop) { } }
        internal sealed class AppearanceRefreshAction : LoopModelAction<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceRefreshAction(FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Derives from LoopStop; it takes the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class AppearanceLifecycle : LoopStop<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message> { internal AppearanceLifecycle(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop) : base(disposables, key, loop) { } }
        /// <summary>
        /// Derives from NoAction with no arguments.
        /// </summary>
        internal sealed class AppearanceTeardown : NoAction { }
        // SelectUsers
        internal sealed class SelectUsersNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps SelectUsersPage.update in a lambda instead of passing it directly, so a side call
        /// can run first; the base receives the lambda, and its result is whatever
        /// SelectUsersPage.update returns.
        /// </summary>
        internal sealed class SelectUsersUpdater : LoopUpdater<SelectUsersPage.Model, SelectUsersPage.Message>
        {
            // Done hands the picked users to the privacy rules page they were picked for.
            internal SelectUsersUpdater() : base((msg, model) =>
            {
                // The arguments are read from model before update runs, so usersChosen gets
                // ChatTitle, Type and SelectedUserIds as they stood when Done arrived. For any
                // other message the lambda only passes through.
                if (msg is SelectUsersPage.Message.Done) SettingsPage.SelectPrivacyRulesPage.usersChosen(model.ChatTitle, model.Type, model.SelectedUserIds);
                // Runs for every message, Done included, so the selection page still updates its
                // own model after passing the selection on.
                return SelectUsersPage.update(msg, model);
            }) { }
        }
        /// <summary>
        /// Binds SelectUsersPage.view, the same function that SelectUsersViewBuilder appends to its
        /// base arguments.
        /// </summary>
        internal sealed class SelectUsersSubscriber : LoopView<SelectUsersPage.Model, SelectUsersPage.Message> { internal SelectUsersSubscriber() : base(SelectUsersPage.view) { } }
        internal sealed class SelectUsersDispatcher : LoopDispatch<SelectUsersPage.Model, SelectUsersPage.Message> { internal SelectUsersDispatcher(FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop) : base(loop) { } }
        internal sealed class SelectUsersBackHandler : LoopBack<SelectUsersPage.Model, SelectUsersPage.Message> { internal SelectUsersBackHandler(FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop, FSharpFunc<SelectUsersPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class SelectUsersCanNavigateBack : AlwaysBack<SelectUsersPage.Model, SelectUsersPage.Message> { }
        internal sealed class SelectUsersViewBuilder : LoopPageView<SelectUsersPage.Model, SelectUsersPage.Message>
        {
            /// <summary>
            /// Same pass-through as the settings view builders, typed to SelectUsersPage and ending
            /// with SelectUsersPage.view.
            /// </summary>
            internal SelectUsersViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, string key, FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop, FSharpFunc<SelectUsersPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SelectUsersPage.view) { }
        }
        /// <summary>
        /// Derives from LoopStart and passes SelectUsersPage.init directly, as PrivacyPageEffects
        /// does, unlike the Language, DeveloperSettings and Appearance types, whose LoopStart calls
        /// carry no init function.
        /// </summary>
        internal sealed class SelectUsersDisposeAction : LoopStart<SelectUsersPage.Model, SelectUsersPage.Message> { internal SelectUsersDisposeAction(FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop) : base(started, panel, disposables, loop, SelectUsersPage.init) { } }
        internal sealed class SelectUsersRefreshAction : LoopModelAction<SelectUsersPage.Model, SelectUsersPage.Message> { internal SelectUsersRefreshAction(FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// Derives from LoopStop and receives the disposables cell type that
        /// SelectUsersDisposeAction's LoopStart also takes.
        /// </summary>
        internal sealed class SelectUsersLifecycle : LoopStop<SelectUsersPage.Model, SelectUsersPage.Message> { internal SelectUsersLifecycle(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop) : base(disposables, key, loop) { } }
        /// <summary>
        /// Derives from NoAction with no arguments.
        /// </summary>
        internal sealed class SelectUsersTeardown : NoAction { }
    }
}
