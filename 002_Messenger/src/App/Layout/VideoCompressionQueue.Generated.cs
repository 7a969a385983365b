/*
 * Holds process-wide video compression state: a set of seen keys, a lazily built encoder and media
 * helper, and a running message queue, all created once when the class is first used.
 */
namespace App.Layout
{
    static class VideoCompressionState
    {
        internal static readonly System.Collections.Generic.HashSet<string> SeenKeys = new System.Collections.Generic.HashSet<string>();
        /// <summary>
        /// The factory builds the encoder only on the first read of Encoder.Value.
        /// </summary>
        internal static readonly System.Lazy<Messenger.Platform.VideoEncoder> Encoder = Microsoft.FSharp.Control.LazyExtensions.Create<Messenger.Platform.VideoEncoder>(new Messenger.Server.VideoCompressionQueue.VideoEncoderFactory());
        internal static readonly System.Lazy<Messenger.Platform.IMediaHelper> MediaHelper = Microsoft.FSharp.Control.LazyExtensions.Create<Messenger.Platform.IMediaHelper>(new Messenger.Server.VideoCompressionQueue.MediaHelperFactory());
        /// <summary>
        /// Start runs the queue loop as soon as this class initializes, and the null argument
        /// passes no cancellation token.
        /// </summary>
        internal static readonly Microsoft.FSharp.Control.FSharpMailboxProcessor<Messenger.Server.VideoCompressionQueue.Msg> CompressionQueue = Microsoft.FSharp.Control.FSharpMailboxProcessor<Messenger.Server.VideoCompressionQueue.Msg>.Start(new Messenger.Server.VideoCompressionQueue.QueueLoopFunction(), null);
        internal static int InitState;
    }
}
