using Xamarin.Forms;

namespace Messenger.Xamarin.RecordingVoice
{
    /// <summary>
    /// The microphone button of the chat input: pressed to record a voice message, swiped up to
    /// lock the recording and swiped left to cancel it.
    /// </summary>
    public class RecordingVoiceView : ContentView
    {
    }
}
