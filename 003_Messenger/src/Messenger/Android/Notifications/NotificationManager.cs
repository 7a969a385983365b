using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidX.Core.App;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using AndroidNotificationManager = Android.App.NotificationManager;

namespace Messenger.Android.Notifications
{
    /// <summary>
    /// Shows the app's notifications: one per chat (its id is the chat's), opening the chat when
    /// tapped, with Reply and Mark as read actions; and takes them away again when the chat's
    /// messages are read, deleted or replied to.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class NotificationManager
    {
        public abstract class Msg
        {
            /// <summary>A notification to show: the intent it opens, title, text, chat, sound and message id.</summary>
            public sealed class FcmMessage : Msg
            {
                public FSharpFunc<FSharpOption<Bundle>, PendingIntent> Intent;
                public string Title, Text;
                public FSharpOption<long> PeerId;
                public FSharpOption<string> Sound;
                public FSharpOption<int> MsgId;
            }

            public sealed class Cancel : Msg { public FSharpOption<long> PeerId; }

            /// <summary>Pairs of (message ids, chat ids) whose notifications go.</summary>
            public sealed class Discard : Msg { public Tuple<IEnumerable<long>, IEnumerable<long>>[] Ids; }

            public static Msg NewFcmMessage(FSharpFunc<FSharpOption<Bundle>, PendingIntent> intent, string title, string text, FSharpOption<long> peerId, FSharpOption<string> sound, FSharpOption<int> msgId) =>
                new FcmMessage { Intent = intent, Title = title, Text = text, PeerId = peerId, Sound = sound, MsgId = msgId };
        }

        /// <summary>Handles one message at a time, in the order posted.</summary>
        public sealed class Inbox
        {
            readonly object gate = new object();
            public void Post(Msg msg)
            {
                lock (gate)
                {
                    try { handle(msg); }
                    catch (Exception e) { global::Log.error("Messenger/Android/Notifications/NotificationManager").Invoke(e.ToString()); }
                }
            }
        }

        public static readonly Inbox inbox = new Inbox();

        /// <summary>The message ids shown in each chat's notification.</summary>
        static readonly Dictionary<long, HashSet<long>> shown = new Dictionary<long, HashSet<long>>();

        static AndroidNotificationManager manager =>
            (AndroidNotificationManager)global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.NotificationService);

        static int notificationId(FSharpOption<long> peerId) => peerId == null ? 0 : peerId.Value.GetHashCode();

        static void handle(Msg msg)
        {
            switch (msg)
            {
                case Msg.FcmMessage m:
                {
                    var id = notificationId(m.PeerId);
                    var extras = new Bundle();
                    if (m.PeerId != null)
                        extras.PutString(NotificationSettings.OpenChatExtra, JsonConvert.SerializeObject(Tuple.Create(m.PeerId.Value, m.MsgId)));
                    var channelId = NotificationChannels.getChannelId("1_Chat", Messenger.Shared.Config.Current.SelfId);
                    var builder = new NotificationCompat.Builder(global::Android.App.Application.Context, channelId)
                        .SetContentTitle(m.Title)
                        .SetContentText(m.Text)
                        .SetAutoCancel(true)
                        .SetContentIntent(m.Intent.Invoke(FSharpOption<Bundle>.Some(extras)));
                    if (m.PeerId != null && m.MsgId != null)
                    {
                        var reply = Actions.getReplyAction(m.PeerId.Value, m.MsgId.Value, id);
                        if (reply != null) builder.AddAction(reply.Value);
                        var markAsRead = Actions.getMarkAsReadAction(m.PeerId.Value, m.MsgId.Value, id);
                        if (markAsRead != null) builder.AddAction(markAsRead.Value);
                        if (!shown.TryGetValue(m.PeerId.Value, out var ids))
                            shown[m.PeerId.Value] = ids = new HashSet<long>();
                        ids.Add(m.MsgId.Value);
                    }
                    manager.Notify(id, builder.Build());
                    break;
                }
                case Msg.Cancel c:
                    if (c.PeerId != null) shown.Remove(c.PeerId.Value);
                    manager.Cancel(notificationId(c.PeerId));
                    break;
                case Msg.Discard d:
                    foreach (var pair in d.Ids)
                        foreach (var (msgId, peerId) in pair.Item1.Zip(pair.Item2))
                            if (shown.TryGetValue(peerId, out var ids) && ids.Remove(msgId) && ids.Count == 0)
                            {
                                shown.Remove(peerId);
                                manager.Cancel(notificationId(FSharpOption<long>.Some(peerId)));
                            }
                    break;
            }
        }

        public static void cancelNotification(FSharpOption<long> peerId) => inbox.Post(new Msg.Cancel { PeerId = peerId });

        /// <summary>
        /// Takes away the notifications of messages that are read or deleted: each pair holds message
        /// ids and, at the same places, their chats' ids.
        /// </summary>
        public static void discardIdsFromNotifications(Tuple<IEnumerable<long>, IEnumerable<long>>[] ids) => inbox.Post(new Msg.Discard { Ids = ids });
    }
}
