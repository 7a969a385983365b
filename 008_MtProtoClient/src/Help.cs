/*
 * Builds request descriptions for the Help API calls without sending anything. Each Raw method
 * wraps a parameter object in SerializeParams and pairs it with the constructor set and decoder of
 * the expected result type. Each plain method only packs its arguments into that parameter object
 * and calls the matching Raw method. All three requests share the 30000 value, PassError and the
 * same three flags.
 */
using MtProto;
using MtProto.Api.Scheme;
using MtProto.Client;
using Microsoft.FSharp.Core;
using System.Numerics;
using MtProto.Api.Scheme.Help;
using static MtProto.Client.Client;

namespace MtProto.Client {
    public static partial class Api {

        public static partial class Help {
            /// <summary>
            /// The response descriptor carries both SupportName.constructorsAll and
            /// SupportName.decode, so the reply is described by its accepted constructors as well
            /// as how to decode it.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Help.SupportName, RequestError> getSupportNameRaw(MtProto.Api.Scheme.Params.Help_GetSupportName req) =>
                new Request<MtProto.Api.Scheme.Help.SupportName, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Help.SupportName>.NewResponse(
                        MtProto.Api.Scheme.Help.SupportName.constructorsAll,
                        (msg => MtProto.Api.Scheme.Help.SupportName.decode(msg))),new PassError(),
                    false,
                    true,
                    true);

            /// <summary>
            /// Only builds Help_GetUserInfo from the user, so changes to request settings belong in
            /// getUserInfoRaw.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Help.UserInfo, RequestError> getUserInfo(MtProto.Api.Scheme.Common.InputUser userId) =>
                getUserInfoRaw(new MtProto.Api.Scheme.Params.Help_GetUserInfo(userId));

            /// <summary>
            /// Uses the same UserInfo decoding as editUserInfoRaw, because both calls answer with a
            /// UserInfo.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Help.UserInfo, RequestError> getUserInfoRaw(MtProto.Api.Scheme.Params.Help_GetUserInfo req) =>
                new Request<MtProto.Api.Scheme.Help.UserInfo, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Help.UserInfo>.NewResponse(
                        MtProto.Api.Scheme.Help.UserInfo.constructorsAll,
                        (msg => MtProto.Api.Scheme.Help.UserInfo.decode(msg))),new PassError(),
                    false,
                    true,
                    true);

            /// <summary>
            /// The message and entities go into Help_EditUserInfo as given.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Help.UserInfo, RequestError> editUserInfo(MtProto.Api.Scheme.Common.InputUser userId, string message, MtProto.Api.Scheme.Common.MessageEntity[] entities) =>
                editUserInfoRaw(new MtProto.Api.Scheme.Params.Help_EditUserInfo(userId, message, entities));

            /// <summary>
            /// Matches getUserInfoRaw except for the parameter type it serializes.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Help.UserInfo, RequestError> editUserInfoRaw(MtProto.Api.Scheme.Params.Help_EditUserInfo req) =>
                new Request<MtProto.Api.Scheme.Help.UserInfo, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Help.UserInfo>.NewResponse(
                        MtProto.Api.Scheme.Help.UserInfo.constructorsAll,
                        (msg => MtProto.Api.Scheme.Help.UserInfo.decode(msg))),new PassError(),
                    false,
                    true,
                    true);
        }
    }
}
