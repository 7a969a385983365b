/*
 * Builds request descriptors for the photo and language-pack calls of an MTProto API client;
 * nothing here sends anything. Each builder makes or takes a scheme request object and returns a
 * Request that bundles three things: a mapper that wraps that object as a serialized library call,
 * a decoder that turns reply bytes into the result type, and the set of constructors the reply may
 * carry. Single-object replies go to the result type's own decode. Bare vector replies are decoded
 * inline: the element count is read first, then each element from the same Decoder in turn. Every
 * builder has a Raw twin that takes a ready-made request object instead of loose arguments.
 */
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Photos;
using MtProto.Api.Scheme.Params;
using System;
using MtProto.Api.Types;
using MtProto.Api.Core;
using MtProto.Api.Decoder;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace MtProto.Client
{
  public static partial class Api
  {
    /// <summary>
    /// Photo call builders, each in an argument form and a Raw form. Inside this class the name
    /// Photos means the class itself, so scheme types under the namespace of the same name are
    /// reached through global::.
    /// </summary>
    [RequireQualifiedAccess]
    public static class Photos
    {
      /// <summary>
      /// Wraps the photo id into a Photos_UpdateProfilePhoto request and expects a single
      /// UserProfilePhoto in reply.
      /// </summary>
      public static Request<UserProfilePhoto, RequestError> updateProfilePhoto (InputPhoto id)
      {
        // The request object is built once, here; the mapper below captures it, so every
        // serialization wraps this same instance.
        var req = new Photos_UpdateProfilePhoto(id);
        FSharpFunc<Unit, SerializedType> mapper = default;
        // The Unit argument is ignored, and serialization is deferred until the Request calls the
        // mapper; each call yields a fresh NewLib wrapper around the captured req.
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, UserProfilePhoto> decode = default;
        // The whole reply segment is passed to UserProfilePhoto.decode, so no Decoder is created
        // or disposed in this builder.
        decode = FSharpFunc<ArraySegment<byte>, UserProfilePhoto>.FromConverter ((msg) => (UserProfilePhoto.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        // The reply is described by pairing UserProfilePhoto.constructorsAll with the decoder
        // above. The number and the three flags after it are the same in every builder in this
        // file, so a change here should be made across all of them.
        return new Request<UserProfilePhoto, RequestError> (mapper, 30000, RequestType<UserProfilePhoto>.NewResponse (UserProfilePhoto.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Same result as updateProfilePhoto, but the caller supplies the request object; a change to
      /// req made before the mapper runs is what gets serialized.
      /// </summary>
      public static Request<UserProfilePhoto, RequestError> updateProfilePhotoRaw (Photos_UpdateProfilePhoto req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, UserProfilePhoto> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, UserProfilePhoto>.FromConverter ((msg) => (UserProfilePhoto.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<UserProfilePhoto, RequestError> (mapper, 30000, RequestType<UserProfilePhoto>.NewResponse (UserProfilePhoto.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Wraps the uploaded file reference into Photos_UploadProfilePhoto; the reply type is the
      /// scheme's Photos.Photo, spelled out in full because of the name clash with this class.
      /// </summary>
      public static Request<global::MtProto.Api.Scheme.Photos.Photo, RequestError> uploadProfilePhoto (InputFile file)
      {
        var req = new Photos_UploadProfilePhoto(file);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photo> decode = default;
        // The decoder and the constructor set both come from the same scheme type, which keeps the
        // accepted constructors in step with what the decoder can read.
        decode = FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photo>.FromConverter ((msg) => (global::MtProto.Api.Scheme.Photos.Photo.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<global::MtProto.Api.Scheme.Photos.Photo, RequestError> (mapper, 30000, RequestType<global::MtProto.Api.Scheme.Photos.Photo>.NewResponse (global::MtProto.Api.Scheme.Photos.Photo.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of uploadProfilePhoto; the response and decoding are the same, only the source of
      /// req differs.
      /// </summary>
      public static Request<global::MtProto.Api.Scheme.Photos.Photo, RequestError> uploadProfilePhotoRaw (Photos_UploadProfilePhoto req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photo> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photo>.FromConverter ((msg) => (global::MtProto.Api.Scheme.Photos.Photo.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<global::MtProto.Api.Scheme.Photos.Photo, RequestError> (mapper, 30000, RequestType<global::MtProto.Api.Scheme.Photos.Photo>.NewResponse (global::MtProto.Api.Scheme.Photos.Photo.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Deletes the given photos; the reply is a bare vector of 64-bit integers, which has no
      /// decode of its own, so it is decoded inline.
      /// </summary>
      public static Request<TlVector<TlInt64>, RequestError> deletePhotos (InputPhoto[] id)
      {
        var req = new Photos_DeletePhotos(id);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, TlVector<TlInt64>> decode = default;
        // The inline vector decoder. For example, if the vector size reads as 2, it allocates two
        // slots, makes two decodeFrom calls that consume the bytes in order, and returns a
        // TlVector of two TlInt64 values.
        decode = FSharpFunc<ArraySegment<byte>, TlVector<TlInt64>>.FromConverter ((msg) =>{
          // One Decoder spans the whole reply, and its read position moves forward with each call,
          // so the size has to be read before any element.
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          // A negative size cannot size an array, so it is rejected. For example, -1 throws an
          // ArgumentException named "count" whose message ends with a newline and "count = -1". A
          // size of 0 passes, the loop never runs, and an empty vector is returned.
          if (count < 0){
            var arg = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new ArgumentException(arg, "count");
          }
          var array = new TlInt64[count];
          // Elements are read strictly in index order, because each decodeFrom starts where the
          // previous one stopped.
          for (var i = 0; i < array.Length; i++)
            array[i] = TlInt64.decodeFrom(decoder);
          var result = new TlVector<TlInt64>(array);
          ((IDisposable)decoder).Dispose();
          return result;
        });
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        // A generic vector reply is matched against TypeConstructors.tlVectorSet rather than an
        // element type's constructorsAll, since the wire object is the vector itself.
        return new Request<TlVector<TlInt64>, RequestError> (mapper, 30000, RequestType<TlVector<TlInt64>>.NewResponse (TypeConstructors.tlVectorSet, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of deletePhotos; the caller builds the Photos_DeletePhotos object with its id
      /// array.
      /// </summary>
      public static Request<TlVector<TlInt64>, RequestError> deletePhotosRaw (Photos_DeletePhotos req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, TlVector<TlInt64>> decode = default;
        // Same inline vector decoding as deletePhotos: size first, negative size rejected, then
        // one TlInt64.decodeFrom per slot from the shared decoder.
        decode = FSharpFunc<ArraySegment<byte>, TlVector<TlInt64>>.FromConverter ((msg) =>{
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          if (count < 0){
            var arg = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new ArgumentException(arg, "count");
          }
          var array = new TlInt64[count];
          for (var i = 0; i < array.Length; i++)
            array[i] = TlInt64.decodeFrom(decoder);
          var result = new TlVector<TlInt64>(array);
          ((IDisposable)decoder).Dispose();
          return result;
        });
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<TlVector<TlInt64>, RequestError> (mapper, 30000, RequestType<TlVector<TlInt64>>.NewResponse (TypeConstructors.tlVectorSet, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Pages through a user's photos. offset, maxId and limit are passed unchanged, in this
      /// order, to the Photos_GetUserPhotos constructor; no range check is made here.
      /// </summary>
      public static Request<global::MtProto.Api.Scheme.Photos.Photos, RequestError> getUserPhotos (InputUser userId, int offset, long maxId, int limit)
      {
        var req = new Photos_GetUserPhotos(userId, offset, maxId, limit);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photos> decode = default;
        // The reply is the scheme's Photos.Photos type, again fully qualified so that it resolves
        // past this class name.
        decode = FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photos>.FromConverter ((msg) => (global::MtProto.Api.Scheme.Photos.Photos.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<global::MtProto.Api.Scheme.Photos.Photos, RequestError> (mapper, 30000, RequestType<global::MtProto.Api.Scheme.Photos.Photos>.NewResponse (global::MtProto.Api.Scheme.Photos.Photos.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of getUserPhotos, for callers that already hold a built Photos_GetUserPhotos
      /// request.
      /// </summary>
      public static Request<global::MtProto.Api.Scheme.Photos.Photos, RequestError> getUserPhotosRaw (Photos_GetUserPhotos req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photos> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, global::MtProto.Api.Scheme.Photos.Photos>.FromConverter ((msg) => (global::MtProto.Api.Scheme.Photos.Photos.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<global::MtProto.Api.Scheme.Photos.Photos, RequestError> (mapper, 30000, RequestType<global::MtProto.Api.Scheme.Photos.Photos>.NewResponse (global::MtProto.Api.Scheme.Photos.Photos.constructorsAll, decode), new PassError(), false, true, true);
      }

    }
    [RequireQualifiedAccess]
    public static partial class Langpack
    {
      /// <summary>
      /// Requests a whole language pack for one pack name and language code; the reply is decoded
      /// as a single LangPackDifference.
      /// </summary>
      public static Request<LangPackDifference, RequestError> getLangPack (string langPack, string langCode)
      {
        var req = new Langpack_GetLangPack(langPack, langCode);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, LangPackDifference> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, LangPackDifference>.FromConverter ((msg) => (LangPackDifference.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<LangPackDifference, RequestError> (mapper, 30000, RequestType<LangPackDifference>.NewResponse (LangPackDifference.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of getLangPack; both forms produce the same descriptor shape and differ only in
      /// where req comes from.
      /// </summary>
      public static Request<LangPackDifference, RequestError> getLangPackRaw (Langpack_GetLangPack req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, LangPackDifference> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, LangPackDifference>.FromConverter ((msg) => (LangPackDifference.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<LangPackDifference, RequestError> (mapper, 30000, RequestType<LangPackDifference>.NewResponse (LangPackDifference.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Requests selected strings by key; the keys array is stored in the request as given, and
      /// the reply is a bare vector of LangPackString.
      /// </summary>
      public static Request<TlVector<LangPackString>, RequestError> getStrings (string langPack, string langCode, string[] keys)
      {
        var req = new Langpack_GetStrings(langPack, langCode, keys);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, TlVector<LangPackString>> decode = default;
        // Same vector pattern as deletePhotos, with LangPackString.decodeFrom reading each element
        // from the shared decoder in turn.
        decode = FSharpFunc<ArraySegment<byte>, TlVector<LangPackString>>.FromConverter ((msg) =>{
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          if (count < 0){
            var arg = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new ArgumentException(arg, "count");
          }
          // The array length comes from the reply's vector size, not from the number of keys
          // requested, so the two counts can differ.
          var array = new LangPackString[count];
          for (var i = 0; i < array.Length; i++)
            array[i] = LangPackString.decodeFrom(decoder);
          var result = new TlVector<LangPackString>(array);
          ((IDisposable)decoder).Dispose();
          return result;
        });
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        // The vector reply is matched against tlVectorSet, as in the other vector builders.
        return new Request<TlVector<LangPackString>, RequestError> (mapper, 30000, RequestType<TlVector<LangPackString>>.NewResponse (TypeConstructors.tlVectorSet, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of getStrings.
      /// </summary>
      public static Request<TlVector<LangPackString>, RequestError> getStringsRaw (Langpack_GetStrings req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, TlVector<LangPackString>> decode = default;
        // Decodes the string vector the same way as getStrings; a negative size throws before any
        // element is read.
        decode = FSharpFunc<ArraySegment<byte>, TlVector<LangPackString>>.FromConverter ((msg) =>{
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          if (count < 0){
            var arg = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new ArgumentException(arg, "count");
          }
          var array = new LangPackString[count];
          for (var i = 0; i < array.Length; i++)
            array[i] = LangPackString.decodeFrom(decoder);
          var result = new TlVector<LangPackString>(array);
          ((IDisposable)decoder).Dispose();
          return result;
        });
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<TlVector<LangPackString>, RequestError> (mapper, 30000, RequestType<TlVector<LangPackString>>.NewResponse (TypeConstructors.tlVectorSet, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Asks for the changes to a language pack since fromVersion; the reply has the same
      /// LangPackDifference type as getLangPack, so both share the decoder and constructor set.
      /// </summary>
      public static Request<LangPackDifference, RequestError> getDifference (string langPack, string langCode, int fromVersion)
      {
        var req = new Langpack_GetDifference(langPack, langCode, fromVersion);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, LangPackDifference> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, LangPackDifference>.FromConverter ((msg) => (LangPackDifference.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<LangPackDifference, RequestError> (mapper, 30000, RequestType<LangPackDifference>.NewResponse (LangPackDifference.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of getDifference; fromVersion is whatever the caller put into the
      /// Langpack_GetDifference object.
      /// </summary>
      public static Request<LangPackDifference, RequestError> getDifferenceRaw (Langpack_GetDifference req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, LangPackDifference> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, LangPackDifference>.FromConverter ((msg) => (LangPackDifference.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<LangPackDifference, RequestError> (mapper, 30000, RequestType<LangPackDifference>.NewResponse (LangPackDifference.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Lists the languages of one pack; the reply is a bare vector of LangPackLanguage decoded
      /// inline.
      /// </summary>
      public static Request<TlVector<LangPackLanguage>, RequestError> getLanguages (string langPack)
      {
        var req = new Langpack_GetLanguages(langPack);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, TlVector<LangPackLanguage>> decode = default;
        // Size-then-elements decoding; with a size of 3, three LangPackLanguage.decodeFrom calls
        // run in order on the one decoder.
        decode = FSharpFunc<ArraySegment<byte>, TlVector<LangPackLanguage>>.FromConverter ((msg) =>{
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          if (count < 0){
            var arg = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new ArgumentException(arg, "count");
          }
          // The array is sized exactly from the checked count, so the loop's bound and the number
          // of reads are the same.
          var array = new LangPackLanguage[count];
          for (var i = 0; i < array.Length; i++)
            array[i] = LangPackLanguage.decodeFrom(decoder);
          var result = new TlVector<LangPackLanguage>(array);
          ((IDisposable)decoder).Dispose();
          return result;
        });
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<TlVector<LangPackLanguage>, RequestError> (mapper, 30000, RequestType<TlVector<LangPackLanguage>>.NewResponse (TypeConstructors.tlVectorSet, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of getLanguages.
      /// </summary>
      public static Request<TlVector<LangPackLanguage>, RequestError> getLanguagesRaw (Langpack_GetLanguages req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, TlVector<LangPackLanguage>> decode = default;
        // Same inline vector decoding as getLanguages, ending with disposal of the decoder after
        // the TlVector is built.
        decode = FSharpFunc<ArraySegment<byte>, TlVector<LangPackLanguage>>.FromConverter ((msg) =>{
          var decoder = new Decoder(msg);
          var count = decoder.ReadVectorSize();
          if (count < 0){
            var arg = string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
            throw new ArgumentException(arg, "count");
          }
          var array = new LangPackLanguage[count];
          for (var i = 0; i < array.Length; i++)
            array[i] = LangPackLanguage.decodeFrom(decoder);
          var result = new TlVector<LangPackLanguage>(array);
          ((IDisposable)decoder).Dispose();
          return result;
        });
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<TlVector<LangPackLanguage>, RequestError> (mapper, 30000, RequestType<TlVector<LangPackLanguage>>.NewResponse (TypeConstructors.tlVectorSet, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Fetches a single language. Unlike getLanguages, the reply is one object, so
      /// LangPackLanguage.decode reads the whole segment instead of decodeFrom reading from a
      /// shared decoder.
      /// </summary>
      public static Request<LangPackLanguage, RequestError> getLanguage (string langPack, string langCode)
      {
        var req = new Langpack_GetLanguage(langPack, langCode);
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, LangPackLanguage> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, LangPackLanguage>.FromConverter ((msg) => (LangPackLanguage.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        return new Request<LangPackLanguage, RequestError> (mapper, 30000, RequestType<LangPackLanguage>.NewResponse (LangPackLanguage.constructorsAll, decode), new PassError(), false, true, true);
      }

      /// <summary>
      /// Raw twin of getLanguage; same single-object decoding and constructor set.
      /// </summary>
      public static Request<LangPackLanguage, RequestError> getLanguageRaw (Langpack_GetLanguage req)
      {
        FSharpFunc<Unit, SerializedType> mapper = default;
        mapper = FSharpFunc <Unit, SerializedType>.FromConverter ((obj) => (SerializedType.NewLib(req)));
        FSharpFunc<ArraySegment<byte>, LangPackLanguage> decode = default;
        decode = FSharpFunc<ArraySegment<byte>, LangPackLanguage>.FromConverter ((msg) => (LangPackLanguage.decode (msg)));
        FSharpFunc<RequestError, RequestError> onError = default;
        onError = FSharpFunc<RequestError, RequestError>.FromConverter ((x) => (x));
        // Uses LangPackLanguage.constructorsAll here, where the vector builders use tlVectorSet,
        // because this reply is the language object itself.
        return new Request<LangPackLanguage, RequestError> (mapper, 30000, RequestType<LangPackLanguage>.NewResponse (LangPackLanguage.constructorsAll, decode), new PassError(), false, true, true);
      }

    }
  }
}
