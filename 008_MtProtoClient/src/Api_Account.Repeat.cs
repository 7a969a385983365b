/*
 * Wraps account calls to a remote service as static methods that each return an Async result.
 * Every method takes the same path: it builds a parameter object from its arguments, wraps it in a
 * delegate that pairs it with a schema entry through SerializedType.Lib, passes that delegate to
 * Client.Req.reqInTl, and then maps the pending result with a decoder for the reply bytes and an
 * identity error mapper before converting it with mapSuccToAsync. The two secure-value methods
 * share decodeSecureValues, which reads a counted list of SecureValue items rather than calling a
 * single type's decode. No state is kept between calls; each method works only on its arguments
 * and the reply.
 */
namespace MtProto.Client
{
  using MtProto;
  using Common;
  using System;
  using System.Text;
  using MtProto.Api.Core;
  using MtProto.Api.Core.Combinator;
  using MtProto.Api.Decoder;
  using MtProto.Api.Scheme.Account;
  using MtProto.Api.Scheme;
  public static partial class Api
  {
    public static partial class Account
    {
        /// <summary>
        /// Gets the password settings.
        /// </summary>
        /// <param name="password">:MtProto.Api.Scheme.InputCheckPasswordSRP</param>
        public static Async<MtProto.Api.Scheme.Account.PasswordSettings> getPasswordSettings(MtProto.Api.Scheme.InputCheckPasswordSRP password)
        {
          // The parameter object is built once, when the method is called, and captured by the
          // delegate below, so every invocation of that delegate serializes these same argument
          // values; the password proof is stored as given and not checked here.
          var req = new MtProto.Api.Scheme.Params.Account_GetPasswordSettings(password);
          // The Unit argument is ignored; the delegate only pairs the captured request with its
          // schema entry, so serialization happens when the delegate is invoked, not on this line.
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_GetPasswordSettings); };
          // reqInTl receives the delegate rather than serialized bytes, and the value it returns
          // is what the decode and error functions below are applied to.
          var partialRes = Client.Req.reqInTl(reqIso);
          // The reply bytes are handed whole to PasswordSettings.decode; this method adds no
          // framing or length check of its own.
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.PasswordSettings> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Account.PasswordSettings.decode(msg); };
          // Errors pass through unchanged, so callers see the same RequestError value that
          // reqInTl's result carried; the identity function is needed only because map takes a
          // success function and an error function together.
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          // Decoding and error mapping are applied first, then the success side is converted with
          // TaskExtension.asTask so the method can return an Async of the decoded type.
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Updates the password settings.
        /// </summary>
        /// <param name="password">:MtProto.Api.Scheme.InputCheckPasswordSRP</param>
        /// <param name="newSettings">:MtProto.Api.Scheme.Account.PasswordInputSettings</param>
        public static Async<MtProto.Api.Scheme.Common.Bool> updatePasswordSettings(MtProto.Api.Scheme.InputCheckPasswordSRP password, MtProto.Api.Scheme.Account.PasswordInputSettings newSettings)
        {
          // The current password proof and the new settings go into one request object, in the
          // constructor's parameter order, and are serialized together.
          var req = new MtProto.Api.Scheme.Params.Account_UpdatePasswordSettings(password, newSettings);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_UpdatePasswordSettings); };
          var partialRes = Client.Req.reqInTl(reqIso);
          // The reply is decoded into the scheme's Bool type, not a System.Boolean, so callers
          // read the outcome through that type.
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Common.Bool.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Sends a phone confirmation code.
        /// </summary>
        /// <param name="hash">hash</param>
        /// <param name="settings">code settings : MtProto.Api.Scheme.AuthenticationCodeSettings</param>
        public static Async<MtProto.Api.Scheme.Auth.SentCode> sendConfirmPhoneCode(string hash, MtProto.Api.Scheme.AuthenticationCodeSettings settings)
        {
          // hash and settings are stored as given; neither is checked for null or content before
          // serialization.
          var req = new MtProto.Api.Scheme.Params.Account_SendConfirmPhoneCode(hash, settings);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_SendConfirmPhoneCode); };
          var partialRes = Client.Req.reqInTl(reqIso);
          // The reply is decoded into a SentCode object from the Auth part of the scheme, even
          // though the call belongs to the Account group.
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Auth.SentCode> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Auth.SentCode.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Sends a phone confirmation code.
        /// </summary>
        /// <param name="hash">hash</param>
        /// <param name="settings">code settings : MtProto.Api.Scheme.AuthenticationCodeSettings</param>
        public static Async<MtProto.Api.Scheme.Auth.SentCode> resendConfirmPhoneCode(string hash, MtProto.Api.Scheme.AuthenticationCodeSettings settings)
        {
          var req = new MtProto.Api.Scheme.Params.Account_SendConfirmPhoneCode(hash, settings);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_SendConfirmPhoneCode); };
          // A new request is issued on every call; nothing is cached or reused from an earlier
          // call.
          var partialRes = Client.Req.reqInTl(reqIso);
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Auth.SentCode> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Auth.SentCode.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Confirms a phone number with the received code.
        /// </summary>
        /// <param name="hash">hash</param>
        /// <param name="code">entered code</param>
        public static Async<MtProto.Api.Scheme.Common.Bool> confirmPhone(string hash, string code)
        {
          // hash and code are both strings and are serialized as given; code is not trimmed or
          // checked for its length or digits here.
          var req = new MtProto.Api.Scheme.Params.Account_ConfirmPhone(hash, code);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_ConfirmPhone); };
          var partialRes = Client.Req.reqInTl(reqIso);
          // The result is a scheme Bool; an error reply reaches the caller through the error side
          // of the Async, not as a false value produced here.
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Common.Bool.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Confirms a phone number with the received code.
        /// </summary>
        /// <param name="hash">hash</param>
        /// <param name="code">entered code</param>
        public static Async<MtProto.Api.Scheme.Common.Bool> verifyPhone(string hash, string code)
        {
          var req = new MtProto.Api.Scheme.Params.Account_ConfirmPhone(hash, code);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_ConfirmPhone); };
          var partialRes = Client.Req.reqInTl(reqIso);
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Common.Bool.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Returns a temporary password, see https://core.telegram.org/api/srp#checking-the-password-with-srp
        /// </summary>
        /// <param name="password">The account's password (see https://core.telegram.org/api/srp)</param>
        /// <param name="period">Time during which the temporary password will be valid, in seconds</param>
        public static Async<MtProto.Api.Scheme.Account.TmpPassword> getTmpPassword(MtProto.Api.Scheme.InputCheckPasswordSRP password, int period)
        {
          // period is sent unchanged as a number of seconds; a zero or negative value is not
          // rejected by this method.
          var req = new MtProto.Api.Scheme.Params.Account_GetTmpPassword(password, period);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_GetTmpPassword); };
          var partialRes = Client.Req.reqInTl(reqIso);
          // The reply is decoded into a TmpPassword through that type's own decode.
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.TmpPassword> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Account.TmpPassword.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Returns a temporary password, see https://core.telegram.org/api/srp#checking-the-password-with-srp
        /// </summary>
        /// <param name="password">The account's password (see https://core.telegram.org/api/srp)</param>
        /// <param name="period">Time during which the temporary password will be valid, in seconds</param>
        public static Async<MtProto.Api.Scheme.Account.TmpPassword> getPaymentsPassword(MtProto.Api.Scheme.InputCheckPasswordSRP password, int period)
        {
          var req = new MtProto.Api.Scheme.Params.Account_GetTmpPassword(password, period);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_GetTmpPassword); };
          var partialRes = Client.Req.reqInTl(reqIso);
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.TmpPassword> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Account.TmpPassword.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Get web login authorizations
        /// </summary>
        public static Async<MtProto.Api.Scheme.Account.WebAuthorizations> getWebAuthorizations()
        {
          // The parameter object has no fields, but it is still built and captured so the schema
          // entry identifies which call is made.
          var req = new MtProto.Api.Scheme.Params.Account_GetWebAuthorizations();
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_GetWebAuthorizations); };
          var partialRes = Client.Req.reqInTl(reqIso);
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.WebAuthorizations> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Account.WebAuthorizations.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Log out an active web telegram login session
        /// </summary>
        /// <param name="hash">hash</param>
        public static Async<MtProto.Api.Scheme.Common.Bool> resetWebAuthorization(long hash)
        {
          // hash is a long, not a string as in the phone methods, and is sent exactly as given.
          var req = new MtProto.Api.Scheme.Params.Account_ResetWebAuthorization(hash);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_ResetWebAuthorization); };
          var partialRes = Client.Req.reqInTl(reqIso);
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Common.Bool.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Reset all active web telegram login sessions
        /// </summary>
        public static Async<MtProto.Api.Scheme.Common.Bool> resetWebAuthorizations()
        {
          // Takes no arguments; like the single-session variant above, its reply is a scheme Bool.
          var req = new MtProto.Api.Scheme.Params.Account_ResetWebAuthorizations();
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_ResetWebAuthorizations); };
          var partialRes = Client.Req.reqInTl(reqIso);
          Func<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool> decode = delegate (System.ArraySegment<byte> msg) { return MtProto.Api.Scheme.Common.Bool.decode(msg); };
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Get telegram passport information, see https://core.telegram.org/passport
        /// </summary>
        public static Async<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>> getAllSecureValues()
        {
          var req = new MtProto.Api.Scheme.Params.Account_GetAllSecureValues();
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_GetAllSecureValues); };
          var partialRes = Client.Req.reqInTl(reqIso);
          // The reply goes to decodeSecureValues rather than to a type's own decode, because the
          // result is a vector of SecureValue items, not a single object.
          Func<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>> decode = decodeSecureValues;
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Get telegram passport values of the given types.
        /// </summary>
        /// <param name="types">Requested value types</param>
        public static Async<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>> getSecureValue(MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValueType> types)
        {
          // types is serialized as given; an empty vector is still sent, since nothing here checks
          // its length.
          var req = new MtProto.Api.Scheme.Params.Account_GetSecureValue(types);
          Func<Unit, SerializedType> reqIso = delegate (Unit i) { return SerializedType.Lib(req, MtProto.Api.Scheme.Params.Schema.Account_GetSecureValue); };
          var partialRes = Client.Req.reqInTl(reqIso);
          // Shares decodeSecureValues with getAllSecureValues, so both methods parse their replies
          // the same way and a change there affects both.
          Func<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>> decode = decodeSecureValues;
          Func<RequestError, RequestError> mapError = delegate (RequestError x) { return x; };
          return partialRes.map(decode, mapError).mapSuccToAsync(System.Threading.Tasks.TaskExtension.asTask);
        }

        /// <summary>
        /// Reads a counted list from the reply: first the element count, then that many SecureValue
        /// items from the same decoder, each call advancing its read position. For example, a count
        /// of 3 gives an array of length 3 filled by three decodeFrom calls in order, items[0] to
        /// items[2]; a count of 0 gives an empty TlVector without reading anything further.
        /// </summary>
        private static MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue> decodeSecureValues(System.ArraySegment<byte> msg)
        {
          // The using block disposes the decoder on both normal return and exception, including
          // the ArgumentException thrown below.
          using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
          {
            // The count is read before any item, so it must be the first value in the reply bytes.
            int count = decoder.ReadVectorSize();
            // A negative count cannot size an array, so it is rejected before allocation with an
            // ArgumentException whose parameter name is count and whose message carries the value;
            // without this check, creating the array would throw an OverflowException instead.
            if (count < 0)
            {
              throw new System.ArgumentException("The input must be non-negative.\ncount = " + count, "count");
            }
            var items = new MtProto.Api.Scheme.Common.SecureValue[count];
            // Items must be read strictly in order, since each decodeFrom starts where the
            // previous one stopped; a failure in any item leaves the method by exception and no
            // partial vector is returned.
            for (int index = 0; index < items.Length; index++)
            {
              items[index] = MtProto.Api.Scheme.Common.SecureValue.decodeFrom(decoder);
            }
            // The filled array is wrapped in a TlVector as the result; any bytes left after the
            // last item are not checked.
            return new MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>(items);
          }
        }
    }
  }
}
