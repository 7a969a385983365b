/*
 * Keeps one process-wide AsyncQueue and an int counter as static fields, both hidden from debugger
 * variable windows.
 */
using System.Diagnostics;
using Messenger.Shared;

namespace App.Layout {
    internal static class SharedMessaging {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AsyncQueue MessageQueue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Counter;

        /// <summary>
        /// Runs once before first use of the class, so all callers share one queue.
        /// </summary>
        static SharedMessaging() {
            MessageQueue = new Messenger.Shared.AsyncQueue();
        }
    }
}
