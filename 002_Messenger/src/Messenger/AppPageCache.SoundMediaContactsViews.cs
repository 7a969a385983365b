/*
 * Supplies three static pieces for each of seven pages, plus one extra fallback entry factory: a
 * factory that returns a fresh cache-entry object typed as a curried F# function, a back-press
 * handler, and a view builder. Each view builder reads the current model from the page's
 * FabulousLoop program and renders it through that page's view function with the given dispatch.
 * It can also wrap the result with a navigation-panel helper and pad it by the device's safe-area
 * insets. Each back handler reads the shared hover-page reference and the sticker panel container,
 * and closes an open overlay by publishing navigation messages on AppEvents.stream. Otherwise the
 * page's backPressed callback and a per-page stack helper decide the result. The seven back
 * handlers share one decision table and differ only in which stack helper they call.
 */
#nullable enable
namespace Messenger
{
    using System;
    using Microsoft.FSharp.Core;
    using Fabulous;
    using Fabulous.XamarinForms;
    using global::Xamarin.Forms;
    public static partial class AppPageCache
    {
        /// <summary>
        /// Returns a new SoundSelectionEntry&lt;T&gt; as a curried F# function of an int, a
        /// value-option ViewElement, a ViewElement and a T that yields unit, so callers never see
        /// the concrete type.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateSoundSelectionEntry<T>()
        {
            // Nothing is cached here: each call constructs a separate object.
            return new AppPageCache.SoundSelectionEntry<T>();
        }
        /// <summary>
        /// Decides what a back press does on the sound selection page. Open overlays are dealt with
        /// before the page or the navigation stack. A lone hover page is closed. A sticker panel is
        /// closed only when isOpen is set. In both of those cases the method returns false without
        /// calling ValidateNavigationStack. The page's own backPressed callback runs only when
        /// neither overlay is open. _arg2 is the F# unit argument and is never read.
        /// </summary>
        internal static bool HandleSoundSelectionBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // The hover page sits behind an FSharpRef, so this reads the value current at the
            // moment of the press. Null contents is F# None, meaning no hover page is showing.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            // Null is F# None, meaning no sticker panel model exists. In that case isOpen is never
            // consulted on any path.
            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            // A null backPressed is None: the page registered no callback. The two halves of this
            // branch differ only when no overlay is open, where the callback is either asked or
            // skipped.
            if (backPressed != null)
            {
                // Branches on the hover page first. The sticker model decides whether the hover
                // page can be closed.
                if (hover != null)
                {
                    // Both overlays present: neither is closed, and the stack helper decides
                    // exactly as if no overlay were open.
                    if (sticker != null)
                    {
                        // The trailing null is the F# unit argument of ValidateNavigationStack.
                        // The handler returns its result unchanged.
                        return ValidateNavigationStack(pageId, stackLength, null);
                    }
                    else
                    {
                        // The close is only published as a message. This method does not clear
                        // hoverPage itself, so the ref stays Some until whatever handles
                        // CloseHoverPage changes it.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    // No hover page here, so the sticker panel is the only overlay that can take
                    // the press.
                    if (sticker != null)
                    {
                        // When isOpen is false, the sticker panel stays open and the press falls
                        // through to the stack check.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // The mascot fade command goes out on the chat page's command stream
                            // before the close message is published on AppEvents.stream.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            // Returning false here skips both the page callback and the stack
                            // helper.
                            return false;
                        }
                        else
                        {
                            return ValidateNavigationStack(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // backPressed was checked non-null above, so Value is present here.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // The callback is invoked with null as its unit argument. True passes the
                        // decision to the stack helper. False ends the press with false, and no
                        // stack check is made.
                        if (pressed.Invoke(null) != false)
                        {
                            return ValidateNavigationStack(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Worked case: with backPressed None, hover None and sticker None, the result is
                // ValidateNavigationStack(pageId, stackLength, null), with no callback to ask.
                if (hover == null)
                {
                    // Same sticker rule as the callback branch: close the panel only when isOpen
                    // is true.
                    if (sticker != null)
                    {
                        // isOpen false with a model present falls through to the stack helper, as
                        // in the callback branch.
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ValidateNavigationStack(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // Neither overlay is open and there is no callback, so the stack helper
                        // alone gives the result.
                        return ValidateNavigationStack(pageId, stackLength, null);
                    }
                }
                else
                {
                    // A hover page is open. Whether it is closed still depends on whether a
                    // sticker model exists.
                    if (sticker != null)
                    {
                        // As in the callback branch, two overlays together are left as they are
                        // and the stack helper decides.
                        return ValidateNavigationStack(pageId, stackLength, null);
                    }
                    else
                    {
                        // Only the hover page is open, so it is closed by message and the press
                        // ends with false.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// unitVar0 is the F# unit argument and is never read. Worked case: with
        /// navigationPanelPage None and the padding flag false, the result is exactly
        /// SoundSelection.view(state, dispatch).
        /// </summary>
        internal static Fabulous.ViewElement BuildSoundSelectionView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.SoundSelection.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.TypedMessageSettings, global::Messenger.SettingsPage.Notification.SoundSelection.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // loop and its state are both refs and are dereferenced on each call, so the builder
            // renders whatever settings model the loop holds now and keeps no copy.
            Fabulous.ViewElement view = global::Messenger.SettingsPage.Notification.SoundSelection.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            // A null option is None: no navigation panel, so the page view is used as it is.
            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // The whole option, not its unpacked tuple, is passed to BuildNavigationGrid
                // together with the page view and a null unit argument.
                view1 = BuildNavigationGrid(navigationPanelPage, view, null);
            }

            view2 = view1;

            // The padding flag is a ref read on each build, so changing it takes effect on the
            // next render.
            if (addContentSafeAreaPadding.contents != false)
            {
                // The insets are fetched from the platform device on every build rather than
                // stored.
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // Padding is attached to the outermost element. When a panel is present, that
                // element is the grid from BuildNavigationGrid, not the inner page view.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new NotificationAndSoundEntry&lt;T&gt; typed as the same curried function
        /// shape as the other entry factories. Each call gives a distinct object.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateNotificationAndSoundEntry<T>()
        {
            return new AppPageCache.NotificationAndSoundEntry<T>();
        }
        /// <summary>
        /// Uses the same decision table as HandleSoundSelectionBack. Every path that does not close
        /// an overlay returns ShouldHandleBackPop's result for pageId and stackLength. _arg2 is the
        /// unit argument and is unused.
        /// </summary>
        internal static bool HandleNotificationAndSoundBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // Reading through the ref gives the hover state current at the press. Null means None.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            // A null model means no sticker panel exists, whatever isOpen holds.
            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            // The page callback is consulted only when it is present and neither overlay is open.
            if (backPressed != null)
            {
                if (hover != null)
                {
                    // Hover page and sticker model both present: nothing is closed and
                    // ShouldHandleBackPop decides.
                    if (sticker != null)
                    {
                        return ShouldHandleBackPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // Publishes CloseHoverPage and returns false. The callback is not run.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        // The sticker panel is closed only when isOpen is set. Otherwise the press
                        // reaches ShouldHandleBackPop.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // The chat page's mascot fade is published before the stickers panel
                            // close.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleBackPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // backPressed is known to be Some here, so Value can be read.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // Only a true result from the callback lets ShouldHandleBackPop decide. A
                        // false result returns false straight away.
                        if (pressed.Invoke(null) != false)
                        {
                            return ShouldHandleBackPop(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Without a callback, a press with no overlays goes directly to
                // ShouldHandleBackPop.
                if (hover == null)
                {
                    if (sticker != null)
                    {
                        // Example: sticker model present with isOpen true publishes
                        // FadeMascot(true) and CloseStickersPanelPage, then returns false.
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleBackPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // No overlays and no callback: ShouldHandleBackPop alone decides.
                        return ShouldHandleBackPop(pageId, stackLength, null);
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        return ShouldHandleBackPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // A lone hover page is closed by message. hoverPage is left for the
                        // message handler to update.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same render pipeline as BuildSoundSelectionView, but for the notification
        /// settings model. It wraps with BuildPanelGrid when a navigation panel is given.
        /// </summary>
        internal static Fabulous.ViewElement BuildNotificationAndSoundView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // Dereferences the loop's state ref on each call, so the view reflects the latest
            // Notification.Settings model.
            Fabulous.ViewElement view = global::Messenger.SettingsPage.Notification.NotificationAndSound.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            // With no navigation panel, the page view itself becomes the result, possibly padded.
            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // BuildPanelGrid receives the full option, the rendered view and a null unit
                // argument.
                view1 = BuildPanelGrid(navigationPanelPage, view, null);
            }

            view2 = view1;

            // The flag is read through its ref at build time, not captured when the page was
            // created.
            if (addContentSafeAreaPadding.contents != false)
            {
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // When a panel is present, the safe-area padding lands on the BuildPanelGrid
                // result rather than on the page view.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new DataStorageEntry&lt;T&gt; as the curried entry function. No instance is
        /// reused between calls.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateDataStorageEntry<T>()
        {
            return new AppPageCache.DataStorageEntry<T>();
        }
        /// <summary>
        /// Uses the same overlay-first table as the other handlers. Non-closing paths return
        /// ShouldHandleNavPop's result.
        /// </summary>
        internal static bool HandleDataStorageBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // A null hover value is None. It is read once, so every check in this call sees the
            // same value.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            // The sticker model is also read once here and reused by every branch below.
            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            if (backPressed != null)
            {
                if (hover != null)
                {
                    if (sticker != null)
                    {
                        // With both overlays present, neither is closed and ShouldHandleNavPop
                        // decides.
                        return ShouldHandleNavPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // Closes only the hover page, by message, and reports false.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        // The sticker panel is closed only when isOpen is set. Otherwise the press
                        // reaches ShouldHandleNavPop.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // Fades the mascot first, then asks navigation to close the stickers
                            // panel.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleNavPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // Present because backPressed is Some in this branch.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // A false from the callback stops here with false. True defers to
                        // ShouldHandleNavPop.
                        if (pressed.Invoke(null) != false)
                        {
                            return ShouldHandleNavPop(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // The callback-less half keeps the same overlay rules as above.
                if (hover == null)
                {
                    if (sticker != null)
                    {
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleNavPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // No callback and no overlay: ShouldHandleNavPop(pageId, stackLength,
                        // null) is the result.
                        return ShouldHandleNavPop(pageId, stackLength, null);
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        return ShouldHandleNavPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // Lone hover page without a callback is still closed, and the result is
                        // false.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Renders the data storage page from the loop state and wraps it with BuildFrameGrid when
        /// a panel is supplied. unitVar0 is unused.
        /// </summary>
        internal static Fabulous.ViewElement BuildDataStorageView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.DataStoragePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<global::Messenger.SettingsPage.DataStoragePage.Model, global::Messenger.SettingsPage.DataStoragePage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // The DataStoragePage model is fetched fresh from the loop each time.
            Fabulous.ViewElement view = global::Messenger.SettingsPage.DataStoragePage.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // BuildFrameGrid is given the option as a whole plus the page view.
                view1 = BuildFrameGrid(navigationPanelPage, view, null);
            }

            view2 = view1;

            // The safe-area padding depends on the ref's current value, which may change between
            // builds.
            if (addContentSafeAreaPadding.contents != false)
            {
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // The insets become the Padding attribute of whichever element is outermost.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new TakePhotoVideoEntry&lt;T&gt; as the shared curried entry-function type.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateTakePhotoVideoEntry<T>()
        {
            return new AppPageCache.TakePhotoVideoEntry<T>();
        }
        /// <summary>
        /// Follows the same table as the handlers above. The stack decision comes from
        /// ShouldHandleStackPop.
        /// </summary>
        internal static bool HandleTakePhotoVideoBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // The hover page ref is read once. Null contents means no hover page.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            if (backPressed != null)
            {
                if (hover != null)
                {
                    if (sticker != null)
                    {
                        // Both overlays open: ShouldHandleStackPop decides and neither overlay is
                        // closed.
                        return ShouldHandleStackPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // Hover page alone: close it by message and stop with false.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        // The sticker panel is closed only when isOpen is set. Otherwise the press
                        // reaches ShouldHandleStackPop.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // The mascot fade precedes the stickers panel close message.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleStackPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // Safe to unwrap only because this branch requires backPressed to be Some.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // True from the callback passes the decision to ShouldHandleStackPop.
                        // False returns false immediately.
                        if (pressed.Invoke(null) != false)
                        {
                            return ShouldHandleStackPop(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Without a callback, a press with no overlays goes straight to
                // ShouldHandleStackPop.
                if (hover == null)
                {
                    if (sticker != null)
                    {
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            // A sticker model with isOpen false does not block the press.
                            return ShouldHandleStackPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // No overlays, no callback: ShouldHandleStackPop's result is returned as
                        // is.
                        return ShouldHandleStackPop(pageId, stackLength, null);
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        return ShouldHandleStackPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // A lone hover page is closed here too, even without a callback.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the take-photo/video page view from the loop's model. With a panel present it
        /// wraps the view with BuildContainerGrid.
        /// </summary>
        internal static Fabulous.ViewElement BuildTakePhotoVideoView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<TakePhotoVideoPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // TakePhotoVideoPage.view gets the current model and the dispatch passed in by the
            // caller.
            Fabulous.ViewElement view = TakePhotoVideoPage.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // The option is passed unopened to BuildContainerGrid along with the rendered
                // view.
                view1 = BuildContainerGrid(navigationPanelPage, view, null);
            }

            view2 = view1;

            // Padding is applied only while the ref holds true at build time.
            if (addContentSafeAreaPadding.contents != false)
            {
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // When a panel is present, the insets pad the BuildContainerGrid result, not the
                // inner page.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new ImageListEntry&lt;T&gt; as the curried entry function. Each call returns
        /// its own instance.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateImageListEntry<T>()
        {
            return new AppPageCache.ImageListEntry<T>();
        }
        /// <summary>
        /// Uses the shared overlay-first table. Paths that reach the stack call return
        /// ShouldHandleLastPop's result.
        /// </summary>
        internal static bool HandleImageListBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // Null contents here means no hover page is showing.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            if (backPressed != null)
            {
                if (hover != null)
                {
                    if (sticker != null)
                    {
                        // Two overlays at once: none is closed and ShouldHandleLastPop decides.
                        return ShouldHandleLastPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // Closes the hover page alone and returns false without running the
                        // callback.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        // The sticker panel is closed only when isOpen is set. Otherwise the press
                        // reaches ShouldHandleLastPop.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // The mascot fade is published on the chat page stream before the
                            // panel close on AppEvents.stream.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleLastPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // backPressed is Some in this branch, so its Value exists.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // The callback's answer gates the stack check. False returns false with no
                        // call to ShouldHandleLastPop.
                        if (pressed.Invoke(null) != false)
                        {
                            return ShouldHandleLastPop(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Same table without a callback: the no-overlay case goes straight to
                // ShouldHandleLastPop.
                if (hover == null)
                {
                    if (sticker != null)
                    {
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return ShouldHandleLastPop(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // No overlay and no callback: the result comes from ShouldHandleLastPop
                        // alone.
                        return ShouldHandleLastPop(pageId, stackLength, null);
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        return ShouldHandleLastPop(pageId, stackLength, null);
                    }
                    else
                    {
                        // A lone hover page is dismissed by message, and false is returned.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Renders the image list page from its loop state. With a panel present it wraps the view
        /// with BuildLayoutGrid, and it pads the view when the flag is set.
        /// </summary>
        internal static Fabulous.ViewElement BuildImageListView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // The ImageListPage model is read through the loop's refs at call time.
            Fabulous.ViewElement view = ImageListPage.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // BuildLayoutGrid takes the full navigation option, the page view and a null unit
                // argument.
                view1 = BuildLayoutGrid(navigationPanelPage, view, null);
            }

            view2 = view1;

            // The flag ref is checked on each build.
            if (addContentSafeAreaPadding.contents != false)
            {
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // The insets pad the outermost element, which is the grid whenever a panel is
                // supplied.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new InviteContactsEntry&lt;T&gt; typed as the shared curried entry function.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateInviteContactsEntry<T>()
        {
            return new AppPageCache.InviteContactsEntry<T>();
        }
        /// <summary>
        /// Follows the same table as the other handlers. Non-closing outcomes come from
        /// CanPopBackstack.
        /// </summary>
        internal static bool HandleInviteContactsBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // The hover state is read once through the ref. Null means none is shown.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            if (backPressed != null)
            {
                if (hover != null)
                {
                    if (sticker != null)
                    {
                        // Both overlays open: CanPopBackstack decides and nothing is closed.
                        return CanPopBackstack(pageId, stackLength, null);
                    }
                    else
                    {
                        // Lone hover page: close it by message and report false.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        // The sticker panel is closed only when isOpen is set. Otherwise the press
                        // reaches CanPopBackstack.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // The fade command goes to the chat page before the panel close
                            // message is published.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return CanPopBackstack(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // This branch is reached only when backPressed is Some, so Value is
                        // present.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // Only a true from the callback lets CanPopBackstack decide. Otherwise the
                        // handler returns false.
                        if (pressed.Invoke(null) != false)
                        {
                            return CanPopBackstack(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Without a callback, a press with no overlays goes to CanPopBackstack directly.
                if (hover == null)
                {
                    if (sticker != null)
                    {
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return CanPopBackstack(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // No overlay and no callback: CanPopBackstack alone gives the result.
                        return CanPopBackstack(pageId, stackLength, null);
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        return CanPopBackstack(pageId, stackLength, null);
                    }
                    else
                    {
                        // The hover page is closed even when the page has no callback.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Renders the invite-contacts page from the loop model. With a panel present it wraps the
        /// view with BuildNavigationGrid2, and it pads the view when the flag is set.
        /// </summary>
        internal static Fabulous.ViewElement BuildInviteContactsView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<InviteContactsPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // The InviteContactsPage model comes from the loop's state ref at call time.
            Fabulous.ViewElement view = InviteContactsPage.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // BuildNavigationGrid2 receives the whole option and the rendered page view.
                view1 = BuildNavigationGrid2(navigationPanelPage, view, null);
            }

            view2 = view1;

            // The padding choice follows the ref's value at each build.
            if (addContentSafeAreaPadding.contents != false)
            {
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // The Padding attribute goes on the outermost element, which is the
                // BuildNavigationGrid2 result when one was built.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new ContactsEntry&lt;T&gt; as the curried entry-function type, with a fresh
        /// object on each call.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateContactsEntry<T>()
        {
            return new AppPageCache.ContactsEntry<T>();
        }
        /// <summary>
        /// Uses the same table as the other back handlers. Non-closing paths return
        /// CanPopBackstackAlt's result for pageId and stackLength.
        /// </summary>
        internal static bool HandleContactsBack(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2)
        {
            // Null contents means no hover page is shown at the time of the press.
            global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel> hover = hoverPage.contents;

            global::Microsoft.FSharp.Core.FSharpOption<StickerPanelPageModel> sticker = stickerPanelPage.model;

            if (backPressed != null)
            {
                if (hover != null)
                {
                    if (sticker != null)
                    {
                        // Hover page and sticker model together: neither is closed and
                        // CanPopBackstackAlt decides.
                        return CanPopBackstackAlt(pageId, stackLength, null);
                    }
                    else
                    {
                        // Hover page alone is closed by message. The callback is skipped and the
                        // result is false.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        // The sticker panel is closed only when isOpen is set. Otherwise the press
                        // reaches CanPopBackstackAlt.
                        if (stickerPanelPage.isOpen != false)
                        {
                            // FadeMascot(true) is published before CloseStickersPanelPage.
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return CanPopBackstackAlt(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // backPressed is Some here, so its Value is available.
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> pressed = backPressed.Value;

                        // False from the callback returns false. True lets CanPopBackstackAlt
                        // decide.
                        if (pressed.Invoke(null) != false)
                        {
                            return CanPopBackstackAlt(pageId, stackLength, null);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Worked case: backPressed None, hover None, sticker Some with isOpen false gives
                // CanPopBackstackAlt(pageId, stackLength, null).
                if (hover == null)
                {
                    if (sticker != null)
                    {
                        if (stickerPanelPage.isOpen != false)
                        {
                            global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
                            return false;
                        }
                        else
                        {
                            return CanPopBackstackAlt(pageId, stackLength, null);
                        }
                    }
                    else
                    {
                        // No overlays and no callback: the result is CanPopBackstackAlt's.
                        return CanPopBackstackAlt(pageId, stackLength, null);
                    }
                }
                else
                {
                    if (sticker != null)
                    {
                        return CanPopBackstackAlt(pageId, stackLength, null);
                    }
                    else
                    {
                        // Even without a callback, a lone hover page is closed and false is
                        // returned.
                        AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Renders the contacts page from the loop model. With a panel present it wraps the view
        /// with BuildNavigationGridAlt, and it pads the view when the flag is set.
        /// </summary>
        internal static Fabulous.ViewElement BuildContactsView(global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<ContactsPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpRef<FabulousLoop.LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            Fabulous.ViewElement view2;
            // The ContactsPage model is dereferenced from the loop on every call, so each render
            // sees the latest state.
            Fabulous.ViewElement view = ContactsPage.view(loop.contents.state.contents, dispatch);

            Fabulous.ViewElement view1;

            if (navigationPanelPage == null)
            {
                view1 = view;
            }
            else
            {
                // BuildNavigationGridAlt gets the option unopened, the page view and a null unit
                // argument.
                view1 = BuildNavigationGridAlt(navigationPanelPage, view, null);
            }

            view2 = view1;

            // Safe-area padding is applied only while the ref currently holds true.
            if (addContentSafeAreaPadding.contents != false)
            {
                global::Xamarin.Forms.Thickness insets = Messenger.Platform.Device.SystemSafeAreaInsets;

                // When a panel is present, the insets pad the BuildNavigationGridAlt result rather
                // than the contacts view.
                return view2.WithAttribute<Thickness>(ViewAttributes.PaddingAttribKey, insets);
            }
            else
            {
                return view2;
            }
        }
        /// <summary>
        /// Returns a new FallbackEntry&lt;T&gt; with the same curried function type as the
        /// page-specific entry factories. No back handler or view builder is paired with it here.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateFallbackEntry<T>()
        {
            return new AppPageCache.FallbackEntry<T>();
        }
    }
}
