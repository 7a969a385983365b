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
                    /// This closure serializes a get-stickers request. It keeps the request it was
                    /// built with and produces the wire form only when invoked with unit.
                    /// Serialization is therefore deferred until the send actually happens, not
                    /// performed at construction.
                    /// </summary>
                    [DebuggerNonUserCode()]
                    internal bhl(Params.Messages_GetStickers req)
                    {
                        // The request is captured by reference, so any change to it before the
                        // closure is invoked changes what gets serialized.
                        this.req = req;
                    }
                }
                /// <summary>
                /// This decoder takes the raw reply of the get-stickers request and turns it into a
                /// Stickers value. It has no fields, so any number of requests can share or reuse
                /// it. It is marked Serializable like its siblings, and a serialized closure
                /// carries no reply data with it.
                /// </summary>
                [Serializable]
                internal sealed class bhm : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Messages.Stickers>
                {
                    [DebuggerNonUserCode()]
                    internal bhm()
                    {
                    }
                    public override MtProto.Api.Scheme.Messages.Stickers Invoke(ArraySegment<byte> msg)
                    {
                        // The reply bytes are decoded in a single call, and this class keeps no
                        // state. A malformed or truncated segment fails inside Stickers.decode,
                        // not here, so whatever that decoder does on bad input is what the
                        // request's caller sees. The segment is passed straight through, so its
                        // offset and count, not the whole underlying array, define the reply.
                        return Stickers.decode(msg);
                    }
                }
                /// <summary>
                /// This handler passes errors through for the get-stickers request. Each request
                /// kind pairs a serializer, a decoder and a handler like this one, and the three
                /// are meant to be used together.
                /// </summary>
                [Serializable]
                internal sealed class bhn : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bhn()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        // Errors pass through unchanged. Whatever the transport reports for this
                        // request reaches the caller as the same RequestError instance, with no
                        // wrapping, retry or translation. If error mapping is ever needed, it must
                        // be added here or in the caller, and it must be added for every request
                        // type, or the requests will behave differently from one another.
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes a get-all-stickers request. The same request type also
                /// has a second serializer, the req variant below, which differs only in its field
                /// name and its debugger visibility.
                /// </summary>
                [Serializable]
                internal sealed class bho : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bho(Params.Messages_GetAllStickers obj)
                    {
                        // The request object is held until the closure runs, not copied at
                        // construction time.
                        this.obj = obj;
                    }
                    /// <summary>
                    /// The debugger hides this field because the DebuggerBrowsable attribute is set
                    /// to Never. When inspecting this closure in a debugger, the captured request
                    /// will not appear; look at the caller's variable instead. The twin class that
                    /// stores its request in a field named req has no such attribute, so its
                    /// request stays visible.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetAllStickers obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// This decoder reads a get-all-stickers reply. Its output must be the same
                /// AllStickers type that the paired decoder produces, so both send paths return an
                /// identical result.
                /// </summary>
                [Serializable]
                internal sealed class bhp : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, AllStickers>
                {
                    [DebuggerNonUserCode()]
                    internal bhp()
                    {
                    }
                    public override AllStickers Invoke(ArraySegment<byte> msg)
                    {
                        // A decode failure propagates to the caller of this request unchanged.
                        return AllStickers.decode(msg);
                    }
                }
                /// <summary>
                /// Errors for get-all-stickers pass through as is.
                /// </summary>
                [Serializable]
                internal sealed class bhq : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bhq()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for get-all-stickers. Its captured request is
                /// public and visible in the debugger.
                /// </summary>
                [Serializable]
                internal sealed class bhr : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bhr(Params.Messages_GetAllStickers req)
                    {
                        // The closure keeps a reference to the request, so later edits to the
                        // request affect the bytes that are sent.
                        this.req = req;
                    }
                    public Params.Messages_GetAllStickers req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder is the counterpart of the get-all-stickers decoder above and
                /// decodes the same reply type.
                /// </summary>
                [Serializable]
                internal sealed class bhs : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, AllStickers>
                {
                    [DebuggerNonUserCode()]
                    internal bhs()
                    {
                    }
                    public override AllStickers Invoke(ArraySegment<byte> msg)
                    {
                        return AllStickers.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second get-all-stickers path.
                /// </summary>
                [Serializable]
                internal sealed class bht : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bht()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes a web page preview request and keeps its request hidden
                /// from the debugger.
                /// </summary>
                [Serializable]
                internal sealed class bhu : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bhu(Params.Messages_GetWebPagePreview obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetWebPagePreview obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// The preview reply decodes to a MessageMedia value, so a caller has to handle
                /// whichever media form the decoder returns.
                /// </summary>
                [Serializable]
                internal sealed class bhv : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.MessageMedia>
                {
                    [DebuggerNonUserCode()]
                    internal bhv()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.MessageMedia Invoke(ArraySegment<byte> msg)
                    {
                        return Common.MessageMedia.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from the preview request pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bhw : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bhw()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for the web page preview request.
                /// </summary>
                [Serializable]
                internal sealed class bhx : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bhx(Params.Messages_GetWebPagePreview req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_GetWebPagePreview req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the preview reply for the second path and returns the same
                /// MessageMedia type.
                /// </summary>
                [Serializable]
                internal sealed class bhy : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.MessageMedia>
                {
                    [DebuggerNonUserCode()]
                    internal bhy()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.MessageMedia Invoke(ArraySegment<byte> msg)
                    {
                        return Common.MessageMedia.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second preview path.
                /// </summary>
                [Serializable]
                internal sealed class bhz : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bhz()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that exports a chat invite.
                /// </summary>
                [Serializable]
                internal sealed class bia : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bia(Params.Messages_ExportChatInvite obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_ExportChatInvite obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// The reply decodes to an ExportedChatInvite value.
                /// </summary>
                [Serializable]
                internal sealed class bib : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ExportedChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal bib()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ExportedChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return Common.ExportedChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from exporting an invite pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bic : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bic()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for exporting a chat invite, and its request is
                /// visible in the debugger.
                /// </summary>
                [Serializable]
                internal sealed class bid : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bid(Params.Messages_ExportChatInvite req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_ExportChatInvite req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the exported invite for the second path.
                /// </summary>
                [Serializable]
                internal sealed class bie : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ExportedChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal bie()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ExportedChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return Common.ExportedChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second export path.
                /// </summary>
                [Serializable]
                internal sealed class bif : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bif()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that checks a chat invite.
                /// </summary>
                [Serializable]
                internal sealed class big : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal big(Params.Messages_CheckChatInvite obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_CheckChatInvite obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// The check reply decodes to a ChatInvite value.
                /// </summary>
                [Serializable]
                internal sealed class bih : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal bih()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return Common.ChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from checking an invite pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bii : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bii()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for checking a chat invite.
                /// </summary>
                [Serializable]
                internal sealed class bij : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bij(Params.Messages_CheckChatInvite req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_CheckChatInvite req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the ChatInvite reply for the second check path.
                /// </summary>
                [Serializable]
                internal sealed class bik : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.ChatInvite>
                {
                    [DebuggerNonUserCode()]
                    internal bik()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.ChatInvite Invoke(ArraySegment<byte> msg)
                    {
                        return Common.ChatInvite.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second check path.
                /// </summary>
                [Serializable]
                internal sealed class bil : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bil()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that imports a chat invite.
                /// </summary>
                [Serializable]
                internal sealed class bim : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bim(Params.Messages_ImportChatInvite obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_ImportChatInvite obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Importing an invite replies with Updates rather than a dedicated type, so the
                /// result has to be read as a general update set.
                /// </summary>
                [Serializable]
                internal sealed class bin : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
                {
                    [DebuggerNonUserCode()]
                    internal bin()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                    {
                        return Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from importing an invite pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bio : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bio()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for importing a chat invite.
                /// </summary>
                [Serializable]
                internal sealed class bip : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bip(Params.Messages_ImportChatInvite req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_ImportChatInvite req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the Updates reply for the second import path.
                /// </summary>
                [Serializable]
                internal sealed class biq : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
                {
                    [DebuggerNonUserCode()]
                    internal biq()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Updates Invoke(ArraySegment<byte> msg)
                    {
                        return Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second import path.
                /// </summary>
                [Serializable]
                internal sealed class bir : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bir()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that fetches a sticker set.
                /// </summary>
                [Serializable]
                internal sealed class bis : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bis(Params.Messages_GetStickerSet obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetStickerSet obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// The reply decodes to a StickerSet value.
                /// </summary>
                [Serializable]
                internal sealed class bit : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSet>
                {
                    [DebuggerNonUserCode()]
                    internal bit()
                    {
                    }
                    public override StickerSet Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSet.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from fetching a sticker set pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class biu : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal biu()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for fetching a sticker set.
                /// </summary>
                [Serializable]
                internal sealed class biv : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal biv(Params.Messages_GetStickerSet req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_GetStickerSet req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the StickerSet reply for the second fetch path.
                /// </summary>
                [Serializable]
                internal sealed class biw : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSet>
                {
                    [DebuggerNonUserCode()]
                    internal biw()
                    {
                    }
                    public override StickerSet Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSet.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second sticker-set fetch path.
                /// </summary>
                [Serializable]
                internal sealed class bix : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bix()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that installs a sticker set.
                /// </summary>
                [Serializable]
                internal sealed class biy : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal biy(Params.Messages_InstallStickerSet obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_InstallStickerSet obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// An install replies with a StickerSetInstallResult, not a Bool, unlike the
                /// uninstall request below.
                /// </summary>
                [Serializable]
                internal sealed class biz : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSetInstallResult>
                {
                    [DebuggerNonUserCode()]
                    internal biz()
                    {
                    }
                    public override StickerSetInstallResult Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSetInstallResult.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from installing a sticker set pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bja : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bja()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for installing a sticker set.
                /// </summary>
                [Serializable]
                internal sealed class bjb : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bjb(Params.Messages_InstallStickerSet req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_InstallStickerSet req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the install result for the second install path.
                /// </summary>
                [Serializable]
                internal sealed class bjc : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, StickerSetInstallResult>
                {
                    [DebuggerNonUserCode()]
                    internal bjc()
                    {
                    }
                    public override StickerSetInstallResult Invoke(ArraySegment<byte> msg)
                    {
                        return StickerSetInstallResult.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second install path.
                /// </summary>
                [Serializable]
                internal sealed class bjd : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bjd()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that uninstalls a sticker set.
                /// </summary>
                [Serializable]
                internal sealed class bje : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bje(Params.Messages_UninstallStickerSet obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_UninstallStickerSet obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// An uninstall replies only with a Bool, so it gives no detail beyond the value
                /// that decoder yields.
                /// </summary>
                [Serializable]
                internal sealed class bjf : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
                {
                    [DebuggerNonUserCode()]
                    internal bjf()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                    {
                        return Common.Bool.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from uninstalling pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bjg : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bjg()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for uninstalling a sticker set.
                /// </summary>
                [Serializable]
                internal sealed class bjh : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bjh(Params.Messages_UninstallStickerSet req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_UninstallStickerSet req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the Bool reply for the second uninstall path.
                /// </summary>
                [Serializable]
                internal sealed class bji : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
                {
                    [DebuggerNonUserCode()]
                    internal bji()
                    {
                    }
                    public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
                    {
                        return Common.Bool.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second uninstall path.
                /// </summary>
                [Serializable]
                internal sealed class bjj : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bjj()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request that starts a bot.
                /// </summary>
                [Serializable]
                internal sealed class bjk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bjk(Params.Messages_StartBot obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_StartBot obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                /// <summary>
                /// Starting a bot replies with Updates, the same reply type as importing an invite.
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
                        return Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Errors from starting a bot pass through unchanged.
                /// </summary>
                [Serializable]
                internal sealed class bjm : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bjm()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This is the second serializer for starting a bot.
                /// </summary>
                [Serializable]
                internal sealed class bjn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bjn(Params.Messages_StartBot req)
                    {
                        this.req = req;
                    }
                    public Params.Messages_StartBot req;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
                }
                /// <summary>
                /// This decoder reads the Updates reply for the second start-bot path.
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
                        return Common.Updates.decode(msg);
                    }
                }
                /// <summary>
                /// Errors pass through for the second start-bot path.
                /// </summary>
                [Serializable]
                internal sealed class bjp : Microsoft.FSharp.Core.FSharpFunc<Client.RequestError, Client.RequestError>
                {
                    [DebuggerNonUserCode()]
                    internal bjp()
                    {
                    }
                    public override Client.RequestError Invoke(Client.RequestError x)
                    {
                        return x;
                    }
                }
                /// <summary>
                /// This closure serializes the request for message view counts, keeping its request
                /// hidden from the debugger.
                /// </summary>
                [Serializable]
                internal sealed class bjq : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Client.SerializedType>
                {
                    [DebuggerNonUserCode()]
                    internal bjq(Params.Messages_GetMessagesViews obj)
                    {
                        this.obj = obj;
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    public Params.Messages_GetMessagesViews obj;
                    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
                }
                [Serializable]
                internal sealed partial class bjr : Microsoft.FSharp.Core.FSharpFunc<ArraySegment<byte>, TlVector<Types.TlInt32>>
                {
                    /// <summary>
                    /// This decoder produces a vector of 32-bit integers for the view counts. The
                    /// order and length of that vector are whatever the reply encodes.
                    /// </summary>
                    [DebuggerNonUserCode()]
                    internal bjr()
                    {
                    }
                }
            }
        }
    }
}
