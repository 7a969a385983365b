/*
 * Builds Request values for channel operations without sending anything. Each operation has two
 * entries. The typed form assembles a Params record from separate arguments, and the Raw form
 * takes a record the caller already built. Both wrap the record in SerializeParams, pair the
 * result type's constructorsAll list with its decode function, attach a new PassError, and pass
 * the same 30000 value and false, true, true flags. getGroupsForDiscussion differs: it is a
 * property that reuses one static parameter record, and that record is the only state any member
 * here holds.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using Params = MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;
namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Channels
        {
            /// <summary>
            /// The caller supplies the whole parameter record, and this factory wraps it unchanged.
            /// Whatever the record's fields hold is what gets serialized; nothing here checks or
            /// fills them.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> joinChannelRaw(Params.Channels_JoinChannel req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Builds the record from one channel, then constructs the Request inline instead of
            /// calling leaveChannelRaw. The two bodies repeat the same timeout value, decoder and
            /// flags, so a change made to only one of them makes the typed and Raw forms build
            /// different requests.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> leaveChannel(InputChannel channel)
            {
                // No argument check happens in this method, so the channel reaches the record
                // exactly as the caller passed it, including null.
                var req = new MtProto.Api.Scheme.Params.Channels_LeaveChannel(channel);
                // FuncConvert.FromFunc turns the C# lambda into the F# function that
                // RequestType.NewResponse expects. The lambda receives the raw response bytes as
                // an ArraySegment and hands them to Updates.decode.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw twin of leaveChannel. It produces the same Request shape, but the caller owns
            /// construction of the Channels_LeaveChannel record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> leaveChannelRaw(Params.Channels_LeaveChannel req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Takes one channel and an array of users. Every user in the array goes into a single
            /// request rather than one request per user.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> inviteToChannel(InputChannel channel, InputUser[] users)
            {
                // This method passes the users array through without copying or inspecting it, so
                // an empty array or a null reference reaches the record as given.
                var req = new MtProto.Api.Scheme.Params.Channels_InviteToChannel(channel, users);
                // The response is decoded as Updates, the same result type used by the join,
                // leave, delete and toggle operations in this class.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of inviteToChannel. The caller builds Channels_InviteToChannel, including
            /// its user array, before calling.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> inviteToChannelRaw(Params.Channels_InviteToChannel req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Builds a delete request for one channel. The settings match every other
            /// Updates-returning factory here, so callers handle its result the same way they
            /// handle leaveChannel.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteChannel(InputChannel channel)
            {
                // The record holds only the channel. No confirmation or extra flag is taken by
                // this method.
                var req = new MtProto.Api.Scheme.Params.Channels_DeleteChannel(channel);
                // The error side is a fresh PassError for this Request. No error handler instance
                // is shared between factories.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of deleteChannel, accepting a prebuilt Channels_DeleteChannel record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteChannelRaw(Params.Channels_DeleteChannel req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Here id is a single message id as an int. grouped is the scheme's Bool type, not a
            /// C# bool: it has its own constructorsAll and decode, as the setStickers response
            /// shows, so callers pass a scheme value.
            /// </summary>
            public static Request<ExportedMessageLink, RequestError> exportMessageLink(InputChannel channel, int id, Bool grouped)
            {
                // The arguments go into the record in the order channel, id, grouped, with no
                // conversion of id or grouped.
                var req = new MtProto.Api.Scheme.Params.Channels_ExportMessageLink(channel, id, grouped);
                // The result type is ExportedMessageLink, not Updates. Its own constructorsAll
                // list and decode function are paired here, so responses are matched against that
                // type's constructors.
                return new Request<ExportedMessageLink, RequestError>(new SerializeParams(req),
                30000,
                RequestType<ExportedMessageLink>.NewResponse(ExportedMessageLink.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, ExportedMessageLink>(x => ExportedMessageLink.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of exportMessageLink. The caller chooses the message id and grouped value
            /// inside the record.
            /// </summary>
            public static Request<ExportedMessageLink, RequestError> exportMessageLinkRaw(Params.Channels_ExportMessageLink req) => new Request<ExportedMessageLink, RequestError>(new SerializeParams(req),
                30000,
                RequestType<ExportedMessageLink>.NewResponse(ExportedMessageLink.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, ExportedMessageLink>(x => ExportedMessageLink.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// enabled is a scheme Bool, so switching the setting on or off is chosen by which Bool
            /// value the caller passes, not by a C# true or false.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> toggleSignatures(InputChannel channel, Bool enabled)
            {
                // The record is built from exactly the two arguments. No current state of the
                // channel is read here.
                var req = new MtProto.Api.Scheme.Params.Channels_ToggleSignatures(channel, enabled);
                // The result is decoded as Updates, like togglePreHistoryHidden and
                // toggleSlowMode, so all three toggles share one response type.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of toggleSignatures, for callers that already hold a
            /// Channels_ToggleSignatures record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> toggleSignaturesRaw(Params.Channels_ToggleSignatures req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Unlike most operations here, this one takes plain C# bool arguments rather than the
            /// scheme Bool. byLocation and checkLimit can therefore be written as true or false
            /// literals.
            /// </summary>
            public static Request<Chats, RequestError> getAdminedPublicChannels(bool byLocation, bool checkLimit)
            {
                // Both flags go into the record unchanged. Calling with false, false still builds
                // a valid record, with no defaulting done in this method.
                var req = new MtProto.Api.Scheme.Params.Channels_GetAdminedPublicChannels(byLocation, checkLimit);
                // The response decodes to Chats, the same result type as getLeftChannels and
                // getGroupsForDiscussion.
                return new Request<Chats, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Chats>.NewResponse(Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Chats>(x => Chats.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of getAdminedPublicChannels, taking the record with both flags already set.
            /// </summary>
            public static Request<Chats, RequestError> getAdminedPublicChannelsRaw(Params.Channels_GetAdminedPublicChannels req) => new Request<Chats, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Chats>.NewResponse(Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Chats>(x => Chats.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Applies bannedRights for userId in the channel. The rights object is passed whole,
            /// so the caller builds the complete set of rights, not a change to existing ones.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editBanned(InputChannel channel, InputUser userId, ChatBannedRights bannedRights)
            {
                // The record takes channel, user and rights in that order. Since each argument has
                // a distinct type, a mix-up in order fails to compile.
                var req = new MtProto.Api.Scheme.Params.Channels_EditBanned(channel, userId, bannedRights);
                // The result is Updates, decoded through the same constructorsAll and decode
                // pairing as the other channel-changing operations.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of editBanned, accepting a ready Channels_EditBanned record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editBannedRaw(Params.Channels_EditBanned req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// eventsFilter and admins are F# options. From C#, callers pass
            /// FSharpOption&lt;T&gt;.None to leave one out, or FSharpOption&lt;T&gt;.Some(value) to
            /// include it. maxId, minId and limit reach the record unchanged, with no range check
            /// here.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Channels.AdminLogResults, RequestError> getAdminLog(InputChannel channel, string q, FSharpOption<ChannelAdminLogEventsFilter> eventsFilter, FSharpOption<InputUser[]> admins, long maxId, long minId, int limit)
            {
                // All seven arguments go into the record in declaration order. q goes in as given,
                // including an empty string.
                var req = new MtProto.Api.Scheme.Params.Channels_GetAdminLog(channel, q, eventsFilter, admins, maxId, minId, limit);
                // The result type is spelled out as MtProto.Api.Scheme.Channels.AdminLogResults
                // because, inside the nested Api.Channels class, a bare Channels would resolve to
                // that enclosing class, not the scheme namespace.
                return new Request<MtProto.Api.Scheme.Channels.AdminLogResults, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Channels.AdminLogResults>.NewResponse(MtProto.Api.Scheme.Channels.AdminLogResults.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Channels.AdminLogResults>(x => MtProto.Api.Scheme.Channels.AdminLogResults.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of getAdminLog. The caller sets the optional filter and admins fields
            /// directly in the record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Channels.AdminLogResults, RequestError> getAdminLogRaw(Params.Channels_GetAdminLog req) => new Request<MtProto.Api.Scheme.Channels.AdminLogResults, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Channels.AdminLogResults>.NewResponse(MtProto.Api.Scheme.Channels.AdminLogResults.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Channels.AdminLogResults>(x => MtProto.Api.Scheme.Channels.AdminLogResults.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// The result is a scheme Bool decoded with Bool.decode, not Updates. Callers get a
            /// plain success value instead of an update set.
            /// </summary>
            public static Request<Bool, RequestError> setStickers(InputChannel channel, InputStickerSet stickerset)
            {
                // The record pairs the channel with the sticker set exactly as passed. Nothing
                // here looks up or validates the set.
                var req = new MtProto.Api.Scheme.Params.Channels_SetStickers(channel, stickerset);
                // Bool.constructorsAll gives the constructors the response may carry, and
                // Bool.decode turns the matched bytes into the result.
                return new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of setStickers, for a prebuilt Channels_SetStickers record.
            /// </summary>
            public static Request<Bool, RequestError> setStickersRaw(Params.Channels_SetStickers req) => new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Here id is an array of message ids, so several messages are covered by one request.
            /// An empty array is not rejected by this method.
            /// </summary>
            public static Request<Bool, RequestError> readMessageContents(InputChannel channel, int[] id)
            {
                // The id array goes into the record by reference as given. This method does not
                // copy it.
                var req = new MtProto.Api.Scheme.Params.Channels_ReadMessageContents(channel, id);
                // The result decodes to a scheme Bool, the same shape as deleteHistory and
                // setDiscussionGroup.
                return new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of readMessageContents, with the id array already inside the record.
            /// </summary>
            public static Request<Bool, RequestError> readMessageContentsRaw(Params.Channels_ReadMessageContents req) => new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// maxId is a single int bound passed through unchanged. A value of 0 is not treated
            /// specially by this method.
            /// </summary>
            public static Request<Bool, RequestError> deleteHistory(InputChannel channel, int maxId)
            {
                // The record takes the channel and maxId only. No other history parameters are set
                // here.
                var req = new MtProto.Api.Scheme.Params.Channels_DeleteHistory(channel, maxId);
                // The response decodes to Bool, not Updates, so a caller does not receive an
                // update set from this operation.
                return new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of deleteHistory, accepting a prebuilt Channels_DeleteHistory record.
            /// </summary>
            public static Request<Bool, RequestError> deleteHistoryRaw(Params.Channels_DeleteHistory req) => new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Like toggleSignatures, the setting is carried by a scheme Bool. Choosing which Bool
            /// value to pass is how the caller turns it on or off.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> togglePreHistoryHidden(InputChannel channel, Bool enabled)
            {
                // The record is built from the channel and the Bool exactly as passed.
                var req = new MtProto.Api.Scheme.Params.Channels_TogglePreHistoryHidden(channel, enabled);
                // The response decodes to Updates, matching the other toggles in this class.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of togglePreHistoryHidden, for a ready Channels_TogglePreHistoryHidden
            /// record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> togglePreHistoryHiddenRaw(Params.Channels_TogglePreHistoryHidden req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// offset is an int passed through unchanged. Paging through results means calling
            /// again with a new offset, since this method keeps no position between calls.
            /// </summary>
            public static Request<Chats, RequestError> getLeftChannels(int offset)
            {
                // The record holds only the offset. A call with 0 builds the same record shape as
                // any other offset.
                var req = new MtProto.Api.Scheme.Params.Channels_GetLeftChannels(offset);
                // The response decodes to Chats, the result type shared with
                // getAdminedPublicChannels.
                return new Request<Chats, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Chats>.NewResponse(Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Chats>(x => Chats.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of getLeftChannels, with the offset already set in the record.
            /// </summary>
            public static Request<Chats, RequestError> getLeftChannelsRaw(Params.Channels_GetLeftChannels req) => new Request<Chats, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Chats>.NewResponse(Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Chats>(x => Chats.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Each read of this property builds a new Request, but every one of them wraps the
            /// same shared parameter object held in getGroupsForDiscussionParams. Callers that need their own parameter
            /// instance should call getGroupsForDiscussionRaw directly.
            /// </summary>
            public static Request<Chats, RequestError> getGroupsForDiscussion
            {
                // As a property, it is read without parentheses, for example
                // Api.Channels.getGroupsForDiscussion. Each read delegates to the Raw factory, so
                // it picks up any change made to getGroupsForDiscussionRaw.
                get
                {
                    { return getGroupsForDiscussionRaw(getGroupsForDiscussionParams); };
                }
            }
            /// <summary>
            /// A get-only static auto-property. Its record is created once by the parameterless
            /// constructor during type initialization, and the reference cannot be reassigned
            /// afterwards. It is internal, so code outside this assembly cannot reach it.
            /// </summary>
            internal static Params.Channels_GetGroupsForDiscussion getGroupsForDiscussionParams { get; } = new Params.Channels_GetGroupsForDiscussion();
            /// <summary>
            /// Also used by the getGroupsForDiscussion property with the shared getGroupsForDiscussionParams instance.
            /// </summary>
            public static Request<Chats, RequestError> getGroupsForDiscussionRaw(Params.Channels_GetGroupsForDiscussion req) => new Request<Chats, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Chats>.NewResponse(Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Chats>(x => Chats.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Both parameters are InputChannel. Swapping broadcast and group still compiles but
            /// builds a record with the two channels reversed.
            /// </summary>
            public static Request<Bool, RequestError> setDiscussionGroup(InputChannel broadcast, InputChannel group)
            {
                // The record receives broadcast first and group second, mirroring the parameter
                // order, with no check that the two differ.
                var req = new MtProto.Api.Scheme.Params.Channels_SetDiscussionGroup(broadcast, group);
                // The result decodes to a scheme Bool, not Updates.
                return new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of setDiscussionGroup. Field order inside the record is whatever the caller
            /// set.
            /// </summary>
            public static Request<Bool, RequestError> setDiscussionGroupRaw(Params.Channels_SetDiscussionGroup req) => new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Takes the target channel, the new user and an InputCheckPasswordSRP value. The
            /// password object goes into the request as given; nothing in this method computes or
            /// checks it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editCreator(InputChannel channel, InputUser userId, InputCheckPasswordSRP password)
            {
                // All three arguments go into the record unchanged and in parameter order.
                var req = new MtProto.Api.Scheme.Params.Channels_EditCreator(channel, userId, password);
                // The result decodes to Updates, like the other operations that change channel
                // membership or roles here.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of editCreator, for a prebuilt Channels_EditCreator record that already
            /// carries the password value.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editCreatorRaw(Params.Channels_EditCreator req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// Takes a geo point plus an address string. Both go into the record as passed, and an
            /// empty address is not rejected here.
            /// </summary>
            public static Request<Bool, RequestError> editLocation(InputChannel channel, InputGeoPoint geoPoint, string address)
            {
                // The record is built from channel, geoPoint and address in parameter order.
                var req = new MtProto.Api.Scheme.Params.Channels_EditLocation(channel, geoPoint, address);
                // The result decodes to a scheme Bool with Bool.decode.
                return new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of editLocation, accepting a prebuilt Channels_EditLocation record.
            /// </summary>
            public static Request<Bool, RequestError> editLocationRaw(Params.Channels_EditLocation req) => new Request<Bool, RequestError>(new SerializeParams(req),
                30000,
                RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>(x => Bool.decode(x))),new PassError(),
                false,
                true,
                true
                );
            /// <summary>
            /// seconds is an int passed through without a range check. A value of 0 or a negative
            /// number reaches the record unchanged.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> toggleSlowMode(InputChannel channel, int seconds)
            {
                // The record holds the channel and the seconds value exactly as given.
                var req = new MtProto.Api.Scheme.Params.Channels_ToggleSlowMode(channel, seconds);
                // The response decodes to Updates, so this toggle returns the same result type as
                // toggleSignatures and togglePreHistoryHidden.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
            }
            /// <summary>
            /// Raw form of toggleSlowMode, for callers that already hold a Channels_ToggleSlowMode
            /// record.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> toggleSlowModeRaw(Params.Channels_ToggleSlowMode req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                30000,
                RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(x => MtProto.Api.Scheme.Common.Updates.decode(x))),new PassError(),
                false,
                true,
                true
                );
        }
    }
}
