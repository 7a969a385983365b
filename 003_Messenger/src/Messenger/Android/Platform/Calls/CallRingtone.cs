using Android.Content;
using Android.Media;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform.Calls
{
    /// <summary>
    /// The incoming call's ring: the device's default ringtone, looping until disposePlayer. A ring asked for stays
    /// wanted until then, so screeOn (the call screen opened, the screen is on) starts it again if it isn't playing.
    /// </summary>
    public static class CallRingtone
    {
        static readonly object gate = new object();
        static MediaPlayer player;
        static bool wanted;

        public static void ringtonePlay()
        {
            lock (gate)
            {
                wanted = true;
                if (player != null && player.IsPlaying)
                    return;
                FSharpOption<Context> context = Static.CurrentContext;
                if (context == null)
                    return;
                player = player ?? new MediaPlayer();
                player.SetDataSource(context.Value, RingtoneManager.GetDefaultUri(RingtoneType.Ringtone));
                player.Looping = true;
                player.Prepare();
                player.Start();
            }
        }

        public static void screeOn()
        {
            bool ring;
            lock (gate)
                ring = wanted && (player == null || !player.IsPlaying);
            if (ring)
                ringtonePlay();
        }

        public static void disposePlayer()
        {
            lock (gate)
            {
                wanted = false;
                if (player == null)
                    return;
                player.Stop();
                player.Release();
                player = null;
            }
        }
    }
}
