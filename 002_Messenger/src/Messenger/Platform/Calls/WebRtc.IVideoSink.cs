using Microsoft.FSharp.Core;

namespace Messenger.Platform.Calls
{
    /// <summary>
    /// The WebRTC side of calls. Only the video sink (what a video frame view draws into) is written
    /// here; the rest comes with the calls part.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class WebRtc
    {
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial interface IVideoSink
        {
        }
    }
}
