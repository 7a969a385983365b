/*
 * Requests and releases Android audio focus for the app, and hands that operation to shared
 * platform code as an AudioManagerImpl that wraps setActive. The stored focus state is split:
 * audioFocus reads and writes ManagerState's CurrentFocusRequest, while the listener used before
 * API 26 is kept in focusListener, so a given activation sets only one of them. setActive acts
 * only when both a current context and a current Android app are available. Activating requests
 * transient focus and broadcasts a pause command; deactivating abandons whatever was stored,
 * clears both fields and broadcasts a play command.
 */
namespace Messenger.Android.Platform
{
    using static global::Messenger.Android.Platform.ManagerState;

    /// <summary>Provides access to the ability to manipulate device audio.</summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::Microsoft.FSharp.Core.CompilationMapping(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class AudioManager
    {
        /// <summary>Gets or sets the binding for the Android AudioManager AudioFocusRequest instance</summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Microsoft.FSharp.Core.FSharpOption<global::Android.Media.AudioFocusRequestClass> audioFocus
        {
            // The value is an F# option, so null here means no request is stored, which is what
            // the release check in setActive tests.
            get { return CurrentFocusRequest; }
            set { CurrentFocusRequest = value; }
        }

        /// <summary>
        /// Set only on devices below API 26, and needed again to abandon focus, so it must hold the
        /// same instance that was registered.
        /// </summary>
        private static FocusListener focusListener;

        /// <summary>Takes ownership of audio focus if isActive is true, relinquishing when false.</summary>
        /// <param name="isActive">true if the app is actively manipulating audio; otherwise, false.</param>
        public static void setActive(bool isActive)
        {
            // Both values are F# options; if either is null, meaning none, the method returns
            // without touching focus or sending any broadcast.
            var current = global::Messenger.Android.Static.CurrentContext;
            var app = global::Messenger.Android.Static.CurrentAndroidApp;

            if (current != null)
            {
                if (app != null)
                {
                    var ctx = current.Value;
                    var currentApp = app.Value;

                    var am = (global::Android.Media.AudioManager)ctx.GetSystemService(global::Android.Content.Context.AudioService);

                    // The platform version as an int, for example 26 on Android 8.0, the first
                    // level that has AudioFocusRequest and its Builder.
                    var sdk = (int)global::Android.OS.Build.VERSION.SdkInt;

                    if (isActive)
                    {
                        global::Android.Media.AudioFocusRequestClass aofr;
                        global::Android.Media.AudioFocusRequest result;

                        if (sdk >= 26)
                        {
                            // The builder gets only the gain type, so the request uses default
                            // attributes; GainTransient asks for temporary focus.
                            aofr = new global::Android.Media.AudioFocusRequestClass.Builder(global::Android.Media.AudioFocus.GainTransient)
                                .Build();

                            result = am.RequestAudioFocus(aofr);

                            // Stored as Some so a later deactivation can abandon this exact
                            // request object.
                            audioFocus = global::Microsoft.FSharp.Core.FSharpOption<global::Android.Media.AudioFocusRequestClass>.Some(aofr);
                        }
                        else
                        {
                            // Before API 26, focus is requested with a listener and the voice-call
                            // stream, and the listener is stored in place of a request object.
                            var listener = new FocusListener();
                            focusListener = listener;
                            result = am.RequestAudioFocus(listener,
                                global::Android.Media.Stream.VoiceCall, global::Android.Media.AudioFocus.GainTransient);
                        }

                        // Sent on both branches once the request call returns, whatever result the
                        // request produced.
                        currentApp.SendBroadcast(new global::Android.Content.Intent("com.android.music.musicservicecommand")
                            .PutExtra("command", "pause"));

                        return;
                    }

                    // Release only happens when a stored request or listener exists, so deactivating
                    // twice, or deactivating when none was stored, changes nothing.
                    if (audioFocus != null || focusListener != null)
                    {
                        // The stored request object is used first; the listener path runs only
                        // when no request was stored.
                        var result = audioFocus != null
                            ? am.AbandonAudioFocusRequest(audioFocus.Value)
                            : am.AbandonAudioFocus(focusListener);

                        // Both fields are cleared before the broadcast, so the next activation
                        // starts from an empty state.
                        audioFocus = null;
                        focusListener = null;

                        currentApp.SendBroadcast(new global::Android.Content.Intent("com.android.music.musicservicecommand")
                            .PutExtra("command", "play"));
                    }
                }
            }
        }

        /// <summary>Gets a binding to the Android AudioManager instance</summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Messenger.Platform.AudioManager.AudioManagerImpl impl
        {
            // Reading this runs ManagerState's static constructor on first use, which builds the
            // instance once; every later read returns that same instance.
            get { return ManagerImpl; }
        }

        [System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class FocusListener : Java.Lang.Object, global::Android.Media.AudioManager.IOnAudioFocusChangeListener
        {
        }

        /// <summary>
        /// Adapts setActive into an F# function value so it can be passed to the AudioManagerImpl
        /// constructor.
        /// </summary>
        [System.Serializable]
        internal sealed class SetActiveFunc : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SetActiveFunc()
            {
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(bool isActive)
            {
                AudioManager.setActive(isActive);

                // F# represents unit as null, so this is the unit return value.
                return null;
            }
        }
    }
}

namespace Messenger.Android.Platform
{
    using static Messenger.Android.Platform.AudioManager;

    /// <summary>
    /// Holds the shared static values behind AudioManager; the static constructor initializes them
    /// together the first time any of them is used.
    /// </summary>
    internal static class ManagerState
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static global::Microsoft.FSharp.Core.FSharpOption<
            global::Android.Media.AudioFocusRequestClass> CurrentFocusRequest;

        [System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Messenger.Platform.AudioManager.AudioManagerImpl ManagerImpl;

        [System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int FocusCounter;

        static ManagerState()
        {
            CurrentFocusRequest = null;

            // The implementation receives setActive through SetActiveFunc, so calls made through
            // impl end up in setActive above.
            ManagerImpl = new global::Messenger.Platform.AudioManager.AudioManagerImpl((
                (global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>)
                new global::Messenger.Android.Platform.AudioManager.SetActiveFunc()));
        }
    }
}
