/*
 * Updates a progress label's text from an F# callback. ProgressValueHandler receives each new text
 * and queues it with Device.BeginInvokeOnMainThread, so the label is written on the UI thread even
 * when the value comes from another thread. SetLabelTextAction captures the label and that one
 * text, so each queued update sets the text it was created with.
 */
using System;
using Android.Content;
using Android.Widget;
using Messenger.Core;
using static Messenger.Xamarin.ProgressLabel;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Xamarin.Renderers
{
    internal static class LabelUpdates
    {
        [Serializable]
        internal sealed class SetLabelTextAction
        {
            public ProgressLabelView progressLabel;
            public string text;

            public SetLabelTextAction(ProgressLabelView progressLabel, string text)
            {
                this.progressLabel = progressLabel;
                this.text = text;
            }

            internal void Invoke()
            {
                progressLabel.Text = text;
            }
        }

        [Serializable]
        internal sealed class ProgressValueHandler : FSharpFunc<string, Unit>
        {
            public ProgressLabelView progressLabel;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ProgressValueHandler(ProgressLabelView progressLabel)
            {
                this.progressLabel = progressLabel;
            }

            public override Unit Invoke(string text)
            {
                Device.BeginInvokeOnMainThread(new Action(new SetLabelTextAction(progressLabel, text).Invoke));
                // Null is the F# unit value.
                return null;
            }
        }
    }
}
