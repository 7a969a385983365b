/*
 * Sets up shared state for user action statuses: an event stream of action tuples exposed as an
 * observable, a concurrent dictionary keyed by long ids, and a repeating timer. The static
 * constructor builds these once, reads the self id from the current config, and calls
 * setupDictionary before the timer starts.
 */
using System;
using System.Collections.Concurrent;
using System.Timers;
using Messenger;
using Messenger.Shared;
using MtProto.Api.Scheme.Common;

namespace App.Layout
{
    internal static class UserActionStatusFeed
    {
        internal static readonly EventStream<Tuple<long, int, SendMessageAction, string>> ActionStream;
        internal static readonly ConcurrentDictionary<long, UserActionStatusManager.UserActions> Users;
        internal static readonly Timer Timer;
        internal static readonly int SelfId;
        internal static readonly IObservable<Tuple<long, int, SendMessageAction, string>> ActionObservable;

        static UserActionStatusFeed()
        {
            ActionStream = new EventStream<Tuple<long, int, SendMessageAction, string>>(null);
            Users = new ConcurrentDictionary<long, UserActionStatusManager.UserActions>();
            // The interval is in milliseconds, so 10000 means a tick every 10 seconds, repeated
            // because AutoReset is true.
            Timer = new Timer(10000d);
            Timer.AutoReset = true;
            SelfId = Messenger.Shared.Config.Current.SelfId;
            UserActionStatusManager.setupDictionary();
            ActionObservable = ActionStream.Stream;
            // Each tick runs a new ElapsedEventAction. The handler is attached before Start so
            // that no tick fires without it.
            Timer.Elapsed += (sender, args) => new UserActionStatusManager.ElapsedEventAction().Invoke(args);
            Timer.Start();
        }
    }
}
