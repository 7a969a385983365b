using Messenger.Platform;

namespace Messenger.Android.Platform
{
    /// <summary>
    /// Plays a notification's sound. The host has no speaker: the sound played is written to the log.
    /// </summary>
    public partial class NotificationSoundPlayer : INotificationSoundPlayer
    {
        public void Play(Messenger.Shared.Storage.Types.Notification.Sound sound)
        {
            global::Log.trace("Messenger/Android/NotificationSoundPlayer").Invoke("Play " + sound);
        }
    }
}
