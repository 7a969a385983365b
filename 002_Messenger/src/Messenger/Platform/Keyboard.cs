/*
 * Reaches the platform's keyboard service through Dependency.Container.deps and publishes keyboard
 * height changes as a stream.
 */
using Messenger.Core;
using Microsoft.FSharp.Core;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Messenger.Platform
{
    /// <summary>
    /// The soft keyboard, through the platform's IPlatformKeyboard (Container.deps), and the
    /// keyboard height as the platform reports it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Keyboard
    {
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IPlatformKeyboard
        {
            void Hide();
            void ShowForced();
            void SetSoftInputMode(WindowSoftInputModeAdjust mode);
        }

        /// <summary>
        /// Looks the service up on every call, so a missing registration throws
        /// KeyNotFoundException only when a keyboard member is used.
        /// </summary>
        static IPlatformKeyboard keyboard() =>
            ((FSharpFunc<Unit, Dependency.IDependency<IPlatformKeyboard>>)Dependency.Container.deps[typeof(IPlatformKeyboard)]).Invoke(null).Dependency;

        /// <summary>
        /// The wrapper calls keyboard() when the function is invoked, not when this class
        /// initialises.
        /// </summary>
        public static FSharpFunc<WindowSoftInputModeAdjust, Unit> setSoftInputMode { get; } =
            FuncConvert.FromAction((WindowSoftInputModeAdjust mode) => keyboard().SetSoftInputMode(mode));

        public static EventStream<double> heightChangedStream { get; } = new EventStream<double>();
    }
}
