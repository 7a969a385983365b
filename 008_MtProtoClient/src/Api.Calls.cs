/*
 * Builds request descriptors for call and phone operations, one pair of static factories per
 * operation. The first form of each pair wraps its arguments in the matching params object, and
 * the Raw form takes that object ready-made; past that point the two build the same Request. Each
 * factory wraps the params in SerializeParams and attaches a response decoder for the expected
 * result type. The methods keep no state and nothing is shared between calls, so they can be
 * called in any order and any number of times.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Client;

namespace MtProto.Client {
    public static partial class Api {
        public static partial class Call {
            /// <summary>
            /// Builds a fresh Request each time it is called, decoding the reply as a
            /// CallDescription; title and peer are not checked here and go straight into the params
            /// constructor, so any check on empty or null values is left to that constructor or the
            /// server.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Call.CallDescription, RequestError> initiate(
                InputPeer peer, string title
            ) {
                // Building the params object first lets this method end in the same Request
                // construction as initiateRaw, so the two cannot drift apart as long as both
                // blocks are edited together.
                var req = new MtProto.Api.Scheme.Params.Call_Initiate(peer, title);
                
                // The decoder is a C# lambda turned into an F# function by FuncConvert.FromFunc,
                // because RequestType.NewResponse takes an F# function from ArraySegment<byte> to
                // the result; it goes in together with CallDescription.constructorsAll, and the
                // literal 30000, PassError and the three flags match every other factory in this
                // file.
                return new Request<MtProto.Api.Scheme.Call.CallDescription, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Call.CallDescription>.NewResponse(
                        MtProto.Api.Scheme.Call.CallDescription.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Call.CallDescription>(msg => MtProto.Api.Scheme.Call.CallDescription.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Same Request as initiate, but for a caller who already holds a Call_Initiate, for
            /// example one built elsewhere and reused; a change to the settings here must be
            /// mirrored in initiate or the two forms will behave differently.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Call.CallDescription, RequestError> initiateRaw(
                MtProto.Api.Scheme.Params.Call_Initiate req
            ) => new Request<MtProto.Api.Scheme.Call.CallDescription, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Call.CallDescription>.NewResponse(
                        MtProto.Api.Scheme.Call.CallDescription.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Call.CallDescription>(msg => MtProto.Api.Scheme.Call.CallDescription.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// Like initiate, the reply decodes as a CallDescription, so join and initiate hand the
            /// caller the same result type; the callId string is passed through unchecked.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Call.CallDescription, RequestError> join(
                string callId
            ) {
                // Only the params type differs from initiate; the serializer wrapper and decoder
                // setup below are identical.
                var req = new MtProto.Api.Scheme.Params.Call_Join(callId);
                
                return new Request<MtProto.Api.Scheme.Call.CallDescription, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Call.CallDescription>.NewResponse(
                        MtProto.Api.Scheme.Call.CallDescription.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Call.CallDescription>(msg => MtProto.Api.Scheme.Call.CallDescription.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of join; it builds the same Request from a Call_Join the caller made, so
            /// the settings must stay in step with join.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Call.CallDescription, RequestError> joinRaw(
                MtProto.Api.Scheme.Params.Call_Join req
            ) => new Request<MtProto.Api.Scheme.Call.CallDescription, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Call.CallDescription>.NewResponse(
                        MtProto.Api.Scheme.Call.CallDescription.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Call.CallDescription>(msg => MtProto.Api.Scheme.Call.CallDescription.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// Unlike the two methods above, the reply decodes as Bool rather than a call
            /// description, using Bool.constructorsAll and Bool.decode; callId and reason go into
            /// Call_Disconnect as given.
            /// </summary>
            public static Request<Bool, RequestError> disconnect(
                string callId, MtProto.Api.Scheme.Call.DisconnectReason reason
            ) {
                var req = new MtProto.Api.Scheme.Params.Call_Disconnect(callId, reason);
                
                return new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of disconnect, producing the same Bool-typed Request from a ready
            /// Call_Disconnect; keep its arguments in step with disconnect.
            /// </summary>
            public static Request<Bool, RequestError> disconnectRaw(
                MtProto.Api.Scheme.Params.Call_Disconnect req
            ) => new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// Sends a call id together with an integer participant id and expects a Bool back;
            /// participantId is not range-checked here, so zero or negative values reach the params
            /// object unchanged.
            /// </summary>
            public static Request<Bool, RequestError> connected(
                string callId, int participantId
            ) {
                var req = new MtProto.Api.Scheme.Params.Call_Connected(callId, participantId);
                
                return new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of connected; the only difference from connected is where the
            /// Call_Connected object comes from.
            /// </summary>
            public static Request<Bool, RequestError> connectedRaw(
                MtProto.Api.Scheme.Params.Call_Connected req
            ) => new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// The only Call factory whose params take a single structured SignalingMessage instead
            /// of ids; the message object is handed to Call_SendSignalingMessage as is, and a Bool
            /// reply is expected.
            /// </summary>
            public static Request<Bool, RequestError> sendSignalingMessage(
                MtProto.Api.Scheme.Call.SignalingMessage message
            ) {
                var req = new MtProto.Api.Scheme.Params.Call_SendSignalingMessage(message);
                
                return new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of sendSignalingMessage, and the last of the five pairs in Call; each of
            /// them passes the same literal arguments, so a change meant for all of them has to be
            /// made in all ten methods.
            /// </summary>
            public static Request<Bool, RequestError> sendSignalingMessageRaw(
                MtProto.Api.Scheme.Params.Call_SendSignalingMessage req
            ) => new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
        }
        
        public static partial class Phone {
            /// <summary>
            /// The Phone factories follow the same pattern as Call but key on a peerId string; this
            /// one expects a Bool reply and passes peerId through unchecked.
            /// </summary>
            public static Request<Bool, RequestError> receivedCall(
                string peerId
            ) {
                var req = new MtProto.Api.Scheme.Params.Phone_ReceivedCall(peerId);
                
                return new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of receivedCall, giving the same Request from a ready Phone_ReceivedCall.
            /// </summary>
            public static Request<Bool, RequestError> receivedCallRaw(
                MtProto.Api.Scheme.Params.Phone_ReceivedCall req
            ) => new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// Unlike the Bool-typed factories, this one decodes the reply as Updates through
            /// Updates.constructorsAll and Updates.decode, so the caller gets an Updates value
            /// instead of a flag.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> discardCall(
                string peerId, MtProto.Api.Scheme.Call.DisconnectReason reason
            ) {
                var req = new MtProto.Api.Scheme.Params.Phone_DiscardCall(peerId, reason);
                
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(
                        MtProto.Api.Scheme.Common.Updates.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// This is the prebuilt form of discardCall. It decodes Updates through
            /// MtProto.Api.Scheme.Common.Updates.constructorsAll.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> discardCallRaw(
                MtProto.Api.Scheme.Params.Phone_DiscardCall req
            ) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(
                        MtProto.Api.Scheme.Common.Updates.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// Also decodes the reply as Updates; rating and comment go into Phone_SetCallRating
            /// without any range or length check, so for example a rating of 0 or a null comment is
            /// sent just as given.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> setCallRating(
                string peerId, int rating, string comment
            ) {
                var req = new MtProto.Api.Scheme.Params.Phone_SetCallRating(peerId, rating, comment);
                
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(
                        MtProto.Api.Scheme.Common.Updates.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of setCallRating, with the same Updates decoder and settings.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> setCallRatingRaw(
                MtProto.Api.Scheme.Params.Phone_SetCallRating req
            ) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(
                        MtProto.Api.Scheme.Common.Updates.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            
            /// <summary>
            /// Expects a Bool reply; the data string is passed on exactly as the caller gives it,
            /// with no size limit or format check applied here.
            /// </summary>
            public static Request<Bool, RequestError> saveCallDebug(
                string peerId, string data
            ) {
                var req = new MtProto.Api.Scheme.Params.Phone_SaveCallDebug(peerId, data);
                
                return new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
            }
            
            /// <summary>
            /// Raw form of saveCallDebug and the last factory in Phone; like every other factory
            /// here it creates a new SerializeParams, PassError and decoder on each call rather
            /// than reusing shared instances.
            /// </summary>
            public static Request<Bool, RequestError> saveCallDebugRaw(
                MtProto.Api.Scheme.Params.Phone_SaveCallDebug req
            ) => new Request<Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Bool>.NewResponse(
                        Bool.constructorsAll,
                        FuncConvert.FromFunc<ArraySegment<byte>, Bool>(msg => Bool.decode(msg))
                    ),new PassError(),
                    false,
                    true,
                    true
                );
        }
    }
}
