/*
 * Function objects for the chat page that work over a shared page model using the F# async and
 * sequence libraries. A failed message's menu is built from ResendDeleteOptions and shown through
 * UI.ContextMenu.showAsync, and the chosen label is bound into RunMessageAsync for that message.
 * Two other chains turn dialog messages into an AddBatch page message and a per-user status
 * dictionary into a group chat status message. Each of these is a MakeAsync over a Bind step whose
 * binder completes at once with a prebuilt message. Other helpers remove entries from the model's
 * selectedMessages and insert or replace entries in its peersData.
 */
using Messenger.Models.ChatPage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using LocalizationResources = Localization.Resources;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
    public static partial class ChatPage
    {
        internal sealed partial class MessageIdHandler : FSharpFunc<long, Unit>
        {
            internal MessageIdHandler(PageModel model) => this.model = model;

            /// <summary>
            /// Finds the first selected message that ChatMessageIdMatcher accepts for id. Only when
            /// one is found is it handed to a ChatMessageRemover built over the same model; with no
            /// match nothing happens and unit is returned.
            /// </summary>
            public override Unit Invoke(long id)
            {
                var remover = new ChatMessageRemover(model);
                var messages = model.selectedMessages;
                OptionModule.Iterate<ChatMessageCommon>(remover, SeqModule.TryFind<ChatMessageCommon>(new ChatMessageIdMatcher(id), messages));
                return default;
            }
        }

        [Serializable] internal sealed class MessageRemover : FSharpFunc<ChatMessageCommon, Unit>
        {
            public PageModel model;

            internal MessageRemover(PageModel model) => this.model = model;

            /// <summary>
            /// Mutates the model's shared selectedMessages in place, so every holder of the same
            /// model sees the removal.
            /// </summary>
            public override Unit Invoke(ChatMessageCommon msg)
            {
                var b = model.selectedMessages.Remove(msg);
                return default;
            }
        }

        [Serializable] internal sealed class SameAccountPredicate : FSharpFunc<ChatMessageCommon, bool>
        {
            /// <summary>
            /// The message captured at construction; each candidate's Id is compared against its
            /// Id.
            /// </summary>
            public ChatMessageCommon msg;

            internal SameAccountPredicate(ChatMessageCommon msg) => this.msg = msg;

            /// <summary>
            /// Two messages match when their Id values are equal.
            /// </summary>
            public override bool Invoke(ChatMessageCommon m) => m.Id == msg.Id;
        }

        /// <summary>
        /// Lazy F# sequence state machine that yields two localized menu labels, Resend then
        /// Delete. State 0, and any state other than 1, 2 or 3, yields Resend and moves to 1. State
        /// 1 yields Delete and moves to 2, state 2 finishes and moves to 3, and state 3 stays
        /// finished.
        /// </summary>
        [Serializable] internal sealed class ResendDeleteOptions : GeneratedSequenceBase<string>
        {
            public int State;
            public string current;

            public ResendDeleteOptions(int state, string current)
            {
                this.State = state;
                this.current = current;
            }

            /// <summary>
            /// Returning 1 tells the F# sequence machinery that current holds a new item, and 0
            /// that the sequence has ended; current is cleared once the sequence ends.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next)
            {
                switch (this.State)
                {
                    case 1:
                        this.State = 2;
                        this.current = LocalizationResources.ChatPage_Delete;
                        return 1;
                    case 2:
                        this.State = 3;
                        this.current = null;
                        return 0;
                    case 3:
                        this.current = null;
                        return 0;
                    default:
                        this.State = 1;
                        this.current = LocalizationResources.ChatPage_Resend;
                        return 1;
                }
            }

            /// <summary>
            /// Forces the terminal state, so any later GenerateNext call reports the end without
            /// yielding.
            /// </summary>
            public override void Close()
            {
                this.State = 3;
            }

            /// <summary>
            /// No resources are held, so the base class needs no close check.
            /// </summary>
            public override bool CheckClose => false;

            public override string LastGenerated => this.current;

            /// <summary>
            /// Each enumeration gets a new instance in state 0. Enumerating twice therefore yields
            /// both labels again rather than resuming where the last run stopped.
            /// </summary>
            public override IEnumerator<string> GetFreshEnumerator() => new ResendDeleteOptions(0, null);
        }

        /// <summary>
        /// Generic function value over a captured message. Specialize produces a MessageLookup for
        /// the requested result type and passes itself along, so the lookup reads the message
        /// through it.
        /// </summary>
        [Serializable] internal sealed class MessageSpecializer : FSharpTypeFunc
        {
            public ChatMessageCommon msg;

            internal MessageSpecializer(ChatMessageCommon msg) => this.msg = msg;

            public override object Specialize<a>() => new MessageLookup<a>(msg, this);
        }

        [Serializable] internal sealed class MessageLookup<a> : FSharpFunc<string, FSharpAsync<FSharpOption<a>>>
        {
            public ChatMessageCommon msg;

            public MessageSpecializer Specializer;

            internal MessageLookup(ChatMessageCommon msg, MessageSpecializer b)
            {
                this.msg = msg;
                this.Specializer = b;
            }
            /// <summary>
            /// Reads the message from the specializer rather than from its own msg field;
            /// Specialize sets both from the same value.
            /// </summary>
            public override FSharpAsync<FSharpOption<a>> Invoke(string x)
            {
                var b = Specializer;
                return ChatPage.RunMessageAsync<a>(b.msg, x);
            }
        }

        [Serializable] internal sealed class MessageLookupAsync : FSharpFunc<string, FSharpAsync<FSharpOption<Model.Message>>>
        {
            public ChatMessageCommon msg;

            internal MessageLookupAsync(ChatMessageCommon msg) => this.msg = msg;

            /// <summary>
            /// The chosen menu label arrives as _arg2 and is passed with the captured message to
            /// RunMessageAsync&lt;Model.Message&gt;. Its async result becomes the result of the
            /// whole menu flow.
            /// </summary>
            public override FSharpAsync<FSharpOption<Model.Message>> Invoke(string _arg2)
            {
                var a = new MessageSpecializer(msg);
                var b = (FSharpFunc<string, FSharpAsync<FSharpOption<Model.Message>>>)(object)a.Specialize<Model.Message>();
                return ChatPage.RunMessageAsync<Model.Message>(msg, _arg2);
            }
        }

        /// <summary>
        /// Bind step: when the outer async starts, it runs computation and feeds the resulting
        /// string to binder, then continues with the binder's async in the same activation context.
        /// </summary>
        [Serializable] internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<FSharpOption<Model.Message>>, AsyncReturn>
        {
            public FSharpAsync<string> computation;

            public FSharpFunc<string, FSharpAsync<FSharpOption<Model.Message>>> binder;

            internal AsyncBindStep(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<FSharpOption<Model.Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Model.Message>> ctxt) => AsyncPrimitives.Bind<FSharpOption<Model.Message>, string>(ctxt, computation, binder);
        }

        [Serializable] internal sealed class ShowMessageMenuAsync : FSharpFunc<Unit, FSharpAsync<FSharpOption<Model.Message>>>
        {
            public ChatMessageCommon msg;

            internal ShowMessageMenuAsync(ChatMessageCommon msg) => this.msg = msg;

            /// <summary>
            /// The options array is materialized from a fresh ResendDeleteOptions, giving Resend
            /// and Delete in that order, with Cancel passed as the separate cancel label. showAsync
            /// is called when Invoke runs, but the binding to MessageLookupAsync happens only when
            /// the returned async is started.
            /// </summary>
            public override FSharpAsync<FSharpOption<Model.Message>> Invoke(Unit unitVar)
            {
                var a = UI.ContextMenu.showAsync(new ResendDeleteOptions(0, null).ToArray(), LocalizationResources.ChatPage_Cancel);
                var b = new MessageLookupAsync(msg);
                return AsyncPrimitives.MakeAsync<FSharpOption<Model.Message>>(new AsyncBindStep(a, b));
            }
        }

        /// <summary>
        /// PeerInfo callback that discards its argument; it is supplied where AddBatch takes a
        /// callback.
        /// </summary>
        [Serializable] internal sealed class IgnorePeerInfo : FSharpFunc<PeerInfo, Unit>
        {
            internal IgnorePeerInfo()
            {
            }
            public override Unit Invoke(PeerInfo _arg1) => default;
        }

        [Serializable] internal sealed class AddBatchMessageResult : FSharpFunc<AsyncActivation<Model.Message>, AsyncReturn>
        {
            public Model.Message value;

            internal AddBatchMessageResult(Model.Message value) => this.value = value;

            /// <summary>
            /// Completes immediately with the prebuilt message, without awaiting anything.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Model.Message> ctxt) => ctxt.OnSuccess(this.value);
        }

        [Serializable] internal sealed class AddBatchMessageFactory : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Model.Message>>
        {
            internal AddBatchMessageFactory()
            {
            }
            /// <summary>
            /// Wraps the converted chat messages in an AddBatch page message, together with true
            /// and an IgnorePeerInfo callback. Returns an async that yields that message at once.
            /// </summary>
            public override FSharpAsync<Model.Message> Invoke(IEnumerable<ChatMessage> _arg9)
            {
                var Value = Model.Message.NewAddBatch(_arg9, true, new IgnorePeerInfo());
                return AsyncPrimitives.MakeAsync<Model.Message>(new AddBatchMessageResult(Value));
            }
        }

        [Serializable] internal sealed class AddBatchAsyncStep : FSharpFunc<AsyncActivation<Model.Message>, AsyncReturn>
        {
            public FSharpAsync<IEnumerable<ChatMessage>> computation;

            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Model.Message>> binder;

            internal AddBatchAsyncStep(FSharpAsync<IEnumerable<ChatMessage>> computation, FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Model.Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            /// <summary>
            /// Same bind pattern as AsyncBindStep: the converted chat messages produced by
            /// computation flow into binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Model.Message> ctxt) => AsyncPrimitives.Bind<Model.Message, IEnumerable<ChatMessage>>(ctxt, computation, binder);
        }

        [Serializable] internal sealed class LoadChatMessagesAsync : FSharpFunc<Unit, FSharpAsync<Model.Message>>
        {
            public PageModel model;
            public IEnumerable<DialogMessage> messages;

            internal LoadChatMessagesAsync(PageModel model, IEnumerable<DialogMessage> messages)
            {
                this.model = model;
                this.messages = messages;
            }
            /// <summary>
            /// Converts the dialog messages through ChatStorage, using the model and the current
            /// client cast to MtProtoClient, then binds the result into an AddBatch message. The
            /// cast is evaluated when Invoke runs, so a current client of another runtime type
            /// throws InvalidCastException there.
            /// </summary>
            public override FSharpAsync<Model.Message> Invoke(Unit unitVar)
            {
                var a = Messenger.Storage.ChatStorage.dialogMessagesToChatMessages(model, FSharpOption<MtProto.Client.Client.MtProtoClient>.Some((MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current), messages);
                var b = new AddBatchMessageFactory();
                return AsyncPrimitives.MakeAsync<Model.Message>(new AddBatchAsyncStep(a, b));
            }
        }

        [Serializable] internal sealed class PeerUpsert : FSharpFunc<PeerData, FSharpOption<Tuple<long, PeerData>>>
        {
            public PageModel model;
            public bool checkExists;

            internal PeerUpsert(PageModel model, bool checkExists)
            {
                this.model = model;
                this.checkExists = checkExists;
            }

            /// <summary>
            /// Inserts or replaces the peer in the model's peersData under its Id and returns Some
            /// of (Id, peer). When checkExists is set, only peers already present are replaced;
            /// others return None and leave peersData untouched. Example: with keys {5} and
            /// checkExists true, Id 7 gives None, while Id 5 overwrites entry 5 and gives Some (5,
            /// x).
            /// </summary>
            public override FSharpOption<Tuple<long, PeerData>> Invoke(PeerData x)
            {
                if (checkExists && !model.peersData.ContainsKey(x.Id))
                    return null;

                model.peersData[x.Id] = x;
                return FSharpOption<Tuple<long, PeerData>>.Some(new Tuple<long, PeerData>(x.Id, x));
            }
        }

        [Serializable] internal sealed class SamePeerPredicate : FSharpFunc<PeerData, bool>
        {
            public PageModel model;

            internal SamePeerPredicate(PageModel model) => this.model = model;

            /// <summary>
            /// Reads model.peerData on every call, so it matches against the page's current peer
            /// rather than the one present at construction.
            /// </summary>
            public override bool Invoke(PeerData pd) => pd.Id == model.peerData.Id;
        }

        [Serializable] internal sealed class ParticipantIdSelector : FSharpFunc<CommunicationParticipant, int>
        {
            internal ParticipantIdSelector()
            {
            }
            public override int Invoke(CommunicationParticipant el) => el.Id;
        }

        [Serializable] internal sealed class TypingUserFilter : FSharpFunc<KeyValuePair<int, Tuple<UserStatus, SendMessageAction>>, FSharpOption<int>>
        {
            internal TypingUserFilter()
            {
            }

            /// <summary>
            /// Keeps the user Id key only when the status union's Tag is 1; the SendMessageAction
            /// is ignored here. Example: an entry with key 42 and a Tag 1 status gives Some 42, and
            /// any other tag gives None.
            /// </summary>
            public override FSharpOption<int> Invoke(KeyValuePair<int, Tuple<UserStatus, SendMessageAction>> _arg2)
            {
                int a = _arg2.Key;
                Tuple<UserStatus, SendMessageAction> value = _arg2.Value;
                if (value.Item1.Tag == 1)
                    return FSharpOption<int>.Some(a);
                return null;
            }
        }

        [Serializable] internal sealed class GroupStatusMessageResult : FSharpFunc<AsyncActivation<Model.Message>, AsyncReturn>
        {
            public Model.Message value;

            internal GroupStatusMessageResult(Model.Message value) => this.value = value;

            public override AsyncReturn Invoke(AsyncActivation<Model.Message> ctxt) => ctxt.OnSuccess(value);
        }

        [Serializable] internal sealed class GroupChatStatusUpdater : FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Model.Message>>
        {
            public IEnumerable<Tuple<int, Tuple<string, SendMessageAction, int>>> typingUsersWithNames;

            internal GroupChatStatusUpdater(IEnumerable<Tuple<int, Tuple<string, SendMessageAction, int>>> typingUsersWithNames) => this.typingUsersWithNames = typingUsersWithNames;

            /// <summary>
            /// Picks the user Ids that TypingUserFilter keeps and builds an
            /// UpdateStatusesAndActionsForGroupChat message from them and the captured
            /// typingUsersWithNames. Choose is lazy, so the dictionary is read when the Id sequence
            /// is enumerated, not here. Example: {3: Tag 1, 4: Tag 0} gives the Id sequence [3].
            /// </summary>
            public override FSharpAsync<Model.Message> Invoke(Dictionary<int, Tuple<UserStatus, SendMessageAction>> _arg10)
            {
                var a = SeqModule.Choose(new TypingUserFilter(), _arg10);
                var Value = Model.Message.NewUpdateStatusesAndActionsForGroupChat(a, typingUsersWithNames);
                return AsyncPrimitives.MakeAsync<Model.Message>(new GroupStatusMessageResult(Value));
            }
        }

        [Serializable] internal sealed class StatusMessageActivation : FSharpFunc<AsyncActivation<Model.Message>, AsyncReturn>
        {
            public FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> computation;

            public FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Model.Message>> binder;

            internal StatusMessageActivation(FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> computation, FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<Model.Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            /// <summary>
            /// Bind step that runs the status dictionary computation and passes the resulting
            /// dictionary to binder within the same activation context.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Model.Message> ctxt) => AsyncPrimitives.Bind<Model.Message, Dictionary<int, Tuple<UserStatus, SendMessageAction>>>(ctxt, computation, binder);
        }

        [Serializable] internal sealed partial class ParticipantsLoader : FSharpFunc<Unit, FSharpAsync<Model.Message>>
        {
            /// <summary>
            /// Both values are stored as given; the constructor neither enumerates nor copies the
            /// participants sequence.
            /// </summary>
            public PageModel model;
            public IEnumerable<CommunicationParticipant> participants;

            internal ParticipantsLoader(PageModel model, IEnumerable<CommunicationParticipant> participants)
            {
                this.model = model;
                this.participants = participants;
            }
        }
    }
}
