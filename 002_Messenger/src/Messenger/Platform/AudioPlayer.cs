/*
 * Looks up the audio player in the dependency container and runs its registered factory on every
 * call to Instance.
 */
using Microsoft.FSharp.Core;

namespace Messenger.Platform
{
    [RequireQualifiedAccess]
    public static class AudioPlayer
    {
        public static IAudioPlayer Instance()
        {
            var dep = Dependency.Container.deps[typeof(IAudioPlayer)];
            return ((FSharpFunc<Unit, Dependency.IDependency<IAudioPlayer>>)dep).Invoke(null).Dependency;
        }
    }
}
