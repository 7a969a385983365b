/*
 * Builds the communication profile screen for one chat as a three-column Fabulous grid: a back
 * button, the supplied header, three round action buttons, a link row, the menu panel and a
 * contact section that falls back to the supplied not-found animation. Each tap gesture wraps the
 * dispatch function in a command object and invokes it, so user actions go back into the update
 * loop as messages. The grid is keyed by the chat id, so the view differ can tell the grids of
 * different chats apart.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Fabulous;
using Fabulous.XamarinForms;
using Plugin.Media;
using Xamarin.Forms;

using FabulousView = Fabulous.XamarinForms.View;
using static Fabulous.XamarinForms.InputTypes;
using Octane.Xamarin.Forms.VideoPlayer;
using static Messenger.Shared.Client;


namespace Messenger.CommunicationProfile.Profile
{
    [RequireQualifiedAccess]
    public static partial class CommunicationProfilePage
    {
        /// <summary>
        /// Only builds view elements. Nothing is dispatched until a tap fires one of the gesture
        /// commands, and model, dispatch and the notification flag are captured by those closures.
        /// </summary>
        internal static ViewElement CreateProfileView(Model model, FSharpFunc<Message, Unit> dispatch, 
            bool notificationsDisabled, ViewElement header, 
            ViewElement notFoundAnimation, int chatId, Unit unitVar)
        {
            // The arrowLeft tuple supplies the glyph text (Item1) and the font family that renders
            // it (Item2). The other icons are used the same way.
            var backButton = 
                FabulousView.Label(
                        text: Icons.arrowLeft.Item1,
                        textColor: Color.Black, 
                        fontSize: 24,
                        horizontalOptions: LayoutOptions.Center,
                        verticalOptions: LayoutOptions.Center, 
                        fontFamily: Icons.arrowLeft.Item2);
            // Wrapping the label in a padded ContentView makes the tap area larger than the glyph.
            // It spans all three columns, but Start alignment keeps it on the left edge.
            var menu =
                FabulousView.ContentView(
                        margin: new Thickness(16, 12, 0, 24),
                        padding: new Thickness(6),
                        horizontalOptions: LayoutOptions.CenterAndExpand,
                        verticalOptions: LayoutOptions.CenterAndExpand,
                        content: backButton)
                    .WithGestureRecognizers(
                        FabulousView.TapGestureRecognizer(
                            command: (unitVar) => new BackButtonCommand(dispatch).Invoke(null)))
                    .WithCreated(new FirstResponderSetter())
                    .WithRow(0)
                    .WithColumnSpan(3)
                    .WithHorizontalOptions(LayoutOptions.Start);

            var chatView = 
                header
                    .WithMargin(new Thickness(16, 0, 0, 24))
                    .WithRow(1)
                    .WithColumnSpan(3);
                    
            
            // Unlike the other two buttons, which pass true, this one passes
            // model.popup.isErrorView as its flag argument.
            var addPerson =
                View.roundButton(
                        Localization.Resources.CommunicationProfilePage_Add,
                        50d,
                        Icons.addPersonCircuit.Item1,
                        Icons.addPersonCircuit.Item2,
                        model.popup.isErrorView,
                        ListModule.OfArray(new ViewElement[]
                        {
                            FabulousView.TapGestureRecognizer(command: (unitVar) => new AddPersonCommand(model, dispatch).Invoke(null))
                        }))
                    .WithColumn(0)
                    .WithRow(2)
                    .WithMargin(new Thickness(8, 8, 8, 0));
            // Label and icon swap together: when notificationsDisabled is true the button shows
            // Notice with notificationCircuit, otherwise Mute with notificationTurnOffCircuit. The
            // current flag is handed to ChangeNotificationSilentDispatcher.
            var muteNotification =
                View.roundButton(
                        notificationsDisabled ? Localization.Resources.CommunicationProfilePage_Notice : Localization.Resources.CommunicationProfilePage_Mute,
                        50d,
                        notificationsDisabled ? Icons.notificationCircuit.Item1 : Icons.notificationTurnOffCircuit.Item1,
                        notificationsDisabled ? Icons.notificationCircuit.Item2 : Icons.notificationTurnOffCircuit.Item2,
                        true,
                        ListModule.OfArray(new ViewElement[]
                        {
                            FabulousView.TapGestureRecognizer(
                                command: (unitVar) => new ChangeNotificationSilentDispatcher( 
                                    dispatch, notificationsDisabled).Invoke(null))
                        }))
                    .WithColumn(1)
                    .WithRow(2)
                    .WithMargin(new Thickness(8, 8, 8, 0));
            var more = View.roundButton(Localization.Resources.CommunicationProfilePage_More,
                        50d,
                        Icons.moreCircuit.Item1,
                        Icons.moreCircuit.Item2,
                        true,
                        ListModule.OfArray(new ViewElement[]
                        {
                            FabulousView.TapGestureRecognizer(command: (unitVar) => new MoreCommand(dispatch).Invoke(null))
                        }))
                    .WithColumn(2)
                    .WithRow(2)
                    .WithMargin(new Thickness(8, 8, 8, 0));
            // Row 5 is the fixed 48-unit row in the grid definition below.
            var bottomView =
                    View.MenuPanel
                    .menuButtons(model, dispatch)
                        .WithMargin(new Thickness(0, 0, 0, 8))
                        .WithRow(5)
                        .WithColumnSpan(3);
            // Row placement comes from WithRow, not from the position in the children array, so
            // this link row sits above the menu panel despite being listed after it.
            var linkView =
                    View.showLink(model, dispatch)
                        .WithMargin(new Thickness(16, 24, 0, 24))
                        .WithRow(3)
                        .WithColumnSpan(3);
            // The contact view comes back as an F# option. A None option is null in .NET, so the
            // ?. yields null and the ?? substitutes notFoundAnimation. Either way it lands in the
            // final Star row.
            var gridArray = new ViewElement[]
                {
                    menu,
                    chatView,
                    addPerson,
                    muteNotification,
                    more,
                    bottomView,
                    linkView,
                    (View.MenuPanel.ContactPage.view(model, dispatch)?.Value ?? notFoundAnimation)
                        .WithRow(6)
                        .WithColumnSpan(3),
                };
            // Columns are three equal Star widths. Rows 0 to 4 size to their content, row 5 is
            // fixed at 48 and row 6 takes the remaining height. No child is assigned to row 4.
            var gekoBeta123 = FabulousView.Grid(
                columnDefinitions: new Dimension[] {Dimension.Star, Dimension.Star, Dimension.Star},
                rowDefinitions: new Dimension[] {Dimension.Auto, Dimension.Auto, Dimension.Auto, Dimension.Auto, Dimension.Auto, Dimension.NewAbsolute(48d), Dimension.Star},
                children: gridArray)
                    .WithKey(chatId.ToString(CultureInfo.InvariantCulture));
            return gekoBeta123;
        }
    }
}
