/*
 * Binds the generic loop closures to three concrete pages: a peer's communication profile, a chat
 * and the sticker store, each with its own sealed subclass per role. By what they wrap, the
 * ProgramInit classes hold the page's update, the ProgramUpdate classes its view, the Cleanup
 * classes are start hooks (LoopStart) and the Disposer classes are stop hooks (LoopStop). Start
 * work differs per page. The profile loads from its peer id, and the store runs Store.init. The
 * chat puts a command that sends InitContext, built from the model it already holds, in front of
 * its other start commands.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Profile = Messenger.CommunicationProfile.Profile;
using ChatModel = Messenger.Models.ChatPage.Model;
using Store = Messenger.ChatPage.Stickers.StickersStorePage;
using ChatMessage = Messenger.ChatPage.Model.Message;
using Panel = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace Messenger
{
    // The closures the page builders of AppPageCache.ProfileChatStoreModels.cs name: a peer's profile and a chat.
    public static partial class AppPageCache
    {
        /// <summary>
        /// Lifts a start function, which takes dispatch and returns the start commands and
        /// subscriptions, into an FSharpFunc, the form that ProfileCleanup and ChatCleanup accept.
        /// </summary>
        internal class StartFn<TMsg> : FSharpFunc<FSharpFunc<TMsg, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            readonly Func<FSharpFunc<TMsg, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>>> start;
            internal StartFn(Func<FSharpFunc<TMsg, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>>> start) { this.start = start; }
            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>> Invoke(FSharpFunc<TMsg, Unit> dispatch) => start(dispatch);
        }

        // A peer's profile (CommunicationProfilePage): its start loads the peer's data.
        internal sealed class ProfileSubscriptions : StartFn<Profile.Message> { internal ProfileSubscriptions(long id) : base(d => Profile.CommunicationProfilePage.init(id, d)) { } }
        internal sealed class ProfileNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps the profile page's update rather than an init; the message comes first and the
        /// model second.
        /// </summary>
        internal sealed class ProfileProgramInit : LoopUpdater<Profile.Model, Profile.Message> { internal ProfileProgramInit() : base(Profile.CommunicationProfilePage.update) { } }
        /// <summary>
        /// Wraps the profile page's view as a LoopView.
        /// </summary>
        internal sealed class ProfileProgramUpdate : LoopView<Profile.Model, Profile.Message> { internal ProfileProgramUpdate() : base(Profile.CommunicationProfilePage.view) { } }
        internal sealed class ProfileDispatch : LoopDispatch<Profile.Model, Profile.Message> { internal ProfileDispatch(FSharpRef<LoopProgram<Profile.Model, Profile.Message>> l) : base(l) { } }
        internal sealed class ProfileCanNavigate : LoopBack<Profile.Model, Profile.Message> { internal ProfileCanNavigate(FSharpRef<LoopProgram<Profile.Model, Profile.Message>> l, FSharpFunc<Profile.Message, Unit> d) : base(l, d) { } }
        /// <summary>
        /// Fixes the view to CommunicationProfilePage.view; every other argument passes through to
        /// LoopPageView unchanged.
        /// </summary>
        internal sealed class ProfileView : LoopPageView<Profile.Model, Profile.Message>
        {
            internal ProfileView(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, bool safe, FSharpRef<bool> started, bool ios, FSharpOption<global::Xamarin.Forms.Thickness> pad,
                Panel panel, string key, FSharpRef<LoopProgram<Profile.Model, Profile.Message>> l, FSharpFunc<Profile.Message, Unit> d, FSharpOption<FSharpFunc<Unit, bool>> back)
                : base(s, h, safe, started, ios, pad, panel, key, l, d, back, Profile.CommunicationProfilePage.view) { }
        }
        /// <summary>
        /// A LoopStart hook: on each start it disposes old subscriptions, runs the panel init and
        /// then the given start. start.Invoke is passed as a method group so that LoopStart
        /// receives a plain Func.
        /// </summary>
        internal sealed class ProfileCleanup : LoopStart<Profile.Model, Profile.Message>
        {
            internal ProfileCleanup(FSharpFunc<FSharpFunc<Profile.Message, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<Profile.Message, Unit>, Unit>>, FSharpList<IDisposable>>> start, FSharpRef<bool> started,
                Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<Profile.Model, Profile.Message>> l) : base(started, panel, disposables, l, start.Invoke) { }
        }
        /// <summary>
        /// Hands the current profile model to a callback at the moment the callback is invoked.
        /// </summary>
        internal sealed class ProfileModelAction : LoopModelAction<Profile.Model, Profile.Message> { internal ProfileModelAction(FSharpRef<LoopProgram<Profile.Model, Profile.Message>> l) : base(l) { } }
        /// <summary>
        /// Stop hook for the profile page: marks its loop stopped and disposes its subscriptions.
        /// </summary>
        internal sealed class ProfileDisposer : LoopStop<Profile.Model, Profile.Message> { internal ProfileDisposer(FSharpRef<List<IDisposable>> s, string key, FSharpRef<LoopProgram<Profile.Model, Profile.Message>> l) : base(s, key, l) { } }
        /// <summary>
        /// No-op trailing callback for the profile page.
        /// </summary>
        internal sealed class ProfilePageTail : NoAction { }

        // A chat (ChatPage): its start loads the history of the peer it was opened with (InitContext).
        internal sealed class ChatSubscriptions : StartFn<ChatMessage>
        {
            /// <summary>
            /// The chat's own start returns no commands and no subscriptions; the InitContext
            /// command that ChatCleanup adds in front of it is what sets the chat's peer context.
            /// </summary>
            internal ChatSubscriptions(long chatId) : base(d => Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>.Empty, FSharpList<IDisposable>.Empty)) { }
        }
        /// <summary>
        /// A chat sets no condition of its own on going back.
        /// </summary>
        internal sealed class ChatCanNavigateBack : AlwaysBack<ChatModel, ChatMessage> { }
        /// <summary>Leaving a chat keeps nothing else: its draft is already in its model (SaveDraftText).</summary>
        internal sealed class ChatModelAction : FSharpFunc<ChatModel, Unit> { public override Unit Invoke(ChatModel model) => null; }
        internal sealed class ChatNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps ChatPage.update, taking the message before the model.
        /// </summary>
        internal sealed class ChatProgramInit : LoopUpdater<ChatModel, ChatMessage> { internal ChatProgramInit() : base(ChatPage.ChatPage.update) { } }
        internal sealed class ChatProgramUpdate : LoopView<ChatModel, ChatMessage> { internal ChatProgramUpdate() : base(ChatPage.ChatPage.view) { } }
        internal sealed class ChatDispatch : LoopDispatch<ChatModel, ChatMessage> { internal ChatDispatch(FSharpRef<LoopProgram<ChatModel, ChatMessage>> l) : base(l) { } }
        /// <summary>
        /// Back check evaluated against the chat model current when it runs.
        /// </summary>
        internal sealed class ChatCanNavigate : LoopBack<ChatModel, ChatMessage> { internal ChatCanNavigate(FSharpRef<LoopProgram<ChatModel, ChatMessage>> l, FSharpFunc<ChatMessage, Unit> d) : base(l, d) { } }
        /// <summary>
        /// A LoopStart whose start wraps the given one: each start first queues an InitContext for
        /// the chat's current peer and then adds whatever the given start returns.
        /// </summary>
        internal sealed class ChatCleanup : LoopStart<ChatModel, ChatMessage>
        {
            internal ChatCleanup(FSharpFunc<FSharpFunc<ChatMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>, FSharpList<IDisposable>>> start, FSharpRef<bool> started,
                Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<ChatModel, ChatMessage>> l) : base(started, panel, disposables, l, d =>
                {
                    // The model is read once, at start time and before the given start is invoked,
                    // so InitContext sends this snapshot's peerInfo and peerData.
                    ChatModel m = l.contents.state.contents;
                    Tuple<FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>, FSharpList<IDisposable>> s = start.Invoke(d);
                    // Cons puts InitContext at the head, and LoopStart runs commands in list
                    // order, so the chat context is set before any command from the given start
                    // runs; the given subscriptions pass through unchanged.
                    return Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>.Cons(
                        FuncConvert.FromAction((FSharpFunc<ChatMessage, Unit> dispatch) => { dispatch.Invoke(ChatMessage.NewInitContext(m.peerInfo, m.peerData)); }), s.Item1), s.Item2);
                }) { }
        }
        /// <summary>
        /// A LoopModelAction despite its name: it passes the current chat model to a callback.
        /// </summary>
        internal sealed class ChatToggleMapper : LoopModelAction<ChatModel, ChatMessage> { internal ChatToggleMapper(FSharpRef<LoopProgram<ChatModel, ChatMessage>> l) : base(l) { } }
        /// <summary>
        /// Stop hook for the chat: marks its loop stopped and disposes its subscriptions.
        /// </summary>
        internal sealed class ChatDisposer : LoopStop<ChatModel, ChatMessage> { internal ChatDisposer(FSharpRef<List<IDisposable>> s, string key, FSharpRef<LoopProgram<ChatModel, ChatMessage>> l) : base(s, key, l) { } }
        internal sealed class ChatPageTail : NoAction { internal ChatPageTail(FSharpRef<LoopProgram<ChatModel, ChatMessage>> l, FSharpFunc<ChatMessage, Unit> d) { } }
        // The sticker store (StickersStorePage): its start loads the sets.
        internal sealed class StickersStoreNavigationPanelMapper : PanelMapper { }
        /// <summary>
        /// Wraps Store.update, message first and model second.
        /// </summary>
        internal sealed class StickersStoreProgramInit : LoopUpdater<Store.Model, Store.Messages> { internal StickersStoreProgramInit() : base(Store.update) { } }
        internal sealed class StickersStoreProgramUpdate : LoopView<Store.Model, Store.Messages> { internal StickersStoreProgramUpdate() : base(Store.view) { } }
        internal sealed class StickersStoreDispatch : LoopDispatch<Store.Model, Store.Messages> { internal StickersStoreDispatch(FSharpRef<LoopProgram<Store.Model, Store.Messages>> l) : base(l) { } }
        internal sealed class StickersStoreCanNavigate : LoopBack<Store.Model, Store.Messages> { internal StickersStoreCanNavigate(FSharpRef<LoopProgram<Store.Model, Store.Messages>> l, FSharpFunc<Store.Messages, Unit> d) : base(l, d) { } }
        /// <summary>
        /// Fixes the view to Store.view and passes the rest through to LoopPageView.
        /// </summary>
        internal sealed class StickersStoreView : LoopPageView<Store.Model, Store.Messages>
        {
            internal StickersStoreView(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, bool safe, FSharpRef<bool> started, bool ios, FSharpOption<global::Xamarin.Forms.Thickness> pad,
                Panel panel, string key, FSharpRef<LoopProgram<Store.Model, Store.Messages>> l, FSharpFunc<Store.Messages, Unit> d, FSharpOption<FSharpFunc<Unit, bool>> back)
                : base(s, h, safe, started, ios, pad, panel, key, l, d, back, Store.view) { }
        }
        /// <summary>
        /// Takes no start argument, unlike the profile and chat Cleanup classes: its start is
        /// always Store.init, which receives the dispatcher and returns the store's start commands
        /// and subscriptions.
        /// </summary>
        internal sealed class StickersStoreCleanup : LoopStart<Store.Model, Store.Messages>
        {
            internal StickersStoreCleanup(FSharpRef<bool> started, Panel panel, FSharpRef<List<IDisposable>> disposables, FSharpRef<LoopProgram<Store.Model, Store.Messages>> l)
                : base(started, panel, disposables, l, Store.init) { }
        }
        /// <summary>
        /// Passes the current store model to a callback when invoked.
        /// </summary>
        internal sealed class StickersStoreToggleMapper : LoopModelAction<Store.Model, Store.Messages> { internal StickersStoreToggleMapper(FSharpRef<LoopProgram<Store.Model, Store.Messages>> l) : base(l) { } }
        internal sealed class StickersStoreDisposer : LoopStop<Store.Model, Store.Messages> { internal StickersStoreDisposer(FSharpRef<List<IDisposable>> s, string key, FSharpRef<LoopProgram<Store.Model, Store.Messages>> l) : base(s, key, l) { } }
        internal sealed class StickersStorePageTail : NoAction { }
    }
}
