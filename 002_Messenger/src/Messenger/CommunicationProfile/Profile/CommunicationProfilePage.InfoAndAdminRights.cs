/*
 * Builds two profile lookups for a peer as hand-written F# async closures: the communication info
 * and the admin rights stored on the chat or channel record. Each workflow's Invoke decodes peerId
 * with Peer.asChat and Peer.asChannel, then returns an FSharpAsync made with
 * AsyncPrimitives.MakeAsync. Store reads are chained through Bind steps, which run a computation
 * and pass its option result to a continuation class. Return classes end a chain at once through
 * ctxt.OnSuccess. A null FSharpOption means None throughout, and a peer of neither kind yields
 * CommunicationInfo.Unknown or None.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Messenger.Shared.SystemTypes;
using Peer = Messenger.Shared.SystemTypes.Peer;
using ChannelStore = Messenger.Shared.Storage.Channel;
using ChatStore = Messenger.Shared.Storage.Chat;
using ChannelAccessHash = Messenger.Shared.Storage.AccessHash.Channel;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        /// <summary>
        /// Continuation for the channel branch of CommunicationInfoWorkflow; it receives the loaded
        /// channel option and starts the access-hash lookup.
        /// </summary>
        internal sealed class ChannelFullContinuation : FSharpFunc<FSharpOption<Channel>, FSharpAsync<CommunicationInfo>>
        {
            public int id;
            /// <summary>
            /// May be None, or a ChatFull case other than ChannelFull; only the ChannelFull payload
            /// is passed on.
            /// </summary>
            public FSharpOption<ChatFull> full;

            internal ChannelFullContinuation(int id, FSharpOption<ChatFull> full)
            {
                this.id = id;
                this.full = full;
            }

            public override FSharpAsync<CommunicationInfo> Invoke(FSharpOption<Channel> channel)
            {
                // Starts as None, so a missing full record or a non-channel case reaches the
                // builder as None rather than throwing.
                FSharpOption<ChannelFull> channelFull = null;
                if (full != null && full.Value is ChatFull.ChannelFull fullChannel)
                    channelFull = FSharpOption<ChannelFull>.Some(fullChannel.Item);

                // The access hash is looked up by the same int id that was used to load the
                // channel from the store.
                FSharpAsync<FSharpOption<long>> accessHash = ChannelAccessHash.getAsync.Invoke(id);
                var binder = new ChannelInfoBuilder(id, channel, channelFull);
                // The builder holds the id, the channel option and the optional full data, and
                // BindChannelInfo gets both the builder and the access-hash computation.
                return AsyncPrimitives.MakeAsync<CommunicationInfo>(new BindChannelInfo(accessHash, binder));
            }
        }

        /// <summary>
        /// Acts as a let! step: it runs computation, then continues with the async that binder
        /// returns for the channel option.
        /// </summary>
        internal sealed class BindChannelStep : FSharpFunc<AsyncActivation<CommunicationInfo>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Channel>> computation;
            public FSharpFunc<FSharpOption<Channel>, FSharpAsync<CommunicationInfo>> binder;

            internal BindChannelStep(FSharpAsync<FSharpOption<Channel>> computation, FSharpFunc<FSharpOption<Channel>, FSharpAsync<CommunicationInfo>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Passing ctxt on lets the bound computation finish, fail or be cancelled through the
            /// same activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<CommunicationInfo> ctxt) =>
                AsyncPrimitives.Bind<CommunicationInfo, FSharpOption<Channel>>(ctxt, computation, binder);
        }

        /// <summary>
        /// Ends a CommunicationInfo async at once with a fixed value, without awaiting anything.
        /// </summary>
        internal sealed class ReturnCommunicationInfo : FSharpFunc<AsyncActivation<CommunicationInfo>, AsyncReturn>
        {
            public CommunicationInfo value;

            internal ReturnCommunicationInfo(CommunicationInfo value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<CommunicationInfo> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Holds the inputs of the communication-info lookup; Invoke picks a branch from the peer
        /// kind.
        /// </summary>
        internal sealed class CommunicationInfoWorkflow : FSharpFunc<Unit, FSharpAsync<CommunicationInfo>>
        {
            /// <summary>
            /// Packed peer id that only Peer.asChat and Peer.asChannel decode here.
            /// </summary>
            public long peerId;
            /// <summary>
            /// Channel key for the store lookup; the chat branch does not read it.
            /// </summary>
            public int id;
            /// <summary>
            /// Read only in the chat branch, where it supplies the user ids for the status query.
            /// </summary>
            public FSharpList<CommunicationParticipant> participants;
            public FSharpOption<ChatFull> full;

            internal CommunicationInfoWorkflow(long peerId, int id, FSharpList<CommunicationParticipant> participants, FSharpOption<ChatFull> full)
            {
                this.peerId = peerId;
                this.id = id;
                this.participants = participants;
                this.full = full;
            }

            public override FSharpAsync<CommunicationInfo> Invoke(Unit unitVar)
            {
                // The chat check comes first, so a peer that decodes as a chat never reaches the
                // channel branch.
                if (Peer.asChat(peerId) != null)
                {
                    // SeqModule.Map is lazy, so ids are read from participants only when
                    // getStatuses enumerates them; an empty list gives an empty sequence.
                    IEnumerable<int> userIds = SeqModule.Map<CommunicationParticipant, int>(new ParticipantIdSelector(), participants);
                    var statuses = UserStatusManager.getStatuses(userIds);
                    // ChatInfoBuilder gets only peerId; the statuses reach it through
                    // BindChatInfo.
                    return AsyncPrimitives.MakeAsync<CommunicationInfo>(new BindChatInfo(statuses, new ChatInfoBuilder(peerId)));
                }

                if (Peer.asChannel(peerId) != null)
                {
                    // Loads by the stored id, not by the id decoded from peerId; the returned
                    // computation runs only when the bind step is started.
                    var channel = ChannelStore.getAsync(id);
                    return AsyncPrimitives.MakeAsync<CommunicationInfo>(new BindChannelStep(channel, new ChannelFullContinuation(id, full)));
                }

                // A peer that is neither chat nor channel completes with CommunicationInfo.Unknown
                // straight away.
                return AsyncPrimitives.MakeAsync<CommunicationInfo>(new ReturnCommunicationInfo(CommunicationInfo.Unknown));
            }
        }

        /// <summary>
        /// Completes the channel admin-rights async; ChannelAdminRightsReader uses it for the
        /// missing-channel case.
        /// </summary>
        internal sealed class ReturnChannelAdminRights : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpOption<ChatAdminRights> value;

            internal ReturnChannelAdminRights(FSharpOption<ChatAdminRights> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Completes the channel admin-rights async with whatever the loaded channel holds.
        /// </summary>
        internal sealed class ReturnChannelAdminRightsResult : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpOption<ChatAdminRights> value;

            internal ReturnChannelAdminRightsResult(FSharpOption<ChatAdminRights> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Stateless continuation that maps a loaded channel option to its admin rights.
        /// </summary>
        internal sealed class ChannelAdminRightsReader : FSharpFunc<FSharpOption<Channel>, FSharpAsync<FSharpOption<ChatAdminRights>>>
        {
            internal ChannelAdminRightsReader()
            {
            }

            public override FSharpAsync<FSharpOption<ChatAdminRights>> Invoke(FSharpOption<Channel> channel)
            {
                // A channel absent from the store gives None instead of an exception.
                if (channel == null)
                    return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new ReturnChannelAdminRights(null));

                // AdminRights is passed as stored, so a channel with no rights also yields None.
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new ReturnChannelAdminRightsResult(channel.Value.AdminRights));
            }
        }

        /// <summary>
        /// Bind step for the channel branch of AdminRightsWorkflow: loads the channel, then hands
        /// it to ChannelAdminRightsReader.
        /// </summary>
        internal sealed class BindChannelAdminRightsStep : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Channel>> computation;
            public FSharpFunc<FSharpOption<Channel>, FSharpAsync<FSharpOption<ChatAdminRights>>> binder;

            internal BindChannelAdminRightsStep(FSharpAsync<FSharpOption<Channel>> computation, FSharpFunc<FSharpOption<Channel>, FSharpAsync<FSharpOption<ChatAdminRights>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) =>
                AsyncPrimitives.Bind<FSharpOption<ChatAdminRights>, FSharpOption<Channel>>(ctxt, computation, binder);
        }

        /// <summary>
        /// Chat counterpart of ReturnChannelAdminRights, used when the chat record is missing.
        /// </summary>
        internal sealed class ReturnChatAdminRights : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpOption<ChatAdminRights> value;

            internal ReturnChatAdminRights(FSharpOption<ChatAdminRights> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Chat counterpart of ReturnChannelAdminRightsResult, carrying the loaded chat's rights.
        /// </summary>
        internal sealed class ReturnChatAdminRightsResult : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpOption<ChatAdminRights> value;

            internal ReturnChatAdminRightsResult(FSharpOption<ChatAdminRights> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Stateless continuation that maps a loaded chat entry option to its admin rights.
        /// </summary>
        internal sealed class ChatAdminRightsReader : FSharpFunc<FSharpOption<ChatEntry>, FSharpAsync<FSharpOption<ChatAdminRights>>>
        {
            internal ChatAdminRightsReader()
            {
            }

            public override FSharpAsync<FSharpOption<ChatAdminRights>> Invoke(FSharpOption<ChatEntry> chat)
            {
                // A chat absent from the store resolves to None.
                if (chat == null)
                    return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new ReturnChatAdminRights(null));

                // As with channels, a chat whose AdminRights is None also yields None.
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new ReturnChatAdminRightsResult(chat.Value.AdminRights));
            }
        }

        /// <summary>
        /// Bind step for the chat branch: loads the chat entry, then hands it to
        /// ChatAdminRightsReader.
        /// </summary>
        internal sealed class BindChatAdminRightsStep : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<ChatEntry>> computation;
            public FSharpFunc<FSharpOption<ChatEntry>, FSharpAsync<FSharpOption<ChatAdminRights>>> binder;

            internal BindChatAdminRightsStep(FSharpAsync<FSharpOption<ChatEntry>> computation, FSharpFunc<FSharpOption<ChatEntry>, FSharpAsync<FSharpOption<ChatAdminRights>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) =>
                AsyncPrimitives.Bind<FSharpOption<ChatAdminRights>, FSharpOption<ChatEntry>>(ctxt, computation, binder);
        }

        /// <summary>
        /// Completes with the given value; AdminRightsWorkflow passes null, that is None, when the
        /// peer is neither channel nor chat.
        /// </summary>
        internal sealed class ReturnEmptyAdminRights : FSharpFunc<AsyncActivation<FSharpOption<ChatAdminRights>>, AsyncReturn>
        {
            public FSharpOption<ChatAdminRights> value;

            internal ReturnEmptyAdminRights(FSharpOption<ChatAdminRights> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ChatAdminRights>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Resolves the admin rights for a peer; the result is None when the record or its rights
        /// are absent.
        /// </summary>
        internal sealed class AdminRightsWorkflow : FSharpFunc<Unit, FSharpAsync<FSharpOption<ChatAdminRights>>>
        {
            public long peerId;
            public int id;

            internal AdminRightsWorkflow(long peerId, int id)
            {
                this.peerId = peerId;
                this.id = id;
            }

            public override FSharpAsync<FSharpOption<ChatAdminRights>> Invoke(Unit unitVar)
            {
                // The channel check comes first here, the reverse of the order in
                // CommunicationInfoWorkflow.
                if (Peer.asChannel(peerId) != null)
                {
                    // As in the info workflow, the channel is keyed by the stored id.
                    var channel = ChannelStore.getAsync(id);
                    return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new BindChannelAdminRightsStep(channel, new ChannelAdminRightsReader()));
                }

                // The chat key comes from the decoded peer, not from the id field.
                FSharpOption<int> chatId = Peer.asChat(peerId);
                if (chatId != null)
                {
                    var chat = ChatStore.getAsync(chatId.Value);
                    return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new BindChatAdminRightsStep(chat, new ChatAdminRightsReader()));
                }

                // Neither kind matched, so the async completes with None at once.
                return AsyncPrimitives.MakeAsync<FSharpOption<ChatAdminRights>>(new ReturnEmptyAdminRights(null));
            }
        }

        /// <summary>
        /// Ends a Message-typed async immediately with the stored message through ctxt.OnSuccess.
        /// </summary>
        internal sealed class ReturnMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public Message value;

            internal ReturnMessage(Message value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
        }
    }
}
