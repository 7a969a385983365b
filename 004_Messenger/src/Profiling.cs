/*
 * Times a synchronous function or an F# async computation and writes trace lines around it, but
 * only when Log.Internal.logsEnabled is set. One trace line is written before the work starts, and
 * another gives the elapsed milliseconds when it finishes. When logging is off, both methods run
 * or return the work unchanged, with no stopwatch.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using System.Diagnostics;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

public static class Profiling
{
    public static T measure<T>(string name, FSharpFunc<Unit, T> fn)
    {
        if (Log.Internal.logsEnabled)
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            Log.tracef<FSharpFunc<string, Unit>>("Profiling", (PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>)new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Execution \"%s\"")).Invoke(name);
            // F# unit is passed as null. If fn throws, the exception propagates and no elapsed
            // trace is written.
            var rslt = fn.Invoke(null);
            sw.Stop();
            Log.tracef<FSharpFunc<string, FSharpFunc<double, Unit>>>("Profiling", (PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<string, double>>)new PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<string, double>>("Execution of \"%s\" elapsed %f ms")).Invoke(name).Invoke(sw.Elapsed.TotalMilliseconds);
            return rslt;
        }
        else
        {
            return fn.Invoke(null);
        }
    }

    public static FSharpAsync<T> measureAsync<T>(string name, FSharpAsync<T> fn)
    {
        if (Log.Internal.logsEnabled)
        {
            // Delay creates a new stopwatch each time the returned async is started, so running it
            // twice times each run separately.
            return DefaultAsyncBuilder.Delay<T>(FSharpFunc<Unit, FSharpAsync<T>>.FromConverter(_ => {
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                Log.tracef<FSharpFunc<string, Unit>>("Profiling", (PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>)new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Execution \"%s\"")).Invoke(name);

                FSharpFunc<T, FSharpAsync<T>> binder = FSharpFunc<T, FSharpAsync<T>>.FromConverter(_arg1 => 
                {
                    // Runs only when fn succeeds. If fn fails or is cancelled, this step is
                    // skipped and no elapsed line is logged.
                    sw.Stop();
                    Log.tracef<FSharpFunc<string, FSharpFunc<double, Unit>>>("Profiling", (PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<string, double>>)new PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<string, double>>("Execution of \"%s\" elapsed %f ms")).Invoke(name).Invoke(sw.Elapsed.TotalMilliseconds);
                    return AsyncPrimitives.MakeAsync<T>(FSharpFunc<AsyncActivation<T>, AsyncReturn>.FromConverter(ctxt => ctxt.OnSuccess(_arg1)));
                });

                // Bind runs fn and passes its result to binder, which stops timing and returns
                // that same value.
                return AsyncPrimitives.MakeAsync<T>(FSharpFunc<AsyncActivation<T>, AsyncReturn>.FromConverter(ctxt => AsyncPrimitives.Bind<T, T>(ctxt, fn, binder)));
            }));
        }
        // With logging off, the original computation is returned as is.
        return fn;
    }
}
