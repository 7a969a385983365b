using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using View = Xamarin.Forms.View;

namespace Messenger
{
    // Pieces of the call screen page written from their callers (CallScreenPage*.cs, App/Layout/CallScreenLayout.cs).
    public static partial class CallScreenPage
    {
        /// <summary>What the call screen's buttons send.</summary>
        public class Message
        {
            Message(int tag) { Tag = tag; }
            /// <summary>The call manager moved the call to another state.</summary>
            public sealed class StateChanged : Message { public readonly CallManager.CallState state; public StateChanged(CallManager.CallState state) : base(3) { this.state = state; } }
            public static Message NewStateChanged(CallManager.CallState state) => new StateChanged(state);
            public int Tag { get; }
            public static Message Accept { get; } = new Message(0);
            public static Message End { get; } = new Message(1);
            public static Message ToggleMicrophone { get; } = new Message(2);
            public static Message ToggleSpeaker { get; } = new Message(4);
            public static Message SwitchCamera { get; } = new Message(5);
            public override string ToString() => new[] { "Accept", "End", "ToggleMicrophone", "StateChanged", "ToggleSpeaker", "SwitchCamera" }[Tag];
        }

        /// <summary>An F# view action as the tap effect's delegate.</summary>
        internal static Action<View> ToViewAction(FSharpFunc<View, Unit> f) => v => f.Invoke(v);

        /// <summary>Sizes of the call screen's button row (pixels unless the name says otherwise).</summary>
        public static class Size
        {
            public static global::Xamarin.Forms.Size screenSize => Platform.DeviceModule.screenSize.Value;
            /// <summary>Five buttons take about 70% of the width (150 px on a 1080 px wide screen).</summary>
            public static double buttonSizePixels => screenSize.Width / 7.2;
            /// <summary>Button size in layout units.</summary>
            public static double buttonSize => buttonSizePixels / Platform.DeviceModule.density.Value;
            public static double spacingBetweenButtons => 16.0;
            public static double safeAreaOffset => Runtime.isiOS ? Platform.Device.SystemSafeAreaInsets.Bottom : 0.0;
        }
    }
}
