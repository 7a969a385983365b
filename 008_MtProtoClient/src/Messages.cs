/*
 * Builds request descriptions for fetching messages by their IDs. getMessages wraps an ID array in
 * Messages_GetMessages parameters, while getMessagesRaw accepts those parameters already built.
 * Both hand the parameters to SerializeParams and construct the same Request, so only where the
 * parameters come from differs.
 */
using System;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Messages;
using MtProto.Api.Scheme.Common;
using Params = MtProto.Api.Scheme.Params;
using Microsoft.FSharp.Core;
using MtProto;
using static MtProto.Client.Client;


namespace MtProto.Client
{
  public static partial class Api
  {
    [RequireQualifiedAccess]
    public static partial class Messages
    {
      /// <summary>
      /// <para>Returns the list of messages by their IDs.</para>
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> getMessages(InputMessage[] id)
      {
        // The ID array is passed on unchanged, with no check here for null or empty input.
        var obj = new Params.Messages_GetMessages(id);

        var serializer = new SerializeParams(obj);

        // The response type accepts every constructor listed in Messages.constructorsAll and
        // decodes the raw byte segment with Messages.decode, while errors are routed through
        // PassError.
        return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(
            serializer,
            30000,
            RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll,
                FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Messages>.FromConverter(msg => MtProto.Api.Scheme.Messages.Messages.decode(msg))),new PassError(),
            false,
            true,
            true);
      }

      /// <summary>
      /// The Request built below matches getMessages argument for argument.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Messages.Messages, RequestError> getMessagesRaw(Params.Messages_GetMessages req)
      {
        var serializer = new SerializeParams(req);

        return new Request<MtProto.Api.Scheme.Messages.Messages, RequestError>(
            serializer,
            30000,
            RequestType<MtProto.Api.Scheme.Messages.Messages>.NewResponse(MtProto.Api.Scheme.Messages.Messages.constructorsAll,
                FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Messages>.FromConverter(msg => MtProto.Api.Scheme.Messages.Messages.decode(msg))),new PassError(),
            false,
            true,
            true);
      }
    }
  }
}
