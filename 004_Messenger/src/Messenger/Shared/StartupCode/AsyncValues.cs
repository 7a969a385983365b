/*
 * Holds one shared F# unit async, built once by the static constructor, plus an int counter; both
 * are hidden from debugger views.
 */
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Shared.StartupCode
{
    internal static class AsyncValues
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpAsync<Unit> DelayedUnitAsync;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int StateCounter;

        static AsyncValues()
        {
            // Delay calls the factory only when the computation starts, so each run calls it again
            // rather than once here.
            DelayedUnitAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                new Messenger.Shared.Storage.Tables.DelayedAsyncFactory());
        }
    }
}
