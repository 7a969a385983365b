using System;
using System.Numerics;

using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Help;
using MtProto.Api.Scheme.Messages;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Scheme.Updates;
using MtProto.Api.Scheme.Upload;
using static MtProto.Client.Client;

namespace MtProto.Client {
    public static partial class Api {

        public static partial class Phone {
            /// <summary>
            /// Get phone call configuration
            /// </summary>
            public static Request<DataJSON, RequestError> getCallConfig { get; } = getCallConfigRaw(getCallConfigParams);

            /// <summary>
            /// Get phone call configuration
            /// </summary>
            internal static Phone_GetCallConfig getCallConfigParams { get => new Phone_GetCallConfig(); }

            /// <summary>
            /// Get phone call configuration
            /// </summary>
            public static Request<DataJSON, RequestError> getCallConfigRaw(Phone_GetCallConfig req) => new Request<DataJSON, RequestError>(new SerializeParams(req), 30000, RequestType<DataJSON>.NewResponse(DataJSON.constructorsAll, (x => DataJSON.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Start a telegram phone call
            /// </summary>
            public static Request<PhoneCall, RequestError> requestCall(bool video, InputUser userId, int randomId, byte[] gAHash, PhoneCallProtocol protocol) {
                var a = new Phone_RequestCall(video, userId, randomId, gAHash, protocol);
                return requestCallRaw(a);
            }

            /// <summary>
            /// Start a telegram phone call
            /// </summary>
            public static Request<PhoneCall, RequestError> requestCallRaw(Phone_RequestCall req) => new Request<PhoneCall, RequestError>(new SerializeParams(req), 30000, RequestType<PhoneCall>.NewResponse(PhoneCall.constructorsAll, (x => PhoneCall.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Accept an incoming phone call
            /// </summary>
            public static Request<PhoneCall, RequestError> acceptCall(InputPhoneCall peer, BigInteger gB, PhoneCallProtocol protocol) {
                var a = new Phone_AcceptCall(peer, gB, protocol);
                return acceptCallRaw(a);
            }

            /// <summary>
            /// Accept an incoming phone call
            /// </summary>
            public static Request<PhoneCall, RequestError> acceptCallRaw(Phone_AcceptCall req) => new Request<PhoneCall, RequestError>(new SerializeParams(req), 30000, RequestType<PhoneCall>.NewResponse(PhoneCall.constructorsAll, (x => PhoneCall.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Complete phone call E2E encryption key exchange »
            /// </summary>
            public static Request<PhoneCall, RequestError> confirmCall(InputPhoneCall peer, BigInteger gA, long keyFingerprint, PhoneCallProtocol protocol) {
                var a = new Phone_ConfirmCall(peer, gA, keyFingerprint, protocol);
                return confirmCallRaw(a);
            }

            /// <summary>
            /// Complete phone call E2E encryption key exchange »
            /// </summary>
            public static Request<PhoneCall, RequestError> confirmCallRaw(Phone_ConfirmCall req) => new Request<PhoneCall, RequestError>(new SerializeParams(req), 30000, RequestType<PhoneCall>.NewResponse(PhoneCall.constructorsAll, (x => PhoneCall.decode(x))), new PassError(), false, true, true);

#if REPEAT // receivedCall, discardCall, setCallRating, saveCallDebug (+Raw): built from Api.Calls.cs
            /// <summary>
            /// Notify the server that a phone call was received
            /// </summary>
            public static Request<Bool, RequestError> receivedCall(InputPhoneCall peer) {
                var a = new Phone_ReceivedCall(peer);
                return receivedCallRaw(a);
            }

            /// <summary>
            /// Notify the server that a phone call was received
            /// </summary>
            public static Request<Bool, RequestError> receivedCallRaw(Phone_ReceivedCall req) => new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, (x => Bool.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Refuse or end running call
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> discardCall(bool video, InputPhoneCall peer, int duration, PhoneCallDiscardReason reason, long connectionId) {
                var a = new Phone_DiscardCall(video, peer, duration, reason, connectionId);
                return discardCallRaw(a);
            }

            /// <summary>
            /// Refuse or end running call
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> discardCallRaw(Phone_DiscardCall req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, (x => MtProto.Api.Scheme.Common.Updates.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Rate a call
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> setCallRating(bool userInitiative, InputPhoneCall peer, int rating, string comment) {
                var a = new Phone_SetCallRating(userInitiative, peer, rating, comment);
                return setCallRatingRaw(a);
            }

            /// <summary>
            /// Rate a call
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> setCallRatingRaw(Phone_SetCallRating req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, (x => MtProto.Api.Scheme.Common.Updates.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Send phone call debug data to server
            /// </summary>
            public static Request<Bool, RequestError> saveCallDebug(InputPhoneCall peer, DataJSON debug) {
                var a = new Phone_SaveCallDebug(peer, debug);
                return saveCallDebugRaw(a);
            }

            /// <summary>
            /// Send phone call debug data to server
            /// </summary>
            public static Request<Bool, RequestError> saveCallDebugRaw(Phone_SaveCallDebug req) => new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, (x => Bool.decode(x))), new PassError(), false, true, true);
#endif
        }

        public static partial class Channels {
#if REPEAT // editCreator, editLocation, toggleSlowMode (+Raw): built from Channels.cs
            /// <summary>
            /// Change the creator of a channel
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editCreator(InputChannel channel, InputUser userId, TL2faPassword password) {
                var a = new Channels_EditCreator(channel, userId, password);
                return editCreatorRaw(a);
            }

            /// <summary>
            /// Change the creator of a channel
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editCreatorRaw(Channels_EditCreator req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, (x => MtProto.Api.Scheme.Common.Updates.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Edit location of geogroup
            /// </summary>
            public static Request<Bool, RequestError> editLocation(InputChannel channel, InputGroupLocation geoPoint, string address) {
                var obj = new Channels_EditLocation(channel, geoPoint, address);
                return editLocationRaw(obj);
            }

            /// <summary>
            /// Edit location of geogroup
            /// </summary>
            public static Request<Bool, RequestError> editLocationRaw(Channels_EditLocation req) => new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, (x => Bool.decode(x))), new PassError(), false, true, true);

            /// <summary>
            /// Set the minimum interval between sending messages by regular users.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> toggleSlowMode(InputChannel channel, int seconds) {
                var obj = new Channels_ToggleSlowMode(channel, seconds);
                return toggleSlowModeRaw(obj);
            }

            /// <summary>
            /// Set the minimum interval between sending messages by regular users.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> toggleSlowModeRaw(Channels_ToggleSlowMode req) => new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, (x => MtProto.Api.Scheme.Common.Updates.decode(x))), new PassError(), false, true, true);
#endif
        }
    }
}
