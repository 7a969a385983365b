/*
 * Builds a periodic user-status feed: the static constructor attaches FetchStatusOnElapsed to a
 * timer's Elapsed event and then starts the timer, while batches of integer and UserStatus pairs
 * are exposed through statuses.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;

namespace App.Layout {
    static class UserStatusFeed {
        internal static readonly EventStream<Tuple<int, UserStatus>[]> statusStream = new EventStream<Tuple<int, UserStatus>[]>(null);
        /// <summary>
        /// 60000 milliseconds, so Elapsed fires once a minute.
        /// </summary>
        internal static readonly System.Timers.Timer timer = new System.Timers.Timer(60000.0);
        internal static readonly IObservable<Tuple<int, UserStatus>[]> statuses = Messenger.UserStatusManager.statusStream.Stream;
        /// <summary>
        /// Delay defers the workflow, so nothing runs until this async is started.
        /// </summary>
        internal static readonly FSharpAsync<Unit> readAllUsers = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Messenger.UserStatusManager.ReadAllUsersWorkflow());

        static UserStatusFeed() {
            // The handler is attached before Start so the first tick is not missed.
            CommonExtensions.AddToObservable<System.Timers.ElapsedEventArgs>(
                RuntimeHelpers.CreateEvent<System.Timers.ElapsedEventHandler, System.Timers.ElapsedEventArgs>(
                    new Messenger.UserStatusManager.AddElapsedHandler(),
                    new Messenger.UserStatusManager.RemoveElapsedHandler(),
                    new Messenger.UserStatusManager.ElapsedHandlerFactory()
                ), new Messenger.UserStatusManager.FetchStatusOnElapsed()
            );
            Messenger.UserStatusManager.timer.Start();
        }
    }
}
