/*
 * Gives each page run by a FabulousLoop LoopProgram a named set of sealed subclasses that fix the
 * generic loop closures to that page's model, message, update, view and start step. Every subclass
 * only forwards constructor arguments to its base, which holds the behaviour. The closures of one
 * page connect through mutable cells passed to their constructors: an FSharpRef holding the page's
 * LoopProgram, an FSharpRef<bool> started flag, and an FSharpRef around a List of disposables.
 * When the closures are built with the same cells, a value one of them stores is what the others
 * read. Two plain functions return unit and do nothing.
 */
using System;
using System.Collections.Generic;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Messenger.CommunicationProfile;
using Panel = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using TypedMessageSettings = Messenger.Shared.Storage.Types.Notification.TypedMessageSettings;
using NotificationSettings = Messenger.Shared.Storage.Types.Notification.Settings;

namespace Messenger
{
    /// <summary>
    /// The closures the page builders of AppPageCache.ProfileChatStartViews/.HelpCallsModels/.SoundStorageModels/.MediaInviteModels/.ContactsCallModels.cs name: each runs the
    /// page's loop through the shared closures of SettingsPage/AppPageCache.PageClosures.cs.
    /// </summary>
    public static partial class AppPageCache
    {
        // AppPageCache.HelpCallsModels.cs: help, new call, calls
        internal sealed class HelpNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps SettingsPage.HelpPage.update in a LoopUpdater; the constructor takes no arguments,
        /// so each instance carries only that function and no page state.
        /// </summary>
        internal sealed class HelpPageUpdate : LoopUpdater<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageUpdate() : base(SettingsPage.HelpPage.update) { } }
        /// <summary>
        /// A LoopView built only from SettingsPage.HelpPage.view; unlike the page-view class below,
        /// it gets no loop or dispatch at construction.
        /// </summary>
        internal sealed class HelpPageSubscribe : LoopView<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageSubscribe() : base(SettingsPage.HelpPage.view) { } }
        /// <summary>
        /// Takes the cell that holds the help page's LoopProgram rather than the loop itself, so
        /// the cell can be filled or replaced after this closure exists.
        /// </summary>
        internal sealed class HelpPageDispatch : LoopDispatch<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageDispatch(FSharpRef<LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack given both the loop cell and a dispatch function typed for help-page
        /// messages.
        /// </summary>
        internal sealed class HelpPageEnabledCheck : LoopBack<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageEnabledCheck(FSharpRef<LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop, FSharpFunc<SettingsPage.HelpPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        /// <summary>
        /// Binds LoopPageView to SettingsPage.HelpPage.view; the subclass adds nothing but that
        /// view.
        /// </summary>
        internal sealed class HelpPageViewBuilder : LoopPageView<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>
        {
            /// <summary>
            /// The eleven arguments reach the base unchanged and in order. hoverPage is a cell for
            /// an optional HoverPageModel, the type createHoverPage returns. iosBottomPadding and
            /// backHandler are F# options, where null means None. panel is an optional pair of a
            /// navigation panel page and a unit action.
            /// </summary>
            internal HelpPageViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop, FSharpFunc<SettingsPage.HelpPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.HelpPage.view) { }
        }
        /// <summary>
        /// A LoopStart built without a start function, from the started flag, the optional panel,
        /// the disposables cell and the loop cell. Because the List sits inside a ref cell, the
        /// whole list can be swapped, not only edited.
        /// </summary>
        internal sealed class HelpPageDisappearHandler : LoopStart<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageDisappearHandler(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction that needs only the loop cell.
        /// </summary>
        internal sealed class HelpPageModelAction : LoopModelAction<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageModelAction(FSharpRef<LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, the page key and the loop cell; its disposables
        /// cell has the same type as the one LoopStart takes, so both can be handed one list.
        /// </summary>
        internal sealed class HelpPageLifecycle : LoopStop<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message> { internal HelpPageLifecycle(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.HelpPage.Model, SettingsPage.HelpPage.Message>> loop) : base(disposables, key, loop) { } }
        /// <summary>
        /// Takes no arguments and holds no help-page data; a plain NoAction.
        /// </summary>
        internal sealed class HelpPageDefaults : NoAction { }

        /// <summary>
        /// The new-call page follows the help page's pattern, typed to NewCallPage.Model and
        /// NewCallPage.Message.
        /// </summary>
        internal sealed class NewCallNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps NewCallPage.update in LoopUpdater, fixed at construction like every updater here.
        /// </summary>
        internal sealed class NewCallPageUpdate : LoopUpdater<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageUpdate() : base(NewCallPage.update) { } }
        /// <summary>
        /// A LoopView over NewCallPage.view with no loop or dispatch.
        /// </summary>
        internal sealed class NewCallPageSubscribe : LoopView<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageSubscribe() : base(NewCallPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the new-call loop cell.
        /// </summary>
        internal sealed class NewCallPageDispatch : LoopDispatch<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageDispatch(FSharpRef<LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a NewCallPage dispatch function.
        /// </summary>
        internal sealed class NewCallPageEnabledCheck : LoopBack<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageEnabledCheck(FSharpRef<LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop, FSharpFunc<NewCallPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class NewCallPageViewBuilder : LoopPageView<NewCallPage.Model, NewCallPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments unchanged and adds NewCallPage.view for the
            /// base.
            /// </summary>
            internal NewCallPageViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop, FSharpFunc<NewCallPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, NewCallPage.view) { }
        }
        /// <summary>
        /// Unlike the help page, this LoopStart receives NewCallPage.start as its last argument, so
        /// the page supplies its own start step alongside the started flag, panel, disposables and
        /// loop cell.
        /// </summary>
        internal sealed class NewCallPageDisappearHandler : LoopStart<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageDisappearHandler(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop) : base(started, panel, disposables, loop, NewCallPage.start) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell alone.
        /// </summary>
        internal sealed class NewCallPageModelAction : LoopModelAction<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageModelAction(FSharpRef<LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, the page key and the loop cell.
        /// </summary>
        internal sealed class NewCallPageLifecycle : LoopStop<NewCallPage.Model, NewCallPage.Message> { internal NewCallPageLifecycle(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<NewCallPage.Model, NewCallPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class NewCallPageDefaults : NoAction { }

        /// <summary>
        /// The calls page follows the same pattern over CallsPage.Model and CallsPage.Message.
        /// </summary>
        internal sealed class CallsNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps CallsPage.update in LoopUpdater.
        /// </summary>
        internal sealed class CallsPageUpdate : LoopUpdater<CallsPage.Model, CallsPage.Message> { internal CallsPageUpdate() : base(CallsPage.update) { } }
        internal sealed class CallsPageSubscribe : LoopView<CallsPage.Model, CallsPage.Message> { internal CallsPageSubscribe() : base(CallsPage.view) { } }
        /// <summary>
        /// A LoopDispatch holding the calls loop cell.
        /// </summary>
        internal sealed class CallsPageDispatch : LoopDispatch<CallsPage.Model, CallsPage.Message> { internal CallsPageDispatch(FSharpRef<LoopProgram<CallsPage.Model, CallsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over that cell and a CallsPage dispatch function.
        /// </summary>
        internal sealed class CallsPageEnabledCheck : LoopBack<CallsPage.Model, CallsPage.Message> { internal CallsPageEnabledCheck(FSharpRef<LoopProgram<CallsPage.Model, CallsPage.Message>> loop, FSharpFunc<CallsPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class CallsPageViewBuilder : LoopPageView<CallsPage.Model, CallsPage.Message>
        {
            /// <summary>
            /// Same pass-through as the other page views, with CallsPage.view as the base's view.
            /// </summary>
            internal CallsPageViewBuilder(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<CallsPage.Model, CallsPage.Message>> loop, FSharpFunc<CallsPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, CallsPage.view) { }
        }
        /// <summary>
        /// Given CallsPage.start, so, like the new-call page, this LoopStart has a start step of
        /// its own.
        /// </summary>
        internal sealed class CallsPageDisappearHandler : LoopStart<CallsPage.Model, CallsPage.Message> { internal CallsPageDisappearHandler(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<CallsPage.Model, CallsPage.Message>> loop) : base(started, panel, disposables, loop, CallsPage.start) { } }
        internal sealed class CallsPageModelAction : LoopModelAction<CallsPage.Model, CallsPage.Message> { internal CallsPageModelAction(FSharpRef<LoopProgram<CallsPage.Model, CallsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class CallsPageLifecycle : LoopStop<CallsPage.Model, CallsPage.Message> { internal CallsPageLifecycle(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<CallsPage.Model, CallsPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class CallsPageDefaults : NoAction { }

        // AppPageCache.SoundStorageModels.cs: sound selection, notifications and sounds (its view: AppPageCache.NotificationAndSoundShell.cs), data and storage
        internal sealed class NavigationPanelModelMapper : PanelMapper { }
        /// <summary>
        /// Here the loop's model type is TypedMessageSettings itself rather than a page Model
        /// class, so the state the loop keeps is a settings value.
        /// </summary>
        internal sealed class SoundSelectionUpdater : LoopUpdater<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionUpdater() : base(SettingsPage.Notification.SoundSelection.update) { } }
        /// <summary>
        /// A LoopView over SoundSelection.view, typed by the same settings model.
        /// </summary>
        internal sealed class SoundSelectionSubscriber : LoopView<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionSubscriber() : base(SettingsPage.Notification.SoundSelection.view) { } }
        /// <summary>
        /// A LoopDispatch over the sound-selection loop cell.
        /// </summary>
        internal sealed class SoundSelectionDispatcher : LoopDispatch<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionDispatcher(FSharpRef<LoopProgram<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a SoundSelection dispatch function.
        /// </summary>
        internal sealed class SoundSelectionEnabledCheck : LoopBack<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionEnabledCheck(FSharpRef<LoopProgram<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>> loop, FSharpFunc<SettingsPage.Notification.SoundSelection.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class SoundSelectionView : LoopPageView<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and SoundSelection.view to LoopPageView.
            /// </summary>
            internal SoundSelectionView(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>> loop, FSharpFunc<SettingsPage.Notification.SoundSelection.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.Notification.SoundSelection.view) { }
        }
        /// <summary>
        /// No start function is passed, so this LoopStart gets only the started flag, panel,
        /// disposables cell and loop cell.
        /// </summary>
        internal sealed class SoundSelectionOnLoad : LoopStart<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionOnLoad(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell only, whatever its name says.
        /// </summary>
        internal sealed class SoundSelectionOnChange : LoopModelAction<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionOnChange(FSharpRef<LoopProgram<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A NoAction with no data.
        /// </summary>
        internal sealed class SoundSelectionPageEvents : NoAction { }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class SoundSelectionCleanup : LoopStop<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message> { internal SoundSelectionCleanup(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<TypedMessageSettings, SettingsPage.Notification.SoundSelection.Message>> loop) : base(disposables, key, loop) { } }

        /// <summary>
        /// The notifications-and-sound page's model is the Notification Settings type, aliased as
        /// NotificationSettings at the top.
        /// </summary>
        internal sealed class NotificationAndSoundMapper : PanelMapper { }
        /// <summary>
        /// Wraps NotificationAndSound.update, typed over NotificationSettings.
        /// </summary>
        internal sealed class NotificationAndSoundUpdater : LoopUpdater<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundUpdater() : base(SettingsPage.Notification.NotificationAndSound.update) { } }
        /// <summary>
        /// A LoopView over NotificationAndSound.view.
        /// </summary>
        internal sealed class NotificationAndSoundSubscriber : LoopView<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundSubscriber() : base(SettingsPage.Notification.NotificationAndSound.view) { } }
        /// <summary>
        /// A LoopDispatch over this page's loop cell.
        /// </summary>
        internal sealed class NotificationAndSoundDispatcher : LoopDispatch<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundDispatcher(FSharpRef<LoopProgram<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a NotificationAndSound dispatch function.
        /// </summary>
        internal sealed class NotificationAndSoundEnabledCheck : LoopBack<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundEnabledCheck(FSharpRef<LoopProgram<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message>> loop, FSharpFunc<SettingsPage.Notification.NotificationAndSound.Message, Unit> dispatch) : base(loop, dispatch) { } }
        /// <summary>
        /// Passes NotificationAndSound.init as the start function, so, unlike sound selection, this
        /// page's LoopStart runs a start step.
        /// </summary>
        internal sealed class NotificationAndSoundOnLoad : LoopStart<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundOnLoad(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message>> loop) : base(started, panel, disposables, loop, SettingsPage.Notification.NotificationAndSound.init) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class NotificationAndSoundOnChange : LoopModelAction<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundOnChange(FSharpRef<LoopProgram<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message>> loop) : base(loop) { } }
        internal sealed class NotificationAndSoundPageEvents : NoAction { }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class NotificationAndSoundCleanup : LoopStop<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message> { internal NotificationAndSoundCleanup(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<NotificationSettings, SettingsPage.Notification.NotificationAndSound.Message>> loop) : base(disposables, key, loop) { } }

        /// <summary>
        /// The data-and-storage page follows the same pattern over SettingsPage.DataStoragePage.
        /// </summary>
        internal sealed class DataStorageMapper : PanelMapper { }
        /// <summary>
        /// Wraps SettingsPage.DataStoragePage.update in LoopUpdater.
        /// </summary>
        internal sealed class DataStorageUpdater : LoopUpdater<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageUpdater() : base(SettingsPage.DataStoragePage.update) { } }
        internal sealed class DataStorageSubscriber : LoopView<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageSubscriber() : base(SettingsPage.DataStoragePage.view) { } }
        /// <summary>
        /// A LoopDispatch over the data-storage loop cell.
        /// </summary>
        internal sealed class DataStorageDispatcher : LoopDispatch<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageDispatcher(FSharpRef<LoopProgram<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>> loop) : base(loop) { } }
        internal sealed class DataStorageEnabledCheck : LoopBack<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageEnabledCheck(FSharpRef<LoopProgram<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>> loop, FSharpFunc<SettingsPage.DataStoragePage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class DataStorageView : LoopPageView<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and DataStoragePage.view to LoopPageView.
            /// </summary>
            internal DataStorageView(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>> loop, FSharpFunc<SettingsPage.DataStoragePage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, SettingsPage.DataStoragePage.view) { }
        }
        /// <summary>
        /// Only the started flag, panel, disposables cell and loop cell reach LoopStart; no start
        /// function is given.
        /// </summary>
        internal sealed class DataStorageOnLoad : LoopStart<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageOnLoad(long chatId, FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class DataStorageOnChange : LoopModelAction<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageOnChange(FSharpRef<LoopProgram<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>> loop) : base(loop) { } }
        internal sealed class DataStoragePageEvents : NoAction { }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class DataStorageCleanup : LoopStop<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message> { internal DataStorageCleanup(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<SettingsPage.DataStoragePage.Model, SettingsPage.DataStoragePage.Message>> loop) : base(disposables, key, loop) { } }

        // AppPageCache.MediaInviteModels.cs: camera, chosen images, invite contacts (its view: AppPageCache.InviteContactsShell.cs)
        internal sealed class NavigationPanelSelector : PanelMapper { }
        /// <summary>
        /// Wraps TakePhotoVideoPage.update, so whatever its name says, this is the page's
        /// LoopUpdater.
        /// </summary>
        internal sealed class TakePhotoVideoInit : LoopUpdater<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoInit() : base(TakePhotoVideoPage.update) { } }
        /// <summary>
        /// A LoopView over TakePhotoVideoPage.view, so this is the page's view closure, not an
        /// updater.
        /// </summary>
        internal sealed class TakePhotoVideoUpdate : LoopView<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoUpdate() : base(TakePhotoVideoPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the camera page's loop cell.
        /// </summary>
        internal sealed class TakePhotoVideoDispatcher : LoopDispatch<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoDispatcher(FSharpRef<LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a TakePhotoVideoPage dispatch function.
        /// </summary>
        internal sealed class TakePhotoVideoActivePredicate : LoopBack<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoActivePredicate(FSharpRef<LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop, FSharpFunc<TakePhotoVideoPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class TakePhotoVideoViewFactory : LoopPageView<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and TakePhotoVideoPage.view to LoopPageView.
            /// </summary>
            internal TakePhotoVideoViewFactory(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop, FSharpFunc<TakePhotoVideoPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, TakePhotoVideoPage.view) { }
        }
        /// <summary>
        /// The start function reads loop.contents.state.contents only when it runs, so
        /// TakePhotoVideoPage.init receives the loop's state at start time, not at construction.
        /// The function pairs init's result with an empty subscription list, so this start adds no
        /// subscriptions.
        /// </summary>
        internal sealed class TakePhotoVideoEffect : LoopStart<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoEffect(object pageParams, bool isImageMode, FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop) : base(started, panel, disposables, loop, d => Tuple.Create(TakePhotoVideoPage.init(loop.contents.state.contents), FSharpList<IDisposable>.Empty)) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class TakePhotoVideoCloseHandler : LoopModelAction<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoCloseHandler(FSharpRef<LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class TakePhotoVideoLifecycleHandler : LoopStop<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message> { internal TakePhotoVideoLifecycleHandler(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<TakePhotoVideoPage.Model, TakePhotoVideoPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class TakePhotoVideoDefaultHandler : NoAction { }

        /// <summary>
        /// The chosen-images page follows the same pattern over ImageListPage.
        /// </summary>
        internal sealed class ImagesNavigationPanelSelector : PanelMapper { }
        /// <summary>
        /// Wraps ImageListPage.update, despite the Init name.
        /// </summary>
        internal sealed class ImageListInit : LoopUpdater<ImageListPage.Model, ImageListPage.Message> { internal ImageListInit() : base(ImageListPage.update) { } }
        /// <summary>
        /// A LoopView over ImageListPage.view.
        /// </summary>
        internal sealed class ImageListUpdate : LoopView<ImageListPage.Model, ImageListPage.Message> { internal ImageListUpdate() : base(ImageListPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the image-list loop cell.
        /// </summary>
        internal sealed class ImageListDispatcher : LoopDispatch<ImageListPage.Model, ImageListPage.Message> { internal ImageListDispatcher(FSharpRef<LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and an ImageListPage dispatch function.
        /// </summary>
        internal sealed class ImageListActivePredicate : LoopBack<ImageListPage.Model, ImageListPage.Message> { internal ImageListActivePredicate(FSharpRef<LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop, FSharpFunc<ImageListPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class ImageListViewFactory : LoopPageView<ImageListPage.Model, ImageListPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and ImageListPage.view to LoopPageView.
            /// </summary>
            internal ImageListViewFactory(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop, FSharpFunc<ImageListPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, ImageListPage.view) { }
        }
        /// <summary>
        /// No start function, so LoopStart gets only the started flag, panel, disposables cell and
        /// loop cell.
        /// </summary>
        internal sealed class ImageListEffect : LoopStart<ImageListPage.Model, ImageListPage.Message> { internal ImageListEffect(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class ImageListCloseHandler : LoopModelAction<ImageListPage.Model, ImageListPage.Message> { internal ImageListCloseHandler(FSharpRef<LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class ImageListLifecycleHandler : LoopStop<ImageListPage.Model, ImageListPage.Message> { internal ImageListLifecycleHandler(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<ImageListPage.Model, ImageListPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class ImageListDefaultHandler : NoAction { }

        /// <summary>
        /// The invite-contacts closures follow the same pattern over InviteContactsPage.
        /// </summary>
        internal sealed class InviteNavigationPanelSelector : PanelMapper { }
        /// <summary>
        /// Wraps InviteContactsPage.update, the same update that createInviteContactsPage curries
        /// into CreateLoopPageModel.
        /// </summary>
        internal sealed class InviteContactsInit : LoopUpdater<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsInit() : base(InviteContactsPage.update) { } }
        /// <summary>
        /// A LoopView over InviteContactsPage.view.
        /// </summary>
        internal sealed class InviteContactsUpdate : LoopView<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsUpdate() : base(InviteContactsPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the invite loop cell.
        /// </summary>
        internal sealed class InviteContactsDispatcher : LoopDispatch<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsDispatcher(FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and an InviteContactsPage dispatch function.
        /// </summary>
        internal sealed class InviteContactsActivePredicate : LoopBack<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsActivePredicate(FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop, FSharpFunc<InviteContactsPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        /// <summary>
        /// A LoopStart with no start function, over the started flag, panel, disposables cell and
        /// loop cell.
        /// </summary>
        internal sealed class InviteContactsEffect : LoopStart<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsEffect(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class InviteContactsCloseHandler : LoopModelAction<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsCloseHandler(FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class InviteContactsLifecycleHandler : LoopStop<InviteContactsPage.Model, InviteContactsPage.Message> { internal InviteContactsLifecycleHandler(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class InviteContactsDefaultHandler : NoAction { }

        /// <summary>
        /// Ignores the model and returns null, which is F#'s unit, so calling it with any
        /// ImageListPage.Model has no effect.
        /// </summary>
        internal sealed class ImageListDisplayHandler : FSharpFunc<ImageListPage.Model, Unit> { public override Unit Invoke(ImageListPage.Model model) => null; }

        // AppPageCache.ContactsCallModels.cs: contacts, group call (its view: GroupCallView2), call screen
        internal sealed class ContactsNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps ContactsPage.update, the same function createContactsPage passes to
        /// CreateReloadingPageModel.
        /// </summary>
        internal sealed class ContactsProgramInit : LoopUpdater<ContactsPage.Model, ContactsPage.Message> { internal ContactsProgramInit() : base(ContactsPage.update) { } }
        /// <summary>
        /// A LoopView over ContactsPage.view, whatever the Update in its name says.
        /// </summary>
        internal sealed class ContactsProgramUpdate : LoopView<ContactsPage.Model, ContactsPage.Message> { internal ContactsProgramUpdate() : base(ContactsPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the contacts loop cell.
        /// </summary>
        internal sealed class ContactsDispatch : LoopDispatch<ContactsPage.Model, ContactsPage.Message> { internal ContactsDispatch(FSharpRef<LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a ContactsPage dispatch function.
        /// </summary>
        internal sealed class ContactsCanNavigate : LoopBack<ContactsPage.Model, ContactsPage.Message> { internal ContactsCanNavigate(FSharpRef<LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop, FSharpFunc<ContactsPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class ContactsView : LoopPageView<ContactsPage.Model, ContactsPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and ContactsPage.view to LoopPageView.
            /// </summary>
            internal ContactsView(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop, FSharpFunc<ContactsPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, ContactsPage.view) { }
        }
        /// <summary>
        /// Despite the name, this is the contacts page's LoopStart, with no start function.
        /// </summary>
        internal sealed class ContactsCleanup : LoopStart<ContactsPage.Model, ContactsPage.Message> { internal ContactsCleanup(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class ContactsToggleMapper : LoopModelAction<ContactsPage.Model, ContactsPage.Message> { internal ContactsToggleMapper(FSharpRef<LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class ContactsDisposer : LoopStop<ContactsPage.Model, ContactsPage.Message> { internal ContactsDisposer(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<ContactsPage.Model, ContactsPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class ContactsPageTail : NoAction { }

        /// <summary>
        /// The group-call page follows the same pattern over GroupCallPage.Model and
        /// GroupCallPage.Message.
        /// </summary>
        internal sealed class GroupCallNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps GroupCallPage.update in LoopUpdater.
        /// </summary>
        internal sealed class GroupCallProgramInit : LoopUpdater<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallProgramInit() : base(GroupCallPage.update) { } }
        /// <summary>
        /// A LoopView over GroupCallPage.view.
        /// </summary>
        internal sealed class GroupCallProgramUpdate : LoopView<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallProgramUpdate() : base(GroupCallPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the group-call loop cell.
        /// </summary>
        internal sealed class GroupCallDispatch : LoopDispatch<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallDispatch(FSharpRef<LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a GroupCallPage dispatch function.
        /// </summary>
        internal sealed class GroupCallCanNavigate : LoopBack<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallCanNavigate(FSharpRef<LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop, FSharpFunc<GroupCallPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class GroupCallView : LoopPageView<GroupCallPage.Model, GroupCallPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and GroupCallPage.view to LoopPageView.
            /// </summary>
            internal GroupCallView(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop, FSharpFunc<GroupCallPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, GroupCallPage.view) { }
        }
        /// <summary>
        /// The group-call LoopStart, built with no start function.
        /// </summary>
        internal sealed class GroupCallCleanup : LoopStart<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallCleanup(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class GroupCallToggleMapper : LoopModelAction<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallToggleMapper(FSharpRef<LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class GroupCallDisposer : LoopStop<GroupCallPage.Model, GroupCallPage.Message> { internal GroupCallDisposer(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class GroupCallPageTail : NoAction { }

        /// <summary>
        /// The call screen follows the same pattern; only its start closure takes extra call data.
        /// </summary>
        internal sealed class CallScreenNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps CallScreenPage.update in LoopUpdater.
        /// </summary>
        internal sealed class CallScreenProgramInit : LoopUpdater<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenProgramInit() : base(CallScreenPage.update) { } }
        /// <summary>
        /// A LoopView over CallScreenPage.view.
        /// </summary>
        internal sealed class CallScreenProgramUpdate : LoopView<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenProgramUpdate() : base(CallScreenPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the call-screen loop cell.
        /// </summary>
        internal sealed class CallScreenDispatch : LoopDispatch<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenDispatch(FSharpRef<LoopProgram<CallScreenPage.Model, CallScreenPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and a CallScreenPage dispatch function.
        /// </summary>
        internal sealed class CallScreenCanNavigate : LoopBack<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenCanNavigate(FSharpRef<LoopProgram<CallScreenPage.Model, CallScreenPage.Message>> loop, FSharpFunc<CallScreenPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class CallScreenView : LoopPageView<CallScreenPage.Model, CallScreenPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and CallScreenPage.view to LoopPageView.
            /// </summary>
            internal CallScreenView(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<CallScreenPage.Model, CallScreenPage.Message>> loop, FSharpFunc<CallScreenPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, CallScreenPage.view) { }
        }
        /// <summary>
        /// On each call, the start function builds a new model with CallScreenPage.create from
        /// internalId and info, then hands that model and dispatch to CallScreenPage.start. Each
        /// start therefore begins from the call data captured at construction, not from the loop's
        /// current state.
        /// </summary>
        internal sealed class CallScreenCleanup : LoopStart<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenCleanup(Platform.Calls.CallsApi.CallInfo info, string internalId, FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<CallScreenPage.Model, CallScreenPage.Message>> loop) : base(started, panel, disposables, loop, d => CallScreenPage.start(CallScreenPage.create(internalId, info), d)) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class CallScreenToggleMapper : LoopModelAction<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenToggleMapper(FSharpRef<LoopProgram<CallScreenPage.Model, CallScreenPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class CallScreenDisposer : LoopStop<CallScreenPage.Model, CallScreenPage.Message> { internal CallScreenDisposer(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<CallScreenPage.Model, CallScreenPage.Message>> loop) : base(disposables, key, loop) { } }
        internal sealed class CallScreenPageTail : NoAction { }

        /// <summary>
        /// Returns null, F#'s unit, and never reads the CallScreenPage.Model it is given.
        /// </summary>
        internal sealed class CallScreenCloseAction : FSharpFunc<CallScreenPage.Model, Unit> { public override Unit Invoke(CallScreenPage.Model model) => null; }

        // AppPageCache.ProfileChatStartViews.cs: the pages' attached-property updaters, the avatar page
        internal sealed class NavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Four generic AttachedEntry subclasses with no members; each user picks T, and every name
        /// only adds a distinct type.
        /// </summary>
        internal sealed class ProfileUpdaterFactory<T> : AttachedEntry<T> { }
        internal sealed class ChatUpdaterFactory<T> : AttachedEntry<T> { }
        internal sealed class StickersStoreUpdaterFactory<T> : AttachedEntry<T> { }
        internal sealed class SyncUpdaterFactory<T> : AttachedEntry<T> { }
        /// <summary>
        /// Wraps AvatarPage.update in LoopUpdater.
        /// </summary>
        internal sealed class AvatarPageUpdater : LoopUpdater<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageUpdater() : base(AvatarPage.update) { } }
        /// <summary>
        /// A LoopView over AvatarPage.view.
        /// </summary>
        internal sealed class AvatarPageViewer : LoopView<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageViewer() : base(AvatarPage.view) { } }
        /// <summary>
        /// A LoopDispatch over the avatar loop cell.
        /// </summary>
        internal sealed class AvatarPageDispatcher : LoopDispatch<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageDispatcher(FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A LoopBack over the loop cell and an AvatarPage dispatch function.
        /// </summary>
        internal sealed class AvatarPageBackHandler : LoopBack<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageBackHandler(FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop, FSharpFunc<AvatarPage.Message, Unit> dispatch) : base(loop, dispatch) { } }
        internal sealed class AvatarPageRenderer : LoopPageView<AvatarPage.Model, AvatarPage.Message>
        {
            /// <summary>
            /// Forwards the eleven builder arguments and AvatarPage.view to LoopPageView.
            /// </summary>
            internal AvatarPageRenderer(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started, bool ios,
                FSharpOption<Thickness> iosBottomPadding, Panel panel, string key, FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop, FSharpFunc<AvatarPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler)
                : base(stickerPanel, hoverPage, useSafeArea, started, ios, iosBottomPadding, panel, key, loop, dispatch, backHandler, AvatarPage.view) { }
        }
        /// <summary>
        /// A LoopStart with no start function; only the started flag, panel, disposables cell and
        /// loop cell reach the base.
        /// </summary>
        internal sealed class AvatarPageStartup : LoopStart<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageStartup(object peerData, FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop) : base(started, panel, disposables, loop) { } }
        /// <summary>
        /// A LoopStop over the disposables cell, key and loop cell.
        /// </summary>
        internal sealed class AvatarPageDisposer : LoopStop<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageDisposer(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop) : base(disposables, key, loop) { } }
        /// <summary>
        /// A LoopModelAction over the loop cell.
        /// </summary>
        internal sealed class AvatarPageOnClose : LoopModelAction<AvatarPage.Model, AvatarPage.Message> { internal AvatarPageOnClose(FSharpRef<LoopProgram<AvatarPage.Model, AvatarPage.Message>> loop) : base(loop) { } }
        /// <summary>
        /// A NoAction with no data, the last closure of the avatar set.
        /// </summary>
        internal sealed class PageLifecycleHandler : NoAction { }

    }
}
