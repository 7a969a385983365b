/*
 * Resolves the notification sound player once, on first use of the class: a static constructor
 * reads the container entry for its interface, calls it as a factory and keeps the result, and
 * also holds the sound-selection settings view as a delegate.
 */
using Microsoft.FSharp.Core;
namespace App.Layout {
internal static class SoundPlayerBindings {
internal static readonly global::Messenger.Platform.INotificationSoundPlayer SoundPlayer;
internal static readonly object PlayerDependency;
internal static readonly object SoundSelectionKey;
internal static int Counter;
static SoundPlayerBindings() { PlayerDependency = global::Messenger.Platform.Dependency.Container.deps[typeof(global::Messenger.Platform.INotificationSoundPlayer)];
SoundSelectionKey = (global::System.Func<global::Messenger.Shared.Storage.Types.Notification.TypedMessageSettings, FSharpFunc<global::Messenger.SettingsPage.Notification.SoundSelection.Message, Unit>, global::Fabulous.ViewElement>)global::Messenger.SettingsPage.Notification.SoundSelection.view;
// Passing null stands for the F# unit value; this must run after PlayerDependency is assigned,
// since it reads that field.
SoundPlayer = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Messenger.Platform.Dependency.IDependency<global::Messenger.Platform.INotificationSoundPlayer>>>(PlayerDependency).Invoke(null).Dependency; } } }
