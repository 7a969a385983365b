using Android.Media;

namespace Messenger.Android.Renderers
{
    /// <summary>
    /// Prepared listener of the GIF video: a GIF plays in a loop.
    /// </summary>
    public class OnPreparedListner : Java.Lang.Object, MediaPlayer.IOnPreparedListener
    {
        public void OnPrepared(MediaPlayer mp)
        {
            mp.Looping = true;
        }
    }
}
