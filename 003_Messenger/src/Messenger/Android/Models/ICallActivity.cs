namespace Messenger.Android.Models
{
    /// <summary>
    /// The activity side of the call screen: the window flags follow the screen being opened or closed.
    /// </summary>
    public interface ICallActivity
    {
        void CallScreenClosed();

        void CallScreenOpened();

        void LocalVideoOn();
    }
}
