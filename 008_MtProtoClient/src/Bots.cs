/*
 * Builds Request values for the two bots methods, each wrapping its parameter object in
 * SerializeParams and pairing it with a decoder for the reply type and the shared PassError
 * handling. sendCustomRequest sends a method name with a DataJSON payload and expects DataJSON
 * back, while answerWebhookJSONQuery answers a query id with DataJSON and expects a Bool.
 */
using Microsoft.FSharp.Core;
using MtProto.Api;
using MtProto.Api.Core;
using MtProto.Api.Decoder;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using System;
using System.Numerics;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
      /// <summary>
      /// Unlike Auth, this nested class is not partial, so all of its members live in this
      /// declaration.
      /// </summary>
      public static class Bots
      {
        /// <summary>
        /// bots.sendCustomRequest
        ///  custom_method: string
        ///  params: DataJSON
        ///  = DataJSON
        /// </summary>
        public static Request<DataJSON, RequestError> sendCustomRequest(string customMethod, DataJSON @params)
        {
          // The argument is written @params because params is a C# keyword; it is passed through
          // unchanged.
          Bots_SendCustomRequest obj = new Bots_SendCustomRequest(customMethod, @params);
          return new Request<DataJSON, RequestError>(new SerializeParams(obj), 30000, RequestType<DataJSON>.NewResponse(DataJSON.constructorsAll, FSharpFunc<ArraySegment<byte>, DataJSON>.FromConverter((ArraySegment<byte> msg) => DataJSON.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// Wraps a caller-built Bots_SendCustomRequest the same way as sendCustomRequest.
        /// </summary>
        public static Request<DataJSON, RequestError> sendCustomRequestRaw(Bots_SendCustomRequest req)
        {
          return new Request<DataJSON, RequestError>(new SerializeParams(req), 30000, RequestType<DataJSON>.NewResponse(DataJSON.constructorsAll, FSharpFunc<ArraySegment<byte>, DataJSON>.FromConverter((ArraySegment<byte> msg) => DataJSON.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// bots.answerWebhookJSONQuery
        ///  query_id: long
        ///  data: DataJSON
        ///  = Bool
        /// </summary>
        public static Request<Bool, RequestError> answerWebhookJSONQuery(long queryId, DataJSON data)
        {
          // The query id and reply data go into one Bots_AnswerWebhookJSONQuery, and the reply is
          // decoded as Bool through Bool.constructorsAll.
          Bots_AnswerWebhookJSONQuery obj = new Bots_AnswerWebhookJSONQuery(queryId, data);
          return new Request<Bool, RequestError>(new SerializeParams(obj), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);
        }

        public static Request<Bool, RequestError> answerWebhookJSONQueryRaw(Bots_AnswerWebhookJSONQuery req)
        {
          return new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);
        }
      }
    }
}
