/*
 * Builds the forward page from its model: a row with Cancel and Forward buttons above a scrolling
 * list of the chats to show. Each row marks whether its chat is selected, and a tap dispatches
 * UpdateSelection with the chat's id; the change of selection itself is left to the page's update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;

namespace Messenger
{
    public static partial class ForwardPage
    {
        /// <summary>A row's title with the peer's status under it.</summary>
        internal static ViewElement titleWithStatus(ForwardToPeer peer, string statusText, ViewElement title, Unit _) =>
            View.StackLayout(children: new[] { title, View.Label(text: statusText, textColor: Color.Gray) }, spacing: 0);

        /// <summary>The forward page: search, the chats to choose (tap toggles), the text to add and Forward.</summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Rows follow the order of peersToShow.
            var rows = model.peersToShow.Select(p =>
            {
                // Selection is checked per row against the model at render time, so the mark
                // follows the latest selectedPeers.
                bool selected = model.selectedPeers.Contains(p.peer.Id);
                return View.Label(text: (selected ? "☑ " : "☐ ") + p.peer.Title.Fullname, padding: new Thickness(12, 8),
                    gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(Message.NewUpdateSelection(p.peer.Id))) });
            }).ToList();
            // Both buttons dispatch the shared Close and Forward messages.
            return View.StackLayout(children: new[] {
                View.StackLayout(orientation: StackOrientation.Horizontal, children: new[] {
                    View.Button(text: global::Localization.Resources.Common_Cancel, command: () => dispatch.Invoke(Message.Close)),
                    View.Button(text: global::Localization.Resources.ForwardPage_Forward, command: () => dispatch.Invoke(Message.Forward)) }),
                View.ScrollView(content: View.StackLayout(children: rows), verticalOptions: LayoutOptions.FillAndExpand) });
        }
    }
}
