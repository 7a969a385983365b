// Closures the request builders name that no file defines (after joining
// the short-named ones); each is one of the three shared kinds in Client.Halves.cs.

namespace MtProto.Client.StartupCode
{
    internal static partial class Api
    {
        /// <summary>
        /// Each request in this class gets three sealed classes: an ErrorReader deriving from
        /// PassError, a Reader deriving from DecodeReply with the result type as its type argument,
        /// and a Writer deriving from SerializeParams whose parameterless constructor builds the
        /// request object itself. CancelPasswordEmailErrorReader opens the first triple; like every
        /// ErrorReader here it has an empty body, so it behaves exactly like PassError and differs
        /// from the others only as a type. Because the enclosing class is internal, none of these
        /// can be named outside the assembly.
        /// </summary>
        internal sealed class CancelPasswordEmailErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Adds only the type argument Common.Bool to DecodeReply. It stays a different type from
        /// the other Bool readers, such as ClearAllDraftsReader or LogOutReader, even though their
        /// bases are identical, so a type test against one never matches another.
        /// </summary>
        internal sealed class CancelPasswordEmailReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// Constructing this writer first evaluates new Account_CancelPasswordEmail() and then
        /// hands that object to SerializeParams, so every writer instance gets its own freshly made
        /// request. The only constructor takes no arguments, so a caller cannot set any field of
        /// the request; the writers in Api.Account and Api.Messages instead take the request from
        /// their caller.
        /// </summary>
        internal sealed class CancelPasswordEmailWriter : global::MtProto.Client.Client.SerializeParams { internal CancelPasswordEmailWriter() : base(new global::MtProto.Api.Scheme.Params.Account_CancelPasswordEmail()) { } }
        /// <summary>
        /// Second triple, for ClearAllDrafts; its writer builds Messages_ClearAllDrafts, the first
        /// Messages_ request among these writers.
        /// </summary>
        internal sealed class ClearAllDraftsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ClearAllDraftsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        internal sealed class ClearAllDraftsWriter : global::MtProto.Client.Client.SerializeParams { internal ClearAllDraftsWriter() : base(new global::MtProto.Api.Scheme.Params.Messages_ClearAllDrafts()) { } }
        /// <summary>
        /// The DestroyAuthKey request type carries no area prefix such as Account_ or Help_, unlike
        /// every other writer's parameter type in this class, and its reader's type argument,
        /// DestroyAuthKeyRes, is specific to this call rather than the shared Common.Bool.
        /// </summary>
        internal sealed class DestroyAuthKeyErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class DestroyAuthKeyReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.DestroyAuthKeyRes> { }
        internal sealed class DestroyAuthKeyWriter : global::MtProto.Client.Client.SerializeParams { internal DestroyAuthKeyWriter() : base(new global::MtProto.Api.Scheme.Params.DestroyAuthKey()) { } }
        /// <summary>
        /// GetAccountTTL triple: the reader's type argument is Common.AccountDaysTTL and the writer
        /// always sends Account_GetAccountTTL; the reader and writer of a triple describe the same
        /// call, so keep the two in step when changing either.
        /// </summary>
        internal sealed class GetAccountTTLErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetAccountTTLReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.AccountDaysTTL> { }
        internal sealed class GetAccountTTLWriter : global::MtProto.Client.Client.SerializeParams { internal GetAccountTTLWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetAccountTTL()) { } }
        internal sealed class GetAllDraftsErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Although the call concerns drafts, the type argument is Common.Updates, so whatever
        /// consumes this reader receives an Updates value and not a list of drafts.
        /// </summary>
        internal sealed class GetAllDraftsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Updates> { }
        /// <summary>
        /// Builds Messages_GetAllDrafts with no arguments; GetAllDraftsRawSerializer in
        /// Api.Messages instead takes its request from the caller.
        /// </summary>
        internal sealed class GetAllDraftsWriter : global::MtProto.Client.Client.SerializeParams { internal GetAllDraftsWriter() : base(new global::MtProto.Api.Scheme.Params.Messages_GetAllDrafts()) { } }
        internal sealed class GetAllSecureValuesErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// The type argument nests generics, a TlVector of Common.SecureValue, so the result is a
        /// vector of values rather than a single scheme object.
        /// </summary>
        internal sealed class GetAllSecureValuesReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.SecureValue>> { }
        internal sealed class GetAllSecureValuesWriter : global::MtProto.Client.Client.SerializeParams { internal GetAllSecureValuesWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetAllSecureValues()) { } }
        /// <summary>
        /// GetAppConfig triple; the writer sends Help_GetAppConfig, one of several Help_ requests
        /// this class builds without any caller input.
        /// </summary>
        internal sealed class GetAppConfigErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// GetAppConfig reads into Common.JSONValue while GetCallConfig below reads into
        /// Common.DataJSON; the two results are different scheme types and are not interchangeable.
        /// </summary>
        internal sealed class GetAppConfigReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.JSONValue> { }
        internal sealed class GetAppConfigWriter : global::MtProto.Client.Client.SerializeParams { internal GetAppConfigWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetAppConfig()) { } }
        internal sealed class GetAuthorizationsErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// The type argument comes from Scheme.Account, not Scheme.Common; the Authorizations type
        /// in that namespace is the one used.
        /// </summary>
        internal sealed class GetAuthorizationsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Account.Authorizations> { }
        internal sealed class GetAuthorizationsWriter : global::MtProto.Client.Client.SerializeParams { internal GetAuthorizationsWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetAuthorizations()) { } }
        internal sealed class GetAutoDownloadSettingsErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Type argument Account.AutoDownloadSettings, from the same Scheme.Account namespace as
        /// the Authorizations and Password readers.
        /// </summary>
        internal sealed class GetAutoDownloadSettingsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Account.AutoDownloadSettings> { }
        internal sealed class GetAutoDownloadSettingsWriter : global::MtProto.Client.Client.SerializeParams { internal GetAutoDownloadSettingsWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetAutoDownloadSettings()) { } }
        internal sealed class GetCallConfigErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Reads Common.DataJSON; its writer sends Phone_GetCallConfig, the only Phone_ request
        /// among these writers.
        /// </summary>
        internal sealed class GetCallConfigReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.DataJSON> { }
        internal sealed class GetCallConfigWriter : global::MtProto.Client.Client.SerializeParams { internal GetCallConfigWriter() : base(new global::MtProto.Api.Scheme.Params.Phone_GetCallConfig()) { } }
        internal sealed class GetCdnConfigErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Type argument Common.CdnConfig; the writer sends Help_GetCdnConfig.
        /// </summary>
        internal sealed class GetCdnConfigReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.CdnConfig> { }
        internal sealed class GetCdnConfigWriter : global::MtProto.Client.Client.SerializeParams { internal GetCdnConfigWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetCdnConfig()) { } }
        internal sealed class GetConfigErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Writer for Help_GetConfig follows; this reader's type argument is Common.Config.
        /// </summary>
        internal sealed class GetConfigReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Config> { }
        internal sealed class GetConfigWriter : global::MtProto.Client.Client.SerializeParams { internal GetConfigWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetConfig()) { } }
        internal sealed class GetContactSignUpNotificationErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Reads Common.Bool even though the call is a get; the writer sends
        /// Account_GetContactSignUpNotification.
        /// </summary>
        internal sealed class GetContactSignUpNotificationReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        internal sealed class GetContactSignUpNotificationWriter : global::MtProto.Client.Client.SerializeParams { internal GetContactSignUpNotificationWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetContactSignUpNotification()) { } }
        internal sealed class GetContactStatusesErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetContactStatusesReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.ContactStatus>> { }
        /// <summary>
        /// Names differ between writer and request here: GetContactStatusesWriter sends
        /// Contacts_GetStatuses, and its reader gets a TlVector of Common.ContactStatus. When
        /// tracing which call a triple makes, go by the request type in the writer, not by the
        /// class name.
        /// </summary>
        internal sealed class GetContactStatusesWriter : global::MtProto.Client.Client.SerializeParams { internal GetContactStatusesWriter() : base(new global::MtProto.Api.Scheme.Params.Contacts_GetStatuses()) { } }
        internal sealed class GetDialogUnreadMarksErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetDialogUnreadMarksReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.DialogPeer>> { }
        /// <summary>
        /// Builds Messages_GetDialogUnreadMarks; its reader's type argument is a TlVector of
        /// Common.DialogPeer, so the result is a vector.
        /// </summary>
        internal sealed class GetDialogUnreadMarksWriter : global::MtProto.Client.Client.SerializeParams { internal GetDialogUnreadMarksWriter() : base(new global::MtProto.Api.Scheme.Params.Messages_GetDialogUnreadMarks()) { } }
        internal sealed class GetGroupsForDiscussionErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetGroupsForDiscussionReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.Chats> { }
        /// <summary>
        /// The writer sends Channels_GetGroupsForDiscussion, the only Channels_ request in this
        /// class, and the reader's type argument is Messages.Chats from the Scheme.Messages
        /// namespace.
        /// </summary>
        internal sealed class GetGroupsForDiscussionWriter : global::MtProto.Client.Client.SerializeParams { internal GetGroupsForDiscussionWriter() : base(new global::MtProto.Api.Scheme.Params.Channels_GetGroupsForDiscussion()) { } }
        internal sealed class GetInviteTextErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Type argument Help.InviteText, from Scheme.Help; the writer sends Help_GetInviteText.
        /// </summary>
        internal sealed class GetInviteTextReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Help.InviteText> { }
        internal sealed class GetInviteTextWriter : global::MtProto.Client.Client.SerializeParams { internal GetInviteTextWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetInviteText()) { } }
        internal sealed class GetNearestDcErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Type argument Common.NearestDc; the writer sends Help_GetNearestDc with no fields set by
        /// this code.
        /// </summary>
        internal sealed class GetNearestDcReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.NearestDc> { }
        internal sealed class GetNearestDcWriter : global::MtProto.Client.Client.SerializeParams { internal GetNearestDcWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetNearestDc()) { } }
        internal sealed class GetPasswordErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetPasswordReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Account.Password> { }
        /// <summary>
        /// Sends Account_GetPassword; the matching reader decodes into Account.Password, from the
        /// Scheme.Account namespace like GetAuthorizations and GetWebAuthorizations.
        /// </summary>
        internal sealed class GetPasswordWriter : global::MtProto.Client.Client.SerializeParams { internal GetPasswordWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetPassword()) { } }
        internal sealed class GetProxyDataErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetProxyDataReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Help.ProxyData> { }
        /// <summary>
        /// Builds Help_GetProxyData; the reader's type argument is Help.ProxyData.
        /// </summary>
        internal sealed class GetProxyDataWriter : global::MtProto.Client.Client.SerializeParams { internal GetProxyDataWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetProxyData()) { } }
        internal sealed class GetSavedContactsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetSavedContactsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.SavedContact>> { }
        /// <summary>
        /// Another renamed pair: GetSavedContactsWriter sends Contacts_GetSaved, and its reader's
        /// type argument is a TlVector of Common.SavedContact.
        /// </summary>
        internal sealed class GetSavedContactsWriter : global::MtProto.Client.Client.SerializeParams { internal GetSavedContactsWriter() : base(new global::MtProto.Api.Scheme.Params.Contacts_GetSaved()) { } }
        internal sealed class GetSavedPaymentInfoErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetSavedPaymentInfoReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Payments.SavedInfo> { }
        /// <summary>
        /// GetSavedPaymentInfoWriter sends Payments_GetSavedInfo, the only Payments_ request here;
        /// its reader uses Payments.SavedInfo.
        /// </summary>
        internal sealed class GetSavedPaymentInfoWriter : global::MtProto.Client.Client.SerializeParams { internal GetSavedPaymentInfoWriter() : base(new global::MtProto.Api.Scheme.Params.Payments_GetSavedInfo()) { } }
        internal sealed class GetSplitRangesErrorReader : global::MtProto.Client.Client.PassError { }
        /// <summary>
        /// Vector result, a TlVector of Common.MessageRange; the writer sends
        /// Messages_GetSplitRanges.
        /// </summary>
        internal sealed class GetSplitRangesReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.MessageRange>> { }
        internal sealed class GetSplitRangesWriter : global::MtProto.Client.Client.SerializeParams { internal GetSplitRangesWriter() : base(new global::MtProto.Api.Scheme.Params.Messages_GetSplitRanges()) { } }
        /// <summary>
        /// Classes in this block are ordered by name, not grouped by request. Because
        /// GetSupportErrorReader sorts before GetSupportNameErrorReader, and GetSupportNameWriter
        /// before GetSupportReader, the three GetSupportName classes sit between
        /// GetSupportErrorReader and GetSupportReader. Both groups still have one class of each
        /// kind, so match a reader to its writer by the full name prefix, not by position.
        /// </summary>
        internal sealed class GetSupportErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetSupportNameErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetSupportNameReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Help.SupportName> { }
        internal sealed class GetSupportNameWriter : global::MtProto.Client.Client.SerializeParams { internal GetSupportNameWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetSupportName()) { } }
        /// <summary>
        /// Reads into Help.Support, while GetSupportNameReader two lines up reads into
        /// Help.SupportName.
        /// </summary>
        internal sealed class GetSupportReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Help.Support> { }
        internal sealed class GetSupportWriter : global::MtProto.Client.Client.SerializeParams { internal GetSupportWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetSupport()) { } }
        internal sealed class GetTermsOfServiceUpdateErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetTermsOfServiceUpdateReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Help.TermsOfServiceUpdate> { }
        /// <summary>
        /// Writer for Help_GetTermsOfServiceUpdate; its reader's type argument is
        /// Help.TermsOfServiceUpdate.
        /// </summary>
        internal sealed class GetTermsOfServiceUpdateWriter : global::MtProto.Client.Client.SerializeParams { internal GetTermsOfServiceUpdateWriter() : base(new global::MtProto.Api.Scheme.Params.Help_GetTermsOfServiceUpdate()) { } }
        internal sealed class GetUpdatesStateErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetUpdatesStateReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Updates.State> { }
        /// <summary>
        /// GetUpdatesStateWriter sends Updates_GetState, the only Updates_ request here; the
        /// reader's type argument is Updates.State.
        /// </summary>
        internal sealed class GetUpdatesStateWriter : global::MtProto.Client.Client.SerializeParams { internal GetUpdatesStateWriter() : base(new global::MtProto.Api.Scheme.Params.Updates_GetState()) { } }
        internal sealed class GetWebAuthorizationsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class GetWebAuthorizationsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Account.WebAuthorizations> { }
        /// <summary>
        /// Builds Account_GetWebAuthorizations; its reader takes Account.WebAuthorizations, not the
        /// Account.Authorizations used by GetAuthorizationsReader.
        /// </summary>
        internal sealed class GetWebAuthorizationsWriter : global::MtProto.Client.Client.SerializeParams { internal GetWebAuthorizationsWriter() : base(new global::MtProto.Api.Scheme.Params.Account_GetWebAuthorizations()) { } }
        internal sealed class LogOutErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class LogOutReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// Sends Auth_LogOut; the reader decodes into Common.Bool, so the whole result is a single
        /// Bool.
        /// </summary>
        internal sealed class LogOutWriter : global::MtProto.Client.Client.SerializeParams { internal LogOutWriter() : base(new global::MtProto.Api.Scheme.Params.Auth_LogOut()) { } }
        internal sealed class RequestPasswordRecoveryErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class RequestPasswordRecoveryReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Auth.PasswordRecovery> { }
        /// <summary>
        /// Sends Auth_RequestPasswordRecovery; the reader's type argument is Auth.PasswordRecovery
        /// rather than Common.Bool.
        /// </summary>
        internal sealed class RequestPasswordRecoveryWriter : global::MtProto.Client.Client.SerializeParams { internal RequestPasswordRecoveryWriter() : base(new global::MtProto.Api.Scheme.Params.Auth_RequestPasswordRecovery()) { } }
        internal sealed class ResendPasswordEmailErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ResendPasswordEmailReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// ResendPasswordEmail, like CancelPasswordEmail at the top, sends an Account_ request and
        /// reads Common.Bool.
        /// </summary>
        internal sealed class ResendPasswordEmailWriter : global::MtProto.Client.Client.SerializeParams { internal ResendPasswordEmailWriter() : base(new global::MtProto.Api.Scheme.Params.Account_ResendPasswordEmail()) { } }
        internal sealed class ResetAuthorizationsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ResetAuthorizationsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// ResetAuthorizationsWriter sends Auth_ResetAuthorizations, whereas
        /// ResetWebAuthorizationsWriter at the end sends Account_ResetWebAuthorizations; the
        /// similar names belong to different request areas.
        /// </summary>
        internal sealed class ResetAuthorizationsWriter : global::MtProto.Client.Client.SerializeParams { internal ResetAuthorizationsWriter() : base(new global::MtProto.Api.Scheme.Params.Auth_ResetAuthorizations()) { } }
        internal sealed class ResetNotifySettingsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ResetNotifySettingsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// Sends Account_ResetNotifySettings built here; UpdateNotifySettingsWriter in Api.Account,
        /// by contrast, takes its request from the caller.
        /// </summary>
        internal sealed class ResetNotifySettingsWriter : global::MtProto.Client.Client.SerializeParams { internal ResetNotifySettingsWriter() : base(new global::MtProto.Api.Scheme.Params.Account_ResetNotifySettings()) { } }
        internal sealed class ResetSavedContactsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ResetSavedContactsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// Contacts_ResetSaved pairs in area with GetSavedContacts above, which sends
        /// Contacts_GetSaved; both writers build their request with no arguments.
        /// </summary>
        internal sealed class ResetSavedContactsWriter : global::MtProto.Client.Client.SerializeParams { internal ResetSavedContactsWriter() : base(new global::MtProto.Api.Scheme.Params.Contacts_ResetSaved()) { } }
        internal sealed class ResetWallPapersErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ResetWallPapersReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// Sends Account_ResetWallPapers; like every reset writer in this class, its reader's type
        /// argument is Common.Bool.
        /// </summary>
        internal sealed class ResetWallPapersWriter : global::MtProto.Client.Client.SerializeParams { internal ResetWallPapersWriter() : base(new global::MtProto.Api.Scheme.Params.Account_ResetWallPapers()) { } }
        internal sealed class ResetWebAuthorizationsErrorReader : global::MtProto.Client.Client.PassError { }
        internal sealed class ResetWebAuthorizationsReader : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
        /// <summary>
        /// Last triple of the class; like every writer in it, the constructor takes no arguments
        /// and a new request object is made per instance.
        /// </summary>
        internal sealed class ResetWebAuthorizationsWriter : global::MtProto.Client.Client.SerializeParams { internal ResetWebAuthorizationsWriter() : base(new global::MtProto.Api.Scheme.Params.Account_ResetWebAuthorizations()) { } }
    }
}

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Account
        {
            /// <summary>
            /// Unlike the writers in StartupCode.Api, these take the request object from the caller
            /// as an ITlObject and pass it unchanged to SerializeParams. The parameter type does
            /// not tie the argument to any particular request, so the compiler accepts any
            /// ITlObject here, and this class adds no null or type check; the caller must supply
            /// the request the writer is meant for.
            /// </summary>
            internal sealed class RegisterDeviceWriter : global::MtProto.Client.Client.SerializeParams { internal RegisterDeviceWriter(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// The Raw twin has the same constructor shape; nothing in its declaration differs from
            /// RegisterDeviceWriter except the type name.
            /// </summary>
            internal sealed class RegisterDeviceRawWriter : global::MtProto.Client.Client.SerializeParams { internal RegisterDeviceRawWriter(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// UnregisterDeviceWriter and its Raw twin likewise hand req to SerializeParams exactly
            /// as given.
            /// </summary>
            internal sealed class UnregisterDeviceWriter : global::MtProto.Client.Client.SerializeParams { internal UnregisterDeviceWriter(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class UnregisterDeviceRawWriter : global::MtProto.Client.Client.SerializeParams { internal UnregisterDeviceRawWriter(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// This Account declaration holds five writers and no readers or error types;
            /// UpdateNotifySettingsWriter, like the other four, adds nothing but the constructor
            /// that forwards req.
            /// </summary>
            internal sealed class UpdateNotifySettingsWriter : global::MtProto.Client.Client.SerializeParams { internal UpdateNotifySettingsWriter(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
        }
    }
}

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Common
        {
            /// <summary>
            /// ReqPq has a decoder, an error mapper and a serializer; the decoder's type argument
            /// is Common.ResPQ. The kinds follow from the base classes, since these names use
            /// Decoder, ErrorMapper and Serializer instead of Reader, ErrorReader and Writer.
            /// </summary>
            internal sealed class ReqPqDecoder : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.ResPQ> { }
            /// <summary>
            /// Empty PassError subclass; the ErrorMapper name does not change its behaviour.
            /// </summary>
            internal sealed class ReqPqErrorMapper : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// Takes the request from the caller rather than building a fixed one, so whatever
            /// fields the request carries are set before it reaches this constructor.
            /// </summary>
            internal sealed class ReqPqSerializer : global::MtProto.Client.Client.SerializeParams { internal ReqPqSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
        }
    }
}

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Contest
        {
            /// <summary>
            /// SaveDeveloperInfoDecoder and its Raw twin below both take Common.Bool, so the plain
            /// and Raw paths yield the same result type while staying distinct classes.
            /// </summary>
            internal sealed class SaveDeveloperInfoDecoder : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// An error class with the bare suffix Error; it adds nothing to PassError.
            /// </summary>
            internal sealed class SaveDeveloperInfoError : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// Raw decoder with the same Common.Bool type argument as the plain one.
            /// </summary>
            internal sealed class SaveDeveloperInfoRawDecoder : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SaveDeveloperInfoRawError : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// Despite the Message suffix this is the serializer: its base is SerializeParams and
            /// it forwards the caller's req unchanged.
            /// </summary>
            internal sealed class SaveDeveloperInfoRawMessage : global::MtProto.Client.Client.SerializeParams { internal SaveDeveloperInfoRawMessage(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
        }
    }
}

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Messages
        {
            /// <summary>
            /// Messages mixes several names for the same three kinds: FromBytes and Parser classes
            /// derive from DecodeReply, Init and Serializer classes from SerializeParams, and
            /// ErrorHandler classes from PassError. Most calls appear twice, plain and Raw, and
            /// wherever both a plain and a Raw decoder are declared in this class they share the
            /// type argument; AcceptEncryptionFromBytes and AcceptEncryptionRawFromBytes, for
            /// instance, both take Common.EncryptedChat.
            /// </summary>
            internal sealed class AcceptEncryptionFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.EncryptedChat> { }
            /// <summary>
            /// Despite the Init name this is a serializer: it derives from SerializeParams and
            /// forwards the caller's req untouched, as every Init class in this block does.
            /// </summary>
            internal sealed class AcceptEncryptionInit : global::MtProto.Client.Client.SerializeParams { internal AcceptEncryptionInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class AcceptEncryptionRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.EncryptedChat> { }
            internal sealed class AcceptEncryptionRawInit : global::MtProto.Client.Client.SerializeParams { internal AcceptEncryptionRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ClearRecentStickers is declared with error handlers and serializers for both forms;
            /// the error handlers add nothing to PassError, and the serializers forward the
            /// caller's req.
            /// </summary>
            internal sealed class ClearRecentStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ClearRecentStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ClearRecentStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal ClearRecentStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ClearRecentStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal ClearRecentStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// DiscardEncryption follows the FromBytes and Init naming of AcceptEncryption, and
            /// both of its decoders take Common.Bool.
            /// </summary>
            internal sealed class DiscardEncryptionFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class DiscardEncryptionInit : global::MtProto.Client.Client.SerializeParams { internal DiscardEncryptionInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class DiscardEncryptionRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class DiscardEncryptionRawInit : global::MtProto.Client.Client.SerializeParams { internal DiscardEncryptionRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetAllChats uses the ErrorHandler, Parser and Serializer names; the parsers for both
            /// forms take Messages.Chats, the same type argument as GetCommonChatsParser and the
            /// StartupCode GetGroupsForDiscussionReader.
            /// </summary>
            internal sealed class GetAllChatsErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetAllChatsParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.Chats> { }
            internal sealed class GetAllChatsRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetAllChatsRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.Chats> { }
            internal sealed class GetAllChatsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetAllChatsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetAllChatsSerializer : global::MtProto.Client.Client.SerializeParams { internal GetAllChatsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both GetAllStickers decoders take Messages.AllStickers, a single Scheme.Messages
            /// object rather than a vector.
            /// </summary>
            internal sealed class GetAllStickersFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.AllStickers> { }
            internal sealed class GetAllStickersRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.AllStickers> { }
            /// <summary>
            /// GetArchivedStickers parsers take Messages.ArchivedStickers in both forms; the error
            /// handlers and serializers around them add nothing beyond their bases.
            /// </summary>
            internal sealed class GetArchivedStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetArchivedStickersParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.ArchivedStickers> { }
            internal sealed class GetArchivedStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetArchivedStickersRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.ArchivedStickers> { }
            internal sealed class GetArchivedStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetArchivedStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetArchivedStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal GetArchivedStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetAttachedStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// The parser's type argument is a vector, a TlVector of Common.StickerSetCovered, so
            /// one reply yields many StickerSetCovered items rather than one.
            /// </summary>
            internal sealed class GetAttachedStickersParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.StickerSetCovered>> { }
            internal sealed class GetAttachedStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetAttachedStickersRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.StickerSetCovered>> { }
            internal sealed class GetAttachedStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetAttachedStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetAttachedStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal GetAttachedStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetCommonChats reads Messages.Chats, the same type argument as GetAllChats, yet each
            /// parser is its own sealed type.
            /// </summary>
            internal sealed class GetCommonChatsErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetCommonChatsParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.Chats> { }
            internal sealed class GetCommonChatsRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetCommonChatsRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.Chats> { }
            internal sealed class GetCommonChatsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetCommonChatsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetCommonChatsSerializer : global::MtProto.Client.Client.SerializeParams { internal GetCommonChatsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both GetDhConfig decoders take Common.DhConfig; the Init classes beside them are the
            /// serializers.
            /// </summary>
            internal sealed class GetDhConfigFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.DhConfig> { }
            internal sealed class GetDhConfigInit : global::MtProto.Client.Client.SerializeParams { internal GetDhConfigInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetDhConfigRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.DhConfig> { }
            internal sealed class GetDhConfigRawInit : global::MtProto.Client.Client.SerializeParams { internal GetDhConfigRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Error handler for GetFavedStickers; it adds no member to PassError.
            /// </summary>
            internal sealed class GetFavedStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetFeaturedStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// Only the Raw forms of GetFeaturedStickers are declared at this point; the plain
            /// serializer and decoder come further down, between bof and boi.
            /// </summary>
            internal sealed class GetFeaturedStickersRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.FeaturedStickers> { }
            internal sealed class GetFeaturedStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetFeaturedStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetGameHighScores and GetInlineGameHighScores both decode into Messages.HighScores,
            /// in plain and Raw forms, giving four parsers with one type argument.
            /// </summary>
            internal sealed class GetGameHighScoresErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetGameHighScoresParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.HighScores> { }
            internal sealed class GetGameHighScoresRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetGameHighScoresRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.HighScores> { }
            internal sealed class GetGameHighScoresRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetGameHighScoresRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetGameHighScoresSerializer : global::MtProto.Client.Client.SerializeParams { internal GetGameHighScoresSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetInlineGameHighScoresErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetInlineGameHighScoresParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.HighScores> { }
            internal sealed class GetInlineGameHighScoresRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetInlineGameHighScoresRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.HighScores> { }
            internal sealed class GetInlineGameHighScoresRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetInlineGameHighScoresRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetInlineGameHighScoresSerializer : global::MtProto.Client.Client.SerializeParams { internal GetInlineGameHighScoresSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetMaskStickers is declared with error handlers and serializers for both plain and
            /// Raw forms, each adding nothing to its base.
            /// </summary>
            internal sealed class GetMaskStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetMaskStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetMaskStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetMaskStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetMaskStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal GetMaskStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both GetPinnedDialogs parsers take Messages.PeerDialogs, the type the GetPeerDialogs
            /// decoders further down also use.
            /// </summary>
            internal sealed class GetPinnedDialogsErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetPinnedDialogsParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.PeerDialogs> { }
            internal sealed class GetPinnedDialogsRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetPinnedDialogsRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.PeerDialogs> { }
            internal sealed class GetPinnedDialogsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetPinnedDialogsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetPinnedDialogsSerializer : global::MtProto.Client.Client.SerializeParams { internal GetPinnedDialogsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both GetRecentStickers parsers take Messages.RecentStickers.
            /// </summary>
            internal sealed class GetRecentStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetRecentStickersParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.RecentStickers> { }
            internal sealed class GetRecentStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetRecentStickersRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.RecentStickers> { }
            internal sealed class GetRecentStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetRecentStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetRecentStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal GetRecentStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetStickersInit is a serializer; the one GetStickers decoder here is the Raw form,
            /// taking Messages.Stickers.
            /// </summary>
            internal sealed class GetStickersInit : global::MtProto.Client.Client.SerializeParams { internal GetStickersInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetStickersRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.Stickers> { }
            internal sealed class GetStickersRawInit : global::MtProto.Client.Client.SerializeParams { internal GetStickersRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetWebPage parsers take Common.WebPage in both forms.
            /// </summary>
            internal sealed class GetWebPageErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetWebPageParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.WebPage> { }
            internal sealed class GetWebPageRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class GetWebPageRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.WebPage> { }
            internal sealed class GetWebPageRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetWebPageRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetWebPageSerializer : global::MtProto.Client.Client.SerializeParams { internal GetWebPageSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ReadEncryptedHistory uses the FromBytes and Init names; its decoders take
            /// Common.Bool.
            /// </summary>
            internal sealed class ReadEncryptedHistoryFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ReadEncryptedHistoryInit : global::MtProto.Client.Client.SerializeParams { internal ReadEncryptedHistoryInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReadEncryptedHistoryRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ReadEncryptedHistoryRawInit : global::MtProto.Client.Client.SerializeParams { internal ReadEncryptedHistoryRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReadFeaturedStickersErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ReadFeaturedStickersRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ReadFeaturedStickersRawSerializer : global::MtProto.Client.Client.SerializeParams { internal ReadFeaturedStickersRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReadFeaturedStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal ReadFeaturedStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ReadMessageContents decodes into Messages.AffectedMessages rather than Common.Bool.
            /// </summary>
            internal sealed class ReadMessageContentsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.AffectedMessages> { }
            internal sealed class ReadMessageContentsInit : global::MtProto.Client.Client.SerializeParams { internal ReadMessageContentsInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReadMessageContentsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.AffectedMessages> { }
            internal sealed class ReadMessageContentsRawInit : global::MtProto.Client.Client.SerializeParams { internal ReadMessageContentsRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ReceivedQueue decodes into a TlVector of Types.TlInt64; its element type comes from
            /// MtProto.Api.Types, not from the Scheme namespaces used elsewhere in this class.
            /// </summary>
            internal sealed class ReceivedQueueFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Types.TlInt64>> { }
            internal sealed class ReceivedQueueInit : global::MtProto.Client.Client.SerializeParams { internal ReceivedQueueInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReceivedQueueRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Types.TlInt64>> { }
            internal sealed class ReceivedQueueRawInit : global::MtProto.Client.Client.SerializeParams { internal ReceivedQueueRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReorderPinnedDialogsErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ReorderPinnedDialogsRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ReorderPinnedDialogsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal ReorderPinnedDialogsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReorderPinnedDialogsSerializer : global::MtProto.Client.Client.SerializeParams { internal ReorderPinnedDialogsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ReportEncryptedSpam decoders take Common.Bool in both forms.
            /// </summary>
            internal sealed class ReportEncryptedSpamFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ReportEncryptedSpamInit : global::MtProto.Client.Client.SerializeParams { internal ReportEncryptedSpamInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReportEncryptedSpamRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ReportEncryptedSpamRawInit : global::MtProto.Client.Client.SerializeParams { internal ReportEncryptedSpamRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// RequestEncryption decodes into Common.EncryptedChat, the same type argument as
            /// AcceptEncryption at the top of this class.
            /// </summary>
            internal sealed class RequestEncryptionFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.EncryptedChat> { }
            internal sealed class RequestEncryptionInit : global::MtProto.Client.Client.SerializeParams { internal RequestEncryptionInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class RequestEncryptionRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.EncryptedChat> { }
            internal sealed class RequestEncryptionRawInit : global::MtProto.Client.Client.SerializeParams { internal RequestEncryptionRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// SaveRecentSticker has error handlers and serializers for both forms, each adding
            /// nothing to its base.
            /// </summary>
            internal sealed class SaveRecentStickerErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SaveRecentStickerRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SaveRecentStickerRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SaveRecentStickerRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SaveRecentStickerSerializer : global::MtProto.Client.Client.SerializeParams { internal SaveRecentStickerSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// SendEncryptedFile, SendEncrypted and SendEncryptedService all decode into
            /// Messages.SentEncryptedMessage in plain and Raw forms, so six decoders share one type
            /// argument yet stay separate types.
            /// </summary>
            internal sealed class SendEncryptedFileFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SentEncryptedMessage> { }
            internal sealed class SendEncryptedFileInit : global::MtProto.Client.Client.SerializeParams { internal SendEncryptedFileInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SendEncryptedFileRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SentEncryptedMessage> { }
            internal sealed class SendEncryptedFileRawInit : global::MtProto.Client.Client.SerializeParams { internal SendEncryptedFileRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SendEncryptedFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SentEncryptedMessage> { }
            internal sealed class SendEncryptedInit : global::MtProto.Client.Client.SerializeParams { internal SendEncryptedInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SendEncryptedRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SentEncryptedMessage> { }
            internal sealed class SendEncryptedRawInit : global::MtProto.Client.Client.SerializeParams { internal SendEncryptedRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SendEncryptedServiceFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SentEncryptedMessage> { }
            internal sealed class SendEncryptedServiceInit : global::MtProto.Client.Client.SerializeParams { internal SendEncryptedServiceInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SendEncryptedServiceRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SentEncryptedMessage> { }
            internal sealed class SendEncryptedServiceRawInit : global::MtProto.Client.Client.SerializeParams { internal SendEncryptedServiceRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Two empty PassError subclasses for SendScreenshotNotification, plain and Raw.
            /// </summary>
            internal sealed class SendScreenshotNotificationErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SendScreenshotNotificationRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetBotPrecheckoutResultsErrorHandler : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// Both SetBotPrecheckoutResults parsers take Common.Bool, and their error handlers add
            /// nothing to PassError.
            /// </summary>
            internal sealed class SetBotPrecheckoutResultsParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SetBotPrecheckoutResultsRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetBotPrecheckoutResultsRawParser : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// SetBotShippingResults has error handlers for both forms and a serializer for the Raw
            /// form, the only serializer declared for it in this block.
            /// </summary>
            internal sealed class SetBotShippingResultsErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetBotShippingResultsRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetBotShippingResultsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SetBotShippingResultsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// SetEncryptedTyping decoders take Common.Bool; its Init classes are serializers.
            /// </summary>
            internal sealed class SetEncryptedTypingFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SetEncryptedTypingInit : global::MtProto.Client.Client.SerializeParams { internal SetEncryptedTypingInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetEncryptedTypingRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SetEncryptedTypingRawInit : global::MtProto.Client.Client.SerializeParams { internal SetEncryptedTypingRawInit(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// SetGameScore and SetInlineGameScore below each have plain and Raw error handlers and
            /// serializers.
            /// </summary>
            internal sealed class SetGameScoreErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetGameScoreRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetGameScoreRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SetGameScoreRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetGameScoreSerializer : global::MtProto.Client.Client.SerializeParams { internal SetGameScoreSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetInlineGameScoreErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetInlineGameScoreRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class SetInlineGameScoreRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SetInlineGameScoreRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetInlineGameScoreSerializer : global::MtProto.Client.Client.SerializeParams { internal SetInlineGameScoreSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ToggleDialogPin follows the same pattern: empty error handlers and serializers that
            /// forward req.
            /// </summary>
            internal sealed class ToggleDialogPinErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ToggleDialogPinRawErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class ToggleDialogPinRawSerializer : global::MtProto.Client.Client.SerializeParams { internal ToggleDialogPinRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ToggleDialogPinSerializer : global::MtProto.Client.Client.SerializeParams { internal ToggleDialogPinSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both UninstallStickerSet decoders take Common.Bool.
            /// </summary>
            internal sealed class UninstallStickerSetFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class UninstallStickerSetRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// Empty PassError subclasses for UploadMedia, plain and Raw.
            /// </summary>
            internal sealed class UploadMediaErrorHandler : global::MtProto.Client.Client.PassError { }
            internal sealed class UploadMediaRawErrorHandler : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// From here the order shifts: each serializer is declared before its decoder, and the
            /// decoders are named FromBytes again. GetMessagesViews appears only in its Raw form
            /// here, and its decoder takes a TlVector of Types.TlInt32.
            /// </summary>
            internal sealed class GetMessagesViewsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetMessagesViewsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetMessagesViewsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Types.TlInt32>> { }
            /// <summary>
            /// Both EditChatAdmin decoders take Common.Bool; each serializer forwards the caller's
            /// req.
            /// </summary>
            internal sealed class EditChatAdminSerializer : global::MtProto.Client.Client.SerializeParams { internal EditChatAdminSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class EditChatAdminFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class EditChatAdminRawSerializer : global::MtProto.Client.Client.SerializeParams { internal EditChatAdminRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class EditChatAdminRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// Both MigrateChat classes are serializers that forward the caller's req unchanged, as
            /// are the two SearchGlobal classes after them.
            /// </summary>
            internal sealed class MigrateChatSerializer : global::MtProto.Client.Client.SerializeParams { internal MigrateChatSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class MigrateChatRawSerializer : global::MtProto.Client.Client.SerializeParams { internal MigrateChatRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SearchGlobalSerializer : global::MtProto.Client.Client.SerializeParams { internal SearchGlobalSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SearchGlobalRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SearchGlobalRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// ReorderStickerSets decoders take Common.Bool in both forms.
            /// </summary>
            internal sealed class ReorderStickerSetsSerializer : global::MtProto.Client.Client.SerializeParams { internal ReorderStickerSetsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReorderStickerSetsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ReorderStickerSetsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal ReorderStickerSetsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ReorderStickerSetsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// GetDocumentByHash decodes into Common.Document, a single document, in both forms.
            /// </summary>
            internal sealed class GetDocumentByHashSerializer : global::MtProto.Client.Client.SerializeParams { internal GetDocumentByHashSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetDocumentByHashFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Document> { }
            internal sealed class GetDocumentByHashRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetDocumentByHashRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetDocumentByHashRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Document> { }
            internal sealed class SearchGifsSerializer : global::MtProto.Client.Client.SerializeParams { internal SearchGifsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// SearchGifs decodes into Messages.FoundGifs and GetSavedGifs below into
            /// Messages.SavedGifs; the two results are separate types.
            /// </summary>
            internal sealed class SearchGifsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.FoundGifs> { }
            internal sealed class SearchGifsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SearchGifsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SearchGifsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.FoundGifs> { }
            internal sealed class GetSavedGifsSerializer : global::MtProto.Client.Client.SerializeParams { internal GetSavedGifsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetSavedGifsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SavedGifs> { }
            internal sealed class GetSavedGifsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetSavedGifsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetSavedGifsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.SavedGifs> { }
            /// <summary>
            /// SaveGif decoders take Common.Bool.
            /// </summary>
            internal sealed class SaveGifSerializer : global::MtProto.Client.Client.SerializeParams { internal SaveGifSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SaveGifFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SaveGifRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SaveGifRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SaveGifRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class GetInlineBotResultsSerializer : global::MtProto.Client.Client.SerializeParams { internal GetInlineBotResultsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both GetInlineBotResults decoders take Messages.BotResults, while the
            /// SetInlineBotResults decoders just after take Common.Bool.
            /// </summary>
            internal sealed class GetInlineBotResultsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.BotResults> { }
            internal sealed class GetInlineBotResultsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetInlineBotResultsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetInlineBotResultsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.BotResults> { }
            internal sealed class SetInlineBotResultsSerializer : global::MtProto.Client.Client.SerializeParams { internal SetInlineBotResultsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetInlineBotResultsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SetInlineBotResultsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SetInlineBotResultsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetInlineBotResultsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// SendInlineBotResult, like EditMessage below, has plain and Raw serializers declared
            /// together with nothing else for that call at this point.
            /// </summary>
            internal sealed class SendInlineBotResultSerializer : global::MtProto.Client.Client.SerializeParams { internal SendInlineBotResultSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SendInlineBotResultRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SendInlineBotResultRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetMessageEditDataSerializer : global::MtProto.Client.Client.SerializeParams { internal GetMessageEditDataSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Both GetMessageEditData decoders take Common.MessageEditData.
            /// </summary>
            internal sealed class GetMessageEditDataFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.MessageEditData> { }
            internal sealed class GetMessageEditDataRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetMessageEditDataRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetMessageEditDataRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.MessageEditData> { }
            internal sealed class EditMessageSerializer : global::MtProto.Client.Client.SerializeParams { internal EditMessageSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class EditMessageRawSerializer : global::MtProto.Client.Client.SerializeParams { internal EditMessageRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// EditInlineBotMessage decodes into Common.Bool, while EditMessage above has
            /// serializers only.
            /// </summary>
            internal sealed class EditInlineBotMessageSerializer : global::MtProto.Client.Client.SerializeParams { internal EditInlineBotMessageSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class EditInlineBotMessageFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class EditInlineBotMessageRawSerializer : global::MtProto.Client.Client.SerializeParams { internal EditInlineBotMessageRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class EditInlineBotMessageRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class GetBotCallbackAnswerSerializer : global::MtProto.Client.Client.SerializeParams { internal GetBotCallbackAnswerSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// GetBotCallbackAnswer decodes into Common.BotCallbackAnswer, whereas the
            /// SetBotCallbackAnswer decoders take Common.Bool.
            /// </summary>
            internal sealed class GetBotCallbackAnswerFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.BotCallbackAnswer> { }
            internal sealed class GetBotCallbackAnswerRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetBotCallbackAnswerRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetBotCallbackAnswerRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.BotCallbackAnswer> { }
            internal sealed class SetBotCallbackAnswerSerializer : global::MtProto.Client.Client.SerializeParams { internal SetBotCallbackAnswerSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetBotCallbackAnswerFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class SetBotCallbackAnswerRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SetBotCallbackAnswerRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SetBotCallbackAnswerRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            /// <summary>
            /// bnn, like bnq, bnt, bnw, bnz, bof and boi below, is a PassError subclass with an
            /// empty body, so each behaves exactly as PassError. Their names carry no request name,
            /// so nothing in the declaration ties one to a particular request; each sits
            /// immediately before a serializer, except boi, which comes after the last decoder.
            /// </summary>
            internal sealed class bnn : global::MtProto.Client.Client.PassError { }
            internal sealed class GetPeerDialogsSerializer : global::MtProto.Client.Client.SerializeParams { internal GetPeerDialogsSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetPeerDialogsFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.PeerDialogs> { }
            /// <summary>
            /// Another empty PassError subclass, between the plain GetPeerDialogs decoder and the
            /// Raw serializer.
            /// </summary>
            internal sealed class bnq : global::MtProto.Client.Client.PassError { }
            internal sealed class GetPeerDialogsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetPeerDialogsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class GetPeerDialogsRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.PeerDialogs> { }
            internal sealed class bnt : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// SaveDraft decoders take Common.Bool in both forms; bnt and bnw sit just before its
            /// two serializers.
            /// </summary>
            internal sealed class SaveDraftSerializer : global::MtProto.Client.Client.SerializeParams { internal SaveDraftSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SaveDraftFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class bnw : global::MtProto.Client.Client.PassError { }
            internal sealed class SaveDraftRawSerializer : global::MtProto.Client.Client.SerializeParams { internal SaveDraftRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class SaveDraftRawFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class bnz : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// GetAllDraftsRawSerializer forwards the caller's req, whereas the StartupCode
            /// GetAllDraftsWriter builds Messages_GetAllDrafts itself, so the two reach
            /// SerializeParams differently.
            /// </summary>
            internal sealed class GetAllDraftsRawSerializer : global::MtProto.Client.Client.SerializeParams { internal GetAllDraftsRawSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class bof : global::MtProto.Client.Client.PassError { }
            internal sealed class GetFeaturedStickersSerializer : global::MtProto.Client.Client.SerializeParams { internal GetFeaturedStickersSerializer(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// The plain GetFeaturedStickers decoder takes Messages.FeaturedStickers, matching
            /// GetFeaturedStickersRawParser earlier in the class.
            /// </summary>
            internal sealed class GetFeaturedStickersFromBytes : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Messages.FeaturedStickers> { }
            /// <summary>
            /// Last class in Messages; an empty PassError subclass like the other short-named ones.
            /// </summary>
            internal sealed class boi : global::MtProto.Client.Client.PassError { }
        }
    }
}

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Upload
        {
            /// <summary>
            /// Upload is declared as fourteen groups of three short-named classes, always in the
            /// order serializer, decoder, error class: ajl, ajm and ajn form the first group, aky,
            /// akz and ala the last. Serializers forward the caller's req unchanged, error classes
            /// add nothing to PassError, and the decoder's type argument is the only thing that
            /// differs between groups. The names follow letter order and say nothing of a request,
            /// so keep a group's three lines together when editing.
            /// </summary>
            internal sealed class ajl : global::MtProto.Client.Client.SerializeParams { internal ajl(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Type argument Common.Bool, shared with ajp in the second group and with ajy and akb
            /// in the fifth and sixth.
            /// </summary>
            internal sealed class ajm : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ajn : global::MtProto.Client.Client.PassError { }
            /// <summary>
            /// Second group: ajo serializes, ajp decodes into Common.Bool and ajq is the empty
            /// error class.
            /// </summary>
            internal sealed class ajo : global::MtProto.Client.Client.SerializeParams { internal ajo(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ajp : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ajq : global::MtProto.Client.Client.PassError { }
            internal sealed class ajr : global::MtProto.Client.Client.SerializeParams { internal ajr(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// The third and fourth groups, ajr to ajw, decode into Upload.File, a type from the
            /// Scheme.Upload namespace.
            /// </summary>
            internal sealed class ajs : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Upload.File> { }
            internal sealed class ajt : global::MtProto.Client.Client.PassError { }
            internal sealed class aju : global::MtProto.Client.Client.SerializeParams { internal aju(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Same Upload.File type argument as ajs, yet a separate sealed type.
            /// </summary>
            internal sealed class ajv : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Upload.File> { }
            internal sealed class ajw : global::MtProto.Client.Client.PassError { }
            internal sealed class ajx : global::MtProto.Client.Client.SerializeParams { internal ajx(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class ajy : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class ajz : global::MtProto.Client.Client.PassError { }
            internal sealed class aka : global::MtProto.Client.Client.SerializeParams { internal aka(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class akb : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Common.Bool> { }
            internal sealed class akc : global::MtProto.Client.Client.PassError { }
            internal sealed class akd : global::MtProto.Client.Client.SerializeParams { internal akd(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// The seventh and eighth groups decode into Upload.WebFile, and the ninth and tenth,
            /// from akj on, into Upload.CdnFile.
            /// </summary>
            internal sealed class ake : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Upload.WebFile> { }
            internal sealed class akf : global::MtProto.Client.Client.PassError { }
            internal sealed class akg : global::MtProto.Client.Client.SerializeParams { internal akg(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class akh : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Upload.WebFile> { }
            internal sealed class aki : global::MtProto.Client.Client.PassError { }
            internal sealed class akj : global::MtProto.Client.Client.SerializeParams { internal akj(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// Upload.CdnFile decoder of the ninth group; akn in the tenth takes the same type
            /// argument.
            /// </summary>
            internal sealed class akk : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Upload.CdnFile> { }
            internal sealed class akl : global::MtProto.Client.Client.PassError { }
            internal sealed class akm : global::MtProto.Client.Client.SerializeParams { internal akm(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class akn : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Scheme.Upload.CdnFile> { }
            internal sealed class ako : global::MtProto.Client.Client.PassError { }
            internal sealed class akp : global::MtProto.Client.Client.SerializeParams { internal akp(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            /// <summary>
            /// All four remaining groups, akp through ala, decode into a TlVector of
            /// Common.FileHash, so these four decoders have the same type argument but remain
            /// distinct sealed types.
            /// </summary>
            internal sealed class akq : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.FileHash>> { }
            internal sealed class akr : global::MtProto.Client.Client.PassError { }
            internal sealed class aks : global::MtProto.Client.Client.SerializeParams { internal aks(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class akt : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.FileHash>> { }
            internal sealed class aku : global::MtProto.Client.Client.PassError { }
            internal sealed class akv : global::MtProto.Client.Client.SerializeParams { internal akv(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class akw : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.FileHash>> { }
            internal sealed class akx : global::MtProto.Client.Client.PassError { }
            internal sealed class aky : global::MtProto.Client.Client.SerializeParams { internal aky(global::MtProto.Api.Core.ITlObject req) : base(req) { } }
            internal sealed class akz : global::MtProto.Client.Client.DecodeReply<global::MtProto.Api.Core.TlVector<global::MtProto.Api.Scheme.Common.FileHash>> { }
            /// <summary>
            /// Closes the fourteenth group; like every error class in Upload it has an empty body.
            /// </summary>
            internal sealed class ala : global::MtProto.Client.Client.PassError { }
        }
    }
}
