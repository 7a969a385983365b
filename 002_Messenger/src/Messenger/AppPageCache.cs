/*
 * Builds hover-page models for five cases of HoverPage, and supplies eight factories that each
 * return a new curried updater instance. Each Create...HoverPage method casts the HoverPage to one
 * case and turns its payload into a starting page model. It places that model in a LoopProgram
 * held in an FSharpRef, which the view builder's dispatcher and the handlers packed into the
 * returned HoverPageModel all share. One FSharpRef list of IDisposable subscriptions, starting
 * empty, goes to two of those handlers. The builders differ mainly in payload, ratio, flag and
 * which ViewRef the view looks up, and none receives an outward dispatch, so the last
 * HoverPageModel slot is None in all five.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Xamarin.Forms;
using Fabulous;
using FabulousLoop;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    [RequireQualifiedAccess]
    public static partial class AppPageCache
	{
        
        /// <summary>
        /// Returns a new FirstViewUpdater on every call, typed as a curried function of an int, an
        /// optional ViewElement, a ViewElement and a T that returns Unit. The seven factories after
        /// it share this exact signature and differ only in the nested class they instantiate.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateFirstViewUpdater<T>()
        {
            return new AppPageCache.FirstViewUpdater<T>();
        }
        
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateSecondViewUpdater<T>()
        {
            return new AppPageCache.SecondViewUpdater<T>();
        }
        
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateThirdViewUpdater<T>()
        {
            return new AppPageCache.ThirdViewUpdater<T>();
        }
        
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateFourthViewUpdater<T>()
        {
            return new AppPageCache.FourthViewUpdater<T>();
        }
        
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateFifthViewUpdater<T>()
        {
            return new AppPageCache.FifthViewUpdater<T>();
        }
        
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateSixthViewUpdater<T>()
        {
            return new AppPageCache.SixthViewUpdater<T>();
        }
        
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateSeventhViewUpdater<T>()
        {
            return new AppPageCache.SeventhViewUpdater<T>();
        }
        
        /// <summary>
        /// Last of the eight updater factories. Since each call allocates a fresh instance, callers
        /// that need a single shared updater must keep the returned value themselves.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateEighthViewUpdater<T>()
        {
            return new AppPageCache.EighthViewUpdater<T>();
        }
        
        /// <summary>
        /// Handles only HoverPage.Media; the cast throws InvalidCastException for any other case.
        /// The peer id, media and message id are read here but not put into the starting model.
        /// </summary>
        internal static HoverPageModel CreateMediaHoverPage(HoverPage hoverPage, Unit unitVar)
        {
            HoverPage.Media media = (HoverPage.Media) hoverPage;
            long peerId = media._peerId;
            FSharpOption<MessageMedia> messageMedia = media._messageMedia;
            long messageId = media._messageId;
            // Some(1.0) wins over the 0.63 default below, so ratio_1 is 1.0 for media. Flag is
            // Some(false) here, while the other four builders leave it None.
            FSharpOption<double> ratio = FSharpOption<double>.Some(1.0);
            FSharpOption<bool> flag = FSharpOption<bool>.Some(false);
            FSharpOption<bool> topSafeArea = null;
            FSharpOption<FSharpFunc<MediaPage.Model, Unit>> dispatch = null;
            double ratio_1 = OptionModule.DefaultValue<double>(0.63, ratio);
            // This ref cell starts as an empty list, and the same cell is passed to both the
            // disappeared handler and the cleanup. Whatever one stores there, the other sees.
            FSharpRef<FSharpList<IDisposable>> subscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
            // The lookup built from this ViewRef and the disappearing handler receive the same
            // ViewRef instance.
            ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> backgroundColor = new ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>();
            ViewRef<StackLayout> content = new ViewRef<StackLayout>();

            bool topSafeArea_1 = OptionModule.DefaultValue<bool>(false, topSafeArea);
            // topSafeArea is None, so topSafeArea_1 is false and defaultTop is 0.0 on every
            // platform. Only Some(true) on iOS would take the larger of the two bottom insets,
            // e.g. insets of 34 and 0 give 34.
            double defaultTop = topSafeArea_1 && Runtime.isiOS ? Math.Max(Messenger.Platform.Device.SystemSafeAreaInsets.Bottom, Messenger.Platform.Device.AdditionalSafeAreaInsets.Bottom) : 0.0;
            FSharpFunc<Unit, FSharpOption<VisualElement>> getBackgroundColor = new AppPageCache.MediaBackgroundLookup(backgroundColor);
            // The tag joins the full names of the Model and Message types, so every media hover
            // page gets the same tag, distinct from the other four page kinds.
            string tag = string.Format("HoverPage_{0}_{1}", typeof(MediaPage.Model).FullName, typeof(MediaPage.Message).FullName);
            FSharpFunc<MediaPage.Model, FSharpFunc<FSharpFunc<MediaPage.Message, Unit>, ViewElement>> view = new AppPageCache.MediaViewBuilder(getBackgroundColor);
            // The program lives in an FSharpRef, so the dispatcher, the handlers and the
            // out-message mapper all reach one LoopProgram through one cell. It starts from
            // MediaPage.defaultModel rather than from the payload.
            FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>> program = new FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>>(new LoopProgram<MediaPage.Model, MediaPage.Message>("HoverPage", MediaPage.defaultModel, new AppPageCache.MediaUpdater(), view));
            FSharpFunc<MediaPage.Message, Unit> dispatch_1 = new AppPageCache.MediaDispatcher(program);
            // Slots in order are the disappearing handler, the disappeared handler (which also
            // gets the three payload values), the cleanup and the optional sender. Because
            // dispatch is None, OptionModule.Map returns None without building
            // MediaOutMessageSender's result.
            return new HoverPageModel(new AppPageCache.MediaDisappearingHandler(flag, ratio_1, backgroundColor, defaultTop, tag, program), new AppPageCache.MediaDisappearedHandler(peerId, messageMedia, messageId, subscriptions, program, dispatch_1), new AppPageCache.MediaCleanup(subscriptions, program), OptionModule.Map<FSharpFunc<MediaPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.MediaOutMessageSender(program), dispatch));
        }
        
        /// <summary>
        /// Handles only HoverPage.SelectUsers. item1 is a dictionary of users keyed by int, and
        /// item2 is the async callback run with the chosen entries.
        /// </summary>
        internal static HoverPageModel CreateSelectUsersHoverPage(HoverPage hoverPage, Unit unitVar)
        {
            HoverPage.SelectUsers selectUsers = (HoverPage.SelectUsers) hoverPage;
            Dictionary<int, UserEntry> users = selectUsers.item1;
            FSharpFunc<IEnumerable<UserEntry>, FSharpAsync<Unit>> confirmOnClick = selectUsers.item2;
            // The starting model holds an empty sequence, an empty HashSet<int>, the given users,
            // a new empty dictionary, two false flags and the confirm callback, in constructor
            // order.
            CommunicationProfile.SelectUsersPage.Model page = new CommunicationProfile.SelectUsersPage.Model(SeqModule.Empty<UserEntry>(), new HashSet<int>(), users, new Dictionary<int, UserEntry>(), false, false, confirmOnClick);
            FSharpOption<double> ratio = null;
            FSharpOption<bool> flag = null;
            FSharpOption<bool> topSafeArea = null;
            FSharpOption<FSharpFunc<CommunicationProfile.SelectUsersPage.Model, Unit>> dispatch = null;
            // ratio is None here, so ratio_1 falls back to 0.63; flag also stays None.
            double ratio_1 = OptionModule.DefaultValue<double>(0.63, ratio);
            FSharpRef<FSharpList<IDisposable>> subscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
            ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> backgroundColor = new ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>();
            ViewRef<StackLayout> content = new ViewRef<StackLayout>();

            bool topSafeArea_1 = OptionModule.DefaultValue<bool>(false, topSafeArea);
            double defaultTop = topSafeArea_1 && Runtime.isiOS ? Math.Max(Messenger.Platform.Device.SystemSafeAreaInsets.Bottom, Messenger.Platform.Device.AdditionalSafeAreaInsets.Bottom) : 0.0;
            FSharpFunc<Unit, FSharpOption<VisualElement>> getBackgroundColor = new AppPageCache.SelectUsersBackgroundLookup(backgroundColor);
            string tag = string.Format("HoverPage_{0}_{1}", typeof(CommunicationProfile.SelectUsersPage.Model).FullName, typeof(CommunicationProfile.SelectUsersPage.Message).FullName);
            FSharpFunc<CommunicationProfile.SelectUsersPage.Model, FSharpFunc<FSharpFunc<CommunicationProfile.SelectUsersPage.Message, Unit>, ViewElement>> view = new AppPageCache.SelectUsersHoverViewBuilder(getBackgroundColor);
            // Unlike the media page, the loop starts from the model built from the payload.
            FSharpRef<LoopProgram<CommunicationProfile.SelectUsersPage.Model, CommunicationProfile.SelectUsersPage.Message>> program = new FSharpRef<LoopProgram<CommunicationProfile.SelectUsersPage.Model, CommunicationProfile.SelectUsersPage.Message>>(new LoopProgram<CommunicationProfile.SelectUsersPage.Model, CommunicationProfile.SelectUsersPage.Message>("HoverPage", page, new AppPageCache.SelectUsersHoverUpdater(), view));
            FSharpFunc<CommunicationProfile.SelectUsersPage.Message, Unit> dispatch_1 = new AppPageCache.SelectUsersHoverDispatcher(program);
            // The disappeared handler gets only subscriptions, program and dispatcher, since all
            // payload data already sits in the starting model. The final slot is None because
            // dispatch is None.
            return new HoverPageModel(new AppPageCache.SelectUsersHoverDisappearingHandler(flag, ratio_1, backgroundColor, defaultTop, tag, program), new AppPageCache.SelectUsersHoverDisappearedHandler(subscriptions, program, dispatch_1), new AppPageCache.SelectUsersHoverCleanup(subscriptions, program), OptionModule.Map<FSharpFunc<CommunicationProfile.SelectUsersPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.SelectUsersHoverOutMessageSender(program), dispatch));
        }

        /// <summary>
        /// Handles only HoverPage.SendContact, whose payload is a peer id, an optional draft and a
        /// Unit callback, read as item1, item2 and item3.
        /// </summary>
        internal static HoverPageModel CreateSendContactHoverPage(HoverPage hoverPage, Unit unitVar)
        {
            HoverPage.SendContact sendContact = (HoverPage.SendContact)hoverPage;
            long peerId = sendContact.item1;
            FSharpFunc<Unit, Unit> onSent = sendContact.item3;
            FSharpOption<DraftMessageEntry> draft = sendContact.item2;
            // SendContactPage.empty receives the peer id, draft and callback in that order, so the
            // whole payload ends up in the starting model.
            SendContactPage.Model page = SendContactPage.empty(peerId, draft, onSent);
            FSharpOption<double> ratio = null;
            FSharpOption<bool> flag = null;
            FSharpOption<bool> topSafeArea = null;
            FSharpOption<FSharpFunc<SendContactPage.Model, Unit>> dispatch = null;
            // With ratio None, ratio_1 is the 0.63 default, the same as the select-users page.
            double ratio_1 = OptionModule.DefaultValue<double>(0.63, ratio);
            FSharpRef<FSharpList<IDisposable>> subscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
            ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> backgroundColor = new ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>();
            ViewRef<StackLayout> content = new ViewRef<StackLayout>();

            bool topSafeArea_1 = OptionModule.DefaultValue<bool>(false, topSafeArea);
            double defaultTop = topSafeArea_1 && Runtime.isiOS ? Math.Max(Messenger.Platform.Device.SystemSafeAreaInsets.Bottom, Messenger.Platform.Device.AdditionalSafeAreaInsets.Bottom) : 0.0;
            // Same pattern as the other builders: the view receives a function that resolves the
            // PancakeView ViewRef on demand.
            FSharpFunc<Unit, FSharpOption<VisualElement>> getBackgroundColor = new AppPageCache.PancakeViewGetter(backgroundColor);
            string tag = string.Format("HoverPage_{0}_{1}", typeof(SendContactPage.Model).FullName, typeof(SendContactPage.Message).FullName);
            FSharpFunc<SendContactPage.Model, FSharpFunc<FSharpFunc<SendContactPage.Message, Unit>, ViewElement>> view = new AppPageCache.SendContactViewBuilder(getBackgroundColor);
            FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>> program = new FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>>(new LoopProgram<SendContactPage.Model, SendContactPage.Message>("HoverPage", page, new AppPageCache.SendContactUpdater(), view));
            FSharpFunc<SendContactPage.Message, Unit> dispatch_1 = new AppPageCache.SendContactDispatcher(program);
            // The disappearing handler shares backgroundColor with the view's lookup.
            // Subscriptions and program are shared between the disappeared handler and the
            // cleanup.
            return new HoverPageModel(new AppPageCache.SendContactDisappearingHandler(flag, ratio_1, backgroundColor, defaultTop, tag, program), new AppPageCache.SendContactDisappearedHandler(subscriptions, program, dispatch_1), new AppPageCache.SendContactCleanup(subscriptions, program), OptionModule.Map<FSharpFunc<SendContactPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.SendContactOutMessageSender(program), dispatch));
        }

        /// <summary>
        /// Handles only HoverPage.AddContact. Edit and fromContactsPage seed the model through
        /// empty, with edit first, while userId bypasses the model.
        /// </summary>
        internal static HoverPageModel CreateAddContactHoverPage(HoverPage hoverPage, Unit unitVar)
        {
            HoverPage.AddContact addContact = (HoverPage.AddContact)hoverPage;
            int userId = addContact._userId;
            bool fromContactsPage = addContact._fromContactsPage;
            bool edit = addContact._edit;
            AddContactPage.Model page = AddContactPage.empty(edit, fromContactsPage);
            // Some(1.0) makes ratio_1 1.0, as on the media page.
            FSharpOption<double> ratio = FSharpOption<double>.Some(1.0);
            FSharpOption<bool> flag = null;
            FSharpOption<bool> topSafeArea = null;
            FSharpOption<FSharpFunc<AddContactPage.Model, Unit>> dispatch = null;
            double ratio_1 = OptionModule.DefaultValue<double>(0.63, ratio);
            FSharpRef<FSharpList<IDisposable>> subscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
            ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> backgroundColor = new ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>();
            ViewRef<StackLayout> content = new ViewRef<StackLayout>();

            bool topSafeArea_1 = OptionModule.DefaultValue<bool>(false, topSafeArea);
            double defaultTop = topSafeArea_1 && Runtime.isiOS ? Math.Max(Messenger.Platform.Device.SystemSafeAreaInsets.Bottom, Messenger.Platform.Device.AdditionalSafeAreaInsets.Bottom) : 0.0;
            // This is the only builder whose view looks up the StackLayout ViewRef content rather
            // than the PancakeView one.
            FSharpFunc<Unit, FSharpOption<VisualElement>> getContent = new AppPageCache.StackViewLookup(content);
            string tag = string.Format("HoverPage_{0}_{1}", typeof(AddContactPage.Model).FullName, typeof(AddContactPage.Message).FullName);
            FSharpFunc<AddContactPage.Model, FSharpFunc<FSharpFunc<AddContactPage.Message, Unit>, ViewElement>> view = new AppPageCache.AddContactViewFactory(getContent);
            // The loop starts from the model built by AddContactPage.empty and steps with
            // AddContactUpdate.
            FSharpRef<LoopProgram<AddContactPage.Model, AddContactPage.Message>> program = new FSharpRef<LoopProgram<AddContactPage.Model, AddContactPage.Message>>(new LoopProgram<AddContactPage.Model, AddContactPage.Message>("HoverPage", page, new AppPageCache.AddContactUpdate(), view));
            FSharpFunc<AddContactPage.Message, Unit> dispatch_1 = new AppPageCache.LoopDispatcher4(program);
            // The first handler receives content instead of backgroundColor, matching the lookup
            // above. userId reaches only ResubscribeAction, alongside the shared subscriptions,
            // program and dispatcher.
            return new HoverPageModel(new AppPageCache.PageViewBuilder3(flag, ratio_1, content, defaultTop, tag, program), new AppPageCache.ResubscribeAction(userId, subscriptions, program, dispatch_1), new AppPageCache.DisposeAllSubscriptions(subscriptions, program), OptionModule.Map<FSharpFunc<AddContactPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.CloseHandler2(program), dispatch));
        }

        /// <summary>
        /// Handles only HoverPage.JoinChannel, whose payload is one tuple of invite, hash and a
        /// callback taking a long.
        /// </summary>
        internal static HoverPageModel CreateJoinChannelHoverPage(HoverPage hoverPage, Unit unitVar)
        {
            HoverPage.JoinChannel joinChannel = (HoverPage.JoinChannel)hoverPage;
            FSharpFunc<long, Unit> onJoined = joinChannel.item.Item3;
            ChatInviteEntry invite = joinChannel.item.Item1;
            string hash = joinChannel.item.Item2;
            // JoinChannelPage.empty gets invite, hash and onJoined in that order, rebuilt from the
            // tuple's Item1, Item2 and Item3.
            JoinChannelPage.Model page = JoinChannelPage.empty(invite, hash, onJoined);
            // Some(0.5) gives ratio_1 = 0.5, the smallest ratio of the five builders.
            FSharpOption<double> ratio = FSharpOption<double>.Some(0.5);
            FSharpOption<bool> flag = null;
            FSharpOption<bool> topSafeArea = null;
            FSharpOption<FSharpFunc<JoinChannelPage.Model, Unit>> dispatch = null;
            double ratio_1 = OptionModule.DefaultValue<double>(0.63, ratio);
            FSharpRef<FSharpList<IDisposable>> subscriptions = new FSharpRef<FSharpList<IDisposable>>(FSharpList<IDisposable>.Empty);
            ViewRef<global::Xamarin.Forms.PancakeView.PancakeView> backgroundColor = new ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>();
            ViewRef<StackLayout> content = new ViewRef<StackLayout>();

            bool topSafeArea_1 = OptionModule.DefaultValue<bool>(false, topSafeArea);
            double defaultTop = topSafeArea_1 && Runtime.isiOS ? Math.Max(Messenger.Platform.Device.SystemSafeAreaInsets.Bottom, Messenger.Platform.Device.AdditionalSafeAreaInsets.Bottom) : 0.0;
            FSharpFunc<Unit, FSharpOption<VisualElement>> getBackgroundColor = new AppPageCache.JoinChannelBackgroundLookup(backgroundColor);
            string tag = string.Format("HoverPage_{0}_{1}", typeof(JoinChannelPage.Model).FullName, typeof(JoinChannelPage.Message).FullName);
            FSharpFunc<JoinChannelPage.Model, FSharpFunc<FSharpFunc<JoinChannelPage.Message, Unit>, ViewElement>> view = new AppPageCache.JoinChannelViewBuilder(getBackgroundColor);
            FSharpRef<LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> program = new FSharpRef<LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>>(new LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>("HoverPage", page, new AppPageCache.JoinChannelUpdater(), view));
            FSharpFunc<JoinChannelPage.Message, Unit> dispatch_1 = new AppPageCache.JoinChannelDispatcher(program);
            // Slots follow the same order as the other builders. The stop handler and the reset
            // handler hold the same subscriptions cell, and dispatch is None, so the final slot is
            // None.
            return new HoverPageModel(new AppPageCache.CornerPageViewFactory(flag, ratio_1, backgroundColor, defaultTop, tag, program), new AppPageCache.ResetSubscriptions(subscriptions, program, dispatch_1), new AppPageCache.StopSubscriptions(subscriptions, program), OptionModule.Map<FSharpFunc<JoinChannelPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new AppPageCache.CloseHandler(program), dispatch));
        }
    }

}
