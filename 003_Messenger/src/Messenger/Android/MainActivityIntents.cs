/*
 * Wraps getMainActivityIntentUnique as an F# function object, so it can be passed wherever a
 * function from an optional Bundle to a PendingIntent is expected.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;


namespace Messenger.Android
{
    static class MainActivityIntents
    {
        [Serializable]
        internal sealed class MainActivityIntentInvoker : FSharpFunc<FSharpOption<global::Android.OS.Bundle>, global::Android.App.PendingIntent>
        {
            [DebuggerNonUserCode]
            internal MainActivityIntentInvoker() { }
            public override global::Android.App.PendingIntent Invoke(FSharpOption<global::Android.OS.Bundle> bundle)
            {
                // Passes true and forwards the optional bundle unchanged.
                return Messenger.Android.Notifications.IntentModule.getMainActivityIntentUnique(true, bundle);
            }
        }
    }
}
