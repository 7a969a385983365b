/*
 * Resolves the WebRTC call manager from the dependency container once, when the type is first
 * used, and keeps the raw entry and its key type beside it.
 */
using Microsoft.FSharp.Core;

namespace App.Layout
{
    internal static class WebRtcBootstrap
    {
        internal static readonly Messenger.Platform.Calls.WebRtc.IWebRtcManager WebRtcManager;
        internal static readonly object DependencyEntry;
        internal static readonly object Descriptor;

        static WebRtcBootstrap()
        {
            // The container is keyed by interface type, and the entry must be an F# function from
            // unit to a dependency, or the cast below throws.
            DependencyEntry = Messenger.Platform.Dependency.Container.deps[typeof(Messenger.Platform.Calls.WebRtc.IWebRtcManager)];
            Descriptor = typeof(Messenger.Platform.Calls.WebRtc.IWebRtcManager);
            // The manager comes from the registered entry's factory; null stands for F#'s unit.
            WebRtcManager = ((FSharpFunc<Unit, Messenger.Platform.Dependency.IDependency<Messenger.Platform.Calls.WebRtc.IWebRtcManager>>)DependencyEntry)
                .Invoke(null)
                .Dependency;
        }
    }
}
