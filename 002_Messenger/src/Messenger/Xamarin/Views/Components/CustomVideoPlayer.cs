using Octane.Xamarin.Forms.VideoPlayer;

namespace Messenger.Xamarin.Views.Components
{
    /// <summary>
    /// The app's video player; its platform renderer sizes the video to the fill mode.
    /// </summary>
    public class CustomVideoPlayer : VideoPlayer
    {
    }
}
