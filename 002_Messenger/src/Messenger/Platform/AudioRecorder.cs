/*
 * Wraps the voice recorder that the head registers as an Api in Dependency.Container, and models
 * the recorder's results and the voice panel's states as F#-style unions told apart by an integer
 * Tag. impl looks the Api up on first use only and keeps it, so the registration has to be in
 * place before any recorder function is first invoked. startRecording and stopRecording pass their
 * arguments straight to the registered start and stop. generateWaveform reads a file's bytes
 * through the registered read and reduces them to 100 peak samples; an Error result is passed on
 * unchanged.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Platform
{
    /// <summary>
    /// The voice recorder: the head registers its start, stop and read functions (Api) in
    /// Dependency.Container; the chat page records through startRecording / stopRecording and
    /// reads the waveform of a recorded file (generateWaveform).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AudioRecorder
    {
        /// <summary>A recording under way, into the file at path.</summary>
        [Serializable]
        public sealed class Recording
        {
            public readonly string path;
            public Recording(string path) { this.path = path; }
            public string Path => path;
        }

        /// <summary>A finished recording: its file (path), length and waveform (empty until read).</summary>
        [Serializable]
        public sealed class Recorded
        {
            public readonly string path;
            public readonly TimeSpan duration;
            public readonly byte[] waveform;
            public Recorded(string path, TimeSpan duration, byte[] waveform)
            {
                this.path = path;
                this.duration = duration;
                this.waveform = waveform;
            }
            public string Path => path;
        }

        /// <summary>Why the recorder failed (F# union: Unknown of exn).</summary>
        [Serializable]
        public abstract class Error
        {
            public static Error NewUnknown(Exception item) => new Unknown(item);

            public sealed class Unknown : Error
            {
                public readonly Exception item;
                internal Unknown(Exception item) { this.item = item; }
                public Exception Item => item;
            }

            /// <summary>
            /// An Unknown prints its exception's message after "Unknown ", or nothing after it when
            /// item is null, because ?. gives null and string concatenation treats null as empty.
            /// </summary>
            public override string ToString() => this is Unknown u ? "Unknown " + u.item?.Message : GetType().Name;
        }

        /// <summary>
        /// The voice panel's state (F# union): None, Stopped, Recording (tag 2, as the chat page
        /// reads it), Recorded, Playing, Error.
        /// </summary>
        [Serializable]
        public class State
        {
            public static class Tags
            {
                /// <summary>
                /// These values index the name array in ToString, so reordering them means
                /// reordering that array too.
                /// </summary>
                public const int None = 0, Stopped = 1, Recording = 2, Recorded = 3, Playing = 4, Error = 5;
            }

            internal State(int tag) { Tag = tag; }

            public int Tag { get; }

            /// <summary>
            /// The states that carry no data are shared instances; Recording, Recorded and Error
            /// carry data, so a reader checks Tag or the Is property and then casts to the nested
            /// subclass to get its item.
            /// </summary>
            public static State None { get; } = new State(Tags.None);
            public static State Stopped { get; } = new State(Tags.Stopped);
            public static State Playing { get; } = new State(Tags.Playing);
            public static State NewRecording(AudioRecorder.Recording item) => new Recording(item);
            public static State NewRecorded(AudioRecorder.Recorded item) => new Recorded(item);
            public static State NewError(AudioRecorder.Error item) => new Error(item);

            public bool IsNone => Tag == Tags.None;
            public bool IsRecording => Tag == Tags.Recording;
            public bool IsStopped => Tag == Tags.Stopped;
            public bool IsRecorded => Tag == Tags.Recorded;
            public bool IsPlaying => Tag == Tags.Playing;
            public bool IsError => Tag == Tags.Error;

            public sealed class Recording : State
            {
                public readonly AudioRecorder.Recording item;
                internal Recording(AudioRecorder.Recording item) : base(Tags.Recording) { this.item = item; }
                public AudioRecorder.Recording Item => item;
            }

            public sealed class Recorded : State
            {
                public readonly AudioRecorder.Recorded item;
                internal Recorded(AudioRecorder.Recorded item) : base(Tags.Recorded) { this.item = item; }
                public AudioRecorder.Recorded Item => item;
            }

            public sealed class Error : State
            {
                public readonly AudioRecorder.Error item;
                internal Error(AudioRecorder.Error item) : base(Tags.Error) { this.item = item; }
                public AudioRecorder.Error Item => item;
            }

            /// <summary>
            /// A Tag outside 0 to 5 would fall outside this array.
            /// </summary>
            public override string ToString() => new[] { "None", "Stopped", "Recording", "Recorded", "Playing", "Error" }[Tag];
        }

        /// <summary>
        /// The head's recorder: start (file name, whether to record until stopped), stop, read
        /// (the bytes of a recorded file).
        /// </summary>
        [Serializable]
        public sealed class Api
        {
            public readonly FSharpFunc<string, FSharpFunc<bool, FSharpAsync<FSharpResult<Recording, Error>>>> start;
            public readonly FSharpFunc<Recording, FSharpAsync<FSharpResult<Recorded, Error>>> stop;
            public readonly FSharpFunc<string, FSharpAsync<FSharpResult<byte[], Error>>> read;

            public Api(FSharpFunc<string, FSharpFunc<bool, FSharpAsync<FSharpResult<Recording, Error>>>> start,
                FSharpFunc<Recording, FSharpAsync<FSharpResult<Recorded, Error>>> stop,
                FSharpFunc<string, FSharpAsync<FSharpResult<byte[], Error>>> read)
            {
                this.start = start;
                this.stop = stop;
                this.read = read;
            }
        }

        /// <summary>
        /// Lazy runs the lookup once, on the first Value read, and every later call gets the same
        /// Api.
        /// </summary>
        public static readonly Lazy<Api> impl = new Lazy<Api>(() =>
            ((FSharpFunc<Unit, Dependency.IDependency<Api>>)Dependency.Container.deps[typeof(Api)]).Invoke(null).Dependency);

        /// <summary>
        /// The function is curried: the file name comes first, then the flag for recording until
        /// stopped. impl.Value is read only when the inner function runs, so building this before
        /// registration does not resolve the Api.
        /// </summary>
        public static FSharpFunc<string, FSharpFunc<bool, FSharpAsync<FSharpResult<Recording, Error>>>> startRecording =>
            FuncConvert.FromFunc((string name) => FuncConvert.FromFunc((bool infinite) => impl.Value.start.Invoke(name).Invoke(infinite)));

        public static FSharpFunc<Recording, FSharpAsync<FSharpResult<Recorded, Error>>> stopRecording =>
            FuncConvert.FromFunc((Recording recording) => impl.Value.stop.Invoke(recording));

        /// <summary>
        /// The waveform of a recorded file: 100 samples, each the loudest byte of its stretch.
        /// </summary>
        public static FSharpFunc<string, FSharpAsync<FSharpResult<byte[], Error>>> generateWaveform =>
            FuncConvert.FromFunc((string path) => ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(impl.Value.read.Invoke(path),
                FuncConvert.FromFunc((FSharpResult<byte[], Error> read) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(read.IsError ? read :
                    FSharpResult<byte[], Error>.NewOk(Samples(read.ResultValue))))));

        /// <summary>
        /// Spreads the bytes evenly over 100 slots and keeps each slot's loudest byte. With 250
        /// bytes, i = 0 to 2 land in slot 0 and i = 3 and 4 land in slot 1, since 4 × 100 / 250 is
        /// 1.6, which truncates to 1. With no bytes every slot stays 0. With 50 bytes only the even
        /// slots are filled (s = 2i), and the odd ones stay 0.
        /// </summary>
        static byte[] Samples(byte[] bytes)
        {
            byte[] samples = new byte[100];
            for (int i = 0; i < bytes.Length; i++)
            {
                // The long product avoids overflowing int when the byte count is large. Because i
                // is below bytes.Length, s always falls in 0 to 99.
                int s = (int)((long)i * samples.Length / bytes.Length);
                // Each byte is read as signed, so 0xFF counts as 1 and 0x80 counts as 128. That
                // magnitude never exceeds 128, so the cast back to byte keeps it.
                samples[s] = Math.Max(samples[s], (byte)Math.Abs((int)(sbyte)bytes[i]));
            }
            return samples;
        }
    }
}
