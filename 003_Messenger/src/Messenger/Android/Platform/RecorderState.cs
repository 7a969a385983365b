/*
 * Holds static state for Android audio recording: a map from string keys to MediaRecorder
 * instances, an int counter, and an AudioRecorder.Api built once in the static constructor. The
 * Api is assembled from three function objects defined in AudioRecorder, one each for starting,
 * stopping and reading a recording, and each returns an asynchronous result that holds either a
 * value or an Error.
 */
namespace Messenger.Android.Platform
{
    using System.Collections.Generic;

    internal static class RecorderState
    {
        /// <summary>
        /// Keyed by string; Dictionary throws when Add is given a key that is already present, and
        /// when the indexer reads a key that is absent.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Dictionary<string, global::Android.Media.MediaRecorder> RecorderSessions;

        [System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Messenger.Platform.AudioRecorder.Api RecorderApi;

        [System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int SessionCounter;

        static RecorderState()
        {
            RecorderSessions = new Dictionary<string, global::Android.Media.MediaRecorder>();

            // Start is curried, taking a string and then a bool and yielding an async Recording or
            // Error; stop takes a Recording and yields a Recorded, and read takes a string and
            // yields the bytes.
            RecorderApi = new global::Messenger.Platform.AudioRecorder.Api((
                (global::Microsoft.FSharp.Core.FSharpFunc<
                    string, global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<
                        global::Messenger.Platform.AudioRecorder.Recording, global::Messenger.Platform.AudioRecorder.Error>>>>)
                new global::Messenger.Android.Platform.AudioRecorder.StartRecordingFunc()), (
                (global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Messenger.Platform.AudioRecorder.Recording, global::Microsoft.FSharp.Control.FSharpAsync<
                        global::Microsoft.FSharp.Core.FSharpResult<
                            global::Messenger.Platform.AudioRecorder.Recorded, global::Messenger.Platform.AudioRecorder.Error>>>)
                new global::Messenger.Android.Platform.AudioRecorder.StopRecordingFunc()),
                ((global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<
                    global::Microsoft.FSharp.Core.FSharpResult<
                        byte[], global::Messenger.Platform.AudioRecorder.Error>>>)
                new global::Messenger.Android.Platform.AudioRecorder.ReadRecordingFunc()));
        }
    }
}
