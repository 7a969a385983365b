/*
 * Builds request descriptions for sticker-set edits and for file upload and download calls, plus
 * two small Account helpers. Each public builder either packs its arguments into a Params record
 * or, in its Raw form, takes one ready-made. It returns a Client.Request that bundles a
 * serializer, the value 30000, a response type pairing the result's constructor set with a
 * decoder, an error mapper and three flags. Nothing is sent here: the Stickers serializers yield
 * SerializedType.NewLib of the stored record only when invoked with Unit, their decoders run the
 * result type's decode on the reply bytes, and their error mappers pass errors through unchanged.
 */
using System;
using System.Numerics;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using MtProto;
using MtProto.Client;
using MtProto.Api.Scheme;
using static MtProto.Client.Client;

namespace MtProto.Client
{
  public static partial class Api
  {
    public static partial class Account {
      /// <summary>
      /// Adapts Account.Themes.decode to an F# function value, so it can be passed wherever an
      /// FSharpFunc from a byte segment to Account.Themes is expected; Invoke hands the whole
      /// segment to decode without slicing it first.
      /// </summary>
      internal class ThemesDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.Themes>
      {
        public override MtProto.Api.Scheme.Account.Themes Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.Themes.decode(msg);
        }
      }

      /// <summary>
      /// Identity error mapper: Invoke returns the same RequestError it receives, so an error keeps
      /// the form it arrived in and callers see no translation step.
      /// </summary>
      internal class RegisterDeviceErrorReader : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }
    }

    public static class Stickers {
      /// <summary>
      /// Builds, but does not send, a request that creates a sticker set. masks, userId, title,
      /// shortName and stickers go into the Params record in that order, and none is checked here,
      /// so a null or empty stickers array reaches serialization unchanged.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> createStickerSet(
        bool masks, MtProto.Api.Scheme.Common.InputUser userId, string title,
        string shortName, MtProto.Api.Scheme.Common.InputStickerSetItem[] stickers)
      {
        // The record is captured by the serializer below and turned into a SerializedType only
        // when that serializer is invoked with Unit, so building the request has no other effect.
        MtProto.Api.Scheme.Params.Stickers_CreateStickerSet a =
          new MtProto.Api.Scheme.Params.Stickers_CreateStickerSet(
            masks, userId, title, shortName, stickers);
        // The response type pairs StickerSet.constructorsAll, the constructors the reply is
        // matched against, with a StickerSet decoder. Every builder in this file passes the same
        // 30000 and false, true, true arguments, so changing them in one place leaves that request
        // out of step with the rest.
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.CreateStickerSetSerializer(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.CreateStickerSetDecoder()),
          new Stickers.CreateStickerSetErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of createStickerSet for callers that already hold a Stickers_CreateStickerSet. It
      /// skips building the record and otherwise produces the same serializer output, decoder and
      /// error handling, through its own Raw helper classes.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> createStickerSetRaw(MtProto.Api.Scheme.Params.Stickers_CreateStickerSet req) {
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.CreateStickerSetRawSerializer(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.CreateStickerSetRawDecoder()),
          new Stickers.CreateStickerSetRawErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Wraps a single InputDocument in Stickers_RemoveStickerFromSet. Unlike addStickerToSet, no
      /// set is named in the arguments, yet the reply is still decoded as a whole StickerSet.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> removeStickerFromSet(
        MtProto.Api.Scheme.Common.InputDocument sticker)
      {
        MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet a =
          new MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet(
            sticker);
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.RemoveStickerFromSetSerializer(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.RemoveStickerFromSetDecoder()),
          new Stickers.RemoveStickerFromSetErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of removeStickerFromSet: the caller's record goes straight into the Raw
      /// serializer, with the same response type, value and flags as the builder above.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> removeStickerFromSetRaw(MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet req) {
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.RemoveStickerFromSetRawSerializer(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.RemoveStickerFromSetRawDecoder()),
          new Stickers.RemoveStickerFromSetRawErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Carries a sticker and a new position. position is taken as given: no bounds check is made,
      /// so a negative or too-large value reaches the serialized record unchanged.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> changeStickerPosition(
        MtProto.Api.Scheme.Common.InputDocument sticker, int position)
      {
        MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition a =
          new MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition(
            sticker, position);
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.ChangeStickerPositionSerializer(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.ChangeStickerPositionDecoder()),
          new Stickers.ChangeStickerPositionErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of changeStickerPosition; any checking of the position inside the supplied record
      /// is left to the caller, as in the non-raw builder.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> changeStickerPositionRaw(MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition req) {
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.ChangeStickerPositionRawSerializer(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.ChangeStickerPositionRawDecoder()),
          new Stickers.ChangeStickerPositionRawErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Takes the target set as an InputStickerSet and one InputStickerSetItem, the same item type
      /// createStickerSet accepts as an array, and returns the updated set decoded as a StickerSet.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> addStickerToSet(
        MtProto.Api.Scheme.Common.InputStickerSet stickerset, MtProto.Api.Scheme.Common.InputStickerSetItem sticker)
      {
        MtProto.Api.Scheme.Params.Stickers_AddStickerToSet a =
          new MtProto.Api.Scheme.Params.Stickers_AddStickerToSet(
            stickerset, sticker);
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.AddStickerToSetSerializer(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.AddStickerToSetDecoder()),
          new Stickers.AddStickerToSetErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of addStickerToSet, using the record exactly as supplied by the caller.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError> addStickerToSetRaw(MtProto.Api.Scheme.Params.Stickers_AddStickerToSet req) {
        return new Client.Request<MtProto.Api.Scheme.Messages.StickerSet, Client.RequestError>(
          new Stickers.AddStickerToSetRawSerializer(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Messages.StickerSet>.NewResponse(MtProto.Api.Scheme.Messages.StickerSet.constructorsAll, new Stickers.AddStickerToSetRawDecoder()),
          new Stickers.AddStickerToSetRawErrorMapper(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Deferred serializer. It holds the params record and returns SerializedType.NewLib(obj)
      /// each time Invoke is called, ignoring the Unit argument. Because obj is a public field,
      /// assigning a new record before invocation changes what gets serialized.
      /// </summary>
      internal class CreateStickerSetSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        /// <summary>
        /// Hidden from debugger variable windows. The matching Raw serializer differs only in its
        /// field name and in lacking this attribute.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Stickers_CreateStickerSet obj;

        public CreateStickerSetSerializer(MtProto.Api.Scheme.Params.Stickers_CreateStickerSet obj)
        {
          this.obj = obj;
        }
          /// <summary>
          /// NewLib wraps the record without encoding it here, so each call yields a fresh wrapper
          /// around the same stored record.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      /// <summary>
      /// Reads the reply bytes with StickerSet.decode. Each StickerSet decoder in this class has
      /// this same body, so a change to decoding must be copied to all of them.
      /// </summary>
      internal class CreateStickerSetDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Returns the error untouched, so a failed createStickerSet reports exactly the RequestError
      /// produced before mapping.
      /// </summary>
      internal class CreateStickerSetErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Serializer for createStickerSetRaw: it stores the caller's record in req and wraps it with
      /// NewLib on each Invoke.
      /// </summary>
      internal class CreateStickerSetRawSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        public MtProto.Api.Scheme.Params.Stickers_CreateStickerSet req;

        public CreateStickerSetRawSerializer(MtProto.Api.Scheme.Params.Stickers_CreateStickerSet req)
        {
          this.req = req;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      /// <summary>
      /// Same decode path as CreateStickerSetDecoder; a separate class keeps each Raw request's
      /// helpers distinct from the non-raw ones.
      /// </summary>
      internal class CreateStickerSetRawDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Pass-through mapper for createStickerSetRaw errors.
      /// </summary>
      internal class CreateStickerSetRawErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Deferred serializer for removeStickerFromSet; the record stored in obj is wrapped with
      /// NewLib when Invoke runs.
      /// </summary>
      internal class RemoveStickerFromSetSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        /// <summary>
        /// Hidden from debugger views, unlike req in the Raw counterpart.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet obj;

        public RemoveStickerFromSetSerializer(MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet obj)
        {
          this.obj = obj;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      /// <summary>
      /// Decodes the removeStickerFromSet reply as a StickerSet from the raw byte segment.
      /// </summary>
      internal class RemoveStickerFromSetDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Leaves removeStickerFromSet errors unchanged.
      /// </summary>
      internal class RemoveStickerFromSetErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Raw counterpart of RemoveStickerFromSetSerializer that holds the caller-built record in
      /// req.
      /// </summary>
      internal class RemoveStickerFromSetRawSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        public MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet req;

        public RemoveStickerFromSetRawSerializer(MtProto.Api.Scheme.Params.Stickers_RemoveStickerFromSet req)
        {
          this.req = req;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      /// <summary>
      /// Same StickerSet decode as the non-raw decoder.
      /// </summary>
      internal class RemoveStickerFromSetRawDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Identity mapper for removeStickerFromSetRaw.
      /// </summary>
      internal class RemoveStickerFromSetRawErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Holds the changeStickerPosition record and produces NewLib(obj) on each Invoke; whatever
      /// position the record holds at that moment is what gets serialized.
      /// </summary>
      internal class ChangeStickerPositionSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        /// <summary>
        /// Excluded from debugger variable displays.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition obj;

        public ChangeStickerPositionSerializer(MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition obj)
        {
          this.obj = obj;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      /// <summary>
      /// Decodes the reply to a position change as the full StickerSet.
      /// </summary>
      internal class ChangeStickerPositionDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Identity mapper: position errors reach the caller as-is.
      /// </summary>
      internal class ChangeStickerPositionErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Raw serializer for changeStickerPosition that stores the supplied record in req.
      /// </summary>
      internal class ChangeStickerPositionRawSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        public MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition req;

        public ChangeStickerPositionRawSerializer(MtProto.Api.Scheme.Params.Stickers_ChangeStickerPosition req)
        {
          this.req = req;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      /// <summary>
      /// StickerSet decoder for changeStickerPositionRaw, identical in body to the others.
      /// </summary>
      internal class ChangeStickerPositionRawDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Pass-through mapper for changeStickerPositionRaw.
      /// </summary>
      internal class ChangeStickerPositionRawErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Deferred serializer for addStickerToSet, wrapping obj with NewLib when invoked.
      /// </summary>
      internal class AddStickerToSetSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        /// <summary>
        /// Hidden from the debugger, like each obj field in this class.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Stickers_AddStickerToSet obj;

        public AddStickerToSetSerializer(MtProto.Api.Scheme.Params.Stickers_AddStickerToSet obj)
        {
          this.obj = obj;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }

      /// <summary>
      /// Decodes the addStickerToSet reply bytes into a StickerSet.
      /// </summary>
      internal class AddStickerToSetDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Returns addStickerToSet errors unchanged.
      /// </summary>
      internal class AddStickerToSetErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

      /// <summary>
      /// Raw serializer holding the caller's Stickers_AddStickerToSet in req.
      /// </summary>
      internal class AddStickerToSetRawSerializer : FSharpFunc<Unit, Client.SerializedType>
      {
        public MtProto.Api.Scheme.Params.Stickers_AddStickerToSet req;

        public AddStickerToSetRawSerializer(MtProto.Api.Scheme.Params.Stickers_AddStickerToSet req)
        {
          this.req = req;
        }
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }

      /// <summary>
      /// Same decode call as AddStickerToSetDecoder.
      /// </summary>
      internal class AddStickerToSetRawDecoder : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.StickerSet>
      {
        public override MtProto.Api.Scheme.Messages.StickerSet Invoke(
          ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Messages.StickerSet.decode(msg);
        }
      }

      /// <summary>
      /// Identity mapper for addStickerToSetRaw.
      /// </summary>
      internal class AddStickerToSetRawErrorMapper : FSharpFunc<Client.RequestError, Client.RequestError>
      {
        public override Client.RequestError Invoke(
          Client.RequestError x)
        {
          return x;
        }

      }

    }

    public static partial class Upload {
      /// <summary>
      /// Packs fileId, filePart and bytes into Upload_SaveFilePart. The reply is a Common.Bool,
      /// matched against Bool.constructorsAll. No argument is validated here, so an empty or null
      /// bytes array is passed along as given.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> saveFilePart(
        long fileId, int filePart, byte[] bytes)
      {
        MtProto.Api.Scheme.Params.Upload_SaveFilePart a =
          new MtProto.Api.Scheme.Params.Upload_SaveFilePart(
            fileId, filePart, bytes);
        return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(
          new Upload.ajl(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Upload.ajm()),
          new Upload.ajn(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of saveFilePart that takes a prepared Upload_SaveFilePart and uses the same
      /// response type, value and flags.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> saveFilePartRaw(MtProto.Api.Scheme.Params.Upload_SaveFilePart req) {
        return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(
          new Upload.ajo(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Upload.ajp()),
          new Upload.ajq(),
          false,
          true,
          true);
      }

      /// <summary>
      /// precise, location, offset and limit go unchanged into Upload_GetFile; no range or
      /// alignment check on offset or limit is made here. The reply is accepted if it matches any
      /// constructor in Upload.File.constructorsAll.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Upload.File, Client.RequestError> getFile(
        bool precise, MtProto.Api.Scheme.Common.InputFileLocation location, int offset,
        int limit)
      {
        MtProto.Api.Scheme.Params.Upload_GetFile a =
          new MtProto.Api.Scheme.Params.Upload_GetFile(
            precise, location, offset, limit);
        return new Client.Request<MtProto.Api.Scheme.Upload.File, Client.RequestError>(
          new Upload.ajr(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Upload.File>.NewResponse(MtProto.Api.Scheme.Upload.File.constructorsAll, new Upload.ajs()),
          new Upload.ajt(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of getFile; the offset and limit inside the supplied record are used exactly as
      /// set.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Upload.File, Client.RequestError> getFileRaw(MtProto.Api.Scheme.Params.Upload_GetFile req) {
        return new Client.Request<MtProto.Api.Scheme.Upload.File, Client.RequestError>(
          new Upload.aju(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Upload.File>.NewResponse(MtProto.Api.Scheme.Upload.File.constructorsAll, new Upload.ajv()),
          new Upload.ajw(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Adds fileTotalParts to the saveFilePart arguments. filePart and fileTotalParts are not
      /// compared in this builder, so a part index at or beyond the total is not caught here.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> saveBigFilePart(
        long fileId, int filePart, int fileTotalParts, byte[] bytes)
      {
        MtProto.Api.Scheme.Params.Upload_SaveBigFilePart a =
          new MtProto.Api.Scheme.Params.Upload_SaveBigFilePart(
            fileId, filePart, fileTotalParts, bytes);
        return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(
          new Upload.ajx(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Upload.ajy()),
          new Upload.ajz(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of saveBigFilePart, with the same Bool response type.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> saveBigFilePartRaw(MtProto.Api.Scheme.Params.Upload_SaveBigFilePart req) {
        return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(
          new Upload.aka(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new Upload.akb()),
          new Upload.akc(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Builds Upload_GetWebFile from an InputWebFileLocation plus offset and limit, and decodes
      /// the reply against Upload.WebFile.constructorsAll.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Upload.WebFile, Client.RequestError> getWebFile(
        MtProto.Api.Scheme.Common.InputWebFileLocation location, int offset, int limit)
      {
        MtProto.Api.Scheme.Params.Upload_GetWebFile a =
          new MtProto.Api.Scheme.Params.Upload_GetWebFile(
            location, offset, limit);
        return new Client.Request<MtProto.Api.Scheme.Upload.WebFile, Client.RequestError>(
          new Upload.akd(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Upload.WebFile>.NewResponse(MtProto.Api.Scheme.Upload.WebFile.constructorsAll, new Upload.ake()),
          new Upload.akf(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of getWebFile.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Upload.WebFile, Client.RequestError> getWebFileRaw(MtProto.Api.Scheme.Params.Upload_GetWebFile req) {
        return new Client.Request<MtProto.Api.Scheme.Upload.WebFile, Client.RequestError>(
          new Upload.akg(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Upload.WebFile>.NewResponse(MtProto.Api.Scheme.Upload.WebFile.constructorsAll, new Upload.akh()),
          new Upload.aki(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Requests a chunk identified by fileToken at the given offset and limit; the token bytes
      /// are passed as given, and the reply is matched against Upload.CdnFile.constructorsAll.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Upload.CdnFile, Client.RequestError> getCdnFile(
        byte[] fileToken, int offset, int limit)
      {
        MtProto.Api.Scheme.Params.Upload_GetCdnFile a =
          new MtProto.Api.Scheme.Params.Upload_GetCdnFile(
            fileToken, offset, limit);
        return new Client.Request<MtProto.Api.Scheme.Upload.CdnFile, Client.RequestError>(
          new Upload.akj(a),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Upload.CdnFile>.NewResponse(MtProto.Api.Scheme.Upload.CdnFile.constructorsAll, new Upload.akk()),
          new Upload.akl(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of getCdnFile, using the supplied Upload_GetCdnFile as-is.
      /// </summary>
      public static Client.Request<MtProto.Api.Scheme.Upload.CdnFile, Client.RequestError> getCdnFileRaw(MtProto.Api.Scheme.Params.Upload_GetCdnFile req) {
        return new Client.Request<MtProto.Api.Scheme.Upload.CdnFile, Client.RequestError>(
          new Upload.akm(req),
          30000,
          Client.RequestType<MtProto.Api.Scheme.Upload.CdnFile>.NewResponse(MtProto.Api.Scheme.Upload.CdnFile.constructorsAll, new Upload.akn()),
          new Upload.ako(),
          false,
          true,
          true);
      }

      /// <summary>
      /// The result is a TlVector of FileHash rather than a scheme type, so the accepted
      /// constructors come from TypeConstructors.tlVectorSet instead of a constructorsAll list.
      /// Both token arrays go into the record unchecked.
      /// </summary>
      public static Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError> reuploadCdnFile(
        byte[] fileToken, byte[] requestToken)
      {
        MtProto.Api.Scheme.Params.Upload_ReuploadCdnFile a =
          new MtProto.Api.Scheme.Params.Upload_ReuploadCdnFile(
            fileToken, requestToken);
        return new Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError>(
          new Upload.akp(a),
          30000,
          Client.RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>>.NewResponse(
            MtProto.Api.Core.TypeConstructors.tlVectorSet,
            new Upload.akq()),
          new Upload.akr(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of reuploadCdnFile; it uses the same vector constructor set as the builder above.
      /// </summary>
      public static Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError> reuploadCdnFileRaw(MtProto.Api.Scheme.Params.Upload_ReuploadCdnFile req) {
        return new Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError>(
          new Upload.aks(req),
          30000,
          Client.RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>>.NewResponse(
            MtProto.Api.Core.TypeConstructors.tlVectorSet,
            new Upload.akt()),
          new Upload.aku(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Takes a fileToken and an offset, with no limit argument, and expects a vector of FileHash,
      /// matched through tlVectorSet as in reuploadCdnFile.
      /// </summary>
      public static Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError> getCdnFileHashes(
        byte[] fileToken, int offset)
      {
        MtProto.Api.Scheme.Params.Upload_GetCdnFileHashes a =
          new MtProto.Api.Scheme.Params.Upload_GetCdnFileHashes(
            fileToken, offset);
        return new Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError>(
          new Upload.akv(a),
          30000,
          Client.RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>>.NewResponse(
            MtProto.Api.Core.TypeConstructors.tlVectorSet,
            new Upload.akw()),
          new Upload.akx(),
          false,
          true,
          true);
      }

      /// <summary>
      /// Raw form of getCdnFileHashes: it passes the caller's record on unchanged, with the same
      /// vector response type and the same value and flags as every other builder in this file.
      /// </summary>
      public static Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError> getCdnFileHashesRaw(MtProto.Api.Scheme.Params.Upload_GetCdnFileHashes req) {
        return new Client.Request<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>, Client.RequestError>(
          new Upload.aky(req),
          30000,
          Client.RequestType<MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.FileHash>>.NewResponse(
            MtProto.Api.Core.TypeConstructors.tlVectorSet,
            new Upload.akz()),
          new Upload.ala(),
          false,
          true,
          true);
      }

    }

  }
}
