// Octane.Xamarin.Forms.VideoPlayer replacement: how the video fills the player.
namespace Octane.Xamarin.Forms.VideoPlayer.Constants
{
    public enum FillMode { Resize, ResizeAspect, ResizeAspectFill }
}
