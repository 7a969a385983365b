/*
 * Receives DiffUtil list update notifications and writes each one as a trace log line under the
 * FastListRenderer Diff category. Each event's format takes two integers. The trace helper builds
 * an F# printf-style logger from the format and applies both integers in a single call. Each
 * format therefore needs exactly two %i placeholders.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
    public class DiffPrinter : Java.Lang.Object, IListUpdateCallback
    {
        private static void trace(string format, int first, int second)
        {
            FSharpFunc<int, FSharpFunc<int, Unit>> log = global::Log.kprintf<FSharpFunc<int, FSharpFunc<int, Unit>>>(
                "FastListRenderer Diff",
                new PrintfFormat<FSharpFunc<int, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<int, int>>(format),
                global::Log.LogType.Trace);
            FSharpFunc<int, int>.InvokeFast(log, first, second);
        }

        void IListUpdateCallback.OnChanged(int pos, int count, Java.Lang.Object payload)
        {
            trace("OnChanged at %i, count %i", pos, count);
        }

        void IListUpdateCallback.OnInserted(int pos, int count)
        {
            trace("OnInserted at %i, count %i", pos, count);
        }

        void IListUpdateCallback.OnMoved(int fromPos, int toPos)
        {
            trace("OnMoved from %i to %i", fromPos, toPos);
        }

        void IListUpdateCallback.OnRemoved(int pos, int count)
        {
            trace("OnRemoved at %i, count %i", pos, count);
        }
    }
}
