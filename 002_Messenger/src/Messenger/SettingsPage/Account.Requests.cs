/*
 * Builds the Fabulous commands that read and write the account's privacy rules and default
 * notification settings on the server, and turns each reply into a page message. Privacy
 * categories map by name onto InputPrivacyKey cases through reflection. Server rules collapse to a
 * WhoCanSee level plus the lists of always-allowed and never-allowed user ids, and they are
 * rebuilt the other way when saved. Notification kinds 0, 1 and 2 select users, chats and
 * broadcasts. A successful update is also stored on the device before the done message goes out; a
 * failed one sends done without storing.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Messenger.Models;
using static Messenger.Shared.Storage.Types.Notification;

namespace Messenger.SettingsPage
{
    /// <summary>
    /// The account requests of the settings pages: privacy rules (account.getPrivacy / setPrivacy) and the
    /// notification defaults of users, groups and channels (account.getNotifySettings / updateNotifySettings).
    /// </summary>
    internal static class AccountRequests
    {
        /// <summary>The categories shown on the privacy page, in the order of PrivacyModel.PrivacyCategory.</summary>
        internal static readonly PrivacyModel.PrivacyCategory[] Categories = (PrivacyModel.PrivacyCategory[])Enum.GetValues(typeof(PrivacyModel.PrivacyCategory));

        // PrivacyCategory names the InputPrivacyKey cases, in the same order.
        static InputPrivacyKey keyOf(PrivacyModel.PrivacyCategory category) =>
            (InputPrivacyKey)typeof(InputPrivacyKey).GetProperty(category.ToString()).GetValue(null);

        /// <summary>
        /// AllowAll anywhere wins over AllowContacts, and with neither the answer is Nobody, which
        /// also covers an empty rule list. For example, [DisallowUsers, AllowContacts] gives
        /// Contacts.
        /// </summary>
        internal static PrivacyModel.WhoCanSee whoOf(MtProto.Api.Scheme.Account.PrivacyRules rules) =>
            rules.Rules.Any(r => r.IsPrivacyValueAllowAll) ? PrivacyModel.WhoCanSee.Everybody
            : rules.Rules.Any(r => r.IsPrivacyValueAllowContacts) ? PrivacyModel.WhoCanSee.Contacts : PrivacyModel.WhoCanSee.Nobody;

        /// <summary>
        /// Inverse of whoOf for the base rule: Everybody and Contacts map to their allow rules and
        /// anything else to DisallowAll, which whoOf reads back as Nobody.
        /// </summary>
        static InputPrivacyRule ruleOf(PrivacyModel.WhoCanSee who) =>
            who == PrivacyModel.WhoCanSee.Everybody ? InputPrivacyRule.InputPrivacyValueAllowAll
            : who == PrivacyModel.WhoCanSee.Contacts ? InputPrivacyRule.InputPrivacyValueAllowContacts : InputPrivacyRule.InputPrivacyValueDisallowAll;

        /// <summary>
        /// PageRequests.run sends the request and maps its result. Every kind of error becomes the
        /// same onError message.
        /// </summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> getPrivacy<TMsg>(PrivacyModel.PrivacyCategory category, Func<PrivacyModel.WhoCanSee, TMsg> toMsg, TMsg onError) =>
            PageRequests.run(Api.Account.getPrivacy(keyOf(category)), r => r.IsOk ? toMsg(whoOf(r.ResultValue)) : onError);

        /// <summary>
        /// Sends only the one base rule, with no per-user exceptions. The page then gets the rules
        /// the server returns, read back through whoOf.
        /// </summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> setPrivacy<TMsg>(PrivacyModel.PrivacyCategory category, PrivacyModel.WhoCanSee who, Func<PrivacyModel.WhoCanSee, TMsg> toMsg, TMsg onError) =>
            PageRequests.run(Api.Account.setPrivacy(keyOf(category), new[] { ruleOf(who) }), r => r.IsOk ? toMsg(whoOf(r.ResultValue)) : onError);

        /// <summary>A category's rule as the server keeps it: who may see, and the users always / never allowed.</summary>
        internal sealed class Rules
        {
            public readonly PrivacyModel.WhoCanSee Who;
            public readonly int[] Allow, Never;
            /// <summary>
            /// The arrays are stored as given.
            /// </summary>
            public Rules(PrivacyModel.WhoCanSee who, int[] allow, int[] never) { Who = who; Allow = allow; Never = never; }
        }

        /// <summary>
        /// Users from every AllowUsers rule are joined in rule order, and the same is done for
        /// DisallowUsers. Ids that appear in several rules are kept each time.
        /// </summary>
        internal static Rules rulesOf(MtProto.Api.Scheme.Account.PrivacyRules r) =>
            new Rules(whoOf(r), r.Rules.OfType<PrivacyRule.PrivacyValueAllowUsers>().SelectMany(u => u.Item.Users).ToArray(),
                r.Rules.OfType<PrivacyRule.PrivacyValueDisallowUsers>().SelectMany(u => u.Item.Users).ToArray());

        /// <summary>
        /// Same request as getPrivacy, but the reply keeps the exception lists through rulesOf
        /// instead of only the level.
        /// </summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> getRules<TMsg>(PrivacyModel.PrivacyCategory category, Func<Rules, TMsg> toMsg, TMsg onError) =>
            PageRequests.run(Api.Account.getPrivacy(keyOf(category)), r => r.IsOk ? toMsg(rulesOf(r.ResultValue)) : onError);

        /// <summary>account.setPrivacy with the exceptions first, then who may see.</summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> setRules<TMsg>(PrivacyModel.PrivacyCategory category, Rules rules, Func<Rules, TMsg> toMsg, TMsg onError) =>
            Fabulous.Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) => FSharpAsync.AwaitTask(setRulesAsync(category, rules, toMsg, onError)))));

        /// <summary>
        /// Written as a Task so that each user lookup can be awaited in turn. setRules wraps it
        /// with AwaitTask inside a delayed async, so nothing starts until the command runs.
        /// </summary>
        static async System.Threading.Tasks.Task<TMsg> setRulesAsync<TMsg>(PrivacyModel.PrivacyCategory category, Rules rules, Func<Rules, TMsg> toMsg, TMsg onError)
        {
            // Looks the ids up one after another, awaiting each before the next, so the InputUser
            // array keeps the order of the ids.
            async System.Threading.Tasks.Task<InputUser[]> users(int[] ids)
            {
                var l = new System.Collections.Generic.List<InputUser>();
                foreach (int id in ids) l.Add(await FSharpAsync.StartAsTask(Shared.InputUser.fromUserIdAsync(id), null, null));
                return l.ToArray();
            }
            var list = new System.Collections.Generic.List<InputPrivacyRule>();
            // An empty list adds no rule at all rather than an empty AllowUsers rule; the same
            // holds for Never below.
            if (rules.Allow.Length > 0) list.Add(InputPrivacyRule.NewInputPrivacyValueAllowUsers(new InputPrivacyValueAllowUsers(await users(rules.Allow))));
            if (rules.Never.Length > 0) list.Add(InputPrivacyRule.NewInputPrivacyValueDisallowUsers(new InputPrivacyValueDisallowUsers(await users(rules.Never))));
            // The base rule comes last, after any exception rules.
            list.Add(ruleOf(rules.Who));
            // Goes through the current shared client directly rather than PageRequests.run. A
            // request error becomes onError below.
            var r = await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync(Shared.Client.current, Api.Account.setPrivacy(keyOf(category), list.ToArray())), null, null);
            return r.IsOk ? toMsg(rulesOf(r.ResultValue)) : onError;
        }

        /// <summary>Kind 0 users, 1 groups, 2 channels.</summary>
        static InputNotifyPeer kindPeer(int kind) =>
            kind == 0 ? InputNotifyPeer.InputNotifyUsers : kind == 1 ? InputNotifyPeer.InputNotifyChats : InputNotifyPeer.InputNotifyBroadcasts;

        /// <summary>
        /// Kind 0 reads the users defaults, 1 the chats defaults and any other value the broadcasts
        /// defaults.
        /// </summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> getNotifySettings<TMsg>(int kind, Func<PeerNotifySettings, TMsg> toMsg, TMsg onError) =>
            PageRequests.run(Api.Account.getNotifySettings(kindPeer(kind)), r => r.IsOk ? toMsg(r.ResultValue) : onError);

        /// <summary>Shown notifications are unmuted (0); hidden ones muted for good (int.MaxValue). Once the server has them, they
        /// are kept on the device too, where the notifier reads them.</summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> updateNotifySettings<TMsg>(int kind, MessageSettings settings, TMsg done) =>
            Fabulous.Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Client.Request.executeAsync(Shared.Client.current, Api.Account.updateNotifySettings(kindPeer(kind), new InputPeerNotifySettings(
                FSharpOption<Bool>.Some(settings.ShowPreview ? Bool.BoolTrue : Bool.BoolFalse), null,
                FSharpOption<int>.Some(settings.ShowNotifications ? 0 : int.MaxValue), FSharpOption<string>.Some(SoundModule.toString(settings.Sound))))),
                FuncConvert.FromFunc<FSharpResult<Bool, Client.RequestError>, FSharpAsync<TMsg>>(r => r.IsOk
                    ? global::Async.map(FuncConvert.FromFunc<Unit, TMsg>(_ => done), Shared.Storage.NotificationSettings.storeAsync(kind, settings))
                    : ExtraTopLevelOperators.DefaultAsyncBuilder.Return(done))));

        /// <summary>The settings of one kind as the server keeps them (no sound kept there: the local one).</summary>
        internal static MessageSettings ofServer(MessageSettings local, PeerNotifySettings s) =>
            local with
            {
                Sound = s.Sound == null ? local.Sound : SoundModule.fromString(s.Sound.Value),
                ShowNotifications = s.MuteUntil == null || s.MuteUntil.Value <= Messenger.Core.Date.getUnixTimestamp(),
                ShowPreview = s.ShowPreviews == null || s.ShowPreviews.Value,
            };
    }
}
