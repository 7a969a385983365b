/*
 * Builds Request values for the auth methods without sending anything: each method packs its
 * arguments into an Auth_* parameter object, wraps it in a serializer, and pairs it with a decoder
 * for the expected reply type and PassError for errors. The Raw variants take a parameter object
 * the caller has already built and wrap it the same way, so both paths give equivalent requests
 * for equal values. logOut and resetAuthorizations take no arguments and are created once as
 * static properties over shared parameter objects.
 */
using System;
using System.Numerics;
using Microsoft.FSharp.Core;
using MtProto.Api;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Auth;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Decoder;
using Authorization = MtProto.Api.Scheme.Auth.Authorization;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
      public static partial class Auth
      {
        /// <summary>
        /// auth.sendCode
        ///  phone_number: string
        ///  api_id: int
        ///  api_hash: string
        ///  settings: CodeSettings
        ///  = auth.SentCode
        /// </summary>
        public static Request<SentCode, RequestError> sendCode(string phoneNumber, int apiId, string apiHash, CodeSettings settings)
        {
          // The phone number, api id, api hash and settings are packed into one Auth_SendCode in
          // the order the summary lists them; that object is all the serializer sees.
          Auth_SendCode obj = new Auth_SendCode(phoneNumber, apiId, apiHash, settings);
          // The reply is matched against SentCode.constructorsAll and turned from raw bytes into a
          // SentCode by SentCode.decode; the other arguments are the same fixed values every
          // request in this class uses.
          return new Request<SentCode, RequestError>(new SerializeParams(obj), 30000, RequestType<SentCode>.NewResponse(SentCode.constructorsAll, FSharpFunc<ArraySegment<byte>, SentCode>.FromConverter((ArraySegment<byte> msg) => SentCode.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// Wraps a caller-built Auth_SendCode exactly as sendCode does.
        /// </summary>
        public static Request<SentCode, RequestError> sendCodeRaw(Auth_SendCode req)
        {
          return new Request<SentCode, RequestError>(new SerializeParams(req), 30000, RequestType<SentCode>.NewResponse(SentCode.constructorsAll, FSharpFunc<ArraySegment<byte>, SentCode>.FromConverter((ArraySegment<byte> msg) => SentCode.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// auth.signUp
        ///  phone_number: string
        ///  phone_code_hash: string
        ///  first_name: string
        ///  last_name: string
        ///  = auth.Authorization
        /// </summary>
        public static Request<Authorization, RequestError> signUp(string phoneNumber, string phoneCodeHash, string firstName, string lastName)
        {
          Auth_SignUp obj = new Auth_SignUp(phoneNumber, phoneCodeHash, firstName, lastName);
          return new Request<Authorization, RequestError>(new SerializeParams(obj), 30000, RequestType<Authorization>.NewResponse(Authorization.constructorsAll, FSharpFunc<ArraySegment<byte>, Authorization>.FromConverter((ArraySegment<byte> msg) => Authorization.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// Same construction as signUp, for a caller that already holds an Auth_SignUp.
        /// </summary>
        public static Request<Authorization, RequestError> signUpRaw(Auth_SignUp req)
        {
          return new Request<Authorization, RequestError>(new SerializeParams(req), 30000, RequestType<Authorization>.NewResponse(Authorization.constructorsAll, FSharpFunc<ArraySegment<byte>, Authorization>.FromConverter((ArraySegment<byte> msg) => Authorization.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// auth.signIn
        ///  phone_number: string
        ///  phone_code_hash: string
        ///  phone_code: string
        ///  = auth.Authorization
        /// </summary>
        public static Request<Authorization, RequestError> signIn(string phoneNumber, string phoneCodeHash, string phoneCode)
        {
          Auth_SignIn obj = new Auth_SignIn(phoneNumber, phoneCodeHash, phoneCode);
          return new Request<Authorization, RequestError>(new SerializeParams(obj), 30000, RequestType<Authorization>.NewResponse(Authorization.constructorsAll, FSharpFunc<ArraySegment<byte>, Authorization>.FromConverter((ArraySegment<byte> msg) => Authorization.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// signIn and signUp both decode into Authorization, so the response side of these requests
        /// is identical; only the serialized parameter object differs.
        /// </summary>
        public static Request<Authorization, RequestError> signInRaw(Auth_SignIn req)
        {
          return new Request<Authorization, RequestError>(new SerializeParams(req), 30000, RequestType<Authorization>.NewResponse(Authorization.constructorsAll, FSharpFunc<ArraySegment<byte>, Authorization>.FromConverter((ArraySegment<byte> msg) => Authorization.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// Created once by the static initializer and returned on every read, so all callers share
        /// this Request instance. Static initializers run in textual order, so logOutObj is not yet
        /// set while this line runs; the serializer lambda reads it only when invoked, not when it
        /// is created.
        /// </summary>
        public static Request<Bool, RequestError> logOut { get; } = new Request<Bool, RequestError>(FSharpFunc<Unit, SerializedType>.FromConverter((Unit u) => SerializedType.NewLib(logOutObj)), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);

        /// <summary>
        /// Holds the single Auth_LogOut that logOut serializes; it is built with no arguments, so
        /// one shared instance serves every call.
        /// </summary>
        internal static Auth_LogOut logOutObj { get; } = new Auth_LogOut();

        public static Request<Bool, RequestError> logOutRaw(Auth_LogOut req)
        {
          return new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// Follows the same pattern as logOut: a shared Request whose lambda reads
        /// resetAuthorizationsObj when invoked and whose reply is decoded as Bool.
        /// </summary>
        public static Request<Bool, RequestError> resetAuthorizations { get; } = new Request<Bool, RequestError>(FSharpFunc<Unit, SerializedType>.FromConverter((Unit u) => SerializedType.NewLib(resetAuthorizationsObj)), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);

        internal static Auth_ResetAuthorizations resetAuthorizationsObj { get; } = new Auth_ResetAuthorizations();
      }
    }
}
