/*
 * Describes the help-area requests as Request values. Each pairs a serialized parameter object
 * with a reply type's constructorsAll and decode, a PassError handler and the settings 30000,
 * false, true, true shared by every builder here. Operations with no arguments are exposed as F#
 * module values read from StartupCode.Api. Each comes with an internal accessor for its parameter
 * object and, in most cases, a Raw builder. Operations with arguments have a builder that
 * constructs the parameter object from them, plus a Raw builder that accepts one the caller
 * prepared. The generic reply type picks both the constructor list and the decode function, so the
 * two must always name the same type.
 */
using type_Chat = MtProto.Api.Scheme.Common.Chat;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace MtProto.Client {
  public static partial class Api {
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Help {
      /// <summary>
      /// Marked as an F# module value, so F# code reads getConfig like a constant rather than
      /// calling it. The Request itself lives in StartupCode.Api.GetConfigRequest, so its settings
      /// are changed there and not in this file.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Common.Config, RequestError> getConfig { get { return StartupCode.Api.GetConfigRequest; } }
      /// <summary>
      /// Internal, so only this assembly sees the Help_GetConfig parameter object kept in
      /// StartupCode.Api. That object can be passed to getConfigRaw.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetConfig getConfigReq { get { return StartupCode.Api.GetConfigParams; } }
      /// <summary>
      /// Builds a new Request around a caller-supplied Help_GetConfig. Config.constructorsAll and
      /// Config.decode describe the reply.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Config, RequestError> getConfigRaw(MtProto.Api.Scheme.Params.Help_GetConfig req) {
          return new Request<MtProto.Api.Scheme.Common.Config, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Config>.NewResponse(MtProto.Api.Scheme.Common.Config.constructorsAll, msg => MtProto.Api.Scheme.Common.Config.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Same shape as getConfig. The module value hands back StartupCode.Api.GetNearestDcRequest,
      /// whose reply type is NearestDc.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Common.NearestDc, RequestError> getNearestDc { get { return StartupCode.Api.GetNearestDcRequest; } }
      /// <summary>
      /// Internal accessor for the Help_GetNearestDc object held in StartupCode.Api.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetNearestDc getNearestDcReq { get { return StartupCode.Api.GetNearestDcParams; } }
      /// <summary>
      /// The reply is described with NearestDc.constructorsAll and NearestDc.decode; the other
      /// arguments match every other builder.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.NearestDc, RequestError> getNearestDcRaw(MtProto.Api.Scheme.Params.Help_GetNearestDc req) {
          return new Request<MtProto.Api.Scheme.Common.NearestDc, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.NearestDc>.NewResponse(MtProto.Api.Scheme.Common.NearestDc.constructorsAll, msg => MtProto.Api.Scheme.Common.NearestDc.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// source goes into Help_GetAppUpdate unchanged. A null or empty string is not rejected in
      /// this method.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.AppUpdate, RequestError> getAppUpdate(string source) {
          var obj = new MtProto.Api.Scheme.Params.Help_GetAppUpdate(source);
          return new Request<MtProto.Api.Scheme.Help.AppUpdate, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Help.AppUpdate>.NewResponse(MtProto.Api.Scheme.Help.AppUpdate.constructorsAll, msg => MtProto.Api.Scheme.Help.AppUpdate.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// The reply type comes from the Help scheme namespace rather than Common, so Help.AppUpdate
      /// supplies both the constructor list and the decoder.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.AppUpdate, RequestError> getAppUpdateRaw(MtProto.Api.Scheme.Params.Help_GetAppUpdate req) {
          return new Request<MtProto.Api.Scheme.Help.AppUpdate, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.AppUpdate>.NewResponse(MtProto.Api.Scheme.Help.AppUpdate.constructorsAll, msg => MtProto.Api.Scheme.Help.AppUpdate.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value backed by StartupCode.Api.GetInviteTextRequest, decoded as Help.InviteText.
      /// Changing its settings means editing that startup value.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Help.InviteText, RequestError> getInviteText { get { return StartupCode.Api.GetInviteTextRequest; } }
      /// <summary>
      /// Internal accessor for the Help_GetInviteText object stored in StartupCode.Api.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetInviteText getInviteTextReq { get { return StartupCode.Api.GetInviteTextParams; } }
      /// <summary>
      /// Takes a caller-built Help_GetInviteText and wraps it with the Help.InviteText reply
      /// description.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.InviteText, RequestError> getInviteTextRaw(MtProto.Api.Scheme.Params.Help_GetInviteText req) {
          return new Request<MtProto.Api.Scheme.Help.InviteText, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.InviteText>.NewResponse(MtProto.Api.Scheme.Help.InviteText.constructorsAll, msg => MtProto.Api.Scheme.Help.InviteText.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value from StartupCode.Api.GetSupportRequest, with Help.Support as the reply type.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Help.Support, RequestError> getSupport { get { return StartupCode.Api.GetSupportRequest; } }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetSupport getSupportReq { get { return StartupCode.Api.GetSupportParams; } }
      /// <summary>
      /// Same construction as getInviteTextRaw, with Help_GetSupport as input and Help.Support as
      /// the reply type.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.Support, RequestError> getSupportRaw(MtProto.Api.Scheme.Params.Help_GetSupport req) {
          return new Request<MtProto.Api.Scheme.Help.Support, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.Support>.NewResponse(MtProto.Api.Scheme.Help.Support.constructorsAll, msg => MtProto.Api.Scheme.Help.Support.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Unlike most builders in this file, the reply is decoded as Common.Updates. prevAppVersion
      /// is forwarded as given.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getAppChangelog(string prevAppVersion) {
          var obj = new MtProto.Api.Scheme.Params.Help_GetAppChangelog(prevAppVersion);
          return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, msg => MtProto.Api.Scheme.Common.Updates.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Takes a prepared Help_GetAppChangelog. It shares the Updates reply description with
      /// getAppChangelog.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getAppChangelogRaw(MtProto.Api.Scheme.Params.Help_GetAppChangelog req) {
          return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, msg => MtProto.Api.Scheme.Common.Updates.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// CompilationArgumentCounts {1, 1} lets F# callers see this method as curried, taking
      /// pendingUpdatesCount and message as two one-argument groups. C# callers still pass both at
      /// once.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setBotUpdatesStatus(int pendingUpdatesCount, string message) {
          // The order matters here: pendingUpdatesCount goes first and message second, matching
          // the positions of the Help_SetBotUpdatesStatus constructor.
          var obj = new MtProto.Api.Scheme.Params.Help_SetBotUpdatesStatus(pendingUpdatesCount, message);
          return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, msg => MtProto.Api.Scheme.Common.Bool.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Reply is Common.Bool, the same type used by acceptTermsOfService and saveAppLog.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> setBotUpdatesStatusRaw(MtProto.Api.Scheme.Params.Help_SetBotUpdatesStatus req) {
          return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, msg => MtProto.Api.Scheme.Common.Bool.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value backed by StartupCode.Api.GetCdnConfigRequest, decoded as Common.CdnConfig.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Common.CdnConfig, RequestError> getCdnConfig { get { return StartupCode.Api.GetCdnConfigRequest; } }
      /// <summary>
      /// Internal accessor for the Help_GetCdnConfig object in StartupCode.Api, usable with
      /// getCdnConfigRaw.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetCdnConfig getCdnConfigReq { get { return StartupCode.Api.GetCdnConfigParams; } }
      public static Request<MtProto.Api.Scheme.Common.CdnConfig, RequestError> getCdnConfigRaw(MtProto.Api.Scheme.Params.Help_GetCdnConfig req) {
          return new Request<MtProto.Api.Scheme.Common.CdnConfig, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.CdnConfig>.NewResponse(MtProto.Api.Scheme.Common.CdnConfig.constructorsAll, msg => MtProto.Api.Scheme.Common.CdnConfig.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// referer is stored in Help_GetRecentMeUrls unchanged. An empty or null value passes through
      /// this method unchecked.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.RecentMeUrls, RequestError> getRecentMeUrls(string referer) {
          var obj = new MtProto.Api.Scheme.Params.Help_GetRecentMeUrls(referer);
          return new Request<MtProto.Api.Scheme.Help.RecentMeUrls, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Help.RecentMeUrls>.NewResponse(MtProto.Api.Scheme.Help.RecentMeUrls.constructorsAll, msg => MtProto.Api.Scheme.Help.RecentMeUrls.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Takes a prepared Help_GetRecentMeUrls. The reply is described by Help.RecentMeUrls.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.RecentMeUrls, RequestError> getRecentMeUrlsRaw(MtProto.Api.Scheme.Params.Help_GetRecentMeUrls req) {
          return new Request<MtProto.Api.Scheme.Help.RecentMeUrls, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.RecentMeUrls>.NewResponse(MtProto.Api.Scheme.Help.RecentMeUrls.constructorsAll, msg => MtProto.Api.Scheme.Help.RecentMeUrls.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value from StartupCode.Api.GetProxyDataRequest, with Help.ProxyData as the reply
      /// type.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Help.ProxyData, RequestError> getProxyData { get { return StartupCode.Api.GetProxyDataRequest; } }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetProxyData getProxyDataReq { get { return StartupCode.Api.GetProxyDataParams; } }
      public static Request<MtProto.Api.Scheme.Help.ProxyData, RequestError> getProxyDataRaw(MtProto.Api.Scheme.Params.Help_GetProxyData req) {
          return new Request<MtProto.Api.Scheme.Help.ProxyData, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.ProxyData>.NewResponse(MtProto.Api.Scheme.Help.ProxyData.constructorsAll, msg => MtProto.Api.Scheme.Help.ProxyData.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value from StartupCode.Api.GetTermsOfServiceUpdateRequest. Its Raw counterpart
      /// below builds the same kind of Request from a supplied Help_GetTermsOfServiceUpdate.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Help.TermsOfServiceUpdate, RequestError> getTermsOfServiceUpdate { get { return StartupCode.Api.GetTermsOfServiceUpdateRequest; } }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetTermsOfServiceUpdate getTermsOfServiceUpdateReq { get { return StartupCode.Api.GetTermsOfServiceUpdateParams; } }
      public static Request<MtProto.Api.Scheme.Help.TermsOfServiceUpdate, RequestError> getTermsOfServiceUpdateRaw(MtProto.Api.Scheme.Params.Help_GetTermsOfServiceUpdate req) {
          return new Request<MtProto.Api.Scheme.Help.TermsOfServiceUpdate, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.TermsOfServiceUpdate>.NewResponse(MtProto.Api.Scheme.Help.TermsOfServiceUpdate.constructorsAll, msg => MtProto.Api.Scheme.Help.TermsOfServiceUpdate.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// id is a Common.DataJSON object rather than a string or number. It is passed whole into
      /// Help_AcceptTermsOfService, and the reply is decoded as Bool.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> acceptTermsOfService(MtProto.Api.Scheme.Common.DataJSON id) {
          var obj = new MtProto.Api.Scheme.Params.Help_AcceptTermsOfService(id);
          return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, msg => MtProto.Api.Scheme.Common.Bool.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Takes a prepared Help_AcceptTermsOfService. Only the parameter object differs from
      /// acceptTermsOfService; the reply description is identical.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> acceptTermsOfServiceRaw(MtProto.Api.Scheme.Params.Help_AcceptTermsOfService req) {
          return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, msg => MtProto.Api.Scheme.Common.Bool.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// path is forwarded as given into Help_GetDeepLinkInfo. The reply is decoded as
      /// Help.DeepLinkInfo.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.DeepLinkInfo, RequestError> getDeepLinkInfo(string path) {
          var obj = new MtProto.Api.Scheme.Params.Help_GetDeepLinkInfo(path);
          return new Request<MtProto.Api.Scheme.Help.DeepLinkInfo, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Help.DeepLinkInfo>.NewResponse(MtProto.Api.Scheme.Help.DeepLinkInfo.constructorsAll, msg => MtProto.Api.Scheme.Help.DeepLinkInfo.decode(msg)), new PassError(), false, true, true);
      }

      public static Request<MtProto.Api.Scheme.Help.DeepLinkInfo, RequestError> getDeepLinkInfoRaw(MtProto.Api.Scheme.Params.Help_GetDeepLinkInfo req) {
          return new Request<MtProto.Api.Scheme.Help.DeepLinkInfo, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.DeepLinkInfo>.NewResponse(MtProto.Api.Scheme.Help.DeepLinkInfo.constructorsAll, msg => MtProto.Api.Scheme.Help.DeepLinkInfo.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value from StartupCode.Api.GetAppConfigRequest. The reply type is Common.JSONValue,
      /// so callers receive a JSON-shaped value to inspect themselves.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Common.JSONValue, RequestError> getAppConfig { get { return StartupCode.Api.GetAppConfigRequest; } }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetAppConfig getAppConfigReq { get { return StartupCode.Api.GetAppConfigParams; } }
      /// <summary>
      /// Takes a prepared Help_GetAppConfig and pairs it with JSONValue.constructorsAll and
      /// JSONValue.decode.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.JSONValue, RequestError> getAppConfigRaw(MtProto.Api.Scheme.Params.Help_GetAppConfig req) {
          return new Request<MtProto.Api.Scheme.Common.JSONValue, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.JSONValue>.NewResponse(MtProto.Api.Scheme.Common.JSONValue.constructorsAll, msg => MtProto.Api.Scheme.Common.JSONValue.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// events goes into Help_SaveAppLog without a null or length check in this method. The reply
      /// is a Bool.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> saveAppLog(MtProto.Api.Scheme.Common.InputAppEvent[] events) {
          var obj = new MtProto.Api.Scheme.Params.Help_SaveAppLog(events);
          return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, msg => MtProto.Api.Scheme.Common.Bool.decode(msg)), new PassError(), false, true, true);
      }

      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> saveAppLogRaw(MtProto.Api.Scheme.Params.Help_SaveAppLog req) {
          return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, msg => MtProto.Api.Scheme.Common.Bool.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// hash is forwarded as is. Zero is an ordinary value here and gets no special handling in
      /// this method.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.PassportConfig, RequestError> getPassportConfig(int hash) {
          var obj = new MtProto.Api.Scheme.Params.Help_GetPassportConfig(hash);
          return new Request<MtProto.Api.Scheme.Help.PassportConfig, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Help.PassportConfig>.NewResponse(MtProto.Api.Scheme.Help.PassportConfig.constructorsAll, msg => MtProto.Api.Scheme.Help.PassportConfig.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Takes a prepared Help_GetPassportConfig. The reply is decoded as Help.PassportConfig, as
      /// in getPassportConfig.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Help.PassportConfig, RequestError> getPassportConfigRaw(MtProto.Api.Scheme.Params.Help_GetPassportConfig req) {
          return new Request<MtProto.Api.Scheme.Help.PassportConfig, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Help.PassportConfig>.NewResponse(MtProto.Api.Scheme.Help.PassportConfig.constructorsAll, msg => MtProto.Api.Scheme.Help.PassportConfig.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Module value backed by StartupCode.Api.GetSupportNameRequest, with Help.SupportName as the
      /// reply type.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      public static Request<MtProto.Api.Scheme.Help.SupportName, RequestError> getSupportName { get { return StartupCode.Api.GetSupportNameRequest; } }
      /// <summary>
      /// Internal accessor for the Help_GetSupportName object in StartupCode.Api. Code in this
      /// assembly can wrap it in its own Request.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
      internal static MtProto.Api.Scheme.Params.Help_GetSupportName getSupportNameReq { get { return StartupCode.Api.GetSupportNameParams; } }
    }
  }
}
