using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Account;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using System;
using static MtProto.Client.Client;

#nullable disable
namespace MtProto.Client
{
  public static partial class Api
  {
    public static partial class Account
    {
      internal sealed partial class SetPrivacyArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        /// <summary>
        /// Identity mapping: the request error reaches the caller unchanged, with no code
        /// translated or retried here.
        /// </summary>
        public override RequestError Invoke(RequestError x) => x;
      }

      /// <summary>
      /// Marked Serializable, so a serializer that honours the attribute also has to serialize the
      /// captured req field.
      /// </summary>
      [Serializable]
      internal sealed class SetPrivacyRawWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Captured once at construction; every Invoke writes this same request.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_SetPrivacy req;

        internal SetPrivacyRawWriter(MtProto.Api.Scheme.Params.Account_SetPrivacy req) => this.req = req;
          /// <summary>
          /// The Unit argument carries nothing; the output depends only on req, wrapped in the
          /// NewLib case.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class SetPrivacyRawReader : FSharpFunc<ArraySegment<byte>, PrivacyRules>
      {
        /// <summary>
        /// The reply bytes go to PrivacyRules.decode as given; a decoding failure is not caught
        /// here and propagates to the caller.
        /// </summary>
        public override PrivacyRules Invoke(System.ArraySegment<byte> msg) => PrivacyRules.decode(msg);
      }

      [Serializable]
      internal sealed class SetPrivacyMapError : FSharpFunc<RequestError, RequestError>
      {
        /// <summary>
        /// Passes the error through unchanged, like every MapError closure in this file.
        /// </summary>
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class DeleteAccountWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Holds the request in a field named obj; it writes it exactly as DeleteAccountRawWriter
        /// writes req.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_DeleteAccount obj;

        internal DeleteAccountWriter(MtProto.Api.Scheme.Params.Account_DeleteAccount obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class SetAccountTTLRawReader : FSharpFunc<ArraySegment<byte>, Bool>
      {
        /// <summary>
        /// Setting the account TTL answers with a Bool, decoded from the whole segment.
        /// </summary>
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class DeleteAccountArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class DeleteAccountRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_DeleteAccount req;

        internal DeleteAccountRawWriter(MtProto.Api.Scheme.Params.Account_DeleteAccount req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedReader : FSharpFunc<ArraySegment<byte>, Bool>
      {
        /// <summary>
        /// Same Bool decoding as UpdateDeviceLockedRawReader and UpdateDeviceLockedDecode.
        /// </summary>
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class DeleteAccountMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetAccountTTLArgsSerialize : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Builds a new Account_GetAccountTTL with its default constructor on every call, so
        /// nothing is captured; GetAccountTTLRawWriter instead sends an instance it was given.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Account_GetAccountTTL());
      }

      [Serializable]
      internal sealed class GetAccountTTLRawReader : FSharpFunc<ArraySegment<byte>, AccountDaysTTL>
      {
        /// <summary>
        /// Decodes an AccountDaysTTL; GetAccountTTLDecode does exactly the same.
        /// </summary>
        public override AccountDaysTTL Invoke(System.ArraySegment<byte> msg) => AccountDaysTTL.decode(msg);
      }

      [Serializable]
      internal sealed class GetAccountTTLArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetAccountTTLRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetAccountTTL req;

        internal GetAccountTTLRawWriter(MtProto.Api.Scheme.Params.Account_GetAccountTTL req) => this.req = req;
          /// <summary>
          /// Writes the captured request unchanged, whatever state it had when the closure was
          /// built.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class GetAccountTTLDecode : FSharpFunc<ArraySegment<byte>, AccountDaysTTL>
      {
        public override AccountDaysTTL Invoke(System.ArraySegment<byte> msg) => AccountDaysTTL.decode(msg);
      }

      [Serializable]
      internal sealed class GetAccountTTLMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class SetAccountTTLWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// The request is passed in by the caller; this closure only wraps it for sending.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_SetAccountTTL obj;

        internal SetAccountTTLWriter(MtProto.Api.Scheme.Params.Account_SetAccountTTL obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedRawReader : FSharpFunc<ArraySegment<byte>, Bool>
      {
        /// <summary>
        /// The reply to updating the device lock is a Bool.
        /// </summary>
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class SetAccountTTLArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class SetAccountTTLRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_SetAccountTTL req;

        internal SetAccountTTLRawWriter(MtProto.Api.Scheme.Params.Account_SetAccountTTL req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class ResetAuthorizationReader : FSharpFunc<ArraySegment<byte>, Bool>
      {
        /// <summary>
        /// Resetting an authorization answers with a Bool; the ArgsDecode, RawReader and Decode
        /// variants behave the same.
        /// </summary>
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class SetAccountTTLMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class SendChangePhoneCodeWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Holds the change-phone request; SendChangePhoneCodeRawWriter holds and writes the same
        /// type.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_SendChangePhoneCode obj;

        internal SendChangePhoneCodeWriter(MtProto.Api.Scheme.Params.Account_SendChangePhoneCode obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class SendChangePhoneCodeArgsDecode : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Auth.SentCode>
      {
        /// <summary>
        /// The reply type comes from the Auth scheme, not the Account one, so SentCode.decode must
        /// be the Auth version.
        /// </summary>
        public override MtProto.Api.Scheme.Auth.SentCode Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Auth.SentCode.decode(msg);
      }

      [Serializable]
      internal sealed class SendChangePhoneCodeArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class SendChangePhoneCodeRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_SendChangePhoneCode req;

        internal SendChangePhoneCodeRawWriter(MtProto.Api.Scheme.Params.Account_SendChangePhoneCode req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class SendChangePhoneCodeDecode : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Auth.SentCode>
      {
        public override MtProto.Api.Scheme.Auth.SentCode Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Auth.SentCode.decode(msg);
      }

      [Serializable]
      internal sealed class SendChangePhoneCodeMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class ChangePhoneWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Holds the request that carries the change-phone input; it is written as given.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_ChangePhone obj;

        internal ChangePhoneWriter(MtProto.Api.Scheme.Params.Account_ChangePhone obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class ChangePhoneReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        /// <summary>
        /// A successful phone change answers with a User from the Common scheme.
        /// </summary>
        public override MtProto.Api.Scheme.Common.User Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Common.User.decode(msg);
      }

      [Serializable]
      internal sealed class ChangePhoneArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class ChangePhoneRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_ChangePhone req;

        internal ChangePhoneRawWriter(MtProto.Api.Scheme.Params.Account_ChangePhone req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class ChangePhoneRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        /// <summary>
        /// Decodes the same User as ChangePhoneReader.
        /// </summary>
        public override MtProto.Api.Scheme.Common.User Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Common.User.decode(msg);
      }

      [Serializable]
      internal sealed class ChangePhoneMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Holds the device-lock request passed by the caller; each Invoke writes it as it stands.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked obj;

        internal UpdateDeviceLockedWriter(MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class ResetAuthorizationRawReader : FSharpFunc<ArraySegment<byte>, Bool>
      {
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked req;

        internal UpdateDeviceLockedRawWriter(MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedDecode : FSharpFunc<ArraySegment<byte>, Bool>
      {
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class UpdateDeviceLockedMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetAuthorizationsArgsSerialize : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Makes a new Account_GetAuthorizations on every call, so repeated sends never share a
        /// request object.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Account_GetAuthorizations());
      }

      [Serializable]
      internal sealed class GetAuthorizationsRawReader : FSharpFunc<ArraySegment<byte>, Authorizations>
      {
        /// <summary>
        /// Decodes the list of authorizations; GetAuthorizationsDecode does the same.
        /// </summary>
        public override Authorizations Invoke(System.ArraySegment<byte> msg) => Authorizations.decode(msg);
      }

      [Serializable]
      internal sealed class GetAuthorizationsArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetAuthorizationsRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetAuthorizations req;

        internal GetAuthorizationsRawWriter(MtProto.Api.Scheme.Params.Account_GetAuthorizations req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class GetAuthorizationsDecode : FSharpFunc<ArraySegment<byte>, Authorizations>
      {
        public override Authorizations Invoke(System.ArraySegment<byte> msg) => Authorizations.decode(msg);
      }

      [Serializable]
      internal sealed class GetAuthorizationsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class ResetAuthorizationWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Holds the request naming which authorization to reset; nothing here checks it.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_ResetAuthorization obj;

        internal ResetAuthorizationWriter(MtProto.Api.Scheme.Params.Account_ResetAuthorization obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class ResetAuthorizationArgsDecode : FSharpFunc<ArraySegment<byte>, Bool>
      {
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class ResetAuthorizationArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class ResetAuthorizationRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_ResetAuthorization req;

        internal ResetAuthorizationRawWriter(MtProto.Api.Scheme.Params.Account_ResetAuthorization req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class ResetAuthorizationDecode : FSharpFunc<ArraySegment<byte>, Bool>
      {
        public override Bool Invoke(System.ArraySegment<byte> msg) => Bool.decode(msg);
      }

      [Serializable]
      internal sealed class ResetAuthorizationMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetPasswordArgsSerialize : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Builds a new Account_GetPassword on every call; GetPasswordSerialize sends a request
        /// supplied by its caller instead.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Account_GetPassword());
      }

      [Serializable]
      internal sealed class GetPasswordArgsDecode : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.Password>
      {
        /// <summary>
        /// Decodes the Account-scheme Password.
        /// </summary>
        public override MtProto.Api.Scheme.Account.Password Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Account.Password.decode(msg);
      }

      [Serializable]
      internal sealed class GetPasswordArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetPasswordSerialize : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetPassword req;

        /// <summary>
        /// Unlike GetPasswordArgsSerialize, this closure needs a request at construction and writes
        /// that instance.
        /// </summary>
        internal GetPasswordSerialize(MtProto.Api.Scheme.Params.Account_GetPassword req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      [Serializable]
      internal sealed class GetPasswordDecode : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.Password>
      {
        public override MtProto.Api.Scheme.Account.Password Invoke(System.ArraySegment<byte> msg) => MtProto.Api.Scheme.Account.Password.decode(msg);
      }

      [Serializable]
      internal sealed class GetPasswordMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetPasswordSettingsArgsSerialize : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Unlike the parameterless ArgsSerialize closures, this one captures a request built by
        /// the caller.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_GetPasswordSettings obj;

        internal GetPasswordSettingsArgsSerialize(MtProto.Api.Scheme.Params.Account_GetPasswordSettings obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      [Serializable]
      internal sealed class GetPasswordSettingsArgsDecode : FSharpFunc<ArraySegment<byte>, PasswordSettings>
      {
        /// <summary>
        /// Decodes a PasswordSettings; any failure in decode propagates to the caller.
        /// </summary>
        public override PasswordSettings Invoke(System.ArraySegment<byte> msg) => PasswordSettings.decode(msg);
      }

      [Serializable]
      internal sealed class GetPasswordSettingsArgsMapError : FSharpFunc<RequestError, RequestError>
      {
        public override RequestError Invoke(RequestError x) => x;
      }

      [Serializable]
      internal sealed class GetPasswordSettingsSerialize : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetPasswordSettings req;

        /// <summary>
        /// Same as GetPasswordSettingsArgsSerialize except that the captured field is named req.
        /// </summary>
        internal GetPasswordSettingsSerialize(MtProto.Api.Scheme.Params.Account_GetPasswordSettings req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
    }
  }
}
