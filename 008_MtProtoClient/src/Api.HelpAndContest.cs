/*
 * Builds the parts that requests under Help and Contest are made of. Message classes are F#
 * functions from unit to SerializedType: on Invoke they wrap a Scheme.Params request object with
 * SerializedType.NewLib. Decoder classes turn a reply byte segment into the result type by calling
 * that type's static decode. Error classes hand a RequestError back unchanged. In the Help group
 * every operation except GetProxyData has a plain and a Raw set of these three whose bodies behave
 * the same. The Contest builders combine one set into a Request<Bool, RequestError>.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Help;
using MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Help
        {
            internal sealed partial class GetProxyDataRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Only takes an already built Help_GetProxyData, so the caller decides its
                /// contents and this object adds nothing to it.
                /// </summary>
                internal GetProxyDataRawMessage(Help_GetProxyData req)
                {
                    // Kept on the instance so the request is built once at construction and not
                    // rebuilt on each call.
                    this.req = req;
                }
            }

            /// <summary>
            /// Used as the response decoder for the raw proxy data request: it receives the reply
            /// bytes and yields a ProxyData.
            /// </summary>
            internal sealed class GetProxyDataRawDecoder : FSharpFunc<ArraySegment<byte>, ProxyData>
            {
                internal GetProxyDataRawDecoder()
                {
                }

                /// <summary>
                /// The segment goes to ProxyData.decode as it is, with no offset or length change
                /// here, so the caller must pass a segment that starts at the encoded result.
                /// </summary>
                public override ProxyData Invoke(ArraySegment<byte> msg)
                {
                    // Any exception thrown by ProxyData.decode on malformed bytes is not caught
                    // here and reaches whoever invoked the decoder.
                    return ProxyData.decode(msg);
                }
            }

            /// <summary>
            /// Error mapper for the raw proxy data request; it has the same shape as the request's
            /// error type, so the mapping is the identity.
            /// </summary>
            internal sealed class GetProxyDataRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetProxyDataRawError()
                {
                }

                /// <summary>
                /// Returns the same RequestError it receives, so callers see the error without any
                /// translation or wrapping.
                /// </summary>
                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetTermsOfServiceUpdateMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Holds no state, because the request it sends takes no parameters and is created
                /// fresh inside Invoke.
                /// </summary>
                internal GetTermsOfServiceUpdateMessage()
                {
                }
              /// <summary>
              /// Creates a new Help_GetTermsOfServiceUpdate on each Invoke, so two calls never
              /// share one parameter object; the unit argument is ignored.
              /// </summary>
              public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Help_GetTermsOfServiceUpdate());
            }

            /// <summary>
            /// Turns the reply to a terms-of-service update request into a TermsOfServiceUpdate
            /// through its static decode.
            /// </summary>
            internal sealed class GetTermsOfServiceUpdateDecoder : FSharpFunc<ArraySegment<byte>, TermsOfServiceUpdate>
            {
                internal GetTermsOfServiceUpdateDecoder()
                {
                }

                public override TermsOfServiceUpdate Invoke(ArraySegment<byte> msg)
                {
                    // The whole segment is handed on; exceptions from decode on bad input pass
                    // through uncaught.
                    return TermsOfServiceUpdate.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the terms-of-service update request; the RequestError type
            /// stays the same.
            /// </summary>
            internal sealed class GetTermsOfServiceUpdateError : FSharpFunc<RequestError, RequestError>
            {
                internal GetTermsOfServiceUpdateError()
                {
                }

                /// <summary>
                /// Returns the given RequestError unchanged.
                /// </summary>
                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetTermsOfServiceUpdateRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// The caller-supplied request that Invoke wraps; being a public mutable field, a
                /// change made before Invoke runs is what gets sent.
                /// </summary>
                public Help_GetTermsOfServiceUpdate req;

                internal GetTermsOfServiceUpdateRawMessage(Help_GetTermsOfServiceUpdate req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps the stored object itself, so repeated calls wrap the same reference and no
                /// new parameter object is created.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same decoding as the non-raw decoder: the reply segment goes straight to
            /// TermsOfServiceUpdate.decode.
            /// </summary>
            internal sealed class GetTermsOfServiceUpdateRawDecoder : FSharpFunc<ArraySegment<byte>, TermsOfServiceUpdate>
            {
                internal GetTermsOfServiceUpdateRawDecoder()
                {
                }

                public override TermsOfServiceUpdate Invoke(ArraySegment<byte> msg)
                {
                    return TermsOfServiceUpdate.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper that pairs with the raw terms-of-service message and decoder.
            /// </summary>
            internal sealed class GetTermsOfServiceUpdateRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetTermsOfServiceUpdateRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class AcceptTermsOfServiceMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// The accept-terms parameters supplied at construction; Invoke reads this field
                /// when it runs, not a copy made at construction.
                /// </summary>
                public Help_AcceptTermsOfService obj;

                internal AcceptTermsOfServiceMessage(Help_AcceptTermsOfService obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored Help_AcceptTermsOfService in SerializedType.NewLib; the unit
                /// argument plays no part.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// The reply to accepting terms is a Bool, so this decoder defers to Bool.decode on the
            /// received segment.
            /// </summary>
            internal sealed class AcceptTermsOfServiceDecoder : FSharpFunc<ArraySegment<byte>, Bool>
            {
                internal AcceptTermsOfServiceDecoder()
                {
                }

                public override Bool Invoke(ArraySegment<byte> msg)
                {
                    return Bool.decode(msg);
                }
            }

            /// <summary>
            /// Passes the RequestError for the accept-terms request through unchanged.
            /// </summary>
            internal sealed class AcceptTermsOfServiceError : FSharpFunc<RequestError, RequestError>
            {
                internal AcceptTermsOfServiceError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class AcceptTermsOfServiceRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Same role as the field in AcceptTermsOfServiceMessage; the raw variant differs
                /// only in its name.
                /// </summary>
                public Help_AcceptTermsOfService req;

                internal AcceptTermsOfServiceRawMessage(Help_AcceptTermsOfService req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Decodes the raw accept-terms reply exactly as the non-raw decoder does, through
            /// Bool.decode.
            /// </summary>
            internal sealed class AcceptTermsOfServiceRawDecoder : FSharpFunc<ArraySegment<byte>, Bool>
            {
                internal AcceptTermsOfServiceRawDecoder()
                {
                }

                public override Bool Invoke(ArraySegment<byte> msg)
                {
                    return Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw accept-terms request.
            /// </summary>
            internal sealed class AcceptTermsOfServiceRawError : FSharpFunc<RequestError, RequestError>
            {
                internal AcceptTermsOfServiceRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetDeepLinkInfoMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Deep link query parameters set by the constructor and wrapped, without change,
                /// each time Invoke runs.
                /// </summary>
                public Help_GetDeepLinkInfo obj;

                internal GetDeepLinkInfoMessage(Help_GetDeepLinkInfo obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Each call wraps the same Help_GetDeepLinkInfo reference in
                /// SerializedType.NewLib.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Turns the deep link reply into a DeepLinkInfo; parse errors from DeepLinkInfo.decode
            /// are not handled here.
            /// </summary>
            internal sealed class GetDeepLinkInfoDecoder : FSharpFunc<ArraySegment<byte>, DeepLinkInfo>
            {
                internal GetDeepLinkInfoDecoder()
                {
                }

                public override DeepLinkInfo Invoke(ArraySegment<byte> msg)
                {
                    return DeepLinkInfo.decode(msg);
                }
            }

            /// <summary>
            /// Returns the deep link request's RequestError unchanged.
            /// </summary>
            internal sealed class GetDeepLinkInfoError : FSharpFunc<RequestError, RequestError>
            {
                internal GetDeepLinkInfoError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetDeepLinkInfoRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Raw form of the deep link parameters, kept for Invoke in the same way as the
                /// non-raw field.
                /// </summary>
                public Help_GetDeepLinkInfo req;

                internal GetDeepLinkInfoRawMessage(Help_GetDeepLinkInfo req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same behaviour as GetDeepLinkInfoDecoder: the full segment is passed to
            /// DeepLinkInfo.decode.
            /// </summary>
            internal sealed class GetDeepLinkInfoRawDecoder : FSharpFunc<ArraySegment<byte>, DeepLinkInfo>
            {
                internal GetDeepLinkInfoRawDecoder()
                {
                }

                public override DeepLinkInfo Invoke(ArraySegment<byte> msg)
                {
                    return DeepLinkInfo.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw deep link request.
            /// </summary>
            internal sealed class GetDeepLinkInfoRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetDeepLinkInfoRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetAppConfigMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Stateless like GetTermsOfServiceUpdateMessage, because Help_GetAppConfig is
                /// built inside Invoke with no arguments.
                /// </summary>
                internal GetAppConfigMessage()
                {
                }
              /// <summary>
              /// Builds a new Help_GetAppConfig on each Invoke and wraps it as a Lib payload.
              /// </summary>
              public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Help_GetAppConfig());
            }

            /// <summary>
            /// The app config reply is decoded as a JSONValue, so callers get a generic JSON tree,
            /// not a typed config object.
            /// </summary>
            internal sealed class GetAppConfigDecoder : FSharpFunc<ArraySegment<byte>, JSONValue>
            {
                internal GetAppConfigDecoder()
                {
                }

                public override JSONValue Invoke(ArraySegment<byte> msg)
                {
                    return JSONValue.decode(msg);
                }
            }

            /// <summary>
            /// Returns the app config request's error unchanged.
            /// </summary>
            internal sealed class GetAppConfigError : FSharpFunc<RequestError, RequestError>
            {
                internal GetAppConfigError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetAppConfigRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Caller-supplied Help_GetAppConfig; unlike the non-raw message, the same instance
                /// is wrapped on each Invoke.
                /// </summary>
                public Help_GetAppConfig req;

                internal GetAppConfigRawMessage(Help_GetAppConfig req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Decodes the raw app config reply through JSONValue.decode, the same as the non-raw
            /// decoder.
            /// </summary>
            internal sealed class GetAppConfigRawDecoder : FSharpFunc<ArraySegment<byte>, JSONValue>
            {
                internal GetAppConfigRawDecoder()
                {
                }

                public override JSONValue Invoke(ArraySegment<byte> msg)
                {
                    return JSONValue.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw app config request.
            /// </summary>
            internal sealed class GetAppConfigRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetAppConfigRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class SaveAppLogMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Log-saving parameters given at construction and wrapped by Invoke when it runs.
                /// </summary>
                public Help_SaveAppLog obj;

                internal SaveAppLogMessage(Help_SaveAppLog obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored Help_SaveAppLog; the unit argument is ignored.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// The reply to saving an app log is a Bool, read with Bool.decode from the full
            /// segment.
            /// </summary>
            internal sealed class SaveAppLogDecoder : FSharpFunc<ArraySegment<byte>, Bool>
            {
                internal SaveAppLogDecoder()
                {
                }

                public override Bool Invoke(ArraySegment<byte> msg)
                {
                    return Bool.decode(msg);
                }
            }

            /// <summary>
            /// Passes the save-log RequestError through unchanged.
            /// </summary>
            internal sealed class SaveAppLogError : FSharpFunc<RequestError, RequestError>
            {
                internal SaveAppLogError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class SaveAppLogRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Raw form of the save-log parameters, used the same way as in SaveAppLogMessage.
                /// </summary>
                public Help_SaveAppLog req;

                internal SaveAppLogRawMessage(Help_SaveAppLog req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same decoding as SaveAppLogDecoder: the reply segment goes to Bool.decode.
            /// </summary>
            internal sealed class SaveAppLogRawDecoder : FSharpFunc<ArraySegment<byte>, Bool>
            {
                internal SaveAppLogRawDecoder()
                {
                }

                public override Bool Invoke(ArraySegment<byte> msg)
                {
                    return Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw save-log request.
            /// </summary>
            internal sealed class SaveAppLogRawError : FSharpFunc<RequestError, RequestError>
            {
                internal SaveAppLogRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetPassportConfigMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Passport config parameters kept from construction and wrapped by Invoke.
                /// </summary>
                public Help_GetPassportConfig obj;

                internal GetPassportConfigMessage(Help_GetPassportConfig obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Each call wraps the same Help_GetPassportConfig reference in
                /// SerializedType.NewLib.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Turns the passport config reply into PassportConfig through its static decode;
            /// decode failures are not caught here.
            /// </summary>
            internal sealed class GetPassportConfigDecoder : FSharpFunc<ArraySegment<byte>, PassportConfig>
            {
                internal GetPassportConfigDecoder()
                {
                }

                public override PassportConfig Invoke(ArraySegment<byte> msg)
                {
                    return PassportConfig.decode(msg);
                }
            }

            /// <summary>
            /// Returns the passport config request's error unchanged.
            /// </summary>
            internal sealed class GetPassportConfigError : FSharpFunc<RequestError, RequestError>
            {
                internal GetPassportConfigError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetPassportConfigRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Raw form of the passport config parameters, stored for Invoke.
                /// </summary>
                public Help_GetPassportConfig req;

                internal GetPassportConfigRawMessage(Help_GetPassportConfig req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Decodes the raw passport config reply the same way as GetPassportConfigDecoder.
            /// </summary>
            internal sealed class GetPassportConfigRawDecoder : FSharpFunc<ArraySegment<byte>, PassportConfig>
            {
                internal GetPassportConfigRawDecoder()
                {
                }

                public override PassportConfig Invoke(ArraySegment<byte> msg)
                {
                    return PassportConfig.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw passport config request.
            /// </summary>
            internal sealed class GetPassportConfigRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetPassportConfigRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetSupportNameMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Stateless, because Help_GetSupportName is created inside Invoke with no
                /// arguments.
                /// </summary>
                internal GetSupportNameMessage()
                {
                }
              /// <summary>
              /// Creates a new Help_GetSupportName on each Invoke and wraps it as a Lib payload.
              /// </summary>
              public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Help_GetSupportName());
            }

            /// <summary>
            /// Turns the support name reply into SupportName through its static decode.
            /// </summary>
            internal sealed class GetSupportNameDecoder : FSharpFunc<ArraySegment<byte>, SupportName>
            {
                internal GetSupportNameDecoder()
                {
                }

                public override SupportName Invoke(ArraySegment<byte> msg)
                {
                    return SupportName.decode(msg);
                }
            }

            /// <summary>
            /// Returns the support name request's RequestError unchanged.
            /// </summary>
            internal sealed class GetSupportNameError : FSharpFunc<RequestError, RequestError>
            {
                internal GetSupportNameError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetSupportNameRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Caller-supplied Help_GetSupportName; the same instance is wrapped on each
                /// Invoke.
                /// </summary>
                public Help_GetSupportName req;

                internal GetSupportNameRawMessage(Help_GetSupportName req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same decoding as GetSupportNameDecoder, via SupportName.decode on the full segment.
            /// </summary>
            internal sealed class GetSupportNameRawDecoder : FSharpFunc<ArraySegment<byte>, SupportName>
            {
                internal GetSupportNameRawDecoder()
                {
                }

                public override SupportName Invoke(ArraySegment<byte> msg)
                {
                    return SupportName.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw support name request.
            /// </summary>
            internal sealed class GetSupportNameRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetSupportNameRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetUserInfoMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// User info query parameters kept from construction; Invoke wraps this field as it
                /// is at call time.
                /// </summary>
                public Help_GetUserInfo obj;

                internal GetUserInfoMessage(Help_GetUserInfo obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored Help_GetUserInfo; the unit argument plays no part.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the user info reply as UserInfo, the same result type that the
            /// edit-user-info decoders return.
            /// </summary>
            internal sealed class GetUserInfoDecoder : FSharpFunc<ArraySegment<byte>, UserInfo>
            {
                internal GetUserInfoDecoder()
                {
                }

                public override UserInfo Invoke(ArraySegment<byte> msg)
                {
                    return UserInfo.decode(msg);
                }
            }

            /// <summary>
            /// Returns the user info request's error unchanged.
            /// </summary>
            internal sealed class GetUserInfoError : FSharpFunc<RequestError, RequestError>
            {
                internal GetUserInfoError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class GetUserInfoRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Raw form of the user info parameters, stored for Invoke.
                /// </summary>
                public Help_GetUserInfo req;

                internal GetUserInfoRawMessage(Help_GetUserInfo req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same decoding as GetUserInfoDecoder: the segment goes to UserInfo.decode.
            /// </summary>
            internal sealed class GetUserInfoRawDecoder : FSharpFunc<ArraySegment<byte>, UserInfo>
            {
                internal GetUserInfoRawDecoder()
                {
                }

                public override UserInfo Invoke(ArraySegment<byte> msg)
                {
                    return UserInfo.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw user info request.
            /// </summary>
            internal sealed class GetUserInfoRawError : FSharpFunc<RequestError, RequestError>
            {
                internal GetUserInfoRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class EditUserInfoMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Edit parameters kept from construction; because the field is public, changes
                /// made before Invoke runs are what gets serialized.
                /// </summary>
                public Help_EditUserInfo obj;

                internal EditUserInfoMessage(Help_EditUserInfo obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored Help_EditUserInfo in SerializedType.NewLib.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Editing returns the updated info, so the reply is decoded as UserInfo, the same as a
            /// plain get.
            /// </summary>
            internal sealed class EditUserInfoDecoder : FSharpFunc<ArraySegment<byte>, UserInfo>
            {
                internal EditUserInfoDecoder()
                {
                }

                public override UserInfo Invoke(ArraySegment<byte> msg)
                {
                    return UserInfo.decode(msg);
                }
            }

            /// <summary>
            /// Returns the edit request's RequestError unchanged.
            /// </summary>
            internal sealed class EditUserInfoError : FSharpFunc<RequestError, RequestError>
            {
                internal EditUserInfoError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            internal sealed partial class EditUserInfoRawMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Raw form of the edit parameters, stored for Invoke.
                /// </summary>
                public Help_EditUserInfo req;

                internal EditUserInfoRawMessage(Help_EditUserInfo req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same decoding as EditUserInfoDecoder, via UserInfo.decode.
            /// </summary>
            internal sealed class EditUserInfoRawDecoder : FSharpFunc<ArraySegment<byte>, UserInfo>
            {
                internal EditUserInfoRawDecoder()
                {
                }

                public override UserInfo Invoke(ArraySegment<byte> msg)
                {
                    return UserInfo.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the raw edit request.
            /// </summary>
            internal sealed class EditUserInfoRawError : FSharpFunc<RequestError, RequestError>
            {
                internal EditUserInfoRawError()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }
        }

        [Microsoft.FSharp.Core.RequireQualifiedAccess()]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        public static partial class Contest
        {
            /// <summary>
            /// Marks each of the five parameters as its own argument group, so F# callers see a
            /// curried function and can apply it one argument at a time.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
            public static Request<Bool, RequestError> saveDeveloperInfo(int vkId, string name, string phoneNumber, int age, string city)
            {
                // Packs the five arguments, in the order they are given, into one parameter
                // object, which the message then holds.
                var req = new MtProto.Api.Scheme.Params.Contest_SaveDeveloperInfo(vkId, name, phoneNumber, age, city);

                // The Request gets the message function, the number 30000, a Response request type
                // built from Bool.constructorsAll and the decoder, the identity error mapper, then
                // the flags false, true, true; saveDeveloperInfoRaw passes the same values.
                return new Request<Bool, RequestError>(new Api.Contest.SaveDeveloperInfoMessage(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new Api.Contest.SaveDeveloperInfoDecoder()), new Api.Contest.SaveDeveloperInfoError(),
                false, true, true);
            }

            /// <summary>
            /// For callers who already hold a Contest_SaveDeveloperInfo: it is passed on as is,
            /// with no field-by-field rebuild.
            /// </summary>
            public static Request<Bool, RequestError> saveDeveloperInfoRaw(Contest_SaveDeveloperInfo req)
            {
                // Differs from saveDeveloperInfo only in using the Raw message, decoder and error
                // classes; the number and the flags are the same.
                return new Request<Bool, RequestError>(new Api.Contest.SaveDeveloperInfoRawMessage(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new Api.Contest.SaveDeveloperInfoRawDecoder()), new Api.Contest.SaveDeveloperInfoRawError(),
                           false, true, true);
            }

            internal sealed partial class SaveDeveloperInfoMessage : FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// The developer-info parameters the message wraps; saveDeveloperInfo fills it with
                /// the object it builds from its arguments.
                /// </summary>
                public Contest_SaveDeveloperInfo obj;

                internal SaveDeveloperInfoMessage(Contest_SaveDeveloperInfo obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the stored Contest_SaveDeveloperInfo in SerializedType.NewLib on each
                /// call, ignoring the unit argument.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }
        }
    }
}
