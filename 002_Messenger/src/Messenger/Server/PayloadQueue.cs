using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Server
{
    /// <summary>
    /// Encoded requests of the message queue, filed under the ids of their queue items until they
    /// are sent or cancelled. init marks the queue running (the app and the foreground mode call it
    /// on every start; repeats do nothing).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class PayloadQueue
    {
        internal const string Tag = "Messenger/PayloadQueue";

        static readonly ConcurrentDictionary<long, byte[]> payloads = new ConcurrentDictionary<long, byte[]>();

        static int running;

        public static void init()
        {
            if (System.Threading.Interlocked.Exchange(ref running, 1) == 0)
                Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Started with %i pending payloads"), Log.LogType.Trace).Invoke(payloads.Count);
        }

        public static FSharpAsync<Unit> putAsync(IEnumerable<long> ids, byte[] payload)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() =>
            {
                foreach (long id in ids)
                    payloads[id] = payload;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));
        }

        public static FSharpAsync<Unit> putContainerAsync(Tuple<byte[], IEnumerable<long>>[] items)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() =>
            {
                foreach (Tuple<byte[], IEnumerable<long>> item in items)
                    foreach (long id in item.Item2)
                        payloads[id] = item.Item1;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));
        }

        /// <summary>
        /// True when a payload was pending for the id (it is dropped).
        /// </summary>
        public static FSharpAsync<bool> cancelAsync(long id)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(payloads.TryRemove(id, out _))));
        }
    }
}
