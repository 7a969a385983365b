using System;
using Fabulous;
using Fabulous.XamarinForms;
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
        public static Tuple<string, string> extraIconParts => Icons.selveliaSendCircuit2;

        public static ViewElement animatedFrame(Messenger.Models.ChatPage.Model model)
        {
            bool recording = model.voiceRecording.acpf.Tag == 2;
            Tuple<string, string> icon = recording ? sendIconParts : micIconParts;
            double size = 24d * Messenger.Shared.Config.Current.FontSize / 12d;
            ViewElement label = Fabulous.XamarinForms.View.Label(text: icon.Item1, fontFamily: icon.Item2, fontSize: Fonts.size(size),
                textColor: recording ? Color.White : Color.Black, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center);
            return Fabulous.XamarinForms.View.Frame(content: label, cornerRadius: size, hasShadow: false, padding: new Thickness(8d),
                backgroundColor: recording ? Color.FromHex("#4A90E2") : Color.Transparent);
        }
    }
}
