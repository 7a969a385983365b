/*
 * For seven pages (group call, call screen, location, leave group, create channel, create group,
 * create dialog), this code supplies three helpers each: a back-press handler, a view builder and
 * a factory for a keyed view updater. Every back handler runs the same checks. An open hover page
 * or sticker panel is closed first by publishing a navigation message, and false is returned.
 * Otherwise the page's own optional callback may refuse the press, and only then is the answer
 * left to that page's backstack helper. Each view builder renders the current state of a Fabulous
 * loop, can wrap it in a navigation grid and can add system safe-area padding. The shared inputs
 * are F# ref cells (the hover page, the padding flag and the loop), and they are read on every
 * call, so changes made elsewhere take effect on the next back press or rebuild.
 */
using System;
using Fabulous;
using Messenger.Platform;
using Fabulous.XamarinForms;
using Xamarin.Forms;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Decides what a back press does while the page is shown. It returns false when the press
        /// is used up here, either by asking an overlay to close or because the page's callback
        /// refused it. Otherwise it returns whatever CanPopBackstackThird gives for this pageId and
        /// stackLength. The trailing Unit parameter is not read.
        /// </summary>
        internal static bool TryPopPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            // hoverPage is a shared ref cell read at call time, so a hover page opened or closed
            // elsewhere is seen on the next press. A null FSharpOption is F#'s None.
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            // Overlays are checked before the page's own callback, so an open hover page or
            // sticker panel can take the press before the page is asked.
            if (hover != null)
            {
                // With a hover page open and no sticker panel, the press only publishes
                // CloseHoverPage and the stack is left alone. With both open, nothing is closed
                // here and CanPopBackstackThird decides.
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                // null is passed for the callee's trailing Unit argument, in the same way callers
                // pass it to this method.
                return CanPopBackstackThird(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                // The sticker panel is dismissed only while its mascot is visible. The fade
                // message is published to the chat page first, then CloseStickersPanelPage. With
                // the mascot hidden, the press falls through to the backstack check and no close
                // is published.
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return CanPopBackstackThird(pageId, stackLength, null);
            }

            // With no overlay open, the page's optional callback can veto the pop by returning
            // false. A missing callback (None) counts as consent. Example: backPressed = Some(fun
            // () -> false) returns false without calling CanPopBackstackThird, and Some(fun () ->
            // true) goes on to it.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return CanPopBackstackThird(pageId, stackLength, null);
        }

        /// <summary>
        /// Builds the group call page's view from the loop's latest model, then applies the
        /// optional navigation grid and safe-area padding. The trailing Unit parameter is not read.
        /// </summary>
        internal static ViewElement BuildGroupCallView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<GroupCallPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, 
        GroupCallPage.Message>> loop, Unit unitVar0)
        {
            // Both loop and its state are ref cells dereferenced here, so each call renders the
            // model current at that moment, not one captured when the builder was made.
            ViewElement viewElement = GroupCallPage.view(loop.contents.state.contents, dispatch);
            // When a navigation panel is supplied, the page view is placed inside the grid built
            // by BuildNavigationGridThird. With None the page view is used bare. Despite its name,
            // viewValueOption holds a plain ViewElement.
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridThird(navigationPanelPage, viewElement, null) : viewElement;

            // The padding flag is a shared ref read on every build. When it is false, no padding
            // attribute is added by this method.
            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                // The system safe-area insets become the Padding of the outermost element. That
                // element is the navigation grid when one was added, so the grid and the page are
                // inset together.
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewUpdater on each call. Its curried shape takes an int, a
        /// ViewElement value option, a ViewElement and a TArg and returns unit, and all of its
        /// behaviour is inherited from PageKeyedNoOp.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewUpdater<TArg>()
        {
            return new AppPageCache.PageViewUpdater<TArg>();
        }

        /// <summary>
        /// Makes the same choices as TryPopPageOnBack: close the hover page, fade the mascot and
        /// close the sticker panel, or consult the page's callback. When nothing is used up here,
        /// CanPopBackstackFourth decides.
        /// </summary>
        internal static bool TryPopHoverPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            if (hover != null)
            {
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                return CanPopBackstackFourth(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return CanPopBackstackFourth(pageId, stackLength, null);
            }

            // A callback returning false stops the press before CanPopBackstackFourth is reached.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return CanPopBackstackFourth(pageId, stackLength, null);
        }

        /// <summary>
        /// Works like BuildGroupCallView for the call screen page: it renders the latest loop
        /// state, wraps it with BuildNavigationGridFourth when a panel is given, and adds the
        /// safe-area insets as padding when the shared flag is true.
        /// </summary>
        internal static ViewElement BuildCallScreenView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<CallScreenPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<CallScreenPage.Model, 
        CallScreenPage.Message>> loop, Unit unitVar0)
        {
            ViewElement viewElement = CallScreenPage.view(loop.contents.state.contents, dispatch);
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridFourth(navigationPanelPage, viewElement, null) : viewElement;

            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewRefresher on each call, with the same curried shape as
        /// CreateViewUpdater and behaviour inherited from PageKeyedNoOp.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewRefresher<TArg>()
        {
            return new AppPageCache.PageViewRefresher<TArg>();
        }

        /// <summary>
        /// Makes the same choices as TryPopPageOnBack, with CanPopBackstackFifth deciding whenever
        /// no overlay or callback uses up the press.
        /// </summary>
        internal static bool TryPopStickerPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            if (hover != null)
            {
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                return CanPopBackstackFifth(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return CanPopBackstackFifth(pageId, stackLength, null);
            }

            // As in the other handlers, a present callback runs only when neither a hover page nor
            // a sticker panel is open.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return CanPopBackstackFifth(pageId, stackLength, null);
        }

        /// <summary>
        /// Works like BuildGroupCallView for the location page. The optional grid comes from
        /// BuildNavigationGridView, and the padding, when set, lands on that grid rather than on
        /// the page view.
        /// </summary>
        internal static ViewElement BuildLocationView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<LocationPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<LocationPage.Model, 
        LocationPage.Message>> loop, Unit unitVar0)
        {
            ViewElement viewElement = LocationPage.view(loop.contents.state.contents, dispatch);
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridView(navigationPanelPage, viewElement, null) : viewElement;

            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewSyncer on each call. The sealed subclass adds no members of its
        /// own.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewSyncer<TArg>()
        {
            return new AppPageCache.PageViewSyncer<TArg>();
        }

        /// <summary>
        /// Makes the same choices as TryPopPageOnBack, but every fall-through path returns
        /// HandlePopRequest for this pageId and stackLength.
        /// </summary>
        internal static bool TryPopPanelPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            if (hover != null)
            {
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                return HandlePopRequest(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return HandlePopRequest(pageId, stackLength, null);
            }

            // A page without a callback always reaches HandlePopRequest on this path.
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return HandlePopRequest(pageId, stackLength, null);
        }

        /// <summary>
        /// Works like BuildGroupCallView for the leave group page, using BuildNavigationGridLayout
        /// for the optional grid. The loop's model type here is an FSharpOption of
        /// LeaveGroupPage.Model.
        /// </summary>
        internal static ViewElement BuildLeaveGroupView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<LeaveGroupPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<Microsoft.FSharp.Core.FSharpOption<LeaveGroupPage.Model>,
        LeaveGroupPage.Message>> loop, Unit unitVar0)
        {
            // The option-typed state, None included, is passed to LeaveGroupPage.view as it is,
            // because this builder does not unwrap it.
            ViewElement viewElement = LeaveGroupPage.view(loop.contents.state.contents, dispatch);
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridLayout(navigationPanelPage, viewElement, null) : viewElement;

            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewPatcher on each call, with the same curried shape as the other
        /// factories.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewPatcher<TArg>()
        {
            return new AppPageCache.PageViewPatcher<TArg>();
        }

        /// <summary>
        /// Makes the same choices as TryPopPageOnBack, with HandleBackRequest giving the result
        /// whenever the press is not used up here.
        /// </summary>
        internal static bool TryPopModalPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            if (hover != null)
            {
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                // Here the hover page and the sticker panel are both open, so neither close
                // message is published and the result comes from HandleBackRequest.
                return HandleBackRequest(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return HandleBackRequest(pageId, stackLength, null);
            }

            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return HandleBackRequest(pageId, stackLength, null);
        }

        /// <summary>
        /// Works like BuildGroupCallView for the create channel page, using
        /// BuildNavigationGridPanel for the optional grid.
        /// </summary>
        internal static ViewElement BuildCreateChannelView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<CreateChannelPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<CreateChannelPage.Model, 
        CreateChannelPage.Message>> loop, Unit unitVar0)
        {
            ViewElement viewElement = CreateChannelPage.view(loop.contents.state.contents, dispatch);
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridPanel(navigationPanelPage, viewElement, null) : viewElement;

            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewApplier on each call. Its behaviour comes from PageKeyedNoOp.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewApplier<TArg>()
        {
            return new AppPageCache.PageViewApplier<TArg>();
        }

        /// <summary>
        /// Makes the same choices as TryPopPageOnBack, with HandleBackButtonPress giving the result
        /// whenever the press is not used up here.
        /// </summary>
        internal static bool TryPopDialogPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            if (hover != null)
            {
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                return HandleBackButtonPress(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    // Both messages are published on every press while the mascot is visible, so
                    // repeated presses publish them again until the panel model is cleared.
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return HandleBackButtonPress(pageId, stackLength, null);
            }

            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return HandleBackButtonPress(pageId, stackLength, null);
        }

        /// <summary>
        /// Works like BuildGroupCallView for the create group page, using
        /// BuildNavigationGridContainer for the optional grid.
        /// </summary>
        internal static ViewElement BuildCreateGroupView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<CreateGroupPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<CreateGroupPage.Model, 
        CreateGroupPage.Message>> loop, Unit unitVar0)
        {
            ViewElement viewElement = CreateGroupPage.view(loop.contents.state.contents, dispatch);
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridContainer(navigationPanelPage, viewElement, null) : viewElement;

            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewReconciler on each call, with the same curried shape as the other
        /// factories.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewReconciler<TArg>()
        {
            return new AppPageCache.PageViewReconciler<TArg>();
        }

        /// <summary>
        /// Makes the same choices as TryPopPageOnBack, with HandleBackGesture giving the result
        /// whenever the press is not used up here.
        /// </summary>
        internal static bool TryPopContentPageOnBack(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength, Unit _arg2)
        {
            FSharpOption<HoverPageModel> hover = hoverPage.contents;
            FSharpOption<StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelModel;

            if (hover != null)
            {
                if (stickerPanel == null)
                {
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                    return false;
                }

                return HandleBackGesture(pageId, stackLength, null);
            }

            if (stickerPanel != null)
            {
                if (stickerPanelPage.IsMascotVisible)
                {
                    Messenger.ChatPage.ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                    AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                    return false;
                }

                return HandleBackGesture(pageId, stackLength, null);
            }

            // Example: with no overlays open and backPressed = None, the result is exactly
            // HandleBackGesture(pageId, stackLength, null).
            if (backPressed != null && !backPressed.Value.Invoke(null))
                return false;

            return HandleBackGesture(pageId, stackLength, null);
        }

        /// <summary>
        /// Works like BuildGroupCallView for the create dialog page, using BuildNavigationGridRoot
        /// for the optional grid.
        /// </summary>
        internal static ViewElement BuildCreateDialogView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpFunc<CreateDialogPage.Message, Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, 
        CreateDialogPage.Message>> loop, Unit unitVar0)
        {
            ViewElement viewElement = CreateDialogPage.view(loop.contents.state.contents, dispatch);
            var viewValueOption = navigationPanelPage != null ? BuildNavigationGridRoot(navigationPanelPage, viewElement, null) : viewElement;

            if (addContentSafeAreaPadding.contents == false)
            {
                return viewValueOption;
            }
            else
            {
                var padding = Messenger.Platform.Device.SystemSafeAreaInsets;
                return viewValueOption.WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, padding);
            }
        }

        /// <summary>
        /// Returns a new PageViewCommitter on each call, with the same curried shape and
        /// PageKeyedNoOp behaviour as the others.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TArg, Unit>>>> CreateViewCommitter<TArg>()
        {
            return new AppPageCache.PageViewCommitter<TArg>();
        }
            // Written from their use above: the keyed updaters of these pages do nothing.
        internal sealed class PageViewUpdater<T> : PageKeyedNoOp<T> { }
        /// <summary>
        /// Each of these sealed generic classes has an empty body, so every member comes from
        /// PageKeyedNoOp&lt;T&gt;. Having separate types only gives each factory its own distinct
        /// class, and this subclass must convert to the curried FSharpFunc type that its factory
        /// returns.
        /// </summary>
        internal sealed class PageViewRefresher<T> : PageKeyedNoOp<T> { }
        internal sealed class PageViewSyncer<T> : PageKeyedNoOp<T> { }
        internal sealed class PageViewPatcher<T> : PageKeyedNoOp<T> { }
        internal sealed class PageViewApplier<T> : PageKeyedNoOp<T> { }
        internal sealed class PageViewReconciler<T> : PageKeyedNoOp<T> { }
        internal sealed class PageViewCommitter<T> : PageKeyedNoOp<T> { }
    }
}
