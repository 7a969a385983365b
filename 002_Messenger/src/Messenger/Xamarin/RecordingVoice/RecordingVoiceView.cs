using System;
using Fabulous;
using Xamarin.Forms;

namespace Messenger.Xamarin.RecordingVoice
{
    /// <summary>
    /// The microphone button of the chat input: pressed to record a voice message, swiped up to
    /// lock the recording and swiped left to cancel it. The platform's touch handling calls the
    /// commands (PressStarted on touch down, PressReleased on touch up).
    /// </summary>
    public class RecordingVoiceView : ContentView
    {
        public Action PressStartedCommand { get; set; }
        public Action PressReleasedCommand { get; set; }
        public Action SwipeUpCommand { get; set; }
        public Action SwipeLeftCommand { get; set; }
        public bool IsRecording { get; set; }
        public bool IsInfiniteRecording { get; set; }
        public ViewRef<Frame> SwipeUpViewRef { get; set; }
        public ViewRef<Label> SwipeLeftViewRef { get; set; }
    }
}
