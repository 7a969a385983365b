/*
 * Builds Request values for the users methods. getFullUser and setSecureValueErrors follow the
 * common pattern of SerializeParams plus a decode function for the reply type. getUsers differs
 * because its reply is a vector: it serializes through a lambda producing SerializedType.NewLib,
 * registers TypeConstructors.tlVectorSet as the accepted constructor set, and decodes the elements
 * itself by reading a count and then that many User values from one Decoder. Its error argument is
 * an identity converter that hands the RequestError back unchanged.
 */
using Microsoft.FSharp.Core;
using MtProto.Api;
using MtProto.Api.Core;
using MtProto.Api.Decoder;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using System;
using System.Numerics;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
      public static class Users
      {
        /// <summary>
        /// users.getUsers
        ///  id: Vector&lt;InputUser&gt;
        ///  = Vector&lt;User&gt;
        ///  Returns basic user info according to their identifiers.
        /// </summary>
        public static Request<TlVector<MtProto.Api.Scheme.Common.User>, RequestError> getUsers(InputUser[] id)
        {
          Users_GetUsers obj = new Users_GetUsers(id);
          // Instead of SerializeParams, the serializer is a lambda capturing obj; the reply is
          // matched against the vector constructor set rather than a User set, since the value on
          // the wire is Vector<User>.
          return new Request<TlVector<MtProto.Api.Scheme.Common.User>, RequestError>(FSharpFunc<Unit, SerializedType>.FromConverter((Unit u) => SerializedType.NewLib(obj)), 30000, RequestType<TlVector<MtProto.Api.Scheme.Common.User>>.NewResponse(TypeConstructors.tlVectorSet, FSharpFunc<ArraySegment<byte>, TlVector<MtProto.Api.Scheme.Common.User>>.FromConverter((ArraySegment<byte> msg) => {
              // One Decoder serves the size read and every element decode, so each call continues
              // from where the previous one stopped.
              Decoder decoder = new Decoder(msg);
              TlVector<MtProto.Api.Scheme.Common.User> result;
              int num = decoder.ReadVectorSize();
              {
                // A negative count is rejected with an ArgumentException whose parameter name is
                // "count" and whose message starts with the F# InputMustBeNonNegativeString text
                // followed by the value.
                if (num < 0)
                {
                  throw new ArgumentException(string.Format("{0}\n{1} = {2}", Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", num), "count");
                }
                // The array length comes straight from the decoded count; a count of 0 yields an
                // empty array, the loop is skipped and an empty TlVector is returned.
                MtProto.Api.Scheme.Common.User[] array = new MtProto.Api.Scheme.Common.User[num];
                {
                  for (int i = 0; i < array.Length; i++)
                  {
                    // Elements are decoded in order; for a count of 2, decodeFrom runs twice and
                    // fills index 0 then index 1.
                    array[i] = MtProto.Api.Scheme.Common.User.decodeFrom(decoder);
                  }
                }
                result = new TlVector<MtProto.Api.Scheme.Common.User>(array);
              }
              ((IDisposable)decoder).Dispose();
              return result;
            })), FSharpFunc<RequestError, RequestError>.FromConverter((RequestError x) => x), false, true, true);
        }

        /// <summary>
        /// Takes a caller-built Users_GetUsers and uses the same inline vector decoding as
        /// getUsers, capturing req in the serializer lambda instead of obj.
        /// </summary>
        public static Request<TlVector<MtProto.Api.Scheme.Common.User>, RequestError> getUsersRaw(Users_GetUsers req)
        {
          return new Request<TlVector<MtProto.Api.Scheme.Common.User>, RequestError>(FSharpFunc<Unit, SerializedType>.FromConverter((Unit u) => SerializedType.NewLib(req)), 30000, RequestType<TlVector<MtProto.Api.Scheme.Common.User>>.NewResponse(TypeConstructors.tlVectorSet, FSharpFunc<ArraySegment<byte>, TlVector<MtProto.Api.Scheme.Common.User>>.FromConverter((ArraySegment<byte> msg) => {
              Decoder decoder = new Decoder(msg);
              TlVector<MtProto.Api.Scheme.Common.User> result;
              int num = decoder.ReadVectorSize();
              {
                if (num < 0)
                {
                  throw new ArgumentException(string.Format("{0}\n{1} = {2}", Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", num), "count");
                }
                MtProto.Api.Scheme.Common.User[] array = new MtProto.Api.Scheme.Common.User[num];
                {
                  for (int i = 0; i < array.Length; i++)
                  {
                    array[i] = MtProto.Api.Scheme.Common.User.decodeFrom(decoder);
                  }
                }
                result = new TlVector<MtProto.Api.Scheme.Common.User>(array);
              }
              ((IDisposable)decoder).Dispose();
              return result;
            })), FSharpFunc<RequestError, RequestError>.FromConverter((RequestError x) => x), false, true, true);
        }

        /// <summary>
        /// users.getFullUser
        ///  id: InputUser
        ///  = UserFull
        ///  Returns extended user info by ID.
        /// </summary>
        public static Request<UserFull, RequestError> getFullUser(InputUser id)
        {
          // The reply is decoded as a single UserFull through UserFull.constructorsAll, unlike
          // getUsers, which runs its own loop.
          Users_GetFullUser obj = new Users_GetFullUser(id);
          return new Request<UserFull, RequestError>(new SerializeParams(obj), 30000, RequestType<UserFull>.NewResponse(UserFull.constructorsAll, FSharpFunc<ArraySegment<byte>, UserFull>.FromConverter((ArraySegment<byte> msg) => UserFull.decode(msg))), new PassError(), false, true, true);
        }

        public static Request<UserFull, RequestError> getFullUserRaw(Users_GetFullUser req)
        {
          return new Request<UserFull, RequestError>(new SerializeParams(req), 30000, RequestType<UserFull>.NewResponse(UserFull.constructorsAll, FSharpFunc<ArraySegment<byte>, UserFull>.FromConverter((ArraySegment<byte> msg) => UserFull.decode(msg))), new PassError(), false, true, true);
        }

        /// <summary>
        /// users.setSecureValueErrors
        ///  id: InputUser
        ///  errors: Vector&lt;SecureValueError&gt;
        ///  = Bool
        ///  Notify the user that the sent passport data contains some errors.
        /// </summary>
        public static Request<Bool, RequestError> setSecureValueErrors(InputUser id, SecureValueError[] errors)
        {
          // The target user and its array of SecureValueError are packed together into
          // Users_SetSecureValueErrors; the reply is a Bool.
          Users_SetSecureValueErrors obj = new Users_SetSecureValueErrors(id, errors);
          return new Request<Bool, RequestError>(new SerializeParams(obj), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);
        }

        public static Request<Bool, RequestError> setSecureValueErrorsRaw(Users_SetSecureValueErrors req)
        {
          return new Request<Bool, RequestError>(new SerializeParams(req), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, FSharpFunc<ArraySegment<byte>, Bool>.FromConverter((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true);
        }
      }
    }
}
