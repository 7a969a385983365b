/*
 * Supplies small function objects, each deriving from FSharpFunc, for message requests about
 * stickers and sticker sets, web page previews, chat invites, starting a bot and message view
 * counts. They mostly come in threes. A closure from Unit to Client.SerializedType holds one
 * Params request object and passes it to SerializedType.NewLib when invoked; a decoder turns an
 * ArraySegment<byte> into a scheme result through that type's static decode; and a RequestError
 * function returns its argument unchanged. Most requests appear twice: once with an obj field
 * hidden from debugger views, and once as a Raw variant with a visible req field. No class here
 * shares state with another, and the only fields set are the requests captured by constructors.
 */
using System;
using System.Diagnostics;
using MtProto.Api.Core;
using Params = MtProto.Api.Scheme.Params;
using Common = MtProto.Api.Scheme.Common;
using Types = MtProto.Api.Types;
using Stickers = MtProto.Api.Scheme.Messages.Stickers;
using AllStickers = MtProto.Api.Scheme.Messages.AllStickers;
using StickerSet = MtProto.Api.Scheme.Messages.StickerSet;
using StickerSetInstallResult = MtProto.Api.Scheme.Messages.StickerSetInstallResult;
using System.Runtime.CompilerServices;
using static MtProto.Client.Client;

namespace MtProto
{
    namespace Client
    {
        public static partial class Api
        {
            public static partial class Messages
            {
                internal sealed partial class bhl : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    /// <summary>
                    /// Marks the constructor as non-user code, so with Just My Code enabled the
                    /// debugger steps over it; the attribute changes nothing at run time.
                    /// </summary>
                    [DebuggerNonUserCode()]
                    internal bhl(Params.Messages_GetStickers req)
                    {
                        // Keeps the request reference for later use by this closure; nothing here
                        // checks it for null, so a null request is stored as given.
                        this.req = req;
                    }
                }
                /// <summary>
                /// Decoder for a Stickers result; it has no fields, so one instance can serve any
                /// number of responses, and [Serializable] lets it be serialized together with an
                /// object graph that holds it.
                /// </summary>
                [Serializable]
                internal sealed class GetStickersFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Stickers>
                {
                    [DebuggerNonUserCode()]
                    internal GetStickersFromBytes()
                    {
                    }
                    /// <summary>
                    /// Passes the caller's segment, with its own offset and count, straight to
                    /// Stickers.decode; the wrapper neither copies nor slices the bytes, so decode
                    /// sees exactly the view it was given.
                    /// </summary>
                    public override MtProto.Api.Scheme.Messages.Stickers Invoke(ArraySegment<byte> msg)
                    {
                        // Nothing here catches exceptions, so anything decode throws on malformed
                        // or truncated bytes reaches the caller unchanged.
                        return MtProto.Api.Scheme.Messages.Stickers.decode(msg);
                    }
                }
                /// <summary>
                /// Error function whose Invoke body is the same as that of every other
                /// RequestError-to-RequestError class in this file.
                /// </summary>
                [Serializable]
                internal sealed class bli : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bli()
                    {
                    }
                    /// <summary>
                    /// Returns the very reference it receives: no new error object is made, and a
                    /// null argument comes back as null.
                    /// </summary>
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for a get-all-stickers request; the parameter object is fixed
                /// at construction and read again on each Invoke.
                /// </summary>
                [Serializable]
                internal sealed class GetAllStickersInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetAllStickersInit(Params.Messages_GetAllStickers obj)
                    {
                        // The reference is kept, not a serialized copy, so Invoke works from
                        // whatever the object holds when it runs rather than when the closure was
                        // built.
                        this.obj = obj;
                    }
                    /// <summary>
                    /// Hidden from debugger variable windows, yet still public and writable, so
                    /// code holding the closure can swap the request before Invoke runs.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetAllStickers obj;
                    /// <summary>
                    /// The Unit argument is ignored; SerializedType resolves through the static
                    /// import of MtProto.Client.Client and is the same type written
                    /// Client.SerializedType in the base class, so each call hands the current obj
                    /// to NewLib.
                    /// </summary>
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Stateless decoder that reads the response as AllStickers, the same result type
                /// the Raw parser further down uses.
                /// </summary>
                [Serializable]
                internal sealed class GetMaskStickersParser : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, AllStickers>
                {
                    [DebuggerNonUserCode()]
                    internal GetMaskStickersParser()
                    {
                    }
                    /// <summary>
                    /// Same shape as the Stickers decoder above but bound to AllStickers.decode;
                    /// the two are not interchangeable, because each parses against its own scheme
                    /// type.
                    /// </summary>
                    public override AllStickers Invoke(ArraySegment<byte> msg)
                    {
                        return AllStickers.decode(msg);
                    }
                }
                /// <summary>
                /// Identity mapping on RequestError; the error it receives is the error it returns.
                /// </summary>
                [Serializable]
                internal sealed class bll : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bll()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw counterpart of the get-all-stickers serializer: same behavior, but its field
                /// is named req and has no DebuggerBrowsable attribute, so it is visible while
                /// debugging.
                /// </summary>
                [Serializable]
                internal sealed class GetAllStickersRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetAllStickersRawInit(Params.Messages_GetAllStickers req)
                    {
                        this.req = req;
                    }
                    /// <summary>
                    /// Public and mutable like obj in the non-Raw closure; assigning a different
                    /// request here before Invoke changes what gets serialized.
                    /// </summary>
                    public Params.Messages_GetAllStickers req;
                    /// <summary>
                    /// Body matches the non-Raw closure, so for the same request object both
                    /// variants produce their value through the same NewLib call.
                    /// </summary>
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// Second AllStickers decoder; its Invoke is identical to the one in
                /// GetMaskStickersParser, so either produces the same result from the same bytes.
                /// </summary>
                [Serializable]
                internal sealed class GetMaskStickersRawParser : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, AllStickers>
                {
                    [DebuggerNonUserCode()]
                    internal GetMaskStickersRawParser()
                    {
                    }
                    /// <summary>
                    /// Decode failures propagate to the caller, since no handling wraps the call.
                    /// </summary>
                    public override AllStickers Invoke(ArraySegment<byte> msg)
                    {
                        return AllStickers.decode(msg);
                    }
                }
                /// <summary>
                /// Identity on RequestError, matching bll and the other error functions here.
                /// </summary>
                [Serializable]
                internal sealed class blo : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal blo()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure holding a web-page-preview request; like the other obj
                /// closures it hides its field from the debugger and ignores its Unit argument.
                /// </summary>
                [Serializable]
                internal sealed class GetWebPagePreviewInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetWebPagePreviewInit(Params.Messages_GetWebPagePreview obj)
                    {
                        this.obj = obj;
                    }
                    /// <summary>
                    /// Read on each Invoke, not captured by value, so a replacement assigned after
                    /// construction is what gets serialized.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetWebPagePreview obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes the preview response as a Common.MessageMedia; the class holds nothing,
                /// so it can be reused across responses.
                /// </summary>
                [Serializable]
                internal sealed class GetWebPagePreviewFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.MessageMedia>
                {
                    [DebuggerNonUserCode()]
                    internal GetWebPagePreviewFromBytes()
                    {
                    }
                    /// <summary>
                    /// The segment's offset and count go to MessageMedia.decode untouched; which
                    /// bytes it consumes is up to that decoder.
                    /// </summary>
                    public override MtProto.Api.Scheme.Common.MessageMedia Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.MessageMedia.decode(msg);
                    }
                }
                /// <summary>
                /// Passes a RequestError through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class blr : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal blr()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw web-page-preview serializer; it differs from the non-Raw one only in its
                /// field's name and visibility to the debugger.
                /// </summary>
                [Serializable]
                internal sealed class GetWebPagePreviewRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetWebPagePreviewRawInit(Params.Messages_GetWebPagePreview req)
                    {
                        this.req = req;
                    }
                    /// <summary>
                    /// Kept public so the request can be read or replaced while this closure is
                    /// held.
                    /// </summary>
                    public Params.Messages_GetWebPagePreview req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// Same MessageMedia decoding as GetWebPagePreviewFromBytes; the two yield equal
                /// output for equal input only as far as MessageMedia.decode is deterministic.
                /// </summary>
                [Serializable]
                internal sealed class GetWebPagePreviewRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.MessageMedia>
                {
                    [DebuggerNonUserCode()]
                    internal GetWebPagePreviewRawFromBytes()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.MessageMedia Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.MessageMedia.decode(msg);
                    }
                }
                /// <summary>
                /// Identity on RequestError for this group.
                /// </summary>
                [Serializable]
                internal sealed class blu : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal blu()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for an export-chat-invite request; the request object passed
                /// in is the one wrapped on every Invoke.
                /// </summary>
                [Serializable]
                internal sealed class ExportChatInviteInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal ExportChatInviteInit(Params.Messages_ExportChatInvite obj)
                    {
                        this.obj = obj;
                    }
                    /// <summary>
                    /// Hidden from debugger views, as in every obj-style closure in this file.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_ExportChatInvite obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes the bytes into a Common.ExportedChatInvite through its static decode,
                /// with no state of its own.
                /// </summary>
                [Serializable]
                internal sealed class ExportChatInviteFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ExportedChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal ExportChatInviteFromBytes()
                    {
                    }
                    /// <summary>
                    /// Works the same way as every other decoder here: one call, no copying and no
                    /// error handling.
                    /// </summary>
                    public override MtProto.Api.Scheme.Common.ExportedChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.ExportedChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Returns the RequestError it is given.
                /// </summary>
                [Serializable]
                internal sealed class blx : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal blx()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw export-chat-invite serializer with a debugger-visible req field.
                /// </summary>
                [Serializable]
                internal sealed class ExportChatInviteRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal ExportChatInviteRawInit(Params.Messages_ExportChatInvite req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_ExportChatInvite req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// ExportedChatInvite decoder for the Raw path; its behavior is identical to
                /// ExportChatInviteFromBytes.
                /// </summary>
                [Serializable]
                internal sealed class ExportChatInviteRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ExportedChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal ExportChatInviteRawFromBytes()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ExportedChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.ExportedChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Another pass-through error function; its output reference equals its input.
                /// </summary>
                [Serializable]
                internal sealed class bma : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bma()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for a check-chat-invite request; it stores the request and
                /// defers serialization until Invoke.
                /// </summary>
                [Serializable]
                internal sealed class CheckChatInviteInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal CheckChatInviteInit(Params.Messages_CheckChatInvite obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_CheckChatInvite obj;
                    /// <summary>
                    /// Unit is the only argument F# can pass to a function that needs none, so the
                    /// parameter is present but unused.
                    /// </summary>
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes a Common.ChatInvite from the response segment.
                /// </summary>
                [Serializable]
                internal sealed class CheckChatInviteFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal CheckChatInviteFromBytes()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.ChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Identity on RequestError.
                /// </summary>
                [Serializable]
                internal sealed class bmd : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmd()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw check-chat-invite serializer; same NewLib wrapping, field named req.
                /// </summary>
                [Serializable]
                internal sealed class CheckChatInviteRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal CheckChatInviteRawInit(Params.Messages_CheckChatInvite req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_CheckChatInvite req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// ChatInvite decoder matching CheckChatInviteFromBytes.
                /// </summary>
                [Serializable]
                internal sealed class CheckChatInviteRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal CheckChatInviteRawFromBytes()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.ChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Pass-through error function for this group.
                /// </summary>
                [Serializable]
                internal sealed class bmg : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmg()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for an import-chat-invite request, hiding its field from the
                /// debugger like the other obj closures.
                /// </summary>
                [Serializable]
                internal sealed class ImportChatInviteInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal ImportChatInviteInit(Params.Messages_ImportChatInvite obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_ImportChatInvite obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes a Common.Updates result and sits between the two import-chat-invite
                /// serializers; its body matches GetAllDraftsRawFromBytes, bjl and bjo, which
                /// decode the same type.
                /// </summary>
                [Serializable]
                internal sealed class EditMessageRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
                {
                    [DebuggerNonUserCode()]
                    internal EditMessageRawFromBytes()
                    {
                    }
                    /// <summary>
                    /// The result is whatever Updates.decode builds from the segment; this class
                    /// adds no checks of its own.
                    /// </summary>
                    public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Returns its RequestError argument as it is.
                /// </summary>
                [Serializable]
                internal sealed class bmj : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmj()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw import-chat-invite serializer; the req field is visible and writable.
                /// </summary>
                [Serializable]
                internal sealed class ImportChatInviteRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal ImportChatInviteRawInit(Params.Messages_ImportChatInvite req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_ImportChatInvite req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// A second Updates decoder, with behavior identical to EditMessageRawFromBytes,
                /// placed after the Raw import-chat-invite serializer.
                /// </summary>
                [Serializable]
                internal sealed class GetAllDraftsRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
                {
                    [DebuggerNonUserCode()]
                    internal GetAllDraftsRawFromBytes()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Identity mapping on RequestError.
                /// </summary>
                [Serializable]
                internal sealed class bmm : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmm()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for a get-sticker-set request; the stored object is read
                /// again on each Invoke.
                /// </summary>
                [Serializable]
                internal sealed class GetStickerSetInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetStickerSetInit(Params.Messages_GetStickerSet obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetStickerSet obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes the bytes as a Messages.StickerSet, reached here through the StickerSet
                /// alias declared among the usings.
                /// </summary>
                [Serializable]
                internal sealed class GetStickerSetFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSet>
                {
                    [DebuggerNonUserCode()]
                    internal GetStickerSetFromBytes()
                    {
                    }
                    /// <summary>
                    /// The alias keeps the signature short; the type is the same as
                    /// MtProto.Api.Scheme.Messages.StickerSet.
                    /// </summary>
                    public override StickerSet Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSet.decode(msg);
                    }
                }
                /// <summary>
                /// Passes a RequestError through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bmp : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmp()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw get-sticker-set serializer, with the same behavior as GetStickerSetInit.
                /// </summary>
                [Serializable]
                internal sealed class GetStickerSetRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetStickerSetRawInit(Params.Messages_GetStickerSet req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_GetStickerSet req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// StickerSet decoder for the Raw path, identical in body to
                /// GetStickerSetFromBytes.
                /// </summary>
                [Serializable]
                internal sealed class GetStickerSetRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSet>
                {
                    [DebuggerNonUserCode()]
                    internal GetStickerSetRawFromBytes()
                    {
                    }
                    public override StickerSet Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSet.decode(msg);
                    }
                }
                /// <summary>
                /// Identity on RequestError.
                /// </summary>
                [Serializable]
                internal sealed class bms : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bms()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for an install-sticker-set request.
                /// </summary>
                [Serializable]
                internal sealed class InstallStickerSetInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal InstallStickerSetInit(Params.Messages_InstallStickerSet obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_InstallStickerSet obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes the install response as a StickerSetInstallResult, using the alias
                /// declared among the usings.
                /// </summary>
                [Serializable]
                internal sealed class InstallStickerSetFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSetInstallResult>
                {
                    [DebuggerNonUserCode()]
                    internal InstallStickerSetFromBytes()
                    {
                    }
                    /// <summary>
                    /// A single decode call; the result type comes from the scheme, not from
                    /// anything this class computes.
                    /// </summary>
                    public override StickerSetInstallResult Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSetInstallResult.decode(msg);
                    }
                }
                /// <summary>
                /// Returns the error it is given.
                /// </summary>
                [Serializable]
                internal sealed class bmv : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmv()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw install-sticker-set serializer with a debugger-visible req field.
                /// </summary>
                [Serializable]
                internal sealed class InstallStickerSetRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal InstallStickerSetRawInit(Params.Messages_InstallStickerSet req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_InstallStickerSet req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// StickerSetInstallResult decoder matching InstallStickerSetFromBytes.
                /// </summary>
                [Serializable]
                internal sealed class InstallStickerSetRawFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSetInstallResult>
                {
                    [DebuggerNonUserCode()]
                    internal InstallStickerSetRawFromBytes()
                    {
                    }
                    public override StickerSetInstallResult Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSetInstallResult.decode(msg);
                    }
                }
                /// <summary>
                /// Pass-through error function.
                /// </summary>
                [Serializable]
                internal sealed class bmy : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bmy()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for an uninstall-sticker-set request; obj is hidden from the
                /// debugger but public and writable.
                /// </summary>
                [Serializable]
                internal sealed class UninstallStickerSetInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal UninstallStickerSetInit(Params.Messages_UninstallStickerSet obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_UninstallStickerSet obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes the response as a Common.Bool and sits in the uninstall-sticker-set
                /// group, between its two serializers.
                /// </summary>
                [Serializable]
                internal sealed class SetBotShippingResultsParser : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
                {
                    [DebuggerNonUserCode()]
                    internal SetBotShippingResultsParser()
                    {
                    }
                    /// <summary>
                    /// The Bool returned is the scheme's own type, not System.Boolean, so callers
                    /// must read its value through that type.
                    /// </summary>
                    public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.Bool.decode(msg);
                    }
                }
                /// <summary>
                /// Identity on RequestError.
                /// </summary>
                [Serializable]
                internal sealed class bnb : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bnb()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw uninstall-sticker-set serializer.
                /// </summary>
                [Serializable]
                internal sealed class UninstallStickerSetRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal UninstallStickerSetRawInit(Params.Messages_UninstallStickerSet req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_UninstallStickerSet req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// Bool decoder with the same body as SetBotShippingResultsParser.
                /// </summary>
                [Serializable]
                internal sealed class SetBotShippingResultsRawParser : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
                {
                    [DebuggerNonUserCode()]
                    internal SetBotShippingResultsRawParser()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.Bool.decode(msg);
                    }
                }
                /// <summary>
                /// Returns the RequestError unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bne : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bne()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for a start-bot request; the request is held until Invoke.
                /// </summary>
                [Serializable]
                internal sealed class StartBotInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal StartBotInit(Params.Messages_StartBot obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_StartBot obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Decodes a Common.Updates from the segment; no fields, so one instance can be
                /// reused.
                /// </summary>
                [Serializable]
                internal sealed class bjl : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
                {
                    [DebuggerNonUserCode()]
                    internal bjl()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Identity mapping on RequestError.
                /// </summary>
                [Serializable]
                internal sealed class bnh : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bnh()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Raw start-bot serializer; the req field is public and visible to the debugger.
                /// </summary>
                [Serializable]
                internal sealed class StartBotRawInit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal StartBotRawInit(Params.Messages_StartBot req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_StartBot req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// Updates decoder identical to bjl, placed after the Raw start-bot serializer.
                /// </summary>
                [Serializable]
                internal sealed class bjo : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
                {
                    [DebuggerNonUserCode()]
                    internal bjo()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                    {
                        return MtProto.Api.Scheme.Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Pass-through error function.
                /// </summary>
                [Serializable]
                internal sealed class bnk : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bnk()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// Serializer closure for a get-messages-views request; it has the obj-style
                /// layout, with a hidden field and an ignored Unit argument.
                /// </summary>
                [Serializable]
                internal sealed class GetMessagesViewsSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal GetMessagesViewsSerializer(Params.Messages_GetMessagesViews obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetMessagesViews obj;
                    /// <summary>
                    /// Each call hands the currently stored request to NewLib; replacing obj first
                    /// changes what is sent.
                    /// </summary>
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                [Serializable]
                internal sealed partial class GetMessagesViewsFromBytes : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, TlVector<Types.TlInt32>>
                {
                    /// <summary>
                    /// Parameterless constructor; the decoder to a TlVector of TlInt32 values takes
                    /// no state at creation.
                    /// </summary>
                    [DebuggerNonUserCode()]
                    internal GetMessagesViewsFromBytes()
                    {
                    }
                }
            }
        }
    }
}
