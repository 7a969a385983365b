/*
 * Resolves the call API manager and the audio player once, in the static constructor, and holds
 * them in read-only static fields. The manager comes from the dependency container, whose entry is
 * a factory function that gets unboxed, called and unwrapped.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace App.Layout
{
    internal static class CallServiceLocator
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Messenger.Platform.Calls.CallsApi.ICallApiManager CallApiManager;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object CallApiManagerEntry;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object CallApiManagerFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Messenger.Platform.IAudioPlayer AudioPlayer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitializationState;

        static CallServiceLocator()
        {
            // The entry is looked up by the ICallApiManager type, and the same object is then
            // stored in both the entry and factory fields.
            CallApiManagerEntry = Messenger.Platform.Dependency.Container.deps[typeof(Messenger.Platform.Calls.CallsApi.ICallApiManager)];
            CallApiManagerFactory = CallApiManagerEntry;
            // Passing null supplies F#'s unit argument, and the Dependency property of the
            // returned wrapper is the manager itself.
            CallApiManager = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpFunc<Unit, Messenger.Platform.Dependency.IDependency<Messenger.Platform.Calls.CallsApi.ICallApiManager>>>(CallApiManagerEntry).Invoke(null).Dependency;
            // This is captured once, when the type is first initialized.
            AudioPlayer = Messenger.Platform.AudioPlayer.Instance();
        }
    }
}
