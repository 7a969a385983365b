/*
 * Builds the one-line label under a message from its optional signature, optional view count,
 * local time and, for outgoing messages only, a sent-status mark, shown white over media and gray
 * elsewhere.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using SentStatus = Messenger.Shared.SystemTypes.SentStatus;

namespace Messenger.SharedControls
{
    /// <summary>The small line under a media message: signature, views, time and (outgoing) the sent mark.</summary>
    public static class DefaultMessageView
    {
        public static ViewElement messageInfo<T>(bool isOutgoing, SentStatus status, FSharpOption<int> views, int date, FSharpOption<string> signature, bool onMedia)
        {
            string time = DateTimeOffset.FromUnixTimeSeconds(date).ToLocalTime().ToString("HH:mm");
            string mark = !isOutgoing ? "" : status == SentStatus.Read ? " ✓✓" : status == SentStatus.Pending ? " …" : status == SentStatus.Failed ? " !" : " ✓";
            // None options arrive as null, so absent parts drop out with their separators:
            // signature "Desk", 12 views, 14:05 and Read give "Desk 12 · 14:05 ✓✓".
            string text = (signature != null ? signature.Value + " " : "") + (views != null ? views.Value + " · " : "") + time + mark;
            return Fabulous.XamarinForms.View.Label(text: text, fontSize: Fonts.size(11d), textColor: onMedia ? Color.White : Color.Gray,
                horizontalOptions: LayoutOptions.End, verticalOptions: LayoutOptions.End);
        }
    }
}
