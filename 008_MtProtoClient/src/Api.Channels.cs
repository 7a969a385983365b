using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Client;

namespace MtProto.Client
{
  public static partial class Api
  {
    /// <summary>
    /// Functions associated with the <code>Channels</code> entity.
    /// </summary>
    [RequireQualifiedAccess]
    public static partial class Channels
    {
      /// <summary>
      /// Use this method to mark channel's history as read.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | MAX_ID_INVALID | The provided max ID is invalid
      /// 403 | CHANNEL_PRIVATE | You haven't joined this channel/supergroup
      /// 
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError>
        readHistory(MtProto.Api.Scheme.Common.InputChannel channel, int maxId)
      {
        // Builds the parameters now, so any check they make on channel or maxId happens when this
        // method runs, not when the request is sent.
        var obj = new Channels_ReadHistory(channel, maxId);
        // The reply is a Bool decoded with the Common Bool decoder. constructorsAll lists the
        // reply constructors that are accepted. Errors pass through unchanged through the identity
        // mapper.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt parameters object for callers who already hold one. The reply decoding
      /// and the 30000 millisecond timeout match the plain builder.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> readHistoryRaw(Channels_ReadHistory req)
      {
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Use this method to delete messages in a channel/supergroup.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Messages.AffectedMessages"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> deleteMessages(MtProto.Api.Scheme.Common.InputChannel channel, int[] id)
      {
        // The id array is captured by reference and read only when Serialize runs. Changing it
        // after this call but before the send changes what is sent.
        var obj = new Channels_DeleteMessages(channel, id);
        // The reply is decoded as AffectedMessages, not Bool, so the decoder and constructorsAll
        // must stay in step with the return type.
        return new Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Messages.AffectedMessages>.NewResponse(MtProto.Api.Scheme.Messages.AffectedMessages.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.AffectedMessages>(msg => MtProto.Api.Scheme.Messages.AffectedMessages.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt delete request and applies the same AffectedMessages decoding as the
      /// plain builder.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError> deleteMessagesRaw(Channels_DeleteMessages req)
      {
        return new Request<MtProto.Api.Scheme.Messages.AffectedMessages, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Messages.AffectedMessages>.NewResponse(MtProto.Api.Scheme.Messages.AffectedMessages.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.AffectedMessages>(msg => MtProto.Api.Scheme.Messages.AffectedMessages.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Use this method to delete all messages sent by a certain user in a supergroup
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | USER_ID_INVALID | The provided user ID is invalid
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Messages.AffectedHistory"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError>
        deleteUserHistory(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.InputUser userId)
      {
        // Builds the parameters from the channel and the user whose messages are to be deleted.
        var obj = new Channels_DeleteUserHistory(channel, userId);
        // The reply is decoded as AffectedHistory. The return type, the constructorsAll list and
        // the decode call must all name this same type.
        return new Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Messages.AffectedHistory>.NewResponse(MtProto.Api.Scheme.Messages.AffectedHistory.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.AffectedHistory>(msg => MtProto.Api.Scheme.Messages.AffectedHistory.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt delete-user-history request and applies the same AffectedHistory
      /// decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError> deleteUserHistoryRaw(Channels_DeleteUserHistory req)
      {
        return new Request<MtProto.Api.Scheme.Messages.AffectedHistory, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Messages.AffectedHistory>.NewResponse(MtProto.Api.Scheme.Messages.AffectedHistory.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.AffectedHistory>(msg => MtProto.Api.Scheme.Messages.AffectedHistory.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Use this method to report some supergroup's user messages.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | INPUT_USER_DEACTIVATED | The target user was deactivated
      /// 400 | MESSAGE_ID_INVALID | The provided message id is invalid
      /// 403 | USER_ID_INVALID | The provided user id is invalid
      /// 
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError>
        reportSpam(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.InputUser userId, int[] id)
      {
        // The id array of message ids is captured by reference, together with the channel and
        // user, and serialized only when the request is sent.
        var obj = new Channels_ReportSpam(channel, userId, id);
        // The reply is a Bool decoded with the Common Bool decoder, and the settings match every
        // other request here.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt report request and applies the same Bool decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> reportSpamRaw(Channels_ReportSpam req)
      {
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Returns messages by their IDs.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | CHAT_ADMIN_REQUIRED | You must be an admin in this chat to do this
      /// 400 | USER_NOT_PARTICIPANT | You're not a member of this supergroup/channel
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Messages.Messages"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError>
        getMessages(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.InputMessage[] id)
      {
        // The ids are InputMessage values, not raw ints, unlike deleteMessages and reportSpam. The
        // array is captured and serialized only when the request is sent.
        var obj = new Channels_GetMessages(channel, id);
        // The reply is decoded as Messages.Messages. Changing the return type means changing
        // constructorsAll and decode to match.
        return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Messages>(msg => MtProto.Api.Scheme.Messages.Messages.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt getMessages request and applies the same decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> getMessagesRaw(Channels_GetMessages req)
      {
        return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Messages>(msg => MtProto.Api.Scheme.Messages.Messages.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Returns the list of participants of a channel.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | CHAT_ADMIN_REQUIRED | You must be an admin in this chat to do this
      /// 400 | HASH_INVALID | The provided hash is invalid
      /// 400 | RANGES_INVALID | One or multiple provided ranges are invalid
      /// 400 | STICKERSET_INVALID | The provided sticker set is invalid
      /// 400 | USER_NOT_PARTICIPANT | You're not a member of this supergroup/channel
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Channels.ChannelParticipants"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Channels.ChannelParticipants, RequestError>
        getParticipants(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.ChannelParticipantsFilter filter, int offset, int limit, int hash)
      {
        // offset and limit page through the participants and are passed through unchecked. The
        // hash goes in as given, and no zero default is applied here.
        var obj = new Channels_GetParticipants(channel, filter, offset, limit, hash);
        // The reply is decoded as Channels.ChannelParticipants, a different type from
        // Channels.ChannelParticipant (no s) used by getParticipant.
        return new Request<MtProto.Api.Scheme.Channels.ChannelParticipants, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Channels.ChannelParticipants>.NewResponse(MtProto.Api.Scheme.Channels.ChannelParticipants.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Channels.ChannelParticipants>(msg => MtProto.Api.Scheme.Channels.ChannelParticipants.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt participants request and applies the same decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Channels.ChannelParticipants, RequestError> getParticipantsRaw(Channels_GetParticipants req)
      {
        return new Request<MtProto.Api.Scheme.Channels.ChannelParticipants, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Channels.ChannelParticipants>.NewResponse(MtProto.Api.Scheme.Channels.ChannelParticipants.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Channels.ChannelParticipants>(msg => MtProto.Api.Scheme.Channels.ChannelParticipants.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Returns information about a certain channel participant.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | USER_ID_INVALID | The provided user ID is invalid
      /// 400 | USER_NOT_PARTICIPANT | You're not a member of this supergroup/channel
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Channels.ChannelParticipant"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Channels.ChannelParticipant, RequestError> getParticipant(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.InputUser userId)
      {
        // Builds the parameters for looking up one user in the channel.
        var obj = new Channels_GetParticipant(channel, userId);
        // The reply is decoded as the singular ChannelParticipant. Do not swap it for the plural
        // list type used by getParticipants.
        return new Request<MtProto.Api.Scheme.Channels.ChannelParticipant, RequestError>(new SerializeParams(obj), 30000,
          RequestType<MtProto.Api.Scheme.Channels.ChannelParticipant>.NewResponse(MtProto.Api.Scheme.Channels.ChannelParticipant.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Channels.ChannelParticipant>(msg => MtProto.Api.Scheme.Channels.ChannelParticipant.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt participant request and applies the same decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Channels.ChannelParticipant, RequestError> getParticipantRaw(Channels_GetParticipant req)
      {
        return new Request<MtProto.Api.Scheme.Channels.ChannelParticipant, RequestError>(new SerializeParams(req), 30000,
          RequestType<MtProto.Api.Scheme.Channels.ChannelParticipant>.NewResponse(MtProto.Api.Scheme.Channels.ChannelParticipant.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Channels.ChannelParticipant>(msg => MtProto.Api.Scheme.Channels.ChannelParticipant.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Fetches several channels at once from the id array, which is serialized lazily like the
      /// other arrays.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getChannels(MtProto.Api.Scheme.Common.InputChannel[] id)
      {
        var obj = new Channels_GetChannels(id);
        // The reply is decoded as Messages.Chats, not as a channel-specific type, so the decoding
        // comes from the Messages schema.
        return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>(msg =>
            MtProto.Api.Scheme.Messages.Chats.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt getChannels request and applies the same Chats decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.Chats, RequestError> getChannelsRaw(Channels_GetChannels req)
      {
        return new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>(msg =>
            MtProto.Api.Scheme.Messages.Chats.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Builds a request for one channel's full details.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError> getFullChannel(MtProto.Api.Scheme.Common.InputChannel channel)
      {
        var obj = new Channels_GetFullChannel(channel);
        // The reply is decoded as Messages.ChatFull, so the decoding comes from the Messages
        // schema even though this is a channel call.
        return new Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Messages.ChatFull>.NewResponse(MtProto.Api.Scheme.Messages.ChatFull.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.ChatFull>(msg =>
            MtProto.Api.Scheme.Messages.ChatFull.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt getFullChannel request and applies the same ChatFull decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError> getFullChannelRaw(Channels_GetFullChannel req)
      {
        return new Request<MtProto.Api.Scheme.Messages.ChatFull, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Messages.ChatFull>.NewResponse(MtProto.Api.Scheme.Messages.ChatFull.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.ChatFull>(msg =>
            MtProto.Api.Scheme.Messages.ChatFull.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Creates a new channel/supergroup
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Common.Updates"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError>
        createChannel(bool broadcast, bool megagroup, string title, string about, FSharpOption<MtProto.Api.Scheme.Common.InputGeoPoint> geoPoint, FSharpOption<string> address)
      {
        // broadcast and megagroup are passed as given, and no check here stops both or neither
        // from being set. geoPoint and address are options, so None leaves them unset.
        var obj = new Channels_CreateChannel(broadcast, megagroup, title, about, geoPoint, address);
        // The reply is an Updates value decoded with the Common Updates decoder. The same decoding
        // is used by every builder here that changes channel state.
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt create request and applies the same Updates decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> createChannelRaw(Channels_CreateChannel req)
      {
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Modify the admin rights of a user in a supergroup/channel.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | ADMINS_TOO_MUCH | There are too many admins
      /// 400 | ADMIN_RANK_EMOJI_NOT_ALLOWED | An admin rank cannot contain emojis
      /// 400 | ADMIN_RANK_INVALID | The specified admin rank is invalid
      /// 400 | BOTS_TOO_MUCH | There are too many bots in this chat/channel
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | USER_ID_INVALID | The provided user ID is invalid
      /// 400 | USER_NOT_MUTUAL_CONTACT | The provided user is not a mutual contact
      /// 403 | CHAT_ADMIN_INVITE_REQUIRED | You do not have the rights to do this
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Common.Updates"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError>
        editAdmin(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.InputUser userId, MtProto.Api.Scheme.Common.ChatAdminRights adminRights, string rank)
      {
        // The adminRights object and the rank string are captured as given. A null rank reaches
        // the parameters unchanged from this method.
        var obj = new Channels_EditAdmin(channel, userId, adminRights, rank);
        // The reply is decoded as Updates, and the settings match the other state-changing calls.
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt editAdmin request and applies the same Updates decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editAdminRaw(Channels_EditAdmin req)
      {
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Edit the name of a channel/supergroup.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Common.Updates"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editTitle(MtProto.Api.Scheme.Common.InputChannel channel, string title)
      {
        // The title is captured as given, with no trimming or length check here.
        var obj = new Channels_EditTitle(channel, title);
        // The reply is decoded as Updates.
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt editTitle request and applies the same decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editTitleRaw(Channels_EditTitle req)
      {
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Changes the profile photo of a channel/supergroup.
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided supergroup/channel is invalid
      /// 400 | PHOTO_INVALID_DIMENSIONS | The photo you tried to set does not have the minimum required dimensions
      /// 400 | PHOTO_SAVE_FILE_INVALID | The photo file you uploaded is invalid
      /// 400 | STICKERS_EMPTY | No sticker provided
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Common.Updates"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editPhoto(MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.InputChatPhoto photo)
      {
        // The photo is an InputChatPhoto built by the caller, and it is captured as given.
        var obj = new Channels_EditPhoto(channel, photo);
        // The reply is decoded as Updates.
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt editPhoto request and applies the same decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editPhotoRaw(Channels_EditPhoto req)
      {
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Check if a username is free and can be assigned to a channel/supergroup
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | USERNAME_INVALID | The provided username is not valid
      /// 400 | USERNAME_OCCUPIED | The provided username is already occupied
      /// 
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> checkUsername(MtProto.Api.Scheme.Common.InputChannel channel, string username)
      {
        // Only checks whether the username is available and assigns nothing. The reply is a Bool.
        var obj = new Channels_CheckUsername(channel, username);
        // The reply is decoded with the Common Bool decoder.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg =>
            MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt checkUsername request and applies the same Bool decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> checkUsernameRaw(Channels_CheckUsername req)
      {
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg =>
            MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Changes the username of a channel/supergroup
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | USERNAME_INVALID | The provided username is not valid
      /// 400 | USERNAME_OCCUPIED | The provided username is already occupied
      /// 
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> updateUsername(MtProto.Api.Scheme.Common.InputChannel channel, string username)
      {
        // Assigns the username. It has the same parameter shape as checkUsername but builds a
        // different parameters type, so the two must not be swapped.
        var obj = new Channels_UpdateUsername(channel, username);
        // The reply is a Bool, not Updates, unlike editTitle and the other calls that change the
        // channel.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg =>
            MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Takes a prebuilt updateUsername request and applies the same Bool decoding.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> updateUsernameRaw(Channels_UpdateUsername req)
      {
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg =>
            MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(), false, true, true);
      }
      
      /// <summary>
      /// Join a channel/supergroup
      ///
      /// Possible errors:
      /// Code | Type | Description
      /// 400 | CHANNEL_INVALID | The provided channel is invalid
      /// 400 | CHANNELS_TOO_MUCH | You have joined too many channels/supergroups
      /// 400 | USERS_TOO_MUCH | The channel/supergroup is full
      /// 
      /// Can return the following types: <see cref="MtProto.Api.Scheme.Common.Updates"/>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> joinChannel(MtProto.Api.Scheme.Common.InputChannel channel)
      {
        // Builds the parameters to join the given channel.
        var obj = new Channels_JoinChannel(channel);
        // The reply is decoded as Updates. No Raw variant is defined for this request.
        return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj),
          30000,
          RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg =>
            MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(), false, true, true);
      }
    }
  }
}
