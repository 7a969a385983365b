/*
 * Provides small F# function objects for the account API, in three kinds. Thunks turn a captured
 * request params object into a SerializedType through SerializedType.NewLib. Readers decode a
 * response byte segment into a typed result through that type's static decode. Error readers
 * return the RequestError they receive unchanged. Only the thunks carry state, a single params
 * field set in the constructor, so one reader or error reader instance can serve any number of
 * calls. The one reader with real logic, abk, walks a count-prefixed vector of SecureValue by hand
 * with a Decoder.
 */
using System;
using System.Text;
using System.Numerics;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace MtProto.Client
{
  public static partial class Api
  {
public static partial class Account
{
    internal sealed partial class abk : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>>
    {
        /// <summary>
        /// Builds a TlVector of SecureValue from a response segment: it reads an element count,
        /// allocates an array of that size, decodes that many elements in order, then wraps the
        /// array.
        /// </summary>
        public override MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue> Invoke(System.ArraySegment<byte> msg)
        {
            // The count and every element are read through this single decoder d.
            MtProto.Api.Decoder.Decoder d = new MtProto.Api.Decoder.Decoder(msg);
            MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue> tlvec;
            {
                // The count comes first in the data, and its value alone fixes how many elements
                // are decoded and how large the array is.
                int count=d.ReadVectorSize();
                // A negative count throws ArgumentException naming "count". For a count of -3 the
                // message is the F# non-negative error text, a newline, then "count = -3". Zero
                // passes the check.
                if(!(count>=0)) throw new System.ArgumentException( string.Format("{0}\n{1} = {2}",Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString,"count",count), "count");
                    // With count 0 the array is empty, the loop body never runs, and an empty
                    // TlVector is returned.
                    MtProto.Api.Scheme.Common.SecureValue[] vec = new MtProto.Api.Scheme.Common.SecureValue[count];
                    for(int i = 0; i < vec.Length; i++){
                        // Elements are decoded in index order, each from the same decoder d, so
                        // vec keeps the order they have in the data.
                        vec[i]= (MtProto.Api.Scheme.Common.SecureValue.decodeFrom(d));
                    }
                    // The vector wraps the filled array and is built only after every element has
                    // been decoded.
                    tlvec = new MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.SecureValue>(vec);
            }
            ((IDisposable)d).Dispose();
            return tlvec;
        }
    }

    /// <summary>
    /// Error reader that maps a RequestError to itself. It keeps no state and alters nothing, so
    /// the caller sees exactly the error it passed in.
    /// </summary>
    [Serializable]
    internal sealed class RegisterDeviceRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal RegisterDeviceRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk over an Account_SaveSecureValue params object: the constructor stores the object, and
    /// it is only wrapped when Invoke is called with unit.
    /// </summary>
    [Serializable]
    internal sealed class abm : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        /// <summary>
        /// Public and mutable, so NewLib wraps whatever value sits here at Invoke time, not
        /// necessarily the one passed to the constructor.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_SaveSecureValue obj;
        internal abm(MtProto.Api.Scheme.Params.Account_SaveSecureValue obj) {this.obj =obj;}        
        /// <summary>
        /// The unit argument is ignored, and each call returns SerializedType.NewLib applied to the
        /// current obj.
        /// </summary>
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Reader for a single SecureValue: the whole segment goes to SecureValue.decode, unlike abk,
    /// which reads a count and then that many SecureValue elements.
    /// </summary>
    [Serializable]
    internal sealed class abn : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.SecureValue>
    {
        internal abn() {}
        public override MtProto.Api.Scheme.Common.SecureValue Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.SecureValue.decode(msg);
        }
    }

    /// <summary>
    /// Same identity mapping as the other error readers: Invoke hands back x untouched.
    /// </summary>
    [Serializable]
    internal sealed class UnregisterDeviceErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal UnregisterDeviceErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk holding an Account_SaveSecureValue in field req; it behaves like abm and differs only
    /// in the field name.
    /// </summary>
    [Serializable]
    internal sealed class abp : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_SaveSecureValue req;
        internal abp(MtProto.Api.Scheme.Params.Account_SaveSecureValue req) {this.req =req;}        
        /// <summary>
        /// Invoke ignores its unit argument and wraps req through SerializedType.NewLib on each
        /// call.
        /// </summary>
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// Stateless SecureValue reader with the same body as abn: one decode call over the full
    /// segment.
    /// </summary>
    [Serializable]
    internal sealed class abq : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.SecureValue>
    {
        internal abq() {}
        public override MtProto.Api.Scheme.Common.SecureValue Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.SecureValue.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader with no fields, so every instance returns its argument as is.
    /// </summary>
    [Serializable]
    internal sealed class UnregisterDeviceRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal UnregisterDeviceRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk capturing an Account_DeleteSecureValue. The constructor sets the params once, and they
    /// are wrapped each time Invoke runs.
    /// </summary>
    [Serializable]
    internal sealed class abs : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        /// <summary>
        /// This field is read on every Invoke, so assigning a different object here before Invoke
        /// changes what is serialized.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_DeleteSecureValue obj;
        internal abs(MtProto.Api.Scheme.Params.Account_DeleteSecureValue obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Reader producing a Bool result: Bool.decode receives the whole response segment, and its
    /// value is returned directly.
    /// </summary>
    [Serializable]
    internal sealed class RegisterDeviceReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal RegisterDeviceReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Error reader returning its input, so no RequestError is translated or filtered here.
    /// </summary>
    [Serializable]
    internal sealed class SetPrivacyRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal SetPrivacyRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Same shape as abs: an Account_DeleteSecureValue in field req, wrapped by NewLib when Invoke
    /// is called.
    /// </summary>
    [Serializable]
    internal sealed class abv : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_DeleteSecureValue req;
        internal abv(MtProto.Api.Scheme.Params.Account_DeleteSecureValue req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// Bool reader with the same body as RegisterDeviceReader; the two differ only in type name.
    /// </summary>
    [Serializable]
    internal sealed class RegisterDeviceRawReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal RegisterDeviceRawReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader: x in, x out.
    /// </summary>
    [Serializable]
    internal sealed class DeleteAccountErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal DeleteAccountErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk for an Account_GetAuthorizationForm params object; Invoke with unit wraps obj via
    /// SerializedType.NewLib.
    /// </summary>
    [Serializable]
    internal sealed class aby : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_GetAuthorizationForm obj;
        internal aby(MtProto.Api.Scheme.Params.Account_GetAuthorizationForm obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Reader decoding the full segment as an AuthorizationForm through that type's static decode.
    /// </summary>
    [Serializable]
    internal sealed class abz : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.AuthorizationForm>
    {
        internal abz() {}
        public override MtProto.Api.Scheme.Account.AuthorizationForm Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Account.AuthorizationForm.decode(msg);
        }
    }

    /// <summary>
    /// Passes its RequestError through without change.
    /// </summary>
    [Serializable]
    internal sealed class DeleteAccountRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal DeleteAccountRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_GetAuthorizationForm thunk with field req; same behaviour as aby.
    /// </summary>
    [Serializable]
    internal sealed class acb : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_GetAuthorizationForm req;
        internal acb(MtProto.Api.Scheme.Params.Account_GetAuthorizationForm req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// AuthorizationForm reader with the same body as abz.
    /// </summary>
    [Serializable]
    internal sealed class acc : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.AuthorizationForm>
    {
        internal acc() {}
        public override MtProto.Api.Scheme.Account.AuthorizationForm Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Account.AuthorizationForm.decode(msg);
        }
    }

    /// <summary>
    /// Stateless identity error reader.
    /// </summary>
    [Serializable]
    internal sealed class GetAccountTTLRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal GetAccountTTLRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk storing an Account_AcceptAuthorization. The constructor only assigns the field, and
    /// wrapping waits until Invoke.
    /// </summary>
    [Serializable]
    internal sealed class ace : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_AcceptAuthorization obj;
        internal ace(MtProto.Api.Scheme.Params.Account_AcceptAuthorization obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Bool reader over the whole response segment.
    /// </summary>
    [Serializable]
    internal sealed class UnregisterDeviceReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal UnregisterDeviceReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Returns the given RequestError as is.
    /// </summary>
    [Serializable]
    internal sealed class SetAccountTTLErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal SetAccountTTLErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_AcceptAuthorization thunk with field req, matching ace.
    /// </summary>
    [Serializable]
    internal sealed class ach : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_AcceptAuthorization req;
        internal ach(MtProto.Api.Scheme.Params.Account_AcceptAuthorization req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// Bool reader with the same single decode call as the other Bool readers here.
    /// </summary>
    [Serializable]
    internal sealed class UnregisterDeviceRawReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal UnregisterDeviceRawReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader with no fields.
    /// </summary>
    [Serializable]
    internal sealed class SetAccountTTLRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal SetAccountTTLRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }

    /// <summary>
    /// Thunk for an Account_SendVerifyPhoneCode params object, wrapped by NewLib on each Invoke.
    /// </summary>
    [Serializable]
    internal sealed class acl : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode obj;
        internal acl(MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Reader for an Auth.SentCode result: one SentCode.decode call over the full segment, with the
    /// result returned directly.
    /// </summary>
    [Serializable]
    internal sealed class SendChangePhoneCodeReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Auth.SentCode>
    {
        internal SendChangePhoneCodeReader() {}
        public override MtProto.Api.Scheme.Auth.SentCode Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Auth.SentCode.decode(msg);
        }
    }

    /// <summary>
    /// Error reader that leaves the RequestError unchanged.
    /// </summary>
    [Serializable]
    internal sealed class SendChangePhoneCodeErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal SendChangePhoneCodeErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_SendVerifyPhoneCode thunk with field req; Invoke ignores unit and wraps req.
    /// </summary>
    [Serializable]
    internal sealed class aco : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode req;
        internal aco(MtProto.Api.Scheme.Params.Account_SendVerifyPhoneCode req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// SentCode reader whose body matches SendChangePhoneCodeReader.
    /// </summary>
    [Serializable]
    internal sealed class SendChangePhoneCodeRawReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Auth.SentCode>
    {
        internal SendChangePhoneCodeRawReader() {}
        public override MtProto.Api.Scheme.Auth.SentCode Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Auth.SentCode.decode(msg);
        }
    }

    /// <summary>
    /// Identity mapping for RequestError.
    /// </summary>
    [Serializable]
    internal sealed class SendChangePhoneCodeRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal SendChangePhoneCodeRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk holding an Account_VerifyPhone in obj; nothing is wrapped until Invoke is called.
    /// </summary>
    [Serializable]
    internal sealed class acr : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_VerifyPhone obj;
        internal acr(MtProto.Api.Scheme.Params.Account_VerifyPhone obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Bool reader over the whole segment.
    /// </summary>
    [Serializable]
    internal sealed class UpdateNotifySettingsReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal UpdateNotifySettingsReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Returns x untouched.
    /// </summary>
    [Serializable]
    internal sealed class ChangePhoneErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal ChangePhoneErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_VerifyPhone thunk using field req, otherwise like acr.
    /// </summary>
    [Serializable]
    internal sealed class acu : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_VerifyPhone req;
        internal acu(MtProto.Api.Scheme.Params.Account_VerifyPhone req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// Bool reader; decoding is fully delegated to Bool.decode.
    /// </summary>
    [Serializable]
    internal sealed class DeleteAccountReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal DeleteAccountReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader.
    /// </summary>
    [Serializable]
    internal sealed class ChangePhoneRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal ChangePhoneRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk for Account_SendVerifyEmailCode; Invoke wraps obj with SerializedType.NewLib.
    /// </summary>
    [Serializable]
    internal sealed class acx : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_SendVerifyEmailCode obj;
        internal acx(MtProto.Api.Scheme.Params.Account_SendVerifyEmailCode obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Reader decoding the segment as Account.SentEmailCode through its static decode.
    /// </summary>
    [Serializable]
    internal sealed class acy : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.SentEmailCode>
    {
        internal acy() {}
        public override MtProto.Api.Scheme.Account.SentEmailCode Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Account.SentEmailCode.decode(msg);
        }
    }

    /// <summary>
    /// Error reader returning its argument.
    /// </summary>
    [Serializable]
    internal sealed class UpdateDeviceLockedErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal UpdateDeviceLockedErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_SendVerifyEmailCode thunk with field req, matching acx.
    /// </summary>
    [Serializable]
    internal sealed class ada : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_SendVerifyEmailCode req;
        internal ada(MtProto.Api.Scheme.Params.Account_SendVerifyEmailCode req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// SentEmailCode reader with the same body as acy.
    /// </summary>
    [Serializable]
    internal sealed class adb : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.SentEmailCode>
    {
        internal adb() {}
        public override MtProto.Api.Scheme.Account.SentEmailCode Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Account.SentEmailCode.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader.
    /// </summary>
    [Serializable]
    internal sealed class UpdateDeviceLockedRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal UpdateDeviceLockedRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk storing an Account_VerifyEmail params object for later wrapping.
    /// </summary>
    [Serializable]
    internal sealed class ade : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_VerifyEmail obj;
        internal ade(MtProto.Api.Scheme.Params.Account_VerifyEmail obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Bool reader delegating to Bool.decode.
    /// </summary>
    [Serializable]
    internal sealed class DeleteAccountRawReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal DeleteAccountRawReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Returns its RequestError unchanged.
    /// </summary>
    [Serializable]
    internal sealed class GetAuthorizationsRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal GetAuthorizationsRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_VerifyEmail thunk using field req, matching ade.
    /// </summary>
    [Serializable]
    internal sealed class adh : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_VerifyEmail req;
        internal adh(MtProto.Api.Scheme.Params.Account_VerifyEmail req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// Bool reader over the full response segment.
    /// </summary>
    [Serializable]
    internal sealed class SetAccountTTLReader : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
    {
        internal SetAccountTTLReader() {}
        public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader.
    /// </summary>
    [Serializable]
    internal sealed class ResetAuthorizationErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal ResetAuthorizationErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk for Account_InitTakeoutSession; obj is wrapped with NewLib each time Invoke runs.
    /// </summary>
    [Serializable]
    internal sealed class adk : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_InitTakeoutSession obj;
        internal adk(MtProto.Api.Scheme.Params.Account_InitTakeoutSession obj) {this.obj =obj;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }

    /// <summary>
    /// Reader decoding the segment as Account.Takeout through its static decode.
    /// </summary>
    [Serializable]
    internal sealed class adl : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.Takeout>
    {
        internal adl() {}
        public override MtProto.Api.Scheme.Account.Takeout Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Account.Takeout.decode(msg);
        }
    }

    /// <summary>
    /// Passes the RequestError through.
    /// </summary>
    [Serializable]
    internal sealed class ResetAuthorizationRawErrorReader : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal ResetAuthorizationRawErrorReader() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Account_InitTakeoutSession thunk with field req, matching adk.
    /// </summary>
    [Serializable]
    internal sealed class adn : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_InitTakeoutSession req;
        internal adn(MtProto.Api.Scheme.Params.Account_InitTakeoutSession req) {this.req =req;}        
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
    }

    /// <summary>
    /// Takeout reader with the same body as adl.
    /// </summary>
    [Serializable]
    internal sealed class ado : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Account.Takeout>
    {
        internal ado() {}
        public override MtProto.Api.Scheme.Account.Takeout Invoke(System.ArraySegment<byte> msg)
        {
            return MtProto.Api.Scheme.Account.Takeout.decode(msg);
        }
    }

    /// <summary>
    /// Identity error reader; Invoke returns x unchanged.
    /// </summary>
    [Serializable]
    internal sealed class adp : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError,Client.RequestError>
    {
        internal adp() {}
        public override Client.RequestError Invoke(Client.RequestError x)
        {
            return x;
        }
    }
    /// <summary>
    /// Thunk for an Account_FinishTakeoutSession params object: the constructor stores it, and
    /// Invoke with unit wraps it via SerializedType.NewLib.
    /// </summary>
    [Serializable]
    internal sealed class adq : Microsoft.FSharp.Core.FSharpFunc<Unit,Client.SerializedType>
    {
        public MtProto.Api.Scheme.Params.Account_FinishTakeoutSession obj;
        internal adq(MtProto.Api.Scheme.Params.Account_FinishTakeoutSession obj) {this.obj =obj;}        
        /// <summary>
        /// Each call wraps the current value of obj, so repeated calls on one instance wrap the
        /// same params unless obj was reassigned in between.
        /// </summary>
        public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
    }
}
}
}
