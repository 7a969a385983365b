/*
 * Holds two process-wide static fields, starting at false and zero.
 */
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    static class DependenciesState
    {
        internal static bool IsInitialized = false;
        internal static int InitializationState = default(int);
    }
}
