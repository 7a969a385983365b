/*
 * Constructs Request objects for the Auth group of calls; the methods here only build and return
 * them. Most calls come in two forms: one takes plain arguments and wraps them in the matching
 * Params object, and a Raw form takes a ready Params object. Both forms then construct an
 * identical Request. Every Request here wraps its parameters in SerializeParams, passes the value
 * 30000, builds its response type from the result type's constructorsAll list and decode function,
 * and adds a new PassError and the flags false, true, true. The password-recovery call takes no
 * arguments, so it is also exposed as a property holding one Request built once at type
 * initialization.
 */
using System;
using System.Numerics;

using MtProto.Client;
using M = MtProto.Api.Scheme;
using Common = MtProto.Api.Scheme.Common;
using Params = MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    /// <include file="../docs/Api.xml" path="doc/ApiModule"/>
    public static partial class Api
    {
        /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/*' />
        public static partial class Auth
        {
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="resetAuthorizations"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetAuthorizationsRaw(
                Params.Auth_ResetAuthorizations req)
            {
                // Only the Raw form of this call is defined here, so callers must build
                // Params.Auth_ResetAuthorizations themselves. The reply is decoded as Common.Bool
                // through that type's constructorsAll list and its decode delegate, which receives
                // the reply bytes as an ArraySegment.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="exportAuthorization"]/*' />
            public static Request<M.Auth.ExportedAuthorization, RequestError> exportAuthorization(
                Int32 dcId)
            {
                // Packs the single dcId argument into a parameter object, so the Request below
                // matches what exportAuthorizationRaw builds from an equal object.
                var obj = new Params.Auth_ExportAuthorization(dcId);
                // The response type binds ExportedAuthorization.constructorsAll to
                // ExportedAuthorization.decode, so the answer is read as an ExportedAuthorization.
                // The remaining arguments are the same fixed set used by every builder in this
                // class.
                return new Request<M.Auth.ExportedAuthorization, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<M.Auth.ExportedAuthorization>.NewResponse(M.Auth.ExportedAuthorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.ExportedAuthorization>(M.Auth.ExportedAuthorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="exportAuthorizationRaw"]/*' />
            public static Request<M.Auth.ExportedAuthorization, RequestError> exportAuthorizationRaw(
                Params.Auth_ExportAuthorization req)
            {
                // Lets a caller that already holds an Auth_ExportAuthorization skip the argument
                // list. Apart from that, the Request is built exactly as in exportAuthorization.
                return new Request<M.Auth.ExportedAuthorization, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.ExportedAuthorization>.NewResponse(M.Auth.ExportedAuthorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.ExportedAuthorization>(M.Auth.ExportedAuthorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="importAuthorization"]/*' />
            public static Request<M.Auth.Authorization, RequestError> importAuthorization(
                Int32 id, Byte[] bytes)
            {
                // id and bytes are not checked here, so either value, including a null bytes
                // array, reaches the Params constructor exactly as given.
                var obj = new Params.Auth_ImportAuthorization(id, bytes);
                // Decoded as M.Auth.Authorization. importBotAuthorization, checkPassword and
                // recoverPassword decode the same type, so all four return
                // Request<M.Auth.Authorization, RequestError>.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="importAuthorizationRaw"]/*' />
            public static Request<M.Auth.Authorization, RequestError> importAuthorizationRaw(
                Params.Auth_ImportAuthorization req)
            {
                // Raw counterpart of importAuthorization. The caller's object is wrapped by
                // SerializeParams directly, with the same timeout value, decoder and flags.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="bindTempAuthKey"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> bindTempAuthKey(
                Int64 permAuthKeyId, Int64 nonce, Int32 expiresAt, Byte[] encryptedMessage)
            {
                // The four values go into Auth_BindTempAuthKey in the order permAuthKeyId, nonce,
                // expiresAt, encryptedMessage. This method passes the encryptedMessage array
                // reference along without copying it.
                var obj = new Params.Auth_BindTempAuthKey(permAuthKeyId, nonce, expiresAt, encryptedMessage);
                // The reply is a plain Common.Bool, the same result type used by
                // resetAuthorizationsRaw, cancelCode and dropTempAuthKeys.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="bindTempAuthKeyRaw"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> bindTempAuthKeyRaw(
                Params.Auth_BindTempAuthKey req)
            {
                // Raw counterpart of bindTempAuthKey for callers that assemble the Params object
                // themselves. The Request is otherwise the same.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="importBotAuthorization"]/*' />
            public static Request<M.Auth.Authorization, RequestError> importBotAuthorization(
                Int32 flags, Int32 apiId, String apiHash, String botAuthToken)
            {
                // flags is passed as a bare Int32 next to apiId, apiHash and botAuthToken. No bit
                // is set, cleared or checked here, so the caller supplies the whole value.
                var obj = new Params.Auth_ImportBotAuthorization(flags, apiId, apiHash, botAuthToken);
                // Bot sign-in decodes to the same M.Auth.Authorization result as the other sign-in
                // calls in this class.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="importBotAuthorizationRaw"]/*' />
            public static Request<M.Auth.Authorization, RequestError> importBotAuthorizationRaw(
                Params.Auth_ImportBotAuthorization req)
            {
                // Raw counterpart of importBotAuthorization. It takes the prepared
                // Auth_ImportBotAuthorization and builds an identical Request.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="checkPassword"]/*' />
            public static Request<M.Auth.Authorization, RequestError> checkPassword(
                MtProto.Api.Scheme.Common.InputCheckPasswordSRP password)
            {
                // password arrives as a finished InputCheckPasswordSRP value. This method does no
                // computation on it and only wraps it in the parameter object.
                var obj = new Params.Auth_CheckPassword(password);
                // The result is decoded as M.Auth.Authorization, the same type as the other
                // sign-in paths here.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="checkPasswordRaw"]/*' />
            public static Request<M.Auth.Authorization, RequestError> checkPasswordRaw(
                Params.Auth_CheckPassword req)
            {
                // Raw counterpart of checkPassword. It is useful when the Auth_CheckPassword
                // object has already been built elsewhere.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <summary>
            /// One shared parameter object serves the argument-less recovery request. It must stay
            /// above requestPasswordRecovery, because static initializers in one declaration run in
            /// textual order; moved below, it would still be null when requestPasswordRecoveryRaw
            /// is called. Because of this, requestPasswordRecovery is computed once at type
            /// initialization, and every read returns that same Request instance instead of a new
            /// one.
            /// </summary>
            internal static Params.Auth_RequestPasswordRecovery requestPasswordRecoveryParams { get; } = new Params.Auth_RequestPasswordRecovery();
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="requestPasswordRecovery"]/*' />
            public static Request<M.Auth.PasswordRecovery, RequestError> requestPasswordRecovery { get; } =
                requestPasswordRecoveryRaw(requestPasswordRecoveryParams);
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="requestPasswordRecoveryRaw"]/*' />
            public static Request<M.Auth.PasswordRecovery, RequestError> requestPasswordRecoveryRaw(
                Params.Auth_RequestPasswordRecovery req)
            {
                // Kept as a method so a caller can pass its own Auth_RequestPasswordRecovery and
                // get a fresh Request, unlike the shared property above. The reply is decoded as
                // M.Auth.PasswordRecovery.
                return new Request<M.Auth.PasswordRecovery, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.PasswordRecovery>.NewResponse(M.Auth.PasswordRecovery.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.PasswordRecovery>(M.Auth.PasswordRecovery.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="recoverPassword"]/*' />
            public static Request<M.Auth.Authorization, RequestError> recoverPassword(
                String code)
            {
                // code is wrapped without any check of its length or content. An empty or null
                // string is passed on unchanged.
                var obj = new Params.Auth_RecoverPassword(code);
                // Successful recovery decodes to M.Auth.Authorization, the same as checkPassword.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="recoverPasswordRaw"]/*' />
            public static Request<M.Auth.Authorization, RequestError> recoverPasswordRaw(
                Params.Auth_RecoverPassword req)
            {
                // Raw counterpart of recoverPassword. It builds the same Request around the
                // caller's Auth_RecoverPassword.
                return new Request<M.Auth.Authorization, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.Authorization>.NewResponse(M.Auth.Authorization.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.Authorization>(M.Auth.Authorization.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="resendCode"]/*' />
            public static Request<M.Auth.SentCode, RequestError> resendCode(
                String phoneNumber, String phoneCodeHash)
            {
                // phoneNumber and phoneCodeHash are the same pair of strings that cancelCode
                // takes. Here they are packed into Auth_ResendCode in that order.
                var obj = new Params.Auth_ResendCode(phoneNumber, phoneCodeHash);
                // The reply is decoded as M.Auth.SentCode, and this is the only call in this class
                // with that result type.
                return new Request<M.Auth.SentCode, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<M.Auth.SentCode>.NewResponse(M.Auth.SentCode.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.SentCode>(M.Auth.SentCode.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="resendCodeRaw"]/*' />
            public static Request<M.Auth.SentCode, RequestError> resendCodeRaw(
                Params.Auth_ResendCode req)
            {
                // Raw counterpart of resendCode. The prepared Auth_ResendCode goes straight into
                // SerializeParams.
                return new Request<M.Auth.SentCode, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<M.Auth.SentCode>.NewResponse(M.Auth.SentCode.constructorsAll,
                        new Func<ArraySegment<byte>, M.Auth.SentCode>(M.Auth.SentCode.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="cancelCode"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> cancelCode(
                String phoneNumber, String phoneCodeHash)
            {
                // Takes the same two strings as resendCode, but wraps them in Auth_CancelCode and
                // expects only a Common.Bool back.
                var obj = new Params.Auth_CancelCode(phoneNumber, phoneCodeHash);
                // Bool result, decoded through Common.Bool.constructorsAll and Common.Bool.decode
                // like the other yes-or-no calls here.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="cancelCodeRaw"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> cancelCodeRaw(
                Params.Auth_CancelCode req)
            {
                // Raw counterpart of cancelCode. It builds the same Request from a caller-built
                // Auth_CancelCode.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="dropTempAuthKeys"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> dropTempAuthKeys(
                Int64[] exceptAuthKeys)
            {
                // exceptAuthKeys is handed on as the caller's array. An empty array is treated
                // like any other here, with no special case.
                var obj = new Params.Auth_DropTempAuthKeys(exceptAuthKeys);
                // Decoded as Common.Bool and built with the same fixed timeout value, PassError
                // and flags as the rest of the class.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
            
            /// <include file='../docs/Api.xml' path='api/group[@name="Auth"]/function[@name="dropTempAuthKeysRaw"]/*' />
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> dropTempAuthKeysRaw(
                Params.Auth_DropTempAuthKeys req)
            {
                // Raw counterpart of dropTempAuthKeys, and the last builder in the Auth group. It
                // wraps the caller's Auth_DropTempAuthKeys unchanged.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll,
                        new Func<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(MtProto.Api.Scheme.Common.Bool.decode)),new PassError(),false,true,true);
            }
        }
    }
}
