/*
 * Tracks user presence by publishing it to subscribers, writing it to stored users and turning it
 * into localized text. Every minute, once the timer is started, fetch reads all stored users,
 * keeps those with a usable presence, and passes them to updateStatus with isFromDb true, so they
 * are only published. Other callers pass isFromDb false, so updateStatus also loads the matching
 * users, merges in the new status and stores them in the background. getStatus and getStatuses
 * read stored statuses through validateStatus, which turns an online status whose expiry has
 * passed into offline.
 */
namespace Messenger
{
    using Messenger.Shared.Storage;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api;
    using MtProto.Api.Scheme.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using static Messenger.Shared.Utils;
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
    using Microsoft.FSharp.Reflection;
    using Resources = global::Localization.Resources;

    [RequireQualifiedAccess]
    public static partial class UserStatusManager
    {
        /// <summary>
        /// One shared stream for the whole class; each updateStatus call publishes its batch as a
        /// single array.
        /// </summary>
        internal static EventStream<Tuple<int, UserStatus>[]> statusStream { get; }
            = new EventStream<Tuple<int, UserStatus>[]>();

        /// <summary>
        /// Exposed as IObservable so outside code can subscribe but cannot publish.
        /// </summary>
        public static IObservable<Tuple<int, UserStatus>[]> stream => statusStream;

        /// <summary>
        /// Because the body is wrapped in Delay, each start runs the query again. It reads the Raw
        /// column of every user, maps each user through GetPresenceUpdate, and drops the None
        /// results, which are null in C#.
        /// </summary>
        internal static FSharpAsync<Unit> fetch { get; } =
            DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                var cmd = new Microsoft.Data.Sqlite.SqliteCommand("select Raw from Users");
                var users = Shared.Db.executeReadAsync<FSharpList<UserEntry>>(Shared.Storage.User.readUsers, cmd);
                return DefaultAsyncBuilder.Bind(users, FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Unit>>.FromConverter(list =>
                {
                    var statuses = list
                        .Select(user => GetPresenceUpdate(user.Id, user.Status))
                        .Where(option => option != null)
                        .Select(option => option.Value)
                        .ToArray();

                    // isFromDb is true here, so the statuses are only published and the rows just
                    // read are not written back.
                    updateStatus(statuses, true);

                    return DefaultAsyncBuilder.Zero();
                }));
            }));

        /// <summary>
        /// Created once when the class is first used; createTimer does not start it, and
        /// System.Timers.Timer stays disabled until it is enabled.
        /// </summary>
        internal static Timer timer { get; } = createTimer();

        private static Timer createTimer()
        {
            // 1000 ms times 60 gives a 60,000 ms (one-minute) interval; each Elapsed event starts
            // fetch without waiting for it, and the null argument passes no cancellation token.
            var timer = new Timer(1000.0 * 60.0);
            timer.Elapsed += (sender, el) => FSharpAsync.Start(fetch, null);
            return timer;
        }

        /// <summary>
        /// Copies every field of the user and replaces only Status with Some(status). The argument
        /// order must match the UserEntry constructor exactly, or values land in the wrong fields.
        /// </summary>
        private static UserEntry WithStatus(UserEntry user, UserStatus status)
        {
            return new UserEntry(
                user.Self,
                user.Contact,
                user.MutualContact,
                user.Deleted,
                user.Bot,
                user.BotChatHistory,
                user.BotNochats,
                user.Verified,
                user.Restricted,
                user.Min,
                user.BotInlineGeo,
                user.Support,
                user.Scam,
                user.Id,
                user.AccessHash,
                user.FirstName,
                user.LastName,
                user.Username,
                user.Phone,
                user.Photo,
                FSharpOption<UserStatus>.Some(status),
                user.BotInfoVersion,
                user.RestrictionReason,
                user.BotInlinePlaceholder,
                user.LangCode);
        }

        /// <summary>
        /// currentStatus must be Some, because calling Value on None, which is null, fails;
        /// updateStatus checks this first. When both statuses are online, the later expiry wins:
        /// with a stored expiry of 1000, an incoming 990 leaves the user unchanged and an incoming
        /// 1010 replaces it. Any other pair takes the incoming status.
        /// </summary>
        internal static UserEntry MergeNewerStatus(UserEntry user, UserStatus status, FSharpOption<UserStatus> currentStatus)
        {
            var current = currentStatus.Value;
            if (status is UserStatus.UserStatusOnline incoming && current is UserStatus.UserStatusOnline stored)
            {
                if (incoming.Item.Expires > stored.Item.Expires)
                    return WithStatus(user, status);

                return user;
            }

            return WithStatus(user, status);
        }

        /// <summary>
        /// Publishing happens at once on the caller's thread; storing is started afterwards and not
        /// awaited.
        /// </summary>
        public static void updateStatus(Tuple<int, UserStatus>[] userStatuses, bool isFromDb)
        {

            statusStream.Pub(userStatuses);

            var db = DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                // Statuses that came from the database are already stored, so nothing is written.
                if (isFromDb) return DefaultAsyncBuilder.Zero();

                IEnumerable<int> ids = userStatuses.Select(u => u.Item1);

                var users = Shared.Storage.User.getUsersAsync(ids);
                return DefaultAsyncBuilder.Bind(users, FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Unit>>.FromConverter(list =>
                {
                    var newUsers = list.Select(user =>
                    {
                        // If the batch holds the same id more than once, the first entry for that
                        // id is used.
                        var userStatus = userStatuses.First(s => s.Item1 == user.Id).Item2;

                        var status = user.Status;
                        // A user with no stored status takes the incoming one directly.
                        if (status == null)
                            return WithStatus(user, userStatus);

                        return MergeNewerStatus(user, userStatus, status);
                    });

                    // newUsers is a lazy LINQ sequence, so the merging runs only when the store
                    // enumerates it.
                    return DefaultAsyncBuilder.Bind(
                        Shared.Storage.User.storeNoStreamAsync(newUsers),
                        FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(__ => DefaultAsyncBuilder.Zero()));
                }));
            }));

            // Fire-and-forget: the caller gets no result or exception from the storage step.
            FSharpAsync.Start(db, null);

        }

        /// <summary>
        /// Returns None for a missing status and for any kind other than online or offline. Offline
        /// is always returned. Online is returned only when the current time is more than 30
        /// seconds past Expires: at now 1000, Expires 960 gives 40 and is returned, while Expires
        /// 980 gives 20 and is dropped.
        /// </summary>
        internal static FSharpOption<Tuple<T, UserStatus>> GetPresenceUpdate<T>(T userId, FSharpOption<UserStatus> status)
        {
            if (status == null) return null;

            var st = status.Value;
            if (st is UserStatus.UserStatusOnline online)
            {
                var expires = Date.getUnixTimestamp() - online.Item.Expires;
                if (expires > 30)
                    return FSharpOption<Tuple<T, UserStatus>>.Some(Tuple.Create(userId, UserStatus.NewUserStatusOnline(online.Item)));

                return null;
            }

            if (st is UserStatus.UserStatusOffline off)
                return FSharpOption<Tuple<T, UserStatus>>.Some(Tuple.Create(userId, UserStatus.NewUserStatusOffline(off.Item)));

            return null;
        }

        /// <summary>
        /// An online status stays online while the current time is less than 30 seconds past
        /// Expires, which includes a future expiry because the difference is then negative.
        /// Otherwise it becomes offline with WasOnline set to Expires: at now 1000, Expires 960
        /// gives offline at 960. The action is always SendMessageCancelAction.
        /// </summary>
        internal static Tuple<UserStatus, SendMessageAction> validateStatus(UserStatus status)
        {
            if (status is UserStatus.UserStatusOnline online)
            {
                var timeout = Date.getUnixTimestamp() - online.Item.Expires;
                if (timeout < 30)
                    return Tuple.Create(UserStatus.NewUserStatusOnline(online.Item), SendMessageAction.SendMessageCancelAction);

                return Tuple.Create(UserStatus.NewUserStatusOffline(new UserStatusOffline(online.Item.Expires)), SendMessageAction.SendMessageCancelAction);
            }

            return Tuple.Create(status, SendMessageAction.SendMessageCancelAction);
        }

        /// <summary>
        /// A user that is not found, or one with no status, yields UserStatusEmpty with the cancel
        /// action.
        /// </summary>
        public static FSharpAsync<Tuple<UserStatus, SendMessageAction>> getStatus(int userId)
        {
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Tuple<UserStatus, SendMessageAction>>>.FromConverter(_ =>
            {
                var user = Shared.Storage.User.getAsync(userId);

                return DefaultAsyncBuilder.Bind(user, FSharpFunc<FSharpOption<UserEntry>, FSharpAsync<Tuple<UserStatus, SendMessageAction>>>.FromConverter(u =>
                {
                    var status = u == null ? null : u.Value.Status;
                    var result = status == null
                        ? Tuple.Create(UserStatus.UserStatusEmpty, SendMessageAction.SendMessageCancelAction)
                        : validateStatus(status.Value);

                    return DefaultAsyncBuilder.Return(result);
                }));
            }));
        }

        /// <summary>
        /// Users with no stored status, and ids with no stored user, are left out of the
        /// dictionary.
        /// </summary>
        public static FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> getStatuses(IEnumerable<int> userIds)
        {
            return DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>>>.FromConverter(_ =>
            {
                var users = Shared.Storage.User.getUsersAsync(userIds);

                return DefaultAsyncBuilder.Bind(users, FSharpFunc<FSharpList<UserEntry>, FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>>>.FromConverter(list =>
                {
                    var statuses = list
                        .Where(u => u.Status != null)
                        .Select(u => Tuple.Create(u.Id, validateStatus(u.Status.Value)));

                    return DefaultAsyncBuilder.Return(statuses.ToDictionary(t => t.Item1, t => t.Item2));
                }));
            }));
        }

        /// <summary>
        /// The online count appears only when more than one member is online: 1 of 5 online formats
        /// ChatPage_Members with 5. If the chosen text is blank, CommunicationProfileHelper_Members
        /// is used instead.
        /// </summary>
        public static string getStatusTextForGroupChat(int onlineCount, int participantsCount)
        {
            var statusLine =
                onlineCount > 1
                    ? string.Format(Resources.ChatPage_MembersAndOnline, participantsCount, onlineCount)
                    : string.Format(Resources.ChatPage_Members, participantsCount);

            var statusText =
                string.IsNullOrWhiteSpace(statusLine)
                    ? string.Format(Resources.CommunicationProfileHelper_Members, participantsCount)
                    : statusLine;

            return statusText;
        }

        /// <summary>
        /// Collects the keys whose status is online, removes duplicates through the HashSet, and
        /// hands the set to onlineUsersCountByIds for the final count.
        /// </summary>
        public static int onlineUsersCount<T>(IEnumerable<KeyValuePair<int, Tuple<UserStatus, T>>> users)
        {
            var onlineIds = users
                .Where(kv => kv.Value.Item1.IsUserStatusOnline)
                .Select(kv => kv.Key);

            return onlineUsersCountByIds(new HashSet<int>(onlineIds));
        }

        /// <summary>
        /// The age of an offline status is measured in UTC, while the date shown is converted to
        /// local time. Over 365 days uses the Old format, 1 to 365 days the ThisYear format, and
        /// under a full day the Today prefix and format. Unknown kinds return an empty string.
        /// </summary>
        public static string toStringAlt(UserStatus status)
        {
            if (status.IsUserStatusOnline) return Resources.UserStatus_Online;

            if (status is UserStatus.UserStatusOffline offline)
            {
                var dateUtc = Date.fromUnixDate(offline.Item.WasOnline);
                var timeDiff = DateTime.UtcNow - dateUtc;
                var date = Date.fromUnixDate(offline.Item.WasOnline).ToLocalTime();

                if (timeDiff.Days > 365)
                    return string.Format(Resources.UserStatus_LastSeenAlt_Prefix, date.ToString(Resources.UserStatus_LastSeenAlt_Old));
                if (timeDiff.Days > 0)
                    return string.Format(Resources.UserStatus_LastSeenAlt_Prefix, date.ToString(Resources.UserStatus_LastSeenAlt_ThisYear));

                return string.Format(Resources.UserStatus_LastSeenAlt_Prefix_Today, date.ToString(Resources.UserStatus_LastSeenAlt_Today));
            }

            if (status.IsUserStatusRecently) return Resources.UserStatus_SeenRecently;
            if (status.IsUserStatusLastWeek) return Resources.UserStatus_LastWeek;
            if (status.IsUserStatusLastMonth) return Resources.UserStatus_LastMonth;

            return string.Empty;
        }

        /// <summary>
        /// Gives relative text from the largest non-zero TimeSpan component. For example, 90
        /// minutes has Days 0 and Hours 1, so it shows the hours form with 1. Minutes above 1 use
        /// the plural form, exactly 1 the singular form, and anything under a minute, including a
        /// time in the future, shows the seen-recently text.
        /// </summary>
        public static string toStringOrig(UserStatus status)
        {
            if (status.IsUserStatusOnline) return Resources.UserStatus_Online;

            if (status is UserStatus.UserStatusOffline offline)
            {
                var dateUtc = Date.fromUnixDate(offline.Item.WasOnline);
                var timeDiff = DateTime.UtcNow - dateUtc;

                if (timeDiff.Days > 0)
                    return string.Format(Resources.UserStatus_Offline_Days, timeDiff.Days);
                if (timeDiff.Hours > 0)
                    return string.Format(Resources.UserStatus_Offline_Hours, timeDiff.Hours);
                if (timeDiff.Minutes > 1)
                    return string.Format(Resources.UserStatus_Offline_Minutes, timeDiff.Minutes);
                if (timeDiff.Minutes > 0)
                    return string.Format(Resources.UserStatus_Offline_Minute, timeDiff.Minutes);

                return Resources.UserStatus_Offline_SeenRecently;
            }

            if (status.IsUserStatusRecently) return Resources.UserStatus_SeenRecently;
            if (status.IsUserStatusLastWeek) return Resources.UserStatus_LastWeek;
            if (status.IsUserStatusLastMonth) return Resources.UserStatus_LastMonth;

            return string.Empty;
        }
    }
}
