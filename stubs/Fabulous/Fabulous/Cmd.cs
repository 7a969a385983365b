// Fabulous replacement: commands, i.e. lists of functions that get the dispatch function and may post messages.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public static partial class Cmd
    {
        static FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> One<msg>(Action<FSharpFunc<msg, Unit>> sub) =>
            FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>.Cons(FuncConvert.FromAction(sub), FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>.Empty);

        public static FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> none<msg>() => FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>.Empty;

        public static FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> ofMsg<msg>(msg m) => One<msg>(dispatch => dispatch.Invoke(m));

        /// <summary>Runs the computation in the background and posts its result.</summary>
        public static FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> ofAsyncMsg<msg>(FSharpAsync<msg> p) =>
            One<msg>(dispatch => Run(p, m => dispatch.Invoke(m)));

        /// <summary>Like ofAsyncMsg, posting only when the result is Some.</summary>
        public static FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> ofAsyncMsgOption<msg>(FSharpAsync<FSharpOption<msg>> p) =>
            One<msg>(dispatch => Run(p, m => { if (m != null) dispatch.Invoke(m.Value); }));

        public static FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> batch<cmds, msg>(cmds commands)
            where cmds : IEnumerable<FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>>
        {
            var all = new List<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>();
            foreach (var c in commands) all.AddRange(c);
            return ListModule.OfSeq(all);
        }

        static void Run<T>(FSharpAsync<T> p, Action<T> then)
        {
            // This stub runs the computation as a task and dispatches from its continuation,
            // possibly on a pool thread, whereas Fabulous starts it with Async.StartImmediate on
            // the calling thread.
            FSharpAsync.StartAsTask(p, null, null).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully) then(t.Result);
                else if (t.Exception != null) Console.Error.WriteLine("Fabulous: async command failed: " + t.Exception.GetBaseException());
            });
        }
    }
}
