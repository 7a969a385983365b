/*
 * Gives the shared calls code its WebRTC manager: every read of Dependency builds a new
 * WebRtcManager, so no instance is shared between reads.
 */
using Messenger.Platform.Dependency;

namespace Messenger.Android.Platform.Calls
{
    public static partial class WebRtc
    {
        public class WebRtcManagerDependency : IDependency<Messenger.Platform.Calls.WebRtc.IWebRtcManager>
        {
            Messenger.Platform.Calls.WebRtc.IWebRtcManager IDependency<Messenger.Platform.Calls.WebRtc.IWebRtcManager>.Dependency =>
                new WebRtcManager();
        }
    }
}
