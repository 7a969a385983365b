/*
 * Builds request descriptors for the key exchange, salt, ping, answer-drop and destroy calls,
 * without sending anything. Every method wraps a parameter object in SerializeParams and pairs it
 * with the value 30000. It also passes a RequestType response built from the reply type's
 * constructorsAll and a converter to that type's decode, a PassError, and the flags false, true,
 * true. Most calls come in pairs: one method builds the parameter object from separate arguments,
 * and a Raw twin takes a ready-made object. For the same fields, the two build the same request.
 */
using static MtProto.Client.Client;
namespace MtProto.Client
{
    using System;
    using System.Numerics;
    using Messenger.Core;
    using Microsoft.FSharp.Core;
    using MtProto.Api;
    using MtProto.Api.Scheme;
    using MtProto.Api.Scheme.Common;
    using MtProto.Api.Scheme.Params;
    using MtProto.Client;
    using Unit = Microsoft.FSharp.Core.Unit;
    #nullable disable

    public static partial class Api
    {
        public static partial class Common
        {
            /// <summary>
            /// Sends a caller-built ReqPq as is and expects a ResPQ reply. This is the same reply
            /// type as reqPqMulti, so both pass ResPQ.constructorsAll and a converter to
            /// ResPQ.decode.
            /// </summary>
            public static Request<ResPQ, RequestError> reqPqRaw(ReqPq req) =>
                new Request<ResPQ, RequestError>(new SerializeParams(req), 30000, RequestType<ResPQ>.NewResponse(ResPQ.constructorsAll, FSharpFunc<ArraySegment<byte>, ResPQ>.FromConverter(msg=>ResPQ.decode(msg))), new PassError(),false,true,true);
            /// <summary>
            /// The nonce goes straight into ReqPqMulti with no length or content check, so its size
            /// and randomness are whatever the caller supplied.
            /// </summary>
            public static Request<ResPQ, RequestError> reqPqMulti(byte[] nonce)
            {
                var req = new ReqPqMulti(nonce);
                // FSharpFunc.FromConverter turns the C# lambda into the function value the F#
                // RequestType expects. The lambda takes the reply as an ArraySegment of bytes and
                // returns ResPQ.decode of it.
                return new Request<ResPQ, RequestError>(new SerializeParams(req), 30000, RequestType<ResPQ>.NewResponse(ResPQ.constructorsAll, FSharpFunc<ArraySegment<byte>, ResPQ>.FromConverter(msg=>ResPQ.decode(msg))), new PassError(),false,true,true);
            }
            /// <summary>
            /// For a caller that already holds a ReqPqMulti. reqPqMulti(n) and reqPqMultiRaw(new
            /// ReqPqMulti(n)) build their requests from the same arguments.
            /// </summary>
            public static Request<ResPQ, RequestError> reqPqMultiRaw(ReqPqMulti req) =>
                new Request<ResPQ, RequestError>(new SerializeParams(req), 30000, RequestType<ResPQ>.NewResponse(ResPQ.constructorsAll, FSharpFunc<ArraySegment<byte>, ResPQ>.FromConverter(msg=>ResPQ.decode(msg))), new PassError(),false,true,true);
            ///<summary>A request containing data for Diffie—Hellman key exchange.</summary>
            public static Request<ServerDHParams, RequestError> reqDHParams(byte[] nonce, byte[] serverNonce, BigInteger p, BigInteger q, long publicKeyFingerprint, byte[] encryptedData)
            {
                // p and q arrive as BigInteger and go into the parameter object as given.
                // encryptedData is not processed here, so it must already be in the form the
                // exchange expects before this call.
                var req = new ReqDHParams(nonce, serverNonce, p, q, publicKeyFingerprint, encryptedData);
                // The reply is decoded as ServerDHParams, so both of that type's constructors
                // listed in constructorsAll are handled by ServerDHParams.decode rather than by
                // separate methods.
                return new Request<ServerDHParams, RequestError>(new SerializeParams(req), 30000, RequestType<ServerDHParams>.NewResponse(ServerDHParams.constructorsAll, FSharpFunc<ArraySegment<byte>, ServerDHParams>.FromConverter(msg=>ServerDHParams.decode(msg))), new PassError(),false,true,true);
            }
            ///<summary>A request containing data for Diffie—Hellman key exchange.</summary>
            public static Request<ServerDHParams, RequestError> reqDHParamsRaw(ReqDHParams req) =>
                new Request<ServerDHParams, RequestError>(new SerializeParams(req), 30000, RequestType<ServerDHParams>.NewResponse(ServerDHParams.constructorsAll, FSharpFunc<ArraySegment<byte>, ServerDHParams>.FromConverter(msg=>ServerDHParams.decode(msg))), new PassError(),false,true,true);
            ///<summary>Final stage of Diffie—Hellman key exchange.</summary>
            public static Request<SetClientDHParamsAnswer, RequestError> setClientDHParams(byte[] nonce, byte[] serverNonce, byte[] encryptedData)
            {
                // nonce and serverNonce are forwarded next to encryptedData without being compared
                // to anything. Keeping them equal to the values used in reqDHParams is left to the
                // caller.
                var req = new SetClientDHParams(nonce, serverNonce, encryptedData);
                // Only the reply type changes from reqDHParams: SetClientDHParamsAnswer with its
                // own constructorsAll and decode. The value 30000, PassError and the three flags
                // stay the same.
                return new Request<SetClientDHParamsAnswer, RequestError>(new SerializeParams(req), 30000, RequestType<SetClientDHParamsAnswer>.NewResponse(SetClientDHParamsAnswer.constructorsAll, FSharpFunc<ArraySegment<byte>, SetClientDHParamsAnswer>.FromConverter(msg=>SetClientDHParamsAnswer.decode(msg))), new PassError(),false,true,true);
            }
            ///<summary>Final stage of Diffie—Hellman key exchange.</summary>
            public static Request<SetClientDHParamsAnswer, RequestError> setClientDHParamsRaw(SetClientDHParams req) =>
                new Request<SetClientDHParamsAnswer, RequestError>(new SerializeParams(req), 30000, RequestType<SetClientDHParamsAnswer>.NewResponse(SetClientDHParamsAnswer.constructorsAll, FSharpFunc<ArraySegment<byte>, SetClientDHParamsAnswer>.FromConverter(msg=>SetClientDHParamsAnswer.decode(msg))), new PassError(),false,true,true);
            /// <summary>
            /// This is a single shared instance created once in a static initializer, not a new
            /// request per call. Every use sends the same DestroyAuthKey object, which is the destroyAuthKeyParams
            /// property below.
            /// </summary>
            public static Request<DestroyAuthKeyRes, RequestError> destroyAuthKey { get; } =
                new Request<DestroyAuthKeyRes, RequestError>(new SerializeParams(destroyAuthKeyParams), 30000, RequestType<DestroyAuthKeyRes>.NewResponse(DestroyAuthKeyRes.constructorsAll, FSharpFunc<ArraySegment<byte>, DestroyAuthKeyRes>.FromConverter(msg=>DestroyAuthKeyRes.decode(msg))), new PassError(),false,true,true);
            // aux value for above function destroyAuthKey
            internal static DestroyAuthKey destroyAuthKeyParams { get; } = new DestroyAuthKey();
            /// <summary>
            /// Raw form of destroyAuthKey that sends a caller-supplied DestroyAuthKey instead of
            /// the shared destroyAuthKeyParams instance.
            /// </summary>
            public static Request<DestroyAuthKeyRes, RequestError> destroyAuthKeyRaw(DestroyAuthKey req) =>
                new Request<DestroyAuthKeyRes, RequestError>(new SerializeParams(req), 30000, RequestType<DestroyAuthKeyRes>.NewResponse(DestroyAuthKeyRes.constructorsAll, FSharpFunc<ArraySegment<byte>, DestroyAuthKeyRes>.FromConverter(msg=>DestroyAuthKeyRes.decode(msg))), new PassError(),false,true,true);
            /// <summary>
            /// Builds a request whose only field is reqMsgId, a long taken as given with no check
            /// that it names a message already sent.
            /// </summary>
            public static Request<RpcDropAnswer, RequestError> rpcDropAnswerReq(long reqMsgId)
            {
                // The parameter type is RpcDropAnswerReq while the reply type is RpcDropAnswer.
                // The Raw twin therefore takes the Req-suffixed type.
                var req = new RpcDropAnswerReq(reqMsgId);
                // The reply is decoded by RpcDropAnswer.decode like every other reply here, so any
                // of the reply's constructors arrives as one RpcDropAnswer value.
                return new Request<RpcDropAnswer, RequestError>(new SerializeParams(req), 30000, RequestType<RpcDropAnswer>.NewResponse(RpcDropAnswer.constructorsAll, FSharpFunc<ArraySegment<byte>, RpcDropAnswer>.FromConverter(msg=>RpcDropAnswer.decode(msg))), new PassError(),false,true,true);
            }
            public static Request<RpcDropAnswer, RequestError> rpcDropAnswerReqRaw(RpcDropAnswerReq req) =>
                new Request<RpcDropAnswer, RequestError>(new SerializeParams(req), 30000, RequestType<RpcDropAnswer>.NewResponse(RpcDropAnswer.constructorsAll, FSharpFunc<ArraySegment<byte>, RpcDropAnswer>.FromConverter(msg=>RpcDropAnswer.decode(msg))), new PassError(),false,true,true);
            ///<summary>Get future_salts</summary>
            public static Request<FutureSalts, RequestError> getFutureSalts(int num)
            {
                // num is forwarded without a range check, so zero or negative counts reach the
                // serializer unchanged.
                var req = new GetFutureSalts(num);
                // The reply type FutureSalts is decoded from the raw reply bytes by
                // FutureSalts.decode, passed in through the same converter pattern as the other
                // calls.
                return new Request<FutureSalts, RequestError>(new SerializeParams(req), 30000, RequestType<FutureSalts>.NewResponse(FutureSalts.constructorsAll, FSharpFunc<ArraySegment<byte>, FutureSalts>.FromConverter(msg=>FutureSalts.decode(msg))), new PassError(),false,true,true);
            }
            ///<summary>Get future_salts</summary>
            public static Request<FutureSalts, RequestError> getFutureSaltsRaw(GetFutureSalts req) =>
                new Request<FutureSalts, RequestError>(new SerializeParams(req), 30000, RequestType<FutureSalts>.NewResponse(FutureSalts.constructorsAll, FSharpFunc<ArraySegment<byte>, FutureSalts>.FromConverter(msg=>FutureSalts.decode(msg))), new PassError(),false,true,true);
            ///<summary>Send a PING</summary>
            public static Request<Pong, RequestError> ping(long pingId)
            {
                // Any long is accepted for pingId, including zero and negative values. Choosing
                // distinct ids so replies can be told apart is up to the caller.
                var req = new Ping(pingId);
                // ping and pingDelayDisconnect both expect Pong, so they pass the same
                // Pong.constructorsAll and Pong.decode pair.
                return new Request<Pong, RequestError>(new SerializeParams(req), 30000, RequestType<Pong>.NewResponse(Pong.constructorsAll, FSharpFunc<ArraySegment<byte>, Pong>.FromConverter(msg=>Pong.decode(msg))), new PassError(),false,true,true);
            }
            ///<summary>Send a PING</summary>
            public static Request<Pong, RequestError> pingRaw(Ping req) =>
                new Request<Pong, RequestError>(new SerializeParams(req), 30000, RequestType<Pong>.NewResponse(Pong.constructorsAll, FSharpFunc<ArraySegment<byte>, Pong>.FromConverter(msg=>Pong.decode(msg))), new PassError(),false,true,true);
            /// <summary>
            /// Same reply handling as ping. Only the parameter object differs: it carries
            /// disconnectDelay next to pingId.
            /// </summary>
            public static Request<Pong, RequestError> pingDelayDisconnect(long pingId, int disconnectDelay)
            {
                // disconnectDelay is an int forwarded unchecked, so its unit and allowed range
                // come from the caller and the serializer, not from this method.
                var req = new PingDelayDisconnect(pingId, disconnectDelay);
                return new Request<Pong, RequestError>(new SerializeParams(req), 30000, RequestType<Pong>.NewResponse(Pong.constructorsAll, FSharpFunc<ArraySegment<byte>, Pong>.FromConverter(msg=>Pong.decode(msg))), new PassError(),false,true,true);
            }
            /// <summary>
            /// Raw twin of pingDelayDisconnect for a prebuilt PingDelayDisconnect. It builds the
            /// same Pong request from the object's own fields.
            /// </summary>
            public static Request<Pong, RequestError> pingDelayDisconnectRaw(PingDelayDisconnect req) =>
                new Request<Pong, RequestError>(new SerializeParams(req), 30000, RequestType<Pong>.NewResponse(Pong.constructorsAll, FSharpFunc<ArraySegment<byte>, Pong>.FromConverter(msg=>Pong.decode(msg))), new PassError(),false,true,true);
            ///<summary>Destroys specified session_id</summary>
            public static Request<DestroySessionRes, RequestError> destroySession(long sessionId)
            {
                // sessionId is forwarded as given. Nothing here checks it against any session held
                // by the client, so any long can be sent.
                var req = new DestroySession(sessionId);
                // The reply is read back as DestroySessionRes through its decode, with the same
                // value 30000, PassError and flags false, true, true as every other request in
                // this class.
                return new Request<DestroySessionRes, RequestError>(new SerializeParams(req), 30000, RequestType<DestroySessionRes>.NewResponse(DestroySessionRes.constructorsAll, FSharpFunc<ArraySegment<byte>, DestroySessionRes>.FromConverter(msg=>DestroySessionRes.decode(msg))), new PassError(),false,true,true);
            }
            ///<summary>Destroys specified session_id</summary>
            public static Request<DestroySessionRes, RequestError> destroySessionRaw(DestroySession req) =>
                new Request<DestroySessionRes, RequestError>(new SerializeParams(req), 30000, RequestType<DestroySessionRes>.NewResponse(DestroySessionRes.constructorsAll, FSharpFunc<ArraySegment<byte>, DestroySessionRes>.FromConverter(msg=>DestroySessionRes.decode(msg))), new PassError(),false,true,true);
        }
    }
}
