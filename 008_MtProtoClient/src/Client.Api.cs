/*
 * Wraps channel-related API calls as static async helpers that each hand a request object to the
 * shared client and get back a typed result or a request error. Every method follows the same
 * path: it captures the request, prefixes it with a one-element header array holding
 * Scheme.options_layer_84, and gives RequestAsync a serializing factory, a decoder for the
 * expected reply type and an identity mapper. No state is shared between calls; each call builds
 * its own header array and lambdas.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MtProto;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Scheme.Messages;
using MtProto.Api.Scheme.Account;
using MtProto.Api.Scheme.Auth;
using MtProto.Api.Scheme.Channels;
using MtProto.Api.Scheme.Contacts;
using MtProto.Api.Scheme.Upload;
namespace MtProto.Client
{
    public static partial class Api
    {
      public static partial class Channels
      {
        /// <summary>
        /// The returned task comes straight from RequestAsync without awaiting here, so
        /// cancellation through ct and any request error surface only in that task's TlResult.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Messages.AffectedHistory, Client.RequestError>> DeleteUserHistoryAsync( Client client, Channels_DeleteUserHistory obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          // The header sits ahead of the encoded body in every SerializedType built below, and
          // each method builds the same single-entry array.
          var headL = new [] { Scheme.options_layer_84 };
          // req.encodeTl runs only when the client invokes the factory, not when this method runs,
          // so any change to obj before that point is included. The reply is parsed with
          // AffectedHistory.decode and passed on unchanged by x => x. When no notification
          // callback is supplied, Util.Nop is passed in its place.
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Messages.AffectedHistory.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        /// <summary>
        /// The reply is decoded as the common Bool type rather than as a channel-specific type.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Common.Bool, Client.RequestError>> ReportSpamAsync( Client client, Channels_ReportSpam obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Common.Bool.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        /// <summary>
        /// The reply is decoded as Messages.Messages, the same type used for message lists
        /// elsewhere in the scheme.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Messages.Messages, Client.RequestError>> GetMessagesAsync( Client client, Channels_GetMessages obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Messages.Messages.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        /// <summary>
        /// Decodes the plural ChannelParticipants type; the next method differs only in decoding
        /// the single ChannelParticipant.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Channels.ChannelParticipants, Client.RequestError>> GetParticipantsAsync( Client client, Channels_GetParticipants obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Channels.ChannelParticipants.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        public static Task<TlResult<MtProto.Api.Scheme.Channels.ChannelParticipant, Client.RequestError>> GetParticipantAsync( Client client, Channels_GetParticipant obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Channels.ChannelParticipant.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        /// <summary>
        /// The reply is decoded as Messages.Chats rather than as a type from the Channels
        /// namespace.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Messages.Chats, Client.RequestError>> GetChannelsAsync( Client client, Channels_GetChannels obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Messages.Chats.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        /// <summary>
        /// The reply is decoded as Messages.ChatFull, so channel details arrive through the chat
        /// type.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Messages.ChatFull, Client.RequestError>> GetFullChannelAsync( Client client, Channels_GetFullChannel obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Messages.ChatFull.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        /// <summary>
        /// This method and the two after it all decode the reply as Common.Updates, so callers read
        /// the result from an updates object rather than from a dedicated type.
        /// </summary>
        public static Task<TlResult<MtProto.Api.Scheme.Common.Updates, Client.RequestError>> CreateChannelAsync( Client client, Channels_CreateChannel obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Common.Updates.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        public static Task<TlResult<MtProto.Api.Scheme.Common.Updates, Client.RequestError>> EditAdminAsync( Client client, Channels_EditAdmin obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Common.Updates.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }

        public static Task<TlResult<MtProto.Api.Scheme.Common.Updates, Client.RequestError>> EditTitleAsync( Client client, Channels_EditTitle obj, CancellationToken ct, Action notification = null )
        {
          var req = obj;
          var headL = new [] { Scheme.options_layer_84 };
          return client.RequestAsync( () => new Client.SerializedType( headL, req.encodeTl() ), msg => MtProto.Api.Scheme.Common.Updates.decode( msg ), x => x, ct, notification ?? Util.Nop );
        }
      }
    }
}
