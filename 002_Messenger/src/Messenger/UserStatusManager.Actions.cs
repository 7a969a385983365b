namespace Messenger
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using UserActionStatusFeed = global::App.Layout.UserActionStatusFeed;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;

    /// <summary>
    /// What the users of each peer are doing (typing, recording, ...): updateAction records an
    /// action the server reported and publishes it; an action older than six seconds ends by itself
    /// (the feed's timer). processUserAction tells the server what the signed-in user is doing.
    /// The state lives in App.Layout.UserActionStatusFeed.
    /// </summary>
    public static class UserActionStatusManager
    {
        const int ActionLifetimeSeconds = 6;

        /// <summary>The actions of one peer, by user id: (user name, action, unix time it was reported).</summary>
        public sealed class UserActions
        {
            public ConcurrentDictionary<int, Tuple<string, SendMessageAction, int>> Actions { get; } = new ConcurrentDictionary<int, Tuple<string, SendMessageAction, int>>();
        }

        /// <summary>(peer id, user id, action, user name) for every change.</summary>
        public static IObservable<Tuple<long, int, SendMessageAction, string>> stream => UserActionStatusFeed.ActionObservable;

        static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        internal static void setupDictionary()
        {
        }

        public static void updateAction(long peerId, int userId, SendMessageAction action)
        {
            if (userId == UserActionStatusFeed.SelfId)
                return;
            UserActions actions = UserActionStatusFeed.Users.GetOrAdd(peerId, _ => new UserActions());
            string name = actions.Actions.TryGetValue(userId, out Tuple<string, SendMessageAction, int> known) ? known.Item1 : "";
            actions.Actions[userId] = Tuple.Create(name, action, Now);
            UserActionStatusFeed.ActionStream.Pub(Tuple.Create(peerId, userId, action, name));
        }

        /// <summary>The user's current action in the peer (SendMessageCancelAction when none).</summary>
        public static Tuple<SendMessageAction, string, int> getAction(long peerId, int userId)
        {
            if (UserActionStatusFeed.Users.TryGetValue(peerId, out UserActions actions)
                && actions.Actions.TryGetValue(userId, out Tuple<string, SendMessageAction, int> action))
                return Tuple.Create(action.Item2, action.Item1, action.Item3);
            return Tuple.Create(SendMessageAction.SendMessageCancelAction, "", 0);
        }

        public static IEnumerable<Tuple<int, Tuple<string, SendMessageAction, int>>> getNonCanceledActions(long peerId)
        {
            if (!UserActionStatusFeed.Users.TryGetValue(peerId, out UserActions actions))
                return Enumerable.Empty<Tuple<int, Tuple<string, SendMessageAction, int>>>();
            return actions.Actions.Where(a => !a.Value.Item2.IsSendMessageCancelAction).Select(a => Tuple.Create(a.Key, a.Value)).ToList();
        }

        /// <summary>Sends the signed-in user's action in the peer to the server; failures are only logged.</summary>
        public static void processUserAction(SendMessageAction action, long peerId)
        {
            FSharpAsync<Unit> send = ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                Messenger.Shared.Storage.Peer.toInputPeerAsync(peerId),
                FuncConvert.FromFunc((InputPeer peer) => ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                    global::MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, global::MtProto.Client.Api.Messages.setTyping(peer, action)),
                    FuncConvert.FromFunc((FSharpResult<Bool, global::MtProto.Client.Client.RequestError> result) =>
                    {
                        if (result.IsError)
                            Log.kprintf<FSharpFunc<long, Unit>>("Messenger/UserActionStatusManager", new PrintfFormat<FSharpFunc<long, Unit>, Unit, string, Unit, long>("setTyping failed for %i"), Log.LogType.Warn).Invoke(peerId);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }))));
            FSharpAsync.Start(send, null);
        }

        /// <summary>The feed's timer: actions older than their lifetime end (and are published as cancelled).</summary>
        internal sealed class ElapsedEventAction : FSharpFunc<ElapsedEventArgs, Unit>
        {
            public override Unit Invoke(ElapsedEventArgs args)
            {
                int now = Now;
                foreach (KeyValuePair<long, UserActions> peer in UserActionStatusFeed.Users)
                    foreach (KeyValuePair<int, Tuple<string, SendMessageAction, int>> action in peer.Value.Actions)
                        if (!action.Value.Item2.IsSendMessageCancelAction && now - action.Value.Item3 >= ActionLifetimeSeconds)
                        {
                            peer.Value.Actions[action.Key] = Tuple.Create(action.Value.Item1, SendMessageAction.SendMessageCancelAction, now);
                            UserActionStatusFeed.ActionStream.Pub(Tuple.Create(peer.Key, action.Key, SendMessageAction.SendMessageCancelAction, action.Value.Item1));
                        }
                return null;
            }
        }
    }

    public static partial class UserStatusManager
    {
        /// <summary>How many of the users are online (each id counted once).</summary>
        internal static int onlineUsersCountByIds(HashSet<int> onlineIds) => onlineIds.Count;

        /// <summary>The status line of a user ("online", "last seen …").</summary>
        public static string toString(UserStatus status) => toStringAlt(status);

        // App.Layout.UserStatusFeed's pieces: the stored users' statuses re-read each minute of the timer.
        internal sealed class ReadAllUsersWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(Unit _) => fetch;
        }

        internal sealed class AddElapsedHandler : FSharpFunc<ElapsedEventHandler, Unit>
        {
            public override Unit Invoke(ElapsedEventHandler handler) { timer.Elapsed += handler; return null; }
        }

        internal sealed class RemoveElapsedHandler : FSharpFunc<ElapsedEventHandler, Unit>
        {
            public override Unit Invoke(ElapsedEventHandler handler) { timer.Elapsed -= handler; return null; }
        }

        internal sealed class ElapsedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ElapsedEventArgs, Unit>>, ElapsedEventHandler>
        {
            public override ElapsedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ElapsedEventArgs, Unit>> f) =>
                (sender, args) => f.Invoke(sender).Invoke(args);
        }

        internal sealed class FetchStatusOnElapsed : FSharpFunc<ElapsedEventArgs, Unit>
        {
            public override Unit Invoke(ElapsedEventArgs _) { FSharpAsync.Start(fetch, null); return null; }
        }
    }
}
