/*
 * Static helpers with no state of their own: run turns a request into an Elm command, entry builds
 * a text Entry element from attributes, and inputChannel wraps an id and an access hash.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using static MtProto.Client.Client;

namespace Messenger
{
    /// <summary>
    /// What the contacts, group and channel pages share: a request run as a command (an Updates answer
    /// goes to the update handler first, so new chats and memberships reach the chats list) and an entry.
    /// </summary>
    internal static class PageRequests
    {
        /// <summary>
        /// The request runs on the current client when the command runs. Errors are not handled
        /// here but reach toMsg like any result, so the caller decides what a failure means.
        /// </summary>
        internal static FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>> run<T, TMsg>(Request<T, RequestError> request, Func<FSharpResult<T, RequestError>, TMsg> toMsg) =>
            Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Request.executeAsync(Shared.Client.current, request),
                FuncConvert.FromFunc<FSharpResult<T, RequestError>, FSharpAsync<TMsg>>(result =>
                {
                    if (result.IsOk && result.ResultValue is Updates updates)
                        Update.handleUpdates(updates);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(toMsg(result));
                })));

        internal static ViewElement entry(string text, string placeholder, Action<string> changed, Keyboard keyboard = null)
        {
            // Capacity 4 covers the most attributes added below. The keyboard is set only when one
            // is given, so a null leaves the control's default.
            var b = new AttributesBuilder(4);
            b.Add(ViewAttributes.TextAttribKey, text);
            b.Add(ViewAttributes.PlaceholderAttribKey, placeholder);
            // Each text change calls changed with the new text value.
            b.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>((_, a) => changed(a.NewTextValue)));
            if (keyboard != null) b.Add(ViewAttributes.KeyboardAttribKey, keyboard);
            return ViewElement.Create(FuncConvert.FromFunc(() => new Entry()),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> p, ViewElement c, Entry t) => ViewBuilders.UpdateEntry(p, c, t)),
                FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)), b);
        }

        internal static InputChannel inputChannel(int channelId, long accessHash) =>
            InputChannel.NewInputChannelEntry(new InputChannelEntry(channelId, accessHash));
    }
}
