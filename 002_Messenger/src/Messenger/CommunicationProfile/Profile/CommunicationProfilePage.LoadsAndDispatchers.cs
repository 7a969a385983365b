/*
 * Builds the F# async workflows that load data for a communication profile page and turn their
 * results into page Messages, along with callbacks that forward outside events into the page's
 * dispatch function. Each async step is an object whose Invoke either completes the
 * AsyncActivation with a stored value or chains a first computation to a continuation through
 * AsyncPrimitives.Bind. Chaining this way makes steps run strictly in order, as in PeerLoadAsync →
 * PeerLoadSequence → PeerInitMessageAsync. PeerLoadAsync picks one FirstLoad fetch from the peer
 * id, waits for it, then yields the message from getPeerInitMessage. PeerTypingMessageAsync yields
 * an optional typing message and WelcomeMascotLoadAsync yields a mascot message. The dispatcher
 * classes each keep the dispatch function given at construction and share no other state.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Linq;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Contacts;
using MtProto.Api.Scheme.Messages;
using Localization;
using MtProto.Api.Scheme.Updates;
using Octane.Xamarin.Forms.VideoPlayer;
using Messenger.Models;
using Messenger.Models.Media;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Messenger.Storage;
using MtProto.Api.Scheme.Photos;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Shapes;
using Path = Xamarin.Forms.Shapes.Path;
using Peer = Messenger.Shared.SystemTypes.Peer;
namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        internal sealed partial class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Runs computation first and hands its unit result to binder; Bind continues on the
            /// same activation ctxt, so the caller sees success only after both parts finish.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Async body that finishes at once: it reports success with null, which is how F#
        /// represents the unit value, so nothing is awaited.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnitAsync()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Continuation for the chat fetch: ignores the unit it receives and returns a fresh async
        /// that completes immediately, so the bind's overall result is just the completion of the
        /// first computation.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitAsyncStarter()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitAsync());
            }
        }

        /// <summary>
        /// Pairs the chat fetch with UnitAsyncStarter in PeerLoadAsync; Invoke runs computation to
        /// completion before binder is called.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitSequence : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Step run first; binder is called only after it completes with unit.
            /// </summary>
            public FSharpAsync<Unit> computation;

            /// <summary>
            /// Receives the unit result of computation; the async it returns becomes the rest of
            /// the chain.
            /// </summary>
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitSequence(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Same immediate unit completion as CompleteUnitAsync, used behind UnitResumption for the
        /// channel branch.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitWithSuccess : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnitWithSuccess()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Channel-branch continuation: ignores its unit input and returns an async that completes
        /// at once.
        /// </summary>
        [Serializable]
        internal sealed class UnitResumption : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal UnitResumption()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnitWithSuccess());
            }
        }

        /// <summary>
        /// Binds the channel fetch to UnitResumption in PeerLoadAsync; Invoke runs computation
        /// first, then binder.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitThen : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitThen(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes the activation with the captured message unchanged; the message is fixed at
        /// construction, so each MessageResumption call builds a new instance.
        /// </summary>
        [Serializable]
        internal sealed class MessageCompletion : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public Message message;

            internal MessageCompletion(Message message)
            {
                this.message = message;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(message);
            }
        }

        /// <summary>
        /// Identity continuation for messages: turns an already computed Message back into an async
        /// that returns it, so binding getPeerInitMessage to it yields that same message.
        /// </summary>
        [Serializable]
        internal sealed class MessageResumption : FSharpFunc<Message, FSharpAsync<Message>>
        {
            internal MessageResumption()
            {
            }

            public override FSharpAsync<Message> Invoke(Message message)
            {
                return AsyncPrimitives.MakeAsync<Message>(new MessageCompletion(message));
            }
        }

        /// <summary>
        /// Runs a Message-producing computation and passes its result to binder, whose async
        /// supplies the final Message.
        /// </summary>
        [Serializable]
        internal sealed class BindMessageComputation : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Message> computation;

            public FSharpFunc<Message, FSharpAsync<Message>> binder;

            internal BindMessageComputation(FSharpAsync<Message> computation, FSharpFunc<Message, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, Message>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body that fetches the peer's initial message; getPeerInitMessage is called only when
        /// Invoke runs, which PeerLoadAsync arranges through Delay so it happens after the fetch
        /// step.
        /// </summary>
        [Serializable]
        internal sealed class PeerInitMessageAsync : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public long peerId;

            internal PeerInitMessageAsync(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // Uses the same peerId that chose the fetch branch, so the init message is built
                // for the same peer.
                FSharpAsync<Message> initMessage = getPeerInitMessage(peerId);
                FSharpFunc<Message, FSharpAsync<Message>> resumption = new MessageResumption();
                return AsyncPrimitives.MakeAsync<Message>(new BindMessageComputation(initMessage, resumption));
            }
        }

        /// <summary>
        /// Continuation that ignores the unit from the fetch step and returns an async built
        /// beforehand, so the fetch result itself never feeds into the message step.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public FSharpAsync<Message> computation2;

            internal ReturnComputation(FSharpAsync<Message> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Puts the fetch step before the message step: Bind runs computation1 and only then calls
        /// part2, whose async result completes ctxt.
        /// </summary>
        [Serializable]
        internal sealed class PeerLoadSequence : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;

            public FSharpFunc<Unit, FSharpAsync<Message>> part2;

            internal PeerLoadSequence(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Message>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Loads full peer details and then produces the page's init message for the same peer id.
        /// </summary>
        [Serializable]
        internal sealed class PeerLoadAsync : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public long peerId;

            internal PeerLoadAsync(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> load;
                // The three Peer lookups are tried in order and the first Some wins; for example,
                // if this one yields Some 42, only FirstLoad.getFullUser(42) runs and the other
                // two lookups are skipped.
                FSharpOption<int> userOption = Peer.__n6d65a289540a1265b1b8f8af(peerId);
                if (userOption != null)
                {
                    int userId = userOption.Value;
                    FSharpAsync<Unit> fullUser = FirstLoad.getFullUser(userId);
                    // UserUnitContinuation receives the unit from getFullUser; the wrapped async
                    // completes only when that continuation's async does.
                    load = AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync(fullUser, new UserUnitContinuation()));
                }
                else
                {
                    FSharpOption<int> chatOption = Peer.__n931bb28792945b44698b9c2c(peerId);
                    if (chatOption != null)
                    {
                        int chatId = chatOption.Value;
                        FSharpAsync<Unit> fullChat = FirstLoad.getFullChat(chatId);
                        load = AsyncPrimitives.MakeAsync<Unit>(new BindUnitSequence(fullChat, new UnitAsyncStarter()));
                    }
                    else
                    {
                        FSharpOption<int> channelOption = Peer.__nf02c169b6608f9c0a7eba17e(peerId);
                        if (channelOption != null)
                        {
                            int channelId = channelOption.Value;
                            FSharpAsync<Unit> fullChannel = FirstLoad.getFullChannel(channelId);
                            load = AsyncPrimitives.MakeAsync<Unit>(new BindUnitThen(fullChannel, new UnitResumption()));
                        }
                        else
                        {
                            // When no lookup matches, the fetch step is Zero, an async that
                            // completes with unit without doing work, so the init message is still
                            // produced.
                            load = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                        }
                    }
                }
                // Delay wraps PeerInitMessageAsync so getPeerInitMessage is not called now, while
                // the workflow is being built, but only when the combined async reaches this step.
                FSharpAsync<Message> initMessage = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(new PeerInitMessageAsync(peerId));
                FSharpFunc<Unit, FSharpAsync<Message>> next = new ReturnComputation(initMessage);
                // The whole async runs load, then initMessage, and its value is the Message from
                // getPeerInitMessage.
                return AsyncPrimitives.MakeAsync<Message>(new PeerLoadSequence(load, next));
            }
        }

        /// <summary>
        /// Completes the activation with a stored option; PeerTypingMessageAsync uses it for the
        /// Some case.
        /// </summary>
        [Serializable]
        internal sealed class SomeMessageCompletion : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal SomeMessageCompletion(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Same completion as SomeMessageCompletion, used for the no-user case, where value is
        /// null, the F# None.
        /// </summary>
        [Serializable]
        internal sealed class NoneMessageCompletion : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal NoneMessageCompletion(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Produces the typing-status message for a peer, or None when the first Peer lookup yields
        /// no user id.
        /// </summary>
        [Serializable]
        internal sealed class PeerTypingMessageAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            public long peerId;

            internal PeerTypingMessageAsync(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                FSharpOption<int> fSharpOption = Peer.__n6d65a289540a1265b1b8f8af(peerId);
                FSharpOption<Message> value;
                if (fSharpOption != null)
                {
                    int userId = fSharpOption.Value;
                    // getAction returns a triple; the message takes the action from Item1 and the
                    // string from Item2.
                    Tuple<SendMessageAction, string, int> action = UserActionStatusManager.getAction(peerId, userId);
                    string item = action.Item2;
                    SendMessageAction item2 = action.Item1;
                    // Both peerId and the extracted userId are carried in the message, along with
                    // the action and its string.
                    Message value2 = Message.NewChangeUserTyping(peerId, userId, item2, item);
                    value = FSharpOption<Message>.Some(value2);
                    return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new SomeMessageCompletion(value));
                }
                // null is the F# representation of None, so the caller receives None rather than a
                // message.
                value = null;
                return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new NoneMessageCompletion(value));
            }
        }

        /// <summary>
        /// Completes the activation with a Message fixed at construction.
        /// </summary>
        [Serializable]
        internal sealed class ValueMessageCompletion : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public Message value;

            internal ValueMessageCompletion(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Continuation that wraps the unpacked asset string into a NothingFoundMascotLoadedMessage
        /// and returns it as an already completed async.
        /// </summary>
        [Serializable]
        internal sealed class WelcomeMascotMessage : FSharpFunc<string, FSharpAsync<Message>>
        {
            internal WelcomeMascotMessage()
            {
            }

            public override FSharpAsync<Message> Invoke(string mascot)
            {
                Message value = Message.NewNothingFoundMascotLoadedMessage(mascot);
                return AsyncPrimitives.MakeAsync<Message>(new ValueMessageCompletion(value));
            }
        }

        /// <summary>
        /// Runs the string-producing asset load and feeds the string to binder to get the final
        /// Message.
        /// </summary>
        [Serializable]
        internal sealed class BindWelcomeMascotLoad : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<string> computation;

            public FSharpFunc<string, FSharpAsync<Message>> binder;

            internal BindWelcomeMascotLoad(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, string>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Loads the welcome mascot asset and yields it as a page message.
        /// </summary>
        [Serializable]
        internal sealed class WelcomeMascotLoadAsync : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            internal WelcomeMascotLoadAsync()
            {
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // The asset is addressed as a local MediaLocation named welcome_self.tgs, and the
                // unpacked string becomes the message payload.
                FSharpAsync<string> mascot = MediaCommon.unpackStringFromAssetAsync(MediaLocation.NewLocal("welcome_self.tgs"));
                FSharpFunc<string, FSharpAsync<Message>> toMessage = new WelcomeMascotMessage();
                return AsyncPrimitives.MakeAsync<Message>(new BindWelcomeMascotLoad(mascot, toMessage));
            }
        }

        /// <summary>
        /// Adapter for a callback that reports changed peer data: each call wraps the whole
        /// sequence in one PeersDataChanged message and dispatches it.
        /// </summary>
        [Serializable]
        internal sealed class PeersDataChangedDispatcher : FSharpFunc<IEnumerable<PeerData>, Unit>
        {
            /// <summary>
            /// Page dispatch function captured at construction; each dispatcher class here keeps
            /// its own.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;

            internal PeersDataChangedDispatcher(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(IEnumerable<PeerData> data)
            {
                return dispatch.Invoke(Message.NewPeersDataChanged(data));
            }
        }

        /// <summary>
        /// Forwards notification-settings changes for one peer only, the peerId given at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class NotificationSettingsDispatcher : FSharpFunc<Tuple<long, PeerNotifySettings>, Unit>
        {
            public long peerId;

            public FSharpFunc<Message, Unit> dispatch;

            internal NotificationSettingsDispatcher(long peerId, FSharpFunc<Message, Unit> dispatch)
            {
                this.peerId = peerId;
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Tuple<long, PeerNotifySettings> tupledArg)
            {
                long item = tupledArg.Item1;
                PeerNotifySettings item2 = tupledArg.Item2;
                // Updates for other peers are dropped: with peerId 7, a tuple (8, settings)
                // returns null, the unit value, without dispatching, while (7, settings)
                // dispatches SetNotificationSettings(settings).
                if (item == peerId)
                {
                    return dispatch.Invoke(Message.NewSetNotificationSettings(item2));
                }
                return null;
            }
        }

        /// <summary>
        /// Forwards a blocked-status change as UpdateBlocked; the int and bool are copied into a
        /// new tuple in the same order, with no filtering, so every call dispatches.
        /// </summary>
        [Serializable]
        internal sealed class BlockedUpdateDispatcher : FSharpFunc<Tuple<int, bool>, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal BlockedUpdateDispatcher(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Tuple<int, bool> tupledArg)
            {
                int item = tupledArg.Item1;
                bool item2 = tupledArg.Item2;
                return dispatch.Invoke(Message.NewUpdateBlocked(new Tuple<int, bool>(item, item2)));
            }
        }

        [Serializable]
        internal sealed partial class MenuMessageDispatcher : FSharpFunc<MenuMessage, Unit>
        {
            /// <summary>
            /// Page dispatch function captured at construction.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;

            internal MenuMessageDispatcher(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
        }
    }
}
