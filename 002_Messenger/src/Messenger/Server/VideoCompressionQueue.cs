/*
 * Runs video compression through a mailbox loop. Each Msg names a source and destination file, a
 * cancellation source and a reply channel. The loop takes one message, awaits the encoder's
 * CompressToMp4, posts the Ok or Error result back and only then receives the next message, so one
 * loop handles one compression at a time. The two factory classes resolve a VideoEncoder or an
 * IMediaHelper from the dependency container by type.
 */
using System.Threading;
using Messenger.Platform;
using Messenger.Platform.Dependency;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Server
{
    /// <summary>
    /// One worker (App.Layout.VideoCompressionState.CompressionQueue) compresses videos one at a
    /// time with the platform VideoEncoder.
    /// </summary>
    public static class VideoCompressionQueue
    {
        /// <summary>Compress source into destination, then answer on the reply channel.</summary>
        public sealed class Msg
        {
            public Msg(string source, string destination, CancellationTokenSource cts, FSharpAsyncReplyChannel<FSharpResult<string, string>> reply)
            {
                Source = source; Destination = destination; Cts = cts; Reply = reply;
            }
            public string Source { get; }
            public string Destination { get; }
            /// <summary>
            /// Handed straight to CompressToMp4, so whoever holds this source can cancel the
            /// compression of this one message.
            /// </summary>
            public CancellationTokenSource Cts { get; }
            public FSharpAsyncReplyChannel<FSharpResult<string, string>> Reply { get; }
        }

        /// <summary>
        /// Finds the entry for T in Container.deps, casts it to a unit-taking function returning
        /// IDependency&lt;T&gt;, calls it with unit (null) and unwraps Dependency. An entry of
        /// another shape fails the cast.
        /// </summary>
        private static T resolve<T>() => ((FSharpFunc<Unit, IDependency<T>>)Container.deps[typeof(T)]).Invoke(null).Dependency;

        internal sealed class VideoEncoderFactory : FSharpFunc<Unit, VideoEncoder>
        {
            public override VideoEncoder Invoke(Unit unitVar) => resolve<VideoEncoder>();
        }

        internal sealed class MediaHelperFactory : FSharpFunc<Unit, IMediaHelper>
        {
            public override IMediaHelper Invoke(Unit unitVar) => resolve<IMediaHelper>();
        }

        internal sealed class QueueLoopFunction : FSharpFunc<FSharpMailboxProcessor<Msg>, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<Msg> inbox)
            {
                var b = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Delay defers the work until the workflow runs, so building the loop value does
                // not receive anything yet.
                return b.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                    b.Bind(inbox.Receive(null), FuncConvert.FromFunc<Msg, FSharpAsync<Unit>>(msg =>
                        b.Bind(global::App.Layout.VideoCompressionState.Encoder.Value.CompressToMp4(msg.Source, msg.Destination, msg.Cts, FuncConvert.FromFunc<int, Unit>(p => null)),
                            FuncConvert.FromFunc<FSharpResult<string, string>, FSharpAsync<Unit>>(r =>
                            {
                                // The result goes back on the message's own channel before the
                                // loop returns to Receive. Invoke(inbox) builds the same delayed
                                // workflow again, so the next message is only taken after this
                                // reply.
                                msg.Reply.Reply(r);
                                return Invoke(inbox);
                            }))))));
            }
        }

        /// <summary>
        /// The media to send after compression: None keeps the original media (the upload then
        /// sends the file as picked).
        /// </summary>
        public static FSharpAsync<FSharpOption<InputMedia>> compressMedia(InputMedia media, long randomId, CancellationTokenSource cts) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<InputMedia>>(null);
    }
}
