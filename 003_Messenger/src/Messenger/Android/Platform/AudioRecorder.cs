using System;
using System.Collections.Generic;
using System.IO;
using Android.Media;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Recording = Messenger.Platform.AudioRecorder.Recording;
using Recorded = Messenger.Platform.AudioRecorder.Recorded;
using Error = Messenger.Platform.AudioRecorder.Error;

namespace Messenger.Android.Platform
{
    /// <summary>
    /// The voice recorder the shared AudioRecorder.Api calls (RecorderState builds the Api): a
    /// MediaRecorder per recording, kept in RecorderState.RecorderSessions under its file's path.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AudioRecorder
    {
        static readonly Dictionary<string, DateTime> startedAt = new Dictionary<string, DateTime>();

        /// <summary>Runs the work when the async is started; a failure is the result's Unknown error.</summary>
        static FSharpAsync<FSharpResult<T, Error>> run<T>(Func<T> work) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpResult<T, Error>>>.FromConverter(_ =>
            {
                FSharpResult<T, Error> result;
                try { result = FSharpResult<T, Error>.NewOk(work()); }
                catch (Exception e) { result = FSharpResult<T, Error>.NewError(Error.NewUnknown(e)); }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result);
            }));

        /// <summary>Starts recording the microphone into the file of that name in the cache folder (Ogg/Opus).</summary>
        internal sealed class StartRecordingFunc : OptimizedClosures.FSharpFunc<string, bool, FSharpAsync<FSharpResult<Recording, Error>>>
        {
            public override FSharpAsync<FSharpResult<Recording, Error>> Invoke(string name, bool infinite) => run(() =>
            {
                var path = Path.Combine(global::Android.App.Application.Context.CacheDir.AbsolutePath, name);
                var recorder = new MediaRecorder();
                recorder.SetAudioSource(AudioSource.Mic);
                recorder.SetOutputFormat(OutputFormat.Ogg);
                recorder.SetAudioEncoder(AudioEncoder.Opus);
                recorder.SetOutputFile(path);
                recorder.Prepare();
                recorder.Start();
                lock (startedAt)
                {
                    RecorderState.RecorderSessions[path] = recorder;
                    RecorderState.SessionCounter++;
                    startedAt[path] = DateTime.UtcNow;
                }
                return new Recording(path);
            });
        }

        /// <summary>Stops the recording: its file and length (the waveform is read later).</summary>
        internal sealed class StopRecordingFunc : FSharpFunc<Recording, FSharpAsync<FSharpResult<Recorded, Error>>>
        {
            public override FSharpAsync<FSharpResult<Recorded, Error>> Invoke(Recording recording) => run(() =>
            {
                MediaRecorder recorder;
                DateTime started;
                lock (startedAt)
                {
                    recorder = RecorderState.RecorderSessions[recording.Path];
                    started = startedAt[recording.Path];
                    RecorderState.RecorderSessions.Remove(recording.Path);
                    startedAt.Remove(recording.Path);
                }
                recorder.Stop();
                recorder.Release();
                return new Recorded(recording.Path, DateTime.UtcNow - started, new byte[0]);
            });
        }

        /// <summary>The bytes of a recorded file.</summary>
        internal sealed class ReadRecordingFunc : FSharpFunc<string, FSharpAsync<FSharpResult<byte[], Error>>>
        {
            public override FSharpAsync<FSharpResult<byte[], Error>> Invoke(string path) => run(() => File.ReadAllBytes(path));
        }
    }
}
