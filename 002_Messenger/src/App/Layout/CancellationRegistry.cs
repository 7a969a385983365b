/*
 * Holds process-wide static state: a thread-safe map from long ids to cancellation sources, plus
 * an integer counter.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace App.Layout
{
    
internal static class CancellationRegistry
{
    /// <summary>
    /// Each value pairs a second long with the source that can cancel the matching operation.
    /// </summary>
    internal static readonly ConcurrentDictionary<long, Tuple<long, CancellationTokenSource>> CancellationsById = new ConcurrentDictionary<long, Tuple<long, CancellationTokenSource>>();

    internal static int RegistrationCounter = 0;
}
}
