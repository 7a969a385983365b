using static MtProto.Client.Client;
namespace MtProto.Client
{
  ///<summary>Generated client methods for type id: account</summary>
  public static partial class Api
  {
    public static partial class Account
    {
      /// <summary>
      /// Parameter object for the no-argument getPassword request. Builders that take no input read
      /// a shared value instead of building a new one on each call.
      /// </summary>
      internal static MtProto.Api.Scheme.Params.Account_GetPassword getPasswordParams => StartupCode.Api.GetPasswordParams;

      ///<summary>Returns the current 2FA password configuration.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.Password, RequestError> getPasswordRaw(MtProto.Api.Scheme.Params.Account_GetPassword req) => new Request<MtProto.Api.Scheme.Account.Password, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.Password>.NewResponse(MtProto.Api.Scheme.Account.Password.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.Password>()),new PassError(),false,true,true);

      ///<summary>Returns information about the 2FA password.</summary>
      ///<param name="password">The account&#039;s current password.</param>
      public static Request<MtProto.Api.Scheme.Account.PasswordSettings, RequestError> getPasswordSettings(MtProto.Api.Scheme.Common.InputCheckPasswordSRP password)
      {
        // The parameters are wrapped once, and the serializer lambda below captures this instance.
        // Writing happens whenever the Request invokes func, not here, so the arguments are read
        // at send time.
        var req = new MtProto.Api.Scheme.Params.Account_GetPasswordSettings(password);
        // Serializer deq226 and parser geq26 are a pair, and getPasswordSettingsRaw must use the
        // same two. If either side is changed alone, the wire format and the parsed reply stop
        // matching. The timeout of 30000 is the 30 seconds used by every call here, and errors go
        // through RequestError.error.
        return new Request<MtProto.Api.Scheme.Account.PasswordSettings, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.PasswordSettings>.NewResponse(MtProto.Api.Scheme.Account.PasswordSettings.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.PasswordSettings>()),new PassError(),false,true,true);
      }

      ///<summary>Returns information about the 2FA password.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.PasswordSettings, RequestError> getPasswordSettingsRaw(MtProto.Api.Scheme.Params.Account_GetPasswordSettings req) => new Request<MtProto.Api.Scheme.Account.PasswordSettings, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.PasswordSettings>.NewResponse(MtProto.Api.Scheme.Account.PasswordSettings.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.PasswordSettings>()),new PassError(),false,true,true);

      ///<summary>Update the 2FA password settings.</summary>
      ///<param name="password">The old password.</param>
      ///<param name="newSettings">The new settings.</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> updatePasswordSettings(MtProto.Api.Scheme.Common.InputCheckPasswordSRP password, MtProto.Api.Scheme.Account.PasswordInputSettings newSettings)
      {
        // Both the old-password proof and the new settings go into one request object, in the
        // order the serializer expects: the proof first, then the settings.
        var req = new MtProto.Api.Scheme.Params.Account_UpdatePasswordSettings(password, newSettings);
        // The reply is a Bool, so it is parsed against Bool.constructorsAll. The same deq227/geq27
        // pair appears in updatePasswordSettingsRaw and must stay in step with it.
        // allowUnencrypted is false here, as in every builder in this class.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Update the 2FA password settings.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> updatePasswordSettingsRaw(MtProto.Api.Scheme.Params.Account_UpdatePasswordSettings req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Sends a confirmation code to the phone number.</summary>
      ///<param name="hash">SMS hash</param>
      ///<param name="settings">Settings</param>
      public static Request<MtProto.Api.Scheme.Auth.SentCode, RequestError> sendConfirmPhoneCode(string hash, MtProto.Api.Scheme.Common.CodeSettings settings)
      {
        // The hash is passed through as given. Nothing here checks it for null or empty, so the
        // serializer sees whatever the caller supplied.
        var req = new MtProto.Api.Scheme.Params.Account_SendConfirmPhoneCode(hash, settings);
        // This call returns Auth.SentCode, the same result type as sendVerifyPhoneCode. The two
        // still use separate serializers, deq228 and deq240, because their parameter types differ.
        return new Request<MtProto.Api.Scheme.Auth.SentCode, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Auth.SentCode>.NewResponse(MtProto.Api.Scheme.Auth.SentCode.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Auth.SentCode>()),new PassError(),false,true,true);
      }

      ///<summary>Sends a confirmation code to the phone number.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Auth.SentCode, RequestError> sendConfirmPhoneCodeRaw(MtProto.Api.Scheme.Params.Account_SendConfirmPhoneCode req) => new Request<MtProto.Api.Scheme.Auth.SentCode, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Auth.SentCode>.NewResponse(MtProto.Api.Scheme.Auth.SentCode.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Auth.SentCode>()),new PassError(),false,true,true);

      ///<summary>Confirm the phone number with the code sent.</summary>
      ///<param name="phoneCodeHash">Phone code hash received when calling <see cref="MtProto.Api.Scheme.Params.Account_SendConfirmPhoneCode">sendConfirmPhoneCode</see></param>
      ///<param name="phoneCode">The phone code received.</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> confirmPhone(string phoneCodeHash, string phoneCode)
      {
        // The phoneCodeHash argument must be the one returned by the sendConfirmPhoneCode reply.
        // The code itself is a string, so leading zeros in it are kept.
        var req = new MtProto.Api.Scheme.Params.Account_ConfirmPhone(phoneCodeHash, phoneCode);
        // The deq229/geq29 pair is shared only with confirmPhoneRaw, and the two must be changed
        // together.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Confirm the phone number with the code sent.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> confirmPhoneRaw(MtProto.Api.Scheme.Params.Account_ConfirmPhone req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Obtain a temporary password, to be used with <see cref="MtProto.Api.Scheme.Params.Account_GetPasswordSettings">account.getPasswordSettings</see>, account.updatePasswordSettings, passport.createDedicatedPasswordForm, passport.saveDedicatedPassword or passport.getPreferredDedicatedPasswordForm
      ///Possible errors:
      ///400 TMP_PASSWORD_INVALID: The temporary password has expired.</summary>
      ///<param name="password">The account&#039;s current password.</param>
      ///<param name="period">Validity period of the temporary password, after which it will automatically expire, in seconds.</param>
      public static Request<MtProto.Api.Scheme.Account.TmpPassword, RequestError> getTmpPassword(MtProto.Api.Scheme.Common.InputCheckPasswordSRP password, int period)
      {
        // The period is an int number of seconds and is forwarded without any range check. Zero or
        // a negative value reaches the server exactly as given.
        var req = new MtProto.Api.Scheme.Params.Account_GetTmpPassword(password, period);
        // The result type is TmpPassword. This builder has its own serializer and parser pair,
        // deq230/geq30, which it shares with getTmpPasswordRaw.
        return new Request<MtProto.Api.Scheme.Account.TmpPassword, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.TmpPassword>.NewResponse(MtProto.Api.Scheme.Account.TmpPassword.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.TmpPassword>()),new PassError(),false,true,true);
      }

      ///<summary>Obtain a temporary password, to be used with <see cref="MtProto.Api.Scheme.Params.Account_GetPasswordSettings">account.getPasswordSettings</see>, account.updatePasswordSettings, passport.createDedicatedPasswordForm, passport.saveDedicatedPassword or passport.getPreferredDedicatedPasswordForm
      ///Possible errors:
      ///400 TMP_PASSWORD_INVALID: The temporary password has expired.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.TmpPassword, RequestError> getTmpPasswordRaw(MtProto.Api.Scheme.Params.Account_GetTmpPassword req) => new Request<MtProto.Api.Scheme.Account.TmpPassword, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.TmpPassword>.NewResponse(MtProto.Api.Scheme.Account.TmpPassword.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.TmpPassword>()),new PassError(),false,true,true);

      ///<summary>Get all logged-in web sessions of the current user.</summary>
      public static Request<MtProto.Api.Scheme.Account.WebAuthorizations, RequestError> getWebAuthorizations => StartupCode.Api.GetWebAuthorizationsRequest;

      /// <summary>
      /// Parameter object for getWebAuthorizations. It comes from the same shared source as the
      /// ready-made request above, so repeated calls do not allocate new parameters.
      /// </summary>
      internal static MtProto.Api.Scheme.Params.Account_GetWebAuthorizations getWebAuthorizationsParams => StartupCode.Api.GetWebAuthorizationsParams;

      ///<summary>Get all logged-in web sessions of the current user.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.WebAuthorizations, RequestError> getWebAuthorizationsRaw(MtProto.Api.Scheme.Params.Account_GetWebAuthorizations req) => new Request<MtProto.Api.Scheme.Account.WebAuthorizations, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.WebAuthorizations>.NewResponse(MtProto.Api.Scheme.Account.WebAuthorizations.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.WebAuthorizations>()),new PassError(),false,true,true);

      ///<summary>Terminate web session
      ///Possible errors:
      ///400 HASH_INVALID: The provided hash is invalid.</summary>
      ///<param name="hash">hash Hash generated starting from the id of each web session (.id field).&lt;br&gt;.</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetWebAuthorization(long hash)
      {
        // The hash is a 64-bit long taken from the id of the web session being ended. Any value is
        // accepted here, and a wrong one only shows up as a server error.
        var req = new MtProto.Api.Scheme.Params.Account_ResetWebAuthorization(hash);
        // The deq232/geq32 pair is shared with resetWebAuthorizationRaw. The ready-made
        // resetWebAuthorizations request uses a different parameter type.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Terminate web session
      ///Possible errors:
      ///400 HASH_INVALID: The provided hash is invalid.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetWebAuthorizationRaw(MtProto.Api.Scheme.Params.Account_ResetWebAuthorization req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Terminate all web sessions</summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetWebAuthorizations => StartupCode.Api.ResetWebAuthorizationsRequest;

      /// <summary>
      /// Parameter object for resetWebAuthorizations, which takes no arguments. It has its own
      /// serializer (deq233) in the Raw builder below.
      /// </summary>
      internal static MtProto.Api.Scheme.Params.Account_ResetWebAuthorizations resetWebAuthorizationsParams => StartupCode.Api.ResetWebAuthorizationsParams;

      ///<summary>Terminate all web sessions</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetWebAuthorizationsRaw(MtProto.Api.Scheme.Params.Account_ResetWebAuthorizations req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Returns all saved Telegram Passport documents, for more info see the passport docs »</summary>
      public static Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError> getAllSecureValues => StartupCode.Api.GetAllSecureValuesRequest;

      /// <summary>
      /// Parameter object for getAllSecureValues. Its reply is a vector, so it is parsed against
      /// tlVectorSet rather than a constructorsAll set.
      /// </summary>
      internal static MtProto.Api.Scheme.Params.Account_GetAllSecureValues getAllSecureValuesParams => StartupCode.Api.GetAllSecureValuesParams;

      ///<summary>Returns all saved Telegram Passport documents, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError> getAllSecureValuesRaw(MtProto.Api.Scheme.Params.Account_GetAllSecureValues req) => new Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>.NewResponse(MtProto.Api.Core.TypeConstructors.tlVectorSet, new DecodeReply<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>()),new PassError(),false,true,true);

      ///<summary>Get saved Telegram Passport document, for more info see the passport docs »</summary>
      ///<param name="types">List of value types to fetch</param>
      public static Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError> getSecureValue(MtProto.Api.Scheme.Common.SecureValueType[] types)
      {
        // The types array is stored in the request as passed. An empty array is forwarded as an
        // empty list and is not rejected here.
        var req = new MtProto.Api.Scheme.Params.Account_GetSecureValue(types);
        // Vector replies are recognised through TypeConstructors.tlVectorSet, not
        // SecureValue.constructorsAll. Swapping these would break parsing of the outer vector
        // header. geq35 then reads the items inside the vector.
        return new Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>.NewResponse(MtProto.Api.Core.TypeConstructors.tlVectorSet, new DecodeReply<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>()),new PassError(),false,true,true);
      }

      ///<summary>Get saved Telegram Passport document, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError> getSecureValueRaw(MtProto.Api.Scheme.Params.Account_GetSecureValue req) => new Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>.NewResponse(MtProto.Api.Core.TypeConstructors.tlVectorSet, new DecodeReply<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>()),new PassError(),false,true,true);

      ///<summary>Securely save Telegram Passport document, for more info see the passport docs »</summary>
      ///<param name="value">The secure value</param>
      ///<param name="secureSecretId">Passport secret hash, for more info see the passport docs »</param>
      public static Request<MtProto.Api.Scheme.Common.SecureValue, RequestError> saveSecureValue(MtProto.Api.Scheme.Common.InputSecureValue value, long secureSecretId)
      {
        // secureSecretId is a 64-bit identifier sent next to the value. The value comes first in
        // the parameter order that the serializer follows.
        var req = new MtProto.Api.Scheme.Params.Account_SaveSecureValue(value, secureSecretId);
        // Unlike the getSecureValue calls, this one returns a single SecureValue, so it uses
        // SecureValue.constructorsAll rather than the vector set.
        return new Request<MtProto.Api.Scheme.Common.SecureValue, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.SecureValue>.NewResponse(MtProto.Api.Scheme.Common.SecureValue.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.SecureValue>()),new PassError(),false,true,true);
      }

      ///<summary>Securely save Telegram Passport document, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.SecureValue, RequestError> saveSecureValueRaw(MtProto.Api.Scheme.Params.Account_SaveSecureValue req) => new Request<MtProto.Api.Scheme.Common.SecureValue, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.SecureValue>.NewResponse(MtProto.Api.Scheme.Common.SecureValue.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.SecureValue>()),new PassError(),false,true,true);

      ///<summary>Delete stored Telegram Passport documents, for more info see the passport docs »</summary>
      ///<param name="types">Document types to delete</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> deleteSecureValue(MtProto.Api.Scheme.Common.SecureValueType[] types)
      {
        // As with getSecureValue, an empty types array is passed on unchanged. The reply is a
        // plain Bool, not the deleted values.
        var req = new MtProto.Api.Scheme.Params.Account_DeleteSecureValue(types);
        // The deq237/geq37 pair is shared only with deleteSecureValueRaw.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Delete stored Telegram Passport documents, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> deleteSecureValueRaw(MtProto.Api.Scheme.Params.Account_DeleteSecureValue req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Retrieves an authorization form, for more info see the passport docs »</summary>
      ///<param name="botId">Telegram Passport bot ID</param>
      ///<param name="scope">Telegram Passport element types requested by the service</param>
      ///<param name="publicKey">The service&#039;s public key</param>
      public static Request<MtProto.Api.Scheme.Account.AuthorizationForm, RequestError> getAuthorizationForm(int botId, string scope, string publicKey)
      {
        // botId is a 32-bit int in this scheme, while the session and secret ids elsewhere in this
        // class are 64-bit longs. scope and publicKey are strings passed through without checks.
        var req = new MtProto.Api.Scheme.Params.Account_GetAuthorizationForm(botId, scope, publicKey);
        // The reply is an AuthorizationForm, parsed through its own constructor set. The same pair
        // is used in getAuthorizationFormRaw.
        return new Request<MtProto.Api.Scheme.Account.AuthorizationForm, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.AuthorizationForm>.NewResponse(MtProto.Api.Scheme.Account.AuthorizationForm.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.AuthorizationForm>()),new PassError(),false,true,true);
      }

      ///<summary>Retrieves an authorization form, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.AuthorizationForm, RequestError> getAuthorizationFormRaw(MtProto.Api.Scheme.Params.Account_GetAuthorizationForm req) => new Request<MtProto.Api.Scheme.Account.AuthorizationForm, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.AuthorizationForm>.NewResponse(MtProto.Api.Scheme.Account.AuthorizationForm.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.AuthorizationForm>()),new PassError(),false,true,true);

      ///<summary>Sends a Telegram Passport authorization form, effectively sharing data with the service, this method is only accessible to the official Telegram Passport bot, for more info see the passport docs »</summary>
      ///<param name="botId">Bot ID</param>
      ///<param name="scope">Telegram Passport element types requested by the service</param>
      ///<param name="publicKey">Service&#039;s public key</param>
      ///<param name="valueHashes">Types of values sent and their hashes</param>
      ///<param name="credentials">Encrypted values</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> acceptAuthorization(int botId, string scope, string publicKey, MtProto.Api.Scheme.Common.SecureValueHash[] valueHashes, MtProto.Api.Scheme.Common.SecureCredentialsEncrypted credentials)
      {
        // The argument order must follow the parameter type's constructor: bot, scope, key,
        // hashes, then the encrypted credentials. The valueHashes array is forwarded without
        // checking its length against anything.
        var req = new MtProto.Api.Scheme.Params.Account_AcceptAuthorization(botId, scope, publicKey, valueHashes, credentials);
        // Only a Bool comes back. Any outcome beyond success or failure has to be read from the
        // RequestError path.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Sends a Telegram Passport authorization form, effectively sharing data with the service, this method is only accessible to the official Telegram Passport bot, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> acceptAuthorizationRaw(MtProto.Api.Scheme.Params.Account_AcceptAuthorization req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Send the verification phone code for telegram passport, for more info see the passport docs »</summary>
      ///<param name="phoneNumber">The phone number to verify</param>
      ///<param name="settings">Phone verification settings</param>
      public static Request<MtProto.Api.Scheme.Auth.SentCode, RequestError> sendVerifyPhoneCode(string phoneNumber, MtProto.Api.Scheme.Common.CodeSettings settings)
      {
        // The phone number is passed as a plain string, and any formatting is left to the server.
        // settings is the same CodeSettings type that sendConfirmPhoneCode uses.
        var req = new MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode(phoneNumber, settings);
        // The deq240/geq40 pair is shared with sendVerifyPhoneCodeRaw. The reply type matches
        // sendConfirmPhoneCode, but the serializer does not.
        return new Request<MtProto.Api.Scheme.Auth.SentCode, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Auth.SentCode>.NewResponse(MtProto.Api.Scheme.Auth.SentCode.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Auth.SentCode>()),new PassError(),false,true,true);
      }

      ///<summary>Send the verification phone code for telegram passport, for more info see the passport docs »</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Auth.SentCode, RequestError> sendVerifyPhoneCodeRaw(MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode req) => new Request<MtProto.Api.Scheme.Auth.SentCode, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Auth.SentCode>.NewResponse(MtProto.Api.Scheme.Auth.SentCode.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Auth.SentCode>()),new PassError(),false,true,true);

      ///<summary>Verify a phone number for telegram passport</summary>
      ///<param name="phoneNumber">Phone number</param>
      ///<param name="phoneCodeHash">Phone code hash received from the call to <see cref="MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode">account.sendVerifyPhoneCode</see></param>
      ///<param name="phoneCode">Code received after the call to <see cref="MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode">account.sendVerifyPhoneCode</see></param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> verifyPhone(string phoneNumber, string phoneCodeHash, string phoneCode)
      {
        // All three strings are needed. The phone number and the hash must match the earlier
        // sendVerifyPhoneCode call for the code to be accepted.
        var req = new MtProto.Api.Scheme.Params.Account_VerifyPhone(phoneNumber, phoneCodeHash, phoneCode);
        // The deq241/geq41 pair is shared only with verifyPhoneRaw.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Verify a phone number for telegram passport</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> verifyPhoneRaw(MtProto.Api.Scheme.Params.Account_VerifyPhone req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Send the verification email code for telegram passport.</summary>
      ///<param name="email">E-mail where to send the code</param>
      public static Request<MtProto.Api.Scheme.Account.SentEmailCode, RequestError> sendVerifyEmailCode(string email)
      {
        // The address is forwarded unvalidated. An empty string is serialized as it is.
        var req = new MtProto.Api.Scheme.Params.Account_SendVerifyEmailCode(email);
        // The reply is Account.SentEmailCode, which is a different type from the Auth.SentCode
        // returned by the phone variants.
        return new Request<MtProto.Api.Scheme.Account.SentEmailCode, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.SentEmailCode>.NewResponse(MtProto.Api.Scheme.Account.SentEmailCode.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.SentEmailCode>()),new PassError(),false,true,true);
      }

      ///<summary>Send the verification email code for telegram passport.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.SentEmailCode, RequestError> sendVerifyEmailCodeRaw(MtProto.Api.Scheme.Params.Account_SendVerifyEmailCode req) => new Request<MtProto.Api.Scheme.Account.SentEmailCode, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.SentEmailCode>.NewResponse(MtProto.Api.Scheme.Account.SentEmailCode.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.SentEmailCode>()),new PassError(),false,true,true);

      ///<summary>Verify an email address for telegram passport.</summary>
      ///<param name="email">The email to verify</param>
      ///<param name="code">The verification code that was received</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> verifyEmail(string email, string code)
      {
        // The email must be the same address that was passed to sendVerifyEmailCode, along with
        // the code that arrived there.
        var req = new MtProto.Api.Scheme.Params.Account_VerifyEmail(email, code);
        // The deq243/geq43 pair is shared only with verifyEmailRaw.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Verify an email address for telegram passport.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> verifyEmailRaw(MtProto.Api.Scheme.Params.Account_VerifyEmail req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Initialize account takeout session.</summary>
      ///<param name="contacts">Whether to export contacts</param>
      ///<param name="messageUsers">Whether to export messages in private chats</param>
      ///<param name="messageChats">Whether to export messages in legacy chats</param>
      ///<param name="messageMegagroups">Whether to export messages in supergroups</param>
      ///<param name="messageChannels">Whether to export messages in channels</param>
      ///<param name="files">Whether to export files</param>
      ///<param name="fileMaxSize">Maximum size of files to export</param>
      public static Request<MtProto.Api.Scheme.Account.Takeout, RequestError> initTakeoutSession(bool contacts, bool messageUsers, bool messageChats, bool messageMegagroups, bool messageChannels, bool files, Microsoft.FSharp.Core.FSharpOption<int> fileMaxSize)
      {
        // The six bools select what to export. fileMaxSize is an F# option: None leaves the limit
        // out, and Some n sets it. In F#, None is represented as null, so passing null from C#
        // means no limit.
        var req = new MtProto.Api.Scheme.Params.Account_InitTakeoutSession(contacts, messageUsers, messageChats, messageMegagroups, messageChannels, files, fileMaxSize);
        // The reply is a Takeout, parsed through its own constructor set. The same deq244/geq44
        // pair is used in initTakeoutSessionRaw.
        return new Request<MtProto.Api.Scheme.Account.Takeout, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.Takeout>.NewResponse(MtProto.Api.Scheme.Account.Takeout.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.Takeout>()),new PassError(),false,true,true);
      }

      ///<summary>Initialize account takeout session.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Account.Takeout, RequestError> initTakeoutSessionRaw(MtProto.Api.Scheme.Params.Account_InitTakeoutSession req) => new Request<MtProto.Api.Scheme.Account.Takeout, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Account.Takeout>.NewResponse(MtProto.Api.Scheme.Account.Takeout.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Account.Takeout>()),new PassError(),false,true,true);

      ///<summary>Finish account takeout session</summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> finishTakeoutSession(bool success)
      {
        // success tells the server whether the export finished properly. Both true and false are
        // sent as they are.
        var req = new MtProto.Api.Scheme.Params.Account_FinishTakeoutSession(success);
        // The deq245/geq45 pair is shared only with finishTakeoutSessionRaw.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Finish account takeout session</summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> finishTakeoutSessionRaw(MtProto.Api.Scheme.Params.Account_FinishTakeoutSession req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Confirm a recovery email</summary>
      ///<param name="code">Confirmation code received via email</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> confirmPasswordEmail(string code)
      {
        // The code is sent as a string, so any leading zeros survive.
        var req = new MtProto.Api.Scheme.Params.Account_ConfirmPasswordEmail(code);
        // The deq246/geq46 pair is shared only with confirmPasswordEmailRaw.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);
      }

      ///<summary>Confirm a recovery email</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> confirmPasswordEmailRaw(MtProto.Api.Scheme.Params.Account_ConfirmPasswordEmail req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>Resend the code to verify an email to be set with <see cref="MtProto.Api.Scheme.Params.Account_UpdatePasswordSettings">account.updatePasswordSettings</see>.Possible erorrs: 400 CODE_INVALID: Code invalid.</summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resendPasswordEmail => StartupCode.Api.ResendPasswordEmailRequest;

      /// <summary>
      /// Parameter object for resendPasswordEmail, which takes no arguments. It comes from the same
      /// shared source as the ready-made request above.
      /// </summary>
      internal static MtProto.Api.Scheme.Params.Account_ResendPasswordEmail resendPasswordEmailParams => StartupCode.Api.ResendPasswordEmailParams;

      ///<summary>Resend the code to verify an email to be set with <see cref="MtProto.Api.Scheme.Params.Account_UpdatePasswordSettings">account.updatePasswordSettings</see>.</summary>
      ///<param name="req">Request parameters</param>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resendPasswordEmailRaw(MtProto.Api.Scheme.Params.Account_ResendPasswordEmail req) => new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),30000,RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DecodeReply<MtProto.Api.Scheme.Common.Bool>()),new PassError(),false,true,true);

      ///<summary>If an email change was requested by calling account.updatePasswordSettings and the <see cref="MtProto.Api.Scheme.Params.Account_ConfirmPasswordEmail">confirmPasswordEmail</see> method was called, this method aborts the email change process.Possible erorrs: 400 CODE_INVALID: Code invalid.</summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> cancelPasswordEmail => StartupCode.Api.CancelPasswordEmailRequest;

      /// <summary>
      /// Parameter object for cancelPasswordEmail, which takes no arguments, read from the same
      /// shared source as the request above.
      /// </summary>
      internal static MtProto.Api.Scheme.Params.Account_CancelPasswordEmail cancelPasswordEmailParams => StartupCode.Api.CancelPasswordEmailParams;
    }
  }
}
