/*
 * Builds the F# async workflows that turn loaded data into chat page messages, using function
 * objects that plug into the F# async runtime. There are two loaders, each keyed by a peer id. One
 * reads the stored participant list and the other fetches participants on first load through the
 * current client. Each loader pairs a source computation with a binder inside a bind wrapper. When
 * the workflow starts, the wrapper runs the source and passes its result to the binder. The binder
 * builds the message and wraps it in a small body that completes at once with that value. The
 * channel, chat and user binders follow the same pattern to build an Init message, and they fall
 * back to Info.Unknown when the lookup yields no entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared;
using static Messenger.Shared.SystemTypes;
using Messenger.Shared.Storage.Types;
using Message = Messenger.ChatPage.Model.Message;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Async body that finishes straight away with a message it already holds. It is the last
        /// step of the stored-participants path and waits on nothing.
        /// </summary>
        [Serializable]
        internal sealed class MessageSuccessContinuation : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal MessageSuccessContinuation(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                // OnSuccess passes the captured message to the awaiting workflow's success
                // continuation, so the async completes with this exact instance.
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Binder with no state for the stored-participants path; Bind calls it with the list that
        /// storage returned.
        /// </summary>
        [Serializable]
        internal sealed class AddParticipantsBinder : FSharpFunc<FSharpList<CommunicationParticipant>, FSharpAsync<Message>>
        {
            [DebuggerNonUserCode]
            internal AddParticipantsBinder()
            {
            }

            public override FSharpAsync<Message> Invoke(FSharpList<CommunicationParticipant> participants)
            {
                // The list goes into the message as it is. An empty list still produces an
                // AddParticipants message, just with no entries.
                Message message = Message.NewAddParticipants(participants);
                return AsyncPrimitives.MakeAsync<Message>(new MessageSuccessContinuation(message));
            }
        }

        /// <summary>
        /// Holds a pending participant computation and the binder that turns its result into a
        /// message. Nothing runs until the async built around this object is started.
        /// </summary>
        [Serializable]
        internal sealed class BindParticipantsComputation : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<CommunicationParticipant>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<CommunicationParticipant>, FSharpAsync<Message>> binder;

            [DebuggerNonUserCode]
            internal BindParticipantsComputation(FSharpAsync<FSharpList<CommunicationParticipant>> computation, FSharpFunc<FSharpList<CommunicationParticipant>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                // Bind starts the computation, then calls the binder with its result. If the
                // computation fails or is cancelled, the error or cancellation goes to ctxt's
                // matching continuation and the binder is never called.
                return AsyncPrimitives.Bind<Message, FSharpList<CommunicationParticipant>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Deferred loader of stored participants for one peer. Invoking it with unit creates a new
        /// workflow each time, so a single instance can be reused for several loads.
        /// </summary>
        [Serializable]
        internal sealed class LoadParticipantsAsync : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public long peerId;

            [DebuggerNonUserCode]
            internal LoadParticipantsAsync(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                // The workflow from storage is keyed only by the peerId captured at construction.
                FSharpAsync<FSharpList<CommunicationParticipant>> computation = Messenger.Shared.Storage.CommunicationParticipants.getAllAsync(this.peerId);
                FSharpFunc<FSharpList<CommunicationParticipant>, FSharpAsync<Message>> binder = new AddParticipantsBinder();
                // Joins the storage read to AddParticipantsBinder. The read happens inside Bind
                // only once the returned async is started.
                return AsyncPrimitives.MakeAsync<Message>(new BindParticipantsComputation(computation, binder));
            }
        }

        /// <summary>
        /// Completes at once with a prepared AddParticipants message, for the first-load path that
        /// produces a sequence instead of an F# list.
        /// </summary>
        [Serializable]
        internal sealed class ReturnAddedParticipants : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal ReturnAddedParticipants(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Counterpart of AddParticipantsBinder that accepts an IEnumerable, because
        /// FirstLoad.getParticipants returns a sequence and not an F# list.
        /// </summary>
        [Serializable]
        internal sealed class AddParticipantsEnumerableBinder : FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Message>>
        {
            [DebuggerNonUserCode]
            internal AddParticipantsEnumerableBinder()
            {
            }

            public override FSharpAsync<Message> Invoke(IEnumerable<CommunicationParticipant> participants)
            {
                Message message = Message.NewAddParticipants(participants);
                return AsyncPrimitives.MakeAsync<Message>(new ReturnAddedParticipants(message));
            }
        }

        /// <summary>
        /// Bind wrapper for the first-load sequence. It works like BindParticipantsComputation, and
        /// failures skip the binder in the same way.
        /// </summary>
        [Serializable]
        internal sealed class BindEnumerableParticipants : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IEnumerable<CommunicationParticipant>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Message>> binder;

            [DebuggerNonUserCode]
            internal BindEnumerableParticipants(FSharpAsync<IEnumerable<CommunicationParticipant>> computation, FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, IEnumerable<CommunicationParticipant>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Deferred first-load participant fetch for one peer. It builds the same AddParticipants
        /// message as LoadParticipantsAsync but gets the data through the client.
        /// </summary>
        [Serializable]
        internal sealed class LoadFirstParticipants : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public long peerId;

            [DebuggerNonUserCode]
            internal LoadFirstParticipants(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<Message> Invoke(Unit unit)
            {
                // Client.current is read when Invoke runs, not when this object is built. The
                // fetch therefore uses whichever client is current at that moment.
                FSharpAsync<IEnumerable<CommunicationParticipant>> computation = FirstLoad.getParticipants(this.peerId, Client.current);
                FSharpFunc<IEnumerable<CommunicationParticipant>, FSharpAsync<Message>> binder = new AddParticipantsEnumerableBinder();
                return AsyncPrimitives.MakeAsync<Message>(new BindEnumerableParticipants(computation, binder));
            }
        }

        /// <summary>
        /// Returns the first (peer id, title) pair of a list, or None when the list is empty.
        /// TryHead never throws on an empty input.
        /// </summary>
        [Serializable]
        internal sealed class TryFirstPeerTitle : FSharpFunc<FSharpList<Tuple<long, PeerTitle>>, FSharpOption<Tuple<long, PeerTitle>>>
        {
            [DebuggerNonUserCode]
            internal TryFirstPeerTitle()
            {
            }

            public override FSharpOption<Tuple<long, PeerTitle>> Invoke(FSharpList<Tuple<long, PeerTitle>> source)
            {
                return SeqModule.TryHead<Tuple<long, PeerTitle>>(source);
            }
        }

        /// <summary>
        /// Mapper for Option.Map that wraps a found channel in the Info.Channel case.
        /// </summary>
        [Serializable]
        internal sealed class ChannelToInfo : FSharpFunc<MtProto.Api.Scheme.Common.Channel, Messenger.Models.ChatPage.Info>
        {
            [DebuggerNonUserCode]
            internal ChannelToInfo()
            {
            }

            public override Messenger.Models.ChatPage.Info Invoke(MtProto.Api.Scheme.Common.Channel channel)
            {
                return Messenger.Models.ChatPage.Info.NewChannel(channel);
            }
        }

        /// <summary>
        /// Completes at once with the prepared channel Init message.
        /// </summary>
        [Serializable]
        internal sealed class ReturnInitMessage2 : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal ReturnInitMessage2(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Builds the Init message for a channel lookup. Only the user's full name is captured; no
        /// voice key or timer is kept.
        /// </summary>
        [Serializable]
        internal sealed class ChannelInitBinder : FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.Channel>, FSharpAsync<Message>>
        {
            public string userFullName;

            [DebuggerNonUserCode]
            internal ChannelInitBinder(string userFullName)
            {
                this.userFullName = userFullName;
            }

            public override FSharpAsync<Message> Invoke(FSharpOption<MtProto.Api.Scheme.Common.Channel> channel)
            {
                // Some channel is mapped to Info.Channel channel, and None falls through
                // DefaultValue to Info.Unknown. A lookup that finds nothing still gives an Init
                // message instead of a failure.
                Messenger.Models.ChatPage.Info info = OptionModule.DefaultValue<Messenger.Models.ChatPage.Info>(Messenger.Models.ChatPage.Info.Unknown, OptionModule.Map<MtProto.Api.Scheme.Common.Channel, Messenger.Models.ChatPage.Info>(new ChannelToInfo(), channel));
                // The channel Init gets an empty voice key and a null timer option. Null is how F#
                // represents None, so the message carries no timer, unlike the chat and user Init
                // messages.
                Message message = Message.NewInit(info, string.Empty, null, this.userFullName);
                return AsyncPrimitives.MakeAsync<Message>(new ReturnInitMessage2(message));
            }
        }

        /// <summary>
        /// Bind wrapper that runs the optional channel lookup and passes its result to
        /// ChannelInitBinder.
        /// </summary>
        [Serializable]
        internal sealed class BindChannelOption : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.Channel>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.Channel>, FSharpAsync<Message>> binder;

            [DebuggerNonUserCode]
            internal BindChannelOption(FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.Channel>> computation, FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.Channel>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, FSharpOption<MtProto.Api.Scheme.Common.Channel>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Mapper for Option.Map that wraps a found chat entry in the Info.Chat case.
        /// </summary>
        [Serializable]
        internal sealed class ChatEntryToInfo : FSharpFunc<MtProto.Api.Scheme.Common.ChatEntry, Messenger.Models.ChatPage.Info>
        {
            [DebuggerNonUserCode]
            internal ChatEntryToInfo()
            {
            }

            public override Messenger.Models.ChatPage.Info Invoke(MtProto.Api.Scheme.Common.ChatEntry chatEntry)
            {
                return Messenger.Models.ChatPage.Info.NewChat(chatEntry);
            }
        }

        /// <summary>
        /// Completes at once with the prepared chat Init message.
        /// </summary>
        [Serializable]
        internal sealed class ReturnChatInitMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal ReturnChatInitMessage(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Builds the Init message for a chat lookup. It captures a timer, a voice key and the
        /// user's name, which are placed into the message unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ChatInitBinder : FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>, FSharpAsync<Message>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public System.Timers.Timer timer;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string uniqueVoiceKey;
            public string userFullName;

            [DebuggerNonUserCode]
            internal ChatInitBinder(System.Timers.Timer timer, string uniqueVoiceKey, string userFullName)
            {
                this.timer = timer;
                this.uniqueVoiceKey = uniqueVoiceKey;
                this.userFullName = userFullName;
            }

            public override FSharpAsync<Message> Invoke(FSharpOption<MtProto.Api.Scheme.Common.ChatEntry> chatEntry)
            {
                // Same fallback as the channel case: Some entry gives Info.Chat entry, and None
                // gives Info.Unknown.
                Messenger.Models.ChatPage.Info info = OptionModule.DefaultValue<Messenger.Models.ChatPage.Info>(Messenger.Models.ChatPage.Info.Unknown, OptionModule.Map<MtProto.Api.Scheme.Common.ChatEntry, Messenger.Models.ChatPage.Info>(new ChatEntryToInfo(), chatEntry));
                // The timer is always wrapped in Some, even if the captured reference is null. The
                // message holds the caller's Timer object itself, so stopping or disposing it
                // elsewhere affects what the message refers to.
                Message message = Message.NewInit(info, this.uniqueVoiceKey, FSharpOption<System.Timers.Timer>.Some(this.timer), this.userFullName);
                return AsyncPrimitives.MakeAsync<Message>(new ReturnChatInitMessage(message));
            }
        }

        /// <summary>
        /// Bind wrapper that runs the optional chat-entry lookup and passes its result to
        /// ChatInitBinder.
        /// </summary>
        [Serializable]
        internal sealed class BindChatEntryOption : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>, FSharpAsync<Message>> binder;

            [DebuggerNonUserCode]
            internal BindChatEntryOption(FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>> computation, FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Mapper for Option.Map that wraps a found user entry in the Info.User case.
        /// </summary>
        [Serializable]
        internal sealed class UserEntryToInfo : FSharpFunc<MtProto.Api.Scheme.Common.UserEntry, Messenger.Models.ChatPage.Info>
        {
            [DebuggerNonUserCode]
            internal UserEntryToInfo()
            {
            }

            public override Messenger.Models.ChatPage.Info Invoke(MtProto.Api.Scheme.Common.UserEntry userEntry)
            {
                return Messenger.Models.ChatPage.Info.NewUser(userEntry);
            }
        }

        /// <summary>
        /// Completes at once with the prepared user Init message.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUserInitMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Message value;

            [DebuggerNonUserCode]
            internal ReturnUserInitMessage(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Builds the Init message for a user lookup. Its captured state and message layout are the
        /// same as ChatInitBinder; only the Info case differs.
        /// </summary>
        [Serializable]
        internal sealed class UserInitBinder : FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Message>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public System.Timers.Timer timer;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string uniqueVoiceKey;
            public string userFullName;

            [DebuggerNonUserCode]
            internal UserInitBinder(System.Timers.Timer timer, string uniqueVoiceKey, string userFullName)
            {
                this.timer = timer;
                this.uniqueVoiceKey = uniqueVoiceKey;
                this.userFullName = userFullName;
            }

            public override FSharpAsync<Message> Invoke(FSharpOption<MtProto.Api.Scheme.Common.UserEntry> userEntry)
            {
                // Some user entry gives Info.User entry, and None gives Info.Unknown, so a missing
                // user still produces an Init message.
                Messenger.Models.ChatPage.Info info = OptionModule.DefaultValue<Messenger.Models.ChatPage.Info>(Messenger.Models.ChatPage.Info.Unknown, OptionModule.Map<MtProto.Api.Scheme.Common.UserEntry, Messenger.Models.ChatPage.Info>(new UserEntryToInfo(), userEntry));
                // As in the chat case, the caller's timer instance is wrapped in Some and goes
                // into the message together with the captured voice key and name.
                Message message = Message.NewInit(info, this.uniqueVoiceKey, FSharpOption<System.Timers.Timer>.Some(this.timer), this.userFullName);
                return AsyncPrimitives.MakeAsync<Message>(new ReturnUserInitMessage(message));
            }
        }

        /// <summary>
        /// Bind wrapper that runs the optional user-entry lookup and passes its result to
        /// UserInitBinder. As with the other wrappers, a failed lookup never reaches the binder.
        /// </summary>
        [Serializable]
        internal sealed class BindUserEntryOption : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Message>> binder;

            [DebuggerNonUserCode]
            internal BindUserEntryOption(FSharpAsync<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>> computation, FSharpFunc<FSharpOption<MtProto.Api.Scheme.Common.UserEntry>, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                return AsyncPrimitives.Bind<Message, FSharpOption<MtProto.Api.Scheme.Common.UserEntry>>(ctxt, this.computation, this.binder);
            }
        }
    }
}
