/*
 * Builds ready-made request descriptions for the account group of the API. Each one is a
 * Client.Request that pairs a serialized parameter object with a decoder for the expected result
 * type. Every method repeats one construction: it wraps the parameter object in SerializeParams,
 * passes 30000, and describes the reply with RequestType.NewResponse over the result type's
 * constructorsAll and its decode function. It then adds a new PassError and the flags false, true,
 * true. Calls that take arguments come in pairs: a convenience method builds the parameter object
 * from its fields, and a Raw method accepts a prebuilt one. Calls without arguments are built once
 * when the class is initialized and exposed through properties.
 */
using System;
using System.Numerics;
using System.IO;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;
namespace MtProto.Client
{
    public static partial class Api
    {
    public static partial class Account
    {
        /// <summary>
        /// Accepts an Account_CancelPasswordEmail built by the caller and produces a request whose
        /// reply is decoded as Bool. The lambda goes through FuncConvert.FromFunc because
        /// RequestType.NewResponse expects an F# function. The lambda receives the reply bytes as
        /// an ArraySegment&lt;byte&gt; and hands them to Bool.decode.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> cancelPasswordEmailRaw(Account_CancelPasswordEmail req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Single parameter object shared by the cached request below. It has to be declared before
        /// that request field, because static field initializers run in textual order. If the order
        /// were swapped, getContactSignUpNotificationRaw would receive null.
        /// </summary>
        private static readonly Account_GetContactSignUpNotification getContactSignUpNotificationReqValue = new Account_GetContactSignUpNotification();
        /// <summary>
        /// Created once, at type initialization, from the shared parameter object. Every read of
        /// the getContactSignUpNotification property therefore returns this same Request instance
        /// rather than a new one.
        /// </summary>
        private static readonly Client.Request<Bool, Client.RequestError> getContactSignUpNotificationValue = Account.getContactSignUpNotificationRaw(getContactSignUpNotificationReqValue);
        /// <summary>
        /// Returns the cached request. To get a separate instance, call
        /// getContactSignUpNotificationRaw instead.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> getContactSignUpNotification
        { get => getContactSignUpNotificationValue; }
        /// <summary>
        /// Exposes, inside the assembly, the exact parameter instance that the cached request was
        /// serialized from.
        /// </summary>
        internal static Account_GetContactSignUpNotification getContactSignUpNotificationReq
        { get => getContactSignUpNotificationReqValue; }
        /// <summary>
        /// Used both by the cache initializer above and by callers directly. Each direct call
        /// allocates a new Request around the given parameter object.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> getContactSignUpNotificationRaw(Account_GetContactSignUpNotification req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Builds Account_SetContactSignUpNotification from silent, which is the scheme's Bool type
        /// and not System.Boolean. It then repeats the Raw construction inline instead of calling
        /// setContactSignUpNotificationRaw, so any change to the timeout, decoder or flags has to
        /// be made in both places.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> setContactSignUpNotification(Bool silent) { Account_SetContactSignUpNotification req = new Account_SetContactSignUpNotification(silent); return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Same request shape as the convenience overload above, but the
        /// Account_SetContactSignUpNotification is supplied whole by the caller.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> setContactSignUpNotificationRaw(Account_SetContactSignUpNotification req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// compareSound is a plain bool, while peer is an FSharpOption. F# represents None as null,
        /// so passing null or FSharpOption&lt;InputNotifyPeer&gt;.None leaves the peer absent. The
        /// reply is decoded with the fully qualified MtProto.Api.Scheme.Common.Updates.decode.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Updates, Client.RequestError> getNotifyExceptions(bool compareSound, FSharpOption<InputNotifyPeer> peer) { Account_GetNotifyExceptions req = new Account_GetNotifyExceptions(compareSound, peer); return new Client.Request<MtProto.Api.Scheme.Common.Updates, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>((ArraySegment<byte> msg) => MtProto.Api.Scheme.Common.Updates.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of getNotifyExceptions. Whether the peer is set is decided entirely by the
        /// Account_GetNotifyExceptions the caller built.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Updates, Client.RequestError> getNotifyExceptionsRaw(Account_GetNotifyExceptions req)
        { return new Client.Request<MtProto.Api.Scheme.Common.Updates, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>((ArraySegment<byte> msg) => MtProto.Api.Scheme.Common.Updates.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Wraps a single InputWallPaper into Account_GetWallPaper. The reply is decoded as
        /// WallPaper against WallPaper.constructorsAll.
        /// </summary>
        public static Client.Request<WallPaper, Client.RequestError> getWallPaper(InputWallPaper wallpaper) { Account_GetWallPaper req = new Account_GetWallPaper(wallpaper); return new Client.Request<WallPaper, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<WallPaper>.NewResponse(WallPaper.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, WallPaper>((ArraySegment<byte> msg) => WallPaper.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of getWallPaper; the construction and decoding are identical.
        /// </summary>
        public static Client.Request<WallPaper, Client.RequestError> getWallPaperRaw(Account_GetWallPaper req)
        { return new Client.Request<WallPaper, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<WallPaper>.NewResponse(WallPaper.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, WallPaper>((ArraySegment<byte> msg) => WallPaper.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Places file, mimeType and settings into Account_UploadWallPaper in that constructor
        /// order. None of them is optional here, and the strings are passed through exactly as
        /// given.
        /// </summary>
        public static Client.Request<WallPaper, Client.RequestError> uploadWallPaper(InputFile file, string mimeType, WallPaperSettings settings) { Account_UploadWallPaper req = new Account_UploadWallPaper(file, mimeType, settings); return new Client.Request<WallPaper, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<WallPaper>.NewResponse(WallPaper.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, WallPaper>((ArraySegment<byte> msg) => WallPaper.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of uploadWallPaper. Its reply type and decoder are the same WallPaper pair that
        /// getWallPaper uses.
        /// </summary>
        public static Client.Request<WallPaper, Client.RequestError> uploadWallPaperRaw(Account_UploadWallPaper req)
        { return new Client.Request<WallPaper, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<WallPaper>.NewResponse(WallPaper.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, WallPaper>((ArraySegment<byte> msg) => WallPaper.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// unsave uses the scheme's Bool type, so a C# bool cannot be passed directly. The reply is
        /// likewise a scheme Bool rather than a bool.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> saveWallPaper(InputWallPaper wallpaper, Bool unsave, WallPaperSettings settings) { Account_SaveWallPaper req = new Account_SaveWallPaper(wallpaper, unsave, settings); return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of saveWallPaper, built from a caller-supplied Account_SaveWallPaper.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> saveWallPaperRaw(Account_SaveWallPaper req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Combines a wallpaper reference with its settings into Account_InstallWallPaper. The
        /// reply is decoded as Bool.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> installWallPaper(InputWallPaper wallpaper, WallPaperSettings settings) { Account_InstallWallPaper req = new Account_InstallWallPaper(wallpaper, settings); return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of installWallPaper.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> installWallPaperRaw(Account_InstallWallPaper req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Shared parameter object for resetWallPapers. As with the other cached request, it must
        /// stay declared before the field that reads it.
        /// </summary>
        private static readonly Account_ResetWallPapers resetWallPapersReqValue = new Account_ResetWallPapers();
        /// <summary>
        /// Built once at type initialization, so every caller of resetWallPapers shares this
        /// instance.
        /// </summary>
        private static readonly Client.Request<Bool, Client.RequestError> resetWallPapersValue = Account.resetWallPapersRaw(resetWallPapersReqValue);
        /// <summary>
        /// Returns the shared cached request rather than building a new one.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> resetWallPapers
        { get => resetWallPapersValue; }
        /// <summary>
        /// Internal view of the exact object that resetWallPapersValue was serialized from.
        /// </summary>
        internal static Account_ResetWallPapers resetWallPapersReq
        { get => resetWallPapersReqValue; }
        /// <summary>
        /// Builder used by the cached field; calling it directly yields a fresh request on each
        /// call.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> resetWallPapersRaw(Account_ResetWallPapers req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Shared parameter object for getAutoDownloadSettings. It must be initialized before the
        /// request field that reads it.
        /// </summary>
        private static readonly Account_GetAutoDownloadSettings getAutoDownloadSettingsReqValue = new Account_GetAutoDownloadSettings();
        /// <summary>
        /// The result type is named through the MtProto.Api.Scheme.Account namespace, and this same
        /// qualified type is used for constructorsAll and decode in getAutoDownloadSettingsRaw.
        /// </summary>
        private static readonly Client.Request<MtProto.Api.Scheme.Account.AutoDownloadSettings, Client.RequestError> getAutoDownloadSettingsValue = Account.getAutoDownloadSettingsRaw(getAutoDownloadSettingsReqValue);
        /// <summary>
        /// Returns the single request built during type initialization.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.AutoDownloadSettings, Client.RequestError> getAutoDownloadSettings
        { get => getAutoDownloadSettingsValue; }
        /// <summary>
        /// Internal access to the parameter object behind the cached getAutoDownloadSettings
        /// request.
        /// </summary>
        internal static Account_GetAutoDownloadSettings getAutoDownloadSettingsReq
        { get => getAutoDownloadSettingsReqValue; }
        /// <summary>
        /// Produces a new request each time; the cache above calls it exactly once.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.AutoDownloadSettings, Client.RequestError> getAutoDownloadSettingsRaw(Account_GetAutoDownloadSettings req)
        { return new Client.Request<MtProto.Api.Scheme.Account.AutoDownloadSettings, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.AutoDownloadSettings>.NewResponse(MtProto.Api.Scheme.Account.AutoDownloadSettings.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.AutoDownloadSettings>((ArraySegment<byte> msg) => MtProto.Api.Scheme.Account.AutoDownloadSettings.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// low and high are plain bool values copied into Account_SaveAutoDownloadSettings
        /// alongside settings. The reply is a scheme Bool.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> saveAutoDownloadSettings(bool low, bool high, AutoDownloadSettings settings) { Account_SaveAutoDownloadSettings req = new Account_SaveAutoDownloadSettings(low, high, settings); return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of saveAutoDownloadSettings, taking the whole parameter object from the caller.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> saveAutoDownloadSettingsRaw(Account_SaveAutoDownloadSettings req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// thumb is the only optional argument, and null or None leaves it out. file, fileName and
        /// mimeType are always passed. The reply is decoded as Document.
        /// </summary>
        public static Client.Request<Document, Client.RequestError> uploadTheme(InputFile file, FSharpOption<InputFile> thumb, string fileName, string mimeType) { Account_UploadTheme req = new Account_UploadTheme(file, thumb, fileName, mimeType); return new Client.Request<Document, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Document>.NewResponse(Document.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Document>((ArraySegment<byte> msg) => Document.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of uploadTheme, decoding the reply with Document.decode.
        /// </summary>
        public static Client.Request<Document, Client.RequestError> uploadThemeRaw(Account_UploadTheme req)
        { return new Client.Request<Document, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Document>.NewResponse(Document.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Document>((ArraySegment<byte> msg) => Document.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Packs slug, title and an InputDocument into Account_CreateTheme in that order. The reply
        /// is decoded as Theme.
        /// </summary>
        public static Client.Request<Theme, Client.RequestError> createTheme(string slug, string title, InputDocument document) { Account_CreateTheme req = new Account_CreateTheme(slug, title, document); return new Client.Request<Theme, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Theme>.NewResponse(Theme.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Theme>((ArraySegment<byte> msg) => Theme.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of createTheme.
        /// </summary>
        public static Client.Request<Theme, Client.RequestError> createThemeRaw(Account_CreateTheme req)
        { return new Client.Request<Theme, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Theme>.NewResponse(Theme.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Theme>((ArraySegment<byte> msg) => Theme.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// format and theme are required, while slug, title and document are each an FSharpOption
        /// that can be None independently of the others. Order matters: the five values go to the
        /// Account_UpdateTheme constructor in the sequence listed.
        /// </summary>
        public static Client.Request<Theme, Client.RequestError> updateTheme(string format, InputTheme theme, FSharpOption<string> slug, FSharpOption<string> title, FSharpOption<InputDocument> document) { Account_UpdateTheme req = new Account_UpdateTheme(format, theme, slug, title, document); return new Client.Request<Theme, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Theme>.NewResponse(Theme.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Theme>((ArraySegment<byte> msg) => Theme.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of updateTheme. Which optional fields are present is fixed by the caller-built
        /// Account_UpdateTheme.
        /// </summary>
        public static Client.Request<Theme, Client.RequestError> updateThemeRaw(Account_UpdateTheme req)
        { return new Client.Request<Theme, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Theme>.NewResponse(Theme.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Theme>((ArraySegment<byte> msg) => Theme.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Pairs the theme with a scheme Bool unsave flag. The reply is a scheme Bool.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> saveTheme(InputTheme theme, Bool unsave) { Account_SaveTheme req = new Account_SaveTheme(theme, unsave); return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of saveTheme.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> saveThemeRaw(Account_SaveTheme req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// dark is a plain bool, and format and theme are independent options, so either or both
        /// may be None. The values are passed to Account_InstallTheme in the order dark, format,
        /// theme.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> installTheme(bool dark, FSharpOption<string> format, FSharpOption<InputTheme> theme) { Account_InstallTheme req = new Account_InstallTheme(dark, format, theme); return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of installTheme, with the same Bool reply decoding.
        /// </summary>
        public static Client.Request<Bool, Client.RequestError> installThemeRaw(Account_InstallTheme req)
        { return new Client.Request<Bool, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Bool>.NewResponse(Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Bool>((ArraySegment<byte> msg) => Bool.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// All three arguments are required, and documentId is a 64-bit long copied unchanged into
        /// Account_GetTheme. The reply is decoded as Theme.
        /// </summary>
        public static Client.Request<Theme, Client.RequestError> getTheme(string format, InputTheme theme, long documentId) { Account_GetTheme req = new Account_GetTheme(format, theme, documentId); return new Client.Request<Theme, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Theme>.NewResponse(Theme.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Theme>((ArraySegment<byte> msg) => Theme.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of getTheme.
        /// </summary>
        public static Client.Request<Theme, Client.RequestError> getThemeRaw(Account_GetTheme req)
        { return new Client.Request<Theme, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<Theme>.NewResponse(Theme.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Theme>((ArraySegment<byte> msg) => Theme.decode(msg))), new PassError(), false, true, true); 
        }
        /// <summary>
        /// Passes format and the int hash through unchanged. The reply is decoded with the
        /// Account-namespace Themes.decode against its constructorsAll set.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.Themes, Client.RequestError> getThemes(string format, int hash) { Account_GetThemes req = new Account_GetThemes(format, hash); return new Client.Request<MtProto.Api.Scheme.Account.Themes, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.Themes>.NewResponse(MtProto.Api.Scheme.Account.Themes.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.Themes>((ArraySegment<byte> msg) => MtProto.Api.Scheme.Account.Themes.decode(msg))), new PassError(), false, true, true); }
        /// <summary>
        /// Raw form of getThemes, taking the request object from the caller.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.Themes, Client.RequestError> getThemesRaw(Account_GetThemes req)
        { return new Client.Request<MtProto.Api.Scheme.Account.Themes, Client.RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.Themes>.NewResponse(MtProto.Api.Scheme.Account.Themes.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.Themes>((ArraySegment<byte> msg) => MtProto.Api.Scheme.Account.Themes.decode(msg))), new PassError(), false, true, true); 
        }
    }
    }
}
