/*
 * Supplies the voice recording icons as glyph and font family pairs, the microphone button whose
 * look follows the recording state, and the row of controls shown while a recording runs. Both
 * views read model.voiceRecording. The row also binds three of its views to refs kept in that
 * model and sends a stop message through dispatch when Cancel is tapped.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    /// <summary>
    /// The voice recording panel: its icons (glyph, font family) and the microphone button's frame,
    /// which shows the send icon while a recording runs.
    /// </summary>
    public static class VoicePanel
    {
        public static Tuple<string, string> micIconParts => Icons.micCircuit;
        public static Tuple<string, string> deleteIconParts => Icons.deleteCircuit;
        public static Tuple<string, string> sendIconParts => Icons.selveliaSendCircuit2;
        public static Tuple<string, string> unlockIconParts => Icons.unlockCircuit;
        public static Tuple<string, string> upArrowParts => Icons.upArrow;
        public static Tuple<string, string> playIconParts => Icons.playCircuit;
        public static Tuple<string, string> pauseIconParts => Icons.pauseFilled;
        /// <summary>
        /// The same pair as sendIconParts.
        /// </summary>
        public static Tuple<string, string> extraIconParts => Icons.selveliaSendCircuit2;

        public static ViewElement animatedFrame(Messenger.Models.ChatPage.Model model)
        {
            // Tag 2 of the recording state union is the only case that switches the button to the
            // send icon; every other case shows the microphone.
            bool recording = model.voiceRecording.recordingState.Tag == 2;
            Tuple<string, string> icon = recording ? sendIconParts : micIconParts;
            // The glyph scales with the configured font size: 12 gives 24 and 16 gives 32, and the
            // frame's corner radius takes the same value.
            double size = 24d * Messenger.Shared.Config.Current.FontSize / 12d;
            ViewElement label = Fabulous.XamarinForms.View.Label(text: icon.Item1, fontFamily: icon.Item2, fontSize: Fonts.size(size),
                textColor: recording ? Color.White : Color.Black, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center);
            return Fabulous.XamarinForms.View.Frame(content: label, cornerRadius: size, hasShadow: false, padding: new Thickness(8d),
                backgroundColor: recording ? Color.FromHex("#4A90E2") : Color.Transparent);
        }

        /// <summary>
        /// Over the input while a recording runs: the time counter (the page's timer writes it), the lock frame
        /// (a swipe up locks the recording) and Cancel (drops it).
        /// </summary>
        public static ViewElement recordingPanel(Messenger.Models.ChatPage.Model model, FSharpFunc<Messenger.ChatPage.Model.Message, Unit> dispatch)
        {
            var voice = model.voiceRecording;
            // RefAttribKey binds voice.durationLabel to the created label, so the label can be
            // written without rebuilding this view.
            var counter = Fabulous.XamarinForms.View.Label(text: global::Localization.Resources.RecordingAudioPanel_StartingTime, verticalOptions: LayoutOptions.Center)
                .WithAttribute(ViewElement.RefAttribKey, voice.durationLabel.Unbox);
            // voice.opusObserver is bound to the lock frame in the same way.
            var lockFrame = Fabulous.XamarinForms.View.Frame(content: Fabulous.XamarinForms.View.Label(text: unlockIconParts.Item1, fontFamily: unlockIconParts.Item2),
                hasShadow: false, padding: new Thickness(4d)).WithAttribute(ViewElement.RefAttribKey, voice.opusObserver.Unbox);
            // A tap dispatches StopVoiceRecording with the arguments false, null, false and true;
            // voice.ringAnim is bound to the Cancel label.
            var cancel = Fabulous.XamarinForms.View.Label(text: global::Localization.Resources.ChatPage_Cancel, verticalOptions: LayoutOptions.Center,
                gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(() => dispatch.Invoke(Messenger.ChatPage.Model.Message.NewStopVoiceRecording(false, null, false, true))) })
                .WithAttribute(ViewElement.RefAttribKey, voice.ringAnim.Unbox);
            // The row and its three children are built in every state; IsRecording only decides
            // whether it is visible.
            return Fabulous.XamarinForms.View.StackLayout(orientation: StackOrientation.Horizontal, isVisible: voice.recordingState.IsRecording, children: new[] { counter, lockFrame, cancel });
        }
    }
}
