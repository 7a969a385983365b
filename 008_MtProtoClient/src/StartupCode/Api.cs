/*
 * Builds, once per process, a prebuilt request descriptor and a matching parameter object for each
 * of 36 remote calls. Every parameter object here comes from a parameterless constructor. The
 * static constructor fills all 72 fields, so the first access to any static member of Api runs
 * every assignment before a value is returned. Each Request combines a writer for the outgoing
 * call, the value 30000, and a response description that RequestType<T>.NewResponse makes from an
 * accepted constructor set and a reader. It also takes an error reader that yields RequestError
 * and three flags, which are the same for every entry. Nothing in this class sends a request or
 * reads a reply itself.
 */
using System.Runtime.CompilerServices;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Scheme.Auth;
using static MtProto.Client.Client;
using static MtProto.Client.Api.Messages;
using static MtProto.Client.Api.Auth;
using static MtProto.Client.Api.Contacts;
using static MtProto.Client.Api.Help;
using static MtProto.Client.Api.Account;
using static MtProto.Client.Api.Phone;
using static MtProto.Client.Api.Channels;
using static MtProto.Client.Api.Payments;
using static MtProto.Client.Api.Common;
using static MtProto.Client.Api.Updates;
using Auth = MtProto.Api.Scheme.Auth;
using Help = MtProto.Api.Scheme.Help;
using Account = MtProto.Api.Scheme.Account;
using Payments = MtProto.Api.Scheme.Payments;

namespace MtProto.Client.StartupCode
{
    internal static partial class Api
    {
        /// <summary>
        /// GetAllDrafts answers with the general Updates type, so its response accepts any
        /// constructor in Updates.constructorsAll rather than a result type of its own.
        /// </summary>
        internal static readonly Request<Updates, RequestError> GetAllDraftsRequest;
        /// <summary>
        /// readonly fixes only which object each static field refers to, not that object's
        /// contents. Every caller that reads this field gets the one shared instance created in the
        /// static constructor.
        /// </summary>
        internal static readonly Messages_GetAllDrafts GetAllDraftsParams;
        /// <summary>
        /// Vector results like this one are matched against TypeConstructors.tlVectorSet in the
        /// static constructor. The element type MessageRange appears only in the generic argument
        /// and through the dedicated reader.
        /// </summary>
        internal static readonly Request<TlVector<MessageRange>, RequestError> GetSplitRangesRequest;
        internal static readonly Messages_GetSplitRanges GetSplitRangesParams;
        internal static readonly Request<TlVector<DialogPeer>, RequestError> GetDialogUnreadMarksRequest;
        internal static readonly Messages_GetDialogUnreadMarks GetDialogUnreadMarksParams;
        /// <summary>
        /// Ten calls in this class resolve to Bool. They all accept Bool.constructorsAll, but each
        /// is given its own writer, reader and error reader instance.
        /// </summary>
        internal static readonly Request<Bool, RequestError> ClearAllDraftsRequest;
        internal static readonly Messages_ClearAllDrafts ClearAllDraftsParams;
        internal static readonly Request<Bool, RequestError> LogOutRequest;
        internal static readonly Auth_LogOut LogOutParams;
        internal static readonly Request<Bool, RequestError> ResetAuthorizationsRequest;
        internal static readonly Auth_ResetAuthorizations ResetAuthorizationsParams;
        /// <summary>
        /// The result type is spelled with its full namespace path here. That is true in the field
        /// type, in both generic arguments and in the constructorsAll lookup made in the static
        /// constructor.
        /// </summary>
        internal static readonly Request<MtProto.Api.Scheme.Auth.PasswordRecovery, RequestError> RequestPasswordRecoveryRequest;
        internal static readonly Auth_RequestPasswordRecovery RequestPasswordRecoveryParams;
        /// <summary>
        /// Field names and parameter type names do not always match. This pair uses
        /// Contacts_GetStatuses, ResetSavedContacts pairs with Contacts_ResetSaved, and
        /// GetSavedContacts pairs with Contacts_GetSaved. Search by the parameter type when you
        /// need to find a pair.
        /// </summary>
        internal static readonly Request<TlVector<ContactStatus>, RequestError> GetContactStatusesRequest;
        internal static readonly Contacts_GetStatuses GetContactStatusesParams;
        internal static readonly Request<Bool, RequestError> ResetSavedContactsRequest;
        internal static readonly Contacts_ResetSaved ResetSavedContactsParams;
        internal static readonly Request<TlVector<SavedContact>, RequestError> GetSavedContactsRequest;
        internal static readonly Contacts_GetSaved GetSavedContactsParams;
        /// <summary>
        /// The help calls from GetConfig through GetSupportName each return a distinct result type.
        /// Each is paired with that type's own constructorsAll set.
        /// </summary>
        internal static readonly Request<Config, RequestError> GetConfigRequest;
        internal static readonly Help_GetConfig GetConfigParams;
        internal static readonly Request<NearestDc, RequestError> GetNearestDcRequest;
        internal static readonly Help_GetNearestDc GetNearestDcParams;
        internal static readonly Request<Help.InviteText, RequestError> GetInviteTextRequest;
        internal static readonly Help_GetInviteText GetInviteTextParams;
        internal static readonly Request<Help.Support, RequestError> GetSupportRequest;
        internal static readonly Help_GetSupport GetSupportParams;
        internal static readonly Request<CdnConfig, RequestError> GetCdnConfigRequest;
        internal static readonly Help_GetCdnConfig GetCdnConfigParams;
        internal static readonly Request<Help.ProxyData, RequestError> GetProxyDataRequest;
        internal static readonly Help_GetProxyData GetProxyDataParams;
        internal static readonly Request<Help.TermsOfServiceUpdate, RequestError> GetTermsOfServiceUpdateRequest;
        internal static readonly Help_GetTermsOfServiceUpdate GetTermsOfServiceUpdateParams;
        /// <summary>
        /// GetAppConfig resolves to JSONValue, and GetCallConfig further down resolves to DataJSON.
        /// Both are still decoded through the same RequestType path as every other result in this
        /// class.
        /// </summary>
        internal static readonly Request<JSONValue, RequestError> GetAppConfigRequest;
        internal static readonly Help_GetAppConfig GetAppConfigParams;
        internal static readonly Request<Help.SupportName, RequestError> GetSupportNameRequest;
        internal static readonly Help_GetSupportName GetSupportNameParams;
        /// <summary>
        /// The account calls run from here through GetAutoDownloadSettings. They mix Bool results
        /// with dedicated Account scheme types reached through the Account alias.
        /// </summary>
        internal static readonly Request<Bool, RequestError> ResetNotifySettingsRequest;
        internal static readonly Account_ResetNotifySettings ResetNotifySettingsParams;
        internal static readonly Request<AccountDaysTTL, RequestError> GetAccountTTLRequest;
        internal static readonly Account_GetAccountTTL GetAccountTTLParams;
        internal static readonly Request<Account.Authorizations, RequestError> GetAuthorizationsRequest;
        internal static readonly Account_GetAuthorizations GetAuthorizationsParams;
        internal static readonly Request<Account.Password, RequestError> GetPasswordRequest;
        internal static readonly Account_GetPassword GetPasswordParams;
        internal static readonly Request<Account.WebAuthorizations, RequestError> GetWebAuthorizationsRequest;
        internal static readonly Account_GetWebAuthorizations GetWebAuthorizationsParams;
        internal static readonly Request<Bool, RequestError> ResetWebAuthorizationsRequest;
        internal static readonly Account_ResetWebAuthorizations ResetWebAuthorizationsParams;
        internal static readonly Request<TlVector<SecureValue>, RequestError> GetAllSecureValuesRequest;
        internal static readonly Account_GetAllSecureValues GetAllSecureValuesParams;
        internal static readonly Request<Bool, RequestError> ResendPasswordEmailRequest;
        internal static readonly Account_ResendPasswordEmail ResendPasswordEmailParams;
        internal static readonly Request<Bool, RequestError> CancelPasswordEmailRequest;
        internal static readonly Account_CancelPasswordEmail CancelPasswordEmailParams;
        /// <summary>
        /// Despite its Get prefix, this call is typed Bool, like the reset and cancel calls around
        /// it.
        /// </summary>
        internal static readonly Request<Bool, RequestError> GetContactSignUpNotificationRequest;
        internal static readonly Account_GetContactSignUpNotification GetContactSignUpNotificationParams;
        internal static readonly Request<Bool, RequestError> ResetWallPapersRequest;
        internal static readonly Account_ResetWallPapers ResetWallPapersParams;
        internal static readonly Request<Account.AutoDownloadSettings, RequestError> GetAutoDownloadSettingsRequest;
        internal static readonly Account_GetAutoDownloadSettings GetAutoDownloadSettingsParams;
        internal static readonly Request<DataJSON, RequestError> GetCallConfigRequest;
        internal static readonly Phone_GetCallConfig GetCallConfigParams;
        /// <summary>
        /// This call is grouped with the channel calls, but its result is the Chats type from the
        /// messages scheme, written with its full path.
        /// </summary>
        internal static readonly Request<MtProto.Api.Scheme.Messages.Chats, RequestError> GetGroupsForDiscussionRequest;
        internal static readonly Channels_GetGroupsForDiscussion GetGroupsForDiscussionParams;
        /// <summary>
        /// Paired with Payments_GetSavedInfo, whose name does not follow the field name.
        /// </summary>
        internal static readonly Request<Payments.SavedInfo, RequestError> GetSavedPaymentInfoRequest;
        internal static readonly Payments_GetSavedInfo GetSavedPaymentInfoParams;
        /// <summary>
        /// DestroyAuthKey and its result DestroyAuthKeyRes are the only parameter and result types
        /// here without a scheme-area prefix.
        /// </summary>
        internal static readonly Request<DestroyAuthKeyRes, RequestError> DestroyAuthKeyRequest;
        internal static readonly DestroyAuthKey DestroyAuthKeyParams;
        /// <summary>
        /// Paired with Updates_GetState. The result type is spelled with its full namespace path so
        /// it does not clash with the plain Updates type used by GetAllDrafts.
        /// </summary>
        internal static readonly Request<MtProto.Api.Scheme.Updates.State, RequestError> GetUpdatesStateRequest;
        internal static readonly Updates_GetState GetUpdatesStateParams;
        /// <summary>
        /// The class has an explicit static constructor, so the runtime runs this body once, on
        /// first access to any static member of Api. Static readonly fields can be assigned only
        /// here or in their declarations. A new entry therefore needs both field declarations and
        /// both assignments in this body, or its fields stay null. If any construction throws,
        /// every later access to Api raises TypeInitializationException and the body is not run
        /// again.
        /// </summary>
        static Api()
        {
            // Each Params object is created just before its Request, but neither refers to the
            // other in this code. Nothing shown ties one pair's position to another's.
            GetAllDraftsParams = new Messages_GetAllDrafts();
            // All 36 requests share one argument pattern: writer, the value 30000, a response
            // built from an accepted constructor set plus a reader, an error reader, then false,
            // true, true. Changing any of these for one call means editing only that call's line,
            // because every line creates its own instances.
            GetAllDraftsRequest = new Request<Updates, RequestError>(new GetAllDraftsWriter(), 30000, RequestType<Updates>.NewResponse(Updates.constructorsAll, new GetAllDraftsReader()), new GetAllDraftsErrorReader(), false, true, true);
            GetSplitRangesParams = new Messages_GetSplitRanges();
            // Worked case: GetSplitRanges yields TlVector<MessageRange>, so
            // RequestType<TlVector<MessageRange>>.NewResponse receives
            // TypeConstructors.tlVectorSet. The same vector form is used by GetDialogUnreadMarks,
            // GetContactStatuses, GetSavedContacts and GetAllSecureValues, five calls in total.
            GetSplitRangesRequest = new Request<TlVector<MessageRange>, RequestError>(new GetSplitRangesWriter(), 30000, RequestType<TlVector<MessageRange>>.NewResponse(TypeConstructors.tlVectorSet, new GetSplitRangesReader()), new GetSplitRangesErrorReader(), false, true, true);
            GetDialogUnreadMarksParams = new Messages_GetDialogUnreadMarks();
            GetDialogUnreadMarksRequest = new Request<TlVector<DialogPeer>, RequestError>(new GetDialogUnreadMarksWriter(), 30000, RequestType<TlVector<DialogPeer>>.NewResponse(TypeConstructors.tlVectorSet, new GetDialogUnreadMarksReader()), new GetDialogUnreadMarksErrorReader(), false, true, true);
            ClearAllDraftsParams = new Messages_ClearAllDrafts();
            // Bool case: the accepted set is Bool.constructorsAll and the result type is Bool in
            // both generic positions. The other nine Bool calls are built the same way, with only
            // the writer, reader and error reader types changed.
            ClearAllDraftsRequest = new Request<Bool, RequestError>(new ClearAllDraftsWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ClearAllDraftsReader()), new ClearAllDraftsErrorReader(), false, true, true);
            LogOutParams = new Auth_LogOut();
            LogOutRequest = new Request<Bool, RequestError>(new LogOutWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new LogOutReader()), new LogOutErrorReader(), false, true, true);
            ResetAuthorizationsParams = new Auth_ResetAuthorizations();
            ResetAuthorizationsRequest = new Request<Bool, RequestError>(new ResetAuthorizationsWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ResetAuthorizationsReader()), new ResetAuthorizationsErrorReader(), false, true, true);
            RequestPasswordRecoveryParams = new Auth_RequestPasswordRecovery();
            // When renaming this result type, keep all three spellings in agreement: the Request
            // generic argument, the RequestType generic argument and the constructorsAll lookup. A
            // mismatch in the generic arguments would not compile against the field type.
            RequestPasswordRecoveryRequest = new Request<MtProto.Api.Scheme.Auth.PasswordRecovery, RequestError>(new RequestPasswordRecoveryWriter(), 30000, RequestType<MtProto.Api.Scheme.Auth.PasswordRecovery>.NewResponse(MtProto.Api.Scheme.Auth.PasswordRecovery.constructorsAll, new RequestPasswordRecoveryReader()), new RequestPasswordRecoveryErrorReader(), false, true, true);
            GetContactStatusesParams = new Contacts_GetStatuses();
            // The parameter object is Contacts_GetStatuses, while the writer, reader and error
            // reader follow the field name GetContactStatuses. Both naming schemes have to be
            // updated together if either changes.
            GetContactStatusesRequest = new Request<TlVector<ContactStatus>, RequestError>(new GetContactStatusesWriter(), 30000, RequestType<TlVector<ContactStatus>>.NewResponse(TypeConstructors.tlVectorSet, new GetContactStatusesReader()), new GetContactStatusesErrorReader(), false, true, true);
            ResetSavedContactsParams = new Contacts_ResetSaved();
            ResetSavedContactsRequest = new Request<Bool, RequestError>(new ResetSavedContactsWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ResetSavedContactsReader()), new ResetSavedContactsErrorReader(), false, true, true);
            GetSavedContactsParams = new Contacts_GetSaved();
            GetSavedContactsRequest = new Request<TlVector<SavedContact>, RequestError>(new GetSavedContactsWriter(), 30000, RequestType<TlVector<SavedContact>>.NewResponse(TypeConstructors.tlVectorSet, new GetSavedContactsReader()), new GetSavedContactsErrorReader(), false, true, true);
            GetConfigParams = new Help_GetConfig();
            GetConfigRequest = new Request<Config, RequestError>(new GetConfigWriter(), 30000, RequestType<Config>.NewResponse(Config.constructorsAll, new GetConfigReader()), new GetConfigErrorReader(), false, true, true);
            GetNearestDcParams = new Help_GetNearestDc();
            GetNearestDcRequest = new Request<NearestDc, RequestError>(new GetNearestDcWriter(), 30000, RequestType<NearestDc>.NewResponse(NearestDc.constructorsAll, new GetNearestDcReader()), new GetNearestDcErrorReader(), false, true, true);
            GetInviteTextParams = new Help_GetInviteText();
            // Help.InviteText resolves through the Help alias to the scheme type. Its
            // constructorsAll set decides which reply constructors this request accepts.
            GetInviteTextRequest = new Request<Help.InviteText, RequestError>(new GetInviteTextWriter(), 30000, RequestType<Help.InviteText>.NewResponse(Help.InviteText.constructorsAll, new GetInviteTextReader()), new GetInviteTextErrorReader(), false, true, true);
            GetSupportParams = new Help_GetSupport();
            GetSupportRequest = new Request<Help.Support, RequestError>(new GetSupportWriter(), 30000, RequestType<Help.Support>.NewResponse(Help.Support.constructorsAll, new GetSupportReader()), new GetSupportErrorReader(), false, true, true);
            GetCdnConfigParams = new Help_GetCdnConfig();
            GetCdnConfigRequest = new Request<CdnConfig, RequestError>(new GetCdnConfigWriter(), 30000, RequestType<CdnConfig>.NewResponse(CdnConfig.constructorsAll, new GetCdnConfigReader()), new GetCdnConfigErrorReader(), false, true, true);
            GetProxyDataParams = new Help_GetProxyData();
            GetProxyDataRequest = new Request<Help.ProxyData, RequestError>(new GetProxyDataWriter(), 30000, RequestType<Help.ProxyData>.NewResponse(Help.ProxyData.constructorsAll, new GetProxyDataReader()), new GetProxyDataErrorReader(), false, true, true);
            GetTermsOfServiceUpdateParams = new Help_GetTermsOfServiceUpdate();
            GetTermsOfServiceUpdateRequest = new Request<Help.TermsOfServiceUpdate, RequestError>(new GetTermsOfServiceUpdateWriter(), 30000, RequestType<Help.TermsOfServiceUpdate>.NewResponse(Help.TermsOfServiceUpdate.constructorsAll, new GetTermsOfServiceUpdateReader()), new GetTermsOfServiceUpdateErrorReader(), false, true, true);
            GetAppConfigParams = new Help_GetAppConfig();
            // JSONValue is handled like any other scheme type here: its own constructorsAll set
            // goes to NewResponse together with the dedicated reader.
            GetAppConfigRequest = new Request<JSONValue, RequestError>(new GetAppConfigWriter(), 30000, RequestType<JSONValue>.NewResponse(JSONValue.constructorsAll, new GetAppConfigReader()), new GetAppConfigErrorReader(), false, true, true);
            GetSupportNameParams = new Help_GetSupportName();
            GetSupportNameRequest = new Request<Help.SupportName, RequestError>(new GetSupportNameWriter(), 30000, RequestType<Help.SupportName>.NewResponse(Help.SupportName.constructorsAll, new GetSupportNameReader()), new GetSupportNameErrorReader(), false, true, true);
            ResetNotifySettingsParams = new Account_ResetNotifySettings();
            ResetNotifySettingsRequest = new Request<Bool, RequestError>(new ResetNotifySettingsWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ResetNotifySettingsReader()), new ResetNotifySettingsErrorReader(), false, true, true);
            GetAccountTTLParams = new Account_GetAccountTTL();
            GetAccountTTLRequest = new Request<AccountDaysTTL, RequestError>(new GetAccountTTLWriter(), 30000, RequestType<AccountDaysTTL>.NewResponse(AccountDaysTTL.constructorsAll, new GetAccountTTLReader()), new GetAccountTTLErrorReader(), false, true, true);
            GetAuthorizationsParams = new Account_GetAuthorizations();
            GetAuthorizationsRequest = new Request<Account.Authorizations, RequestError>(new GetAuthorizationsWriter(), 30000, RequestType<Account.Authorizations>.NewResponse(Account.Authorizations.constructorsAll, new GetAuthorizationsReader()), new GetAuthorizationsErrorReader(), false, true, true);
            GetPasswordParams = new Account_GetPassword();
            GetPasswordRequest = new Request<Account.Password, RequestError>(new GetPasswordWriter(), 30000, RequestType<Account.Password>.NewResponse(Account.Password.constructorsAll, new GetPasswordReader()), new GetPasswordErrorReader(), false, true, true);
            GetWebAuthorizationsParams = new Account_GetWebAuthorizations();
            GetWebAuthorizationsRequest = new Request<Account.WebAuthorizations, RequestError>(new GetWebAuthorizationsWriter(), 30000, RequestType<Account.WebAuthorizations>.NewResponse(Account.WebAuthorizations.constructorsAll, new GetWebAuthorizationsReader()), new GetWebAuthorizationsErrorReader(), false, true, true);
            ResetWebAuthorizationsParams = new Account_ResetWebAuthorizations();
            ResetWebAuthorizationsRequest = new Request<Bool, RequestError>(new ResetWebAuthorizationsWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ResetWebAuthorizationsReader()), new ResetWebAuthorizationsErrorReader(), false, true, true);
            GetAllSecureValuesParams = new Account_GetAllSecureValues();
            // This is the last vector-typed request. Like the other four, it uses the shared
            // tlVectorSet instead of a constructor set taken from SecureValue.
            GetAllSecureValuesRequest = new Request<TlVector<SecureValue>, RequestError>(new GetAllSecureValuesWriter(), 30000, RequestType<TlVector<SecureValue>>.NewResponse(TypeConstructors.tlVectorSet, new GetAllSecureValuesReader()), new GetAllSecureValuesErrorReader(), false, true, true);
            ResendPasswordEmailParams = new Account_ResendPasswordEmail();
            ResendPasswordEmailRequest = new Request<Bool, RequestError>(new ResendPasswordEmailWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ResendPasswordEmailReader()), new ResendPasswordEmailErrorReader(), false, true, true);
            CancelPasswordEmailParams = new Account_CancelPasswordEmail();
            CancelPasswordEmailRequest = new Request<Bool, RequestError>(new CancelPasswordEmailWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new CancelPasswordEmailReader()), new CancelPasswordEmailErrorReader(), false, true, true);
            GetContactSignUpNotificationParams = new Account_GetContactSignUpNotification();
            // Even though the name starts with Get, the response path is the Bool one, so the
            // reader receives a reply matched against Bool.constructorsAll.
            GetContactSignUpNotificationRequest = new Request<Bool, RequestError>(new GetContactSignUpNotificationWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new GetContactSignUpNotificationReader()), new GetContactSignUpNotificationErrorReader(), false, true, true);
            ResetWallPapersParams = new Account_ResetWallPapers();
            ResetWallPapersRequest = new Request<Bool, RequestError>(new ResetWallPapersWriter(), 30000, RequestType<Bool>.NewResponse(Bool.constructorsAll, new ResetWallPapersReader()), new ResetWallPapersErrorReader(), false, true, true);
            GetAutoDownloadSettingsParams = new Account_GetAutoDownloadSettings();
            GetAutoDownloadSettingsRequest = new Request<Account.AutoDownloadSettings, RequestError>(new GetAutoDownloadSettingsWriter(), 30000, RequestType<Account.AutoDownloadSettings>.NewResponse(Account.AutoDownloadSettings.constructorsAll, new GetAutoDownloadSettingsReader()), new GetAutoDownloadSettingsErrorReader(), false, true, true);
            GetCallConfigParams = new Phone_GetCallConfig();
            GetCallConfigRequest = new Request<DataJSON, RequestError>(new GetCallConfigWriter(), 30000, RequestType<DataJSON>.NewResponse(DataJSON.constructorsAll, new GetCallConfigReader()), new GetCallConfigErrorReader(), false, true, true);
            GetGroupsForDiscussionParams = new Channels_GetGroupsForDiscussion();
            // The messages-scheme Chats type is written out in full in all three places. This
            // keeps it separate from anything else named Chats that the using static imports may
            // bring in.
            GetGroupsForDiscussionRequest = new Request<MtProto.Api.Scheme.Messages.Chats, RequestError>(new GetGroupsForDiscussionWriter(), 30000, RequestType<MtProto.Api.Scheme.Messages.Chats>.NewResponse(MtProto.Api.Scheme.Messages.Chats.constructorsAll, new GetGroupsForDiscussionReader()), new GetGroupsForDiscussionErrorReader(), false, true, true);
            GetSavedPaymentInfoParams = new Payments_GetSavedInfo();
            GetSavedPaymentInfoRequest = new Request<Payments.SavedInfo, RequestError>(new GetSavedPaymentInfoWriter(), 30000, RequestType<Payments.SavedInfo>.NewResponse(Payments.SavedInfo.constructorsAll, new GetSavedPaymentInfoReader()), new GetSavedPaymentInfoErrorReader(), false, true, true);
            DestroyAuthKeyParams = new DestroyAuthKey();
            // DestroyAuthKeyRes.constructorsAll is the accepted set for this call. Apart from the
            // unprefixed parameter type, it is built with the same arguments as every other entry.
            DestroyAuthKeyRequest = new Request<DestroyAuthKeyRes, RequestError>(new DestroyAuthKeyWriter(), 30000, RequestType<DestroyAuthKeyRes>.NewResponse(DestroyAuthKeyRes.constructorsAll, new DestroyAuthKeyReader()), new DestroyAuthKeyErrorReader(), false, true, true);
            GetUpdatesStateParams = new Updates_GetState();
            // This is the final pair assigned. After this line every field declared above holds a
            // non-null instance, unless one of the earlier constructions threw.
            GetUpdatesStateRequest = new Request<MtProto.Api.Scheme.Updates.State, RequestError>(new GetUpdatesStateWriter(), 30000, RequestType<MtProto.Api.Scheme.Updates.State>.NewResponse(MtProto.Api.Scheme.Updates.State.constructorsAll, new GetUpdatesStateReader()), new GetUpdatesStateErrorReader(), false, true, true);
        }
    }
}
