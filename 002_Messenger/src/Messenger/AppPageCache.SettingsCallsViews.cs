/*
 * Builds the views for several settings and call pages and decides what a back press does on each
 * of them. Each Build method reads the page's current model from its loop through ref cells,
 * renders it with the page's view function, and may wrap it in a navigation-panel grid. It then
 * may pad the outermost element by the device safe-area insets. Each Handle method follows a fixed
 * priority: an open hover page, then the sticker panel, then the page's own back callback, and
 * only after those a pop-validation helper. The Create methods return keyed updaters that ignore
 * all of their arguments.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using System;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Renders the appearance page. Because loop and the padding flag are ref cells, their
        /// contents are read on every call, so each rebuild sees the values current at that moment.
        /// The trailing unit argument carries no data.
        /// </summary>
        internal static ViewElement BuildAppearancePage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SettingsPage.AppearancePage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<SettingsPage.AppearancePage.Model, SettingsPage.AppearancePage.Message>> loop, Unit unitVar0)
        {
            // Two levels of ref cells are read here: first the loop program, then its state
            // holding the model passed to the page's view function.
            var view = SettingsPage.AppearancePage.view(loop.contents.state.contents, dispatch);
            // A null FSharpOption is F#'s None, so the grid wrapping happens only when a
            // navigation-panel tuple was supplied.
            if (navigationPanelPage != null)
                view = BuildAppearancePageGrid(navigationPanelPage, view, null);

            // Padding is applied after the optional grid wrapping. When a panel is present, the
            // insets therefore pad the whole grid rather than the page view inside it.
            if (addContentSafeAreaPadding.contents)
            {
                // The insets are read from the device on each build, not stored, so every build
                // uses what the device reports at that time.
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a new curried updater taking a key, the previous and current elements and a
        /// target. The instance ignores all four and returns unit, so nothing keyed is updated for
        /// this page.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateAppearanceStateUpdater<T>()
        {
            return new AppearanceStateUpdater<T>();
        }

        /// <summary>
        /// Decides the outcome of a back press on the appearance page. Overlays come first: the
        /// hover page, then the sticker panel. Only when neither applies does the page's own
        /// callback get a say before the pop is validated against pageId and stackLength.
        /// </summary>
        internal static bool HandleAppearancePageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            // Both the ref contents and the panel model are read once here. Every branch below
            // works from these two values.
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            // With a hover page open and the sticker panel also holding a model, the hover page is
            // not closed. The pop-validation result is returned instead.
            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidateAppearancePop(pageId, stackLength, null);

                // A hover page is open and the sticker panel is empty. Closing the hover page is
                // requested on the app event stream and false is returned, so no pop validation
                // runs.
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            if (stickerPanelModel != null)
            {
                // The sticker panel holds a model but appearingView is false. The panel is left
                // alone and the press falls through to pop validation.
                if (!stickerPanelPage.appearingView)
                    return ValidateAppearancePop(pageId, stackLength, null);

                // The mascot fade goes to the chat page's own command stream and the panel close
                // goes to the app-wide event stream. Both are published, and false is returned
                // without pop validation.
                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            // Passing null invokes the callback with F# unit. A false result ends the press with
            // false; a true result, or no callback at all, leads on to validation. Example: no
            // hover, no sticker model, and a callback returning false gives false, and
            // ValidateAppearancePop never runs.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidateAppearancePop(pageId, stackLength, null);
        }

        /// <summary>
        /// Follows the same build path as the appearance page with the select-users view. Its grid
        /// helper forwards to BuildPageGrid.
        /// </summary>
        internal static ViewElement BuildSelectUsersPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SelectUsersPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<SelectUsersPage.Model, SelectUsersPage.Message>> loop, Unit unitVar0)
        {
            var view = SelectUsersPage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildSelectUsersPageGrid(navigationPanelPage, view, null);

            // This flag is read as it stands at call time, not when the closure was made.
            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a no-op keyed updater for the select-users page; see PageKeyedNoOp below.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateSelectUsersStateUpdater<T>()
        {
            return new SelectUsersStateUpdater<T>();
        }

        /// <summary>
        /// Checks the same cases in the same order as the appearance handler. Each validation call
        /// goes through ValidateSelectUsersPop, which forwards to ValidatePop.
        /// </summary>
        internal static bool HandleSelectUsersPageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidateSelectUsersPop(pageId, stackLength, null);

                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            if (stickerPanelModel != null)
            {
                // Example: no hover page, a sticker model present and appearingView false gives
                // the result of ValidateSelectUsersPop.
                if (!stickerPanelPage.appearingView)
                    return ValidateSelectUsersPop(pageId, stackLength, null);

                // Example: no hover page, a sticker model present and appearingView true publishes
                // FadeMascot(true) and CloseStickersPanelPage, then returns false.
                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidateSelectUsersPop(pageId, stackLength, null);
        }

        /// <summary>
        /// Builds the select-privacy-rules page in the same way. Its grid helper also ends in
        /// BuildPageGrid.
        /// </summary>
        internal static ViewElement BuildSelectPrivacyRulesPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SettingsPage.SelectPrivacyRulesPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<SettingsPage.SelectPrivacyRulesPage.Model, SettingsPage.SelectPrivacyRulesPage.Message>> loop, Unit unitVar0)
        {
            var view = SettingsPage.SelectPrivacyRulesPage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildSelectPrivacyRulesPageGrid(navigationPanelPage, view, null);

            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a no-op keyed updater for the select-privacy-rules page.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateSelectPrivacyRulesStateUpdater<T>()
        {
            return new SelectPrivacyRulesStateUpdater<T>();
        }

        /// <summary>
        /// The back-press order matches the handlers above. Validation goes through
        /// ValidateSelectPrivacyRulesPop, which forwards to ValidatePop.
        /// </summary>
        internal static bool HandleSelectPrivacyRulesPageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidateSelectPrivacyRulesPop(pageId, stackLength, null);

                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            if (stickerPanelModel != null)
            {
                if (!stickerPanelPage.appearingView)
                    return ValidateSelectPrivacyRulesPop(pageId, stackLength, null);

                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            // The page callback is consulted only when neither overlay handled the press.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidateSelectPrivacyRulesPop(pageId, stackLength, null);
        }

        /// <summary>
        /// Builds the privacy page. BuildPrivacyPageGrid forwards to BuildPageGrid, so its layout
        /// matches the three pages above.
        /// </summary>
        internal static ViewElement BuildPrivacyPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SettingsPage.PrivacyPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<SettingsPage.PrivacyPage.Model, SettingsPage.PrivacyPage.Message>> loop, Unit unitVar0)
        {
            var view = SettingsPage.PrivacyPage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildPrivacyPageGrid(navigationPanelPage, view, null);

            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a no-op keyed updater for the privacy page.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreatePrivacyStateUpdater<T>()
        {
            return new PrivacyStateUpdater<T>();
        }

        /// <summary>
        /// Calls ValidatePop directly. The three pages above reach the same helper through their
        /// forwarders, so these four pages share one pop rule.
        /// </summary>
        internal static bool HandlePrivacyPageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidatePop(pageId, stackLength, null);

                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            if (stickerPanelModel != null)
            {
                if (!stickerPanelPage.appearingView)
                    return ValidatePop(pageId, stackLength, null);

                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidatePop(pageId, stackLength, null);
        }

        /// <summary>
        /// Unlike the pages above, the language page calls BuildPageGrid directly with no
        /// page-specific forwarder.
        /// </summary>
        internal static ViewElement BuildLanguagePage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SettingsPage.LanguagePage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<SettingsPage.LanguagePage.Model, SettingsPage.LanguagePage.Message>> loop, Unit unitVar0)
        {
            var view = SettingsPage.LanguagePage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildPageGrid(navigationPanelPage, view, null);

            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a no-op keyed updater for the language page.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateLanguageStateUpdater<T>()
        {
            return new LanguageStateUpdater<T>();
        }

        /// <summary>
        /// Same priority order as the other handlers. The final decision is taken by
        /// ValidateStackPop rather than ValidatePop.
        /// </summary>
        internal static bool HandleLanguagePageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            // Example: hover open and sticker panel empty publishes CloseHoverPage and returns
            // false. ValidateStackPop is not called.
            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidateStackPop(pageId, stackLength, null);

                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            if (stickerPanelModel != null)
            {
                if (!stickerPanelPage.appearingView)
                    return ValidateStackPop(pageId, stackLength, null);

                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidateStackPop(pageId, stackLength, null);
        }

        /// <summary>
        /// The help page wraps its view with BuildStackPageGrid instead of BuildPageGrid. Padding
        /// is still applied to the outer result.
        /// </summary>
        internal static ViewElement BuildHelpPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<SettingsPage.HelpPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop, Unit unitVar0)
        {
            var view = SettingsPage.HelpPage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildStackPageGrid(navigationPanelPage, view, null);

            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a no-op keyed updater for the help page.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateHelpStateUpdater<T>()
        {
            return new HelpStateUpdater<T>();
        }

        /// <summary>
        /// Same priority order. All three validation paths end in ValidateStackDepth.
        /// </summary>
        internal static bool HandleHelpPageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidateStackDepth(pageId, stackLength, null);

                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            if (stickerPanelModel != null)
            {
                if (!stickerPanelPage.appearingView)
                    return ValidateStackDepth(pageId, stackLength, null);

                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            // A callback returning true does not itself end the press. It only allows
            // ValidateStackDepth to decide.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidateStackDepth(pageId, stackLength, null);
        }

        /// <summary>
        /// The new-call page wraps its view with BuildPanelPageGrid. The rest of the build path
        /// matches the settings pages.
        /// </summary>
        internal static ViewElement BuildNewCallPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<NewCallPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop, Unit unitVar0)
        {
            var view = NewCallPage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildPanelPageGrid(navigationPanelPage, view, null);

            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }

        /// <summary>
        /// Returns a no-op keyed updater for the new-call page.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateNewCallStateUpdater<T>()
        {
            return new NewCallStateUpdater<T>();
        }

        /// <summary>
        /// Same priority order. Validation uses ValidatePageStack in all three places.
        /// </summary>
        internal static bool HandleNewCallPageBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            var hover = hoverPage.contents;
            var stickerPanelModel = stickerPanelPage.model;

            if (hover != null)
            {
                if (stickerPanelModel != null)
                    return ValidatePageStack(pageId, stackLength, null);

                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return false;
            }

            // Closing the sticker panel here also fades the chat page's mascot back in, just as on
            // the settings pages.
            if (stickerPanelModel != null)
            {
                if (!stickerPanelPage.appearingView)
                    return ValidatePageStack(pageId, stackLength, null);

                ChatPage.ChatPage.commandStream.Pub(ChatPage.Model.Message.NewFadeMascot(true));
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                return false;
            }

            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return ValidatePageStack(pageId, stackLength, null);
        }

        /// <summary>
        /// The calls page wraps its view with BuildHeaderPageGrid. The model comes from the calls
        /// loop's state in the same way.
        /// </summary>
        internal static ViewElement BuildCallsPage(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<CallsPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<CallsPage.Model, CallsPage.Message>> loop, Unit unitVar0)
        {
            var view = CallsPage.view(loop.contents.state.contents, dispatch);
            if (navigationPanelPage != null)
                view = BuildHeaderPageGrid(navigationPanelPage, view, null);

            if (addContentSafeAreaPadding.contents)
            {
                var contentSafeAreaPadding = Platform.Device.SystemSafeAreaInsets;

                return view.WithAttribute(ViewAttributes.PaddingAttribKey, contentSafeAreaPadding);
            }
            return view;
        }
            // Written from their use above: the first three pages' grids and back checks are those of
        // AppPageCache.SettingsCallsPanelGrids.cs, and the keyed updaters of these pages do nothing.
        internal static ViewElement BuildAppearancePageGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildPageGrid(navigationPanelPage, arg, unitVar);
        /// <summary>
        /// These grid helpers are expression-bodied forwarders. Changing BuildPageGrid changes the
        /// layout of all four of these pages and of the language page.
        /// </summary>
        internal static ViewElement BuildSelectUsersPageGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildPageGrid(navigationPanelPage, arg, unitVar);
        internal static ViewElement BuildSelectPrivacyRulesPageGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildPageGrid(navigationPanelPage, arg, unitVar);
        internal static ViewElement BuildPrivacyPageGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar) => BuildPageGrid(navigationPanelPage, arg, unitVar);
        /// <summary>
        /// The three pop validators forward their arguments unchanged to ValidatePop.
        /// </summary>
        internal static bool ValidateAppearancePop(string pageId, int stackLength, Unit unitVar0) => ValidatePop(pageId, stackLength, unitVar0);
        internal static bool ValidateSelectUsersPop(string pageId, int stackLength, Unit unitVar0) => ValidatePop(pageId, stackLength, unitVar0);
        internal static bool ValidateSelectPrivacyRulesPop(string pageId, int stackLength, Unit unitVar0) => ValidatePop(pageId, stackLength, unitVar0);

        /// <summary>A keyed attached-property update that does nothing.</summary>
        internal class PageKeyedNoOp<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// The four parameters match the curried type that the Create methods declare. As an
            /// OptimizedClosures subclass it can be invoked with all four at once or applied one
            /// argument at a time. Returning null is the unit value.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
        }

        /// <summary>
        /// The sealed subclasses add no members. Each page gets its own updater type, while the
        /// behaviour stays the single no-op above.
        /// </summary>
        internal sealed class AppearanceStateUpdater<T> : PageKeyedNoOp<T> { }
        internal sealed class SelectUsersStateUpdater<T> : PageKeyedNoOp<T> { }
        internal sealed class SelectPrivacyRulesStateUpdater<T> : PageKeyedNoOp<T> { }
        internal sealed class PrivacyStateUpdater<T> : PageKeyedNoOp<T> { }
        internal sealed class LanguageStateUpdater<T> : PageKeyedNoOp<T> { }
        internal sealed class HelpStateUpdater<T> : PageKeyedNoOp<T> { }
        internal sealed class NewCallStateUpdater<T> : PageKeyedNoOp<T> { }
    }
}
