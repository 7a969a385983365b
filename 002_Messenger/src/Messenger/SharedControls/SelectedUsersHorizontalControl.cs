/*
 * Builds Fabulous view elements for a horizontal strip of selected users. Each user becomes a
 * rounded green pill holding a tappable close icon and the user's full name. A strip lays such
 * pills side by side in a horizontally scrolling row. Tapping a pill's icon passes the user
 * through the given message function and dispatches the result, so the caller's update logic
 * decides what removal means.
 */
using System;
using Fabulous;
using Fabulous.Messenger.FastList;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Messenger.Core;
using View = Fabulous.XamarinForms.View;

namespace Messenger.SharedControls
{
    public static class SelectedUsersHorizontalControl
    {
        /// <summary>
        /// The frame is 38 high with 4 units of vertical padding, so the single grid row is 38 - 2
        /// * 4 = 30. A corner radius of 19, half the height, gives fully round ends. The icon
        /// column is fixed at 22 and the name column sizes to its text. The close glyph and its
        /// font come from the two halves of Icons.closeFilled. The tap command captures user,
        /// message and dispatch, so each tap sends message(user) for that pill's own user.
        /// </summary>
        public static ViewElement frame<T, TMsg>(T user, String userFullName, String userId, FSharpFunc<T, TMsg> message, FSharpFunc<TMsg, Unit> dispatch)
        {
            // The key attribute set from userId lets the view diff match pills by user id rather
            // than by position. The user is boxed into the FastList item value attribute, so the
            // pill carries its item object.
            var content =
                    View.Frame(
                        backgroundColor: Colors.sea_green,
                        heightRequest: 38,
                        horizontalOptions: LayoutOptions.Center,
                        margin: new Thickness(0),
                        verticalOptions: LayoutOptions.Center,
                        padding: new Thickness(8, 4),
                        cornerRadius: 19,
                        hasShadow: false,
                        content:
                        View.Grid(
                            coldefs: ListModule.OfArray(new InputTypes.Dimension[] {InputTypes.Dimension.NewAbsolute(22), InputTypes.Dimension.Auto}),
                            columnSpacing: 3,
                            rowdefs:
                            ListModule.OfArray(new InputTypes.Dimension[]
                            {InputTypes.Dimension.NewAbsolute(38 - 2 * 4)}),
                            verticalOptions: LayoutOptions.Center,
                            horizontalOptions: LayoutOptions.Center,
                            children:
                                ListModule.OfArray(new ViewElement[]
                                {
                                    View.Label(
                                        fontSize: Fonts.size(15),
                                        fontFamily: Icons.closeFilled
                                            .Item2,
                                        text: Icons.closeFilled.Item1,
                                        gestureRecognizers: ListModule.OfArray(new[]
                                            {
                                                        View.TapGestureRecognizer(
                                                            command: FuncConvert.FromAction(() =>
                                                            dispatch.Invoke(message.Invoke(user))))
                                            }),
                                        textColor: Color.White,
                                        horizontalTextAlignment: TextAlignment.Center,
                                        verticalTextAlignment: TextAlignment.Center,
                                        verticalOptions: LayoutOptions.Fill,
                                        horizontalOptions: LayoutOptions.Fill)
                                        .Row(0)
                                        .Column(0),

                                    View.Label(
                                        fontSize: Fonts.size(17),
                                        characterSpacing: -0.27,
                                        text: userFullName,
                                        textColor: Color.White,
                                        verticalOptions: LayoutOptions.Center,
                                        horizontalOptions: LayoutOptions.Center,
                                        horizontalTextAlignment: TextAlignment.Center,
                                        verticalTextAlignment: TextAlignment.Center)
                                        .Row(0)
                                        .Column(1)
                                })))
                    .WithAttribute(ViewElement.KeyAttribKey, userId)
                    .WithAttribute(FastListExtensions.ItemValueAttribute, (object)user);

            return content;
        }

        /// <summary>
        /// Wraps caller-built pills, such as those from frame, in a horizontal stack spaced 8
        /// apart. The stack sits inside a scroll view whose height of 38 matches the pill height.
        /// The scroll view is hidden when viewChildren is empty, so no blank band shows. The
        /// caller's margin is applied to the scroll view, and the inner stack keeps a zero margin.
        /// </summary>
        public static ViewElement UserStrip(FSharpList<ViewElement> viewChildren, Thickness margin) =>
            View.ScrollView(
                orientation: ScrollOrientation.Horizontal,
                horizontalScrollBarVisibility: ScrollBarVisibility.Never,
                content:
                        View.StackLayout(
                            spacing: 8,
                            children: viewChildren,
                            orientation: StackOrientation.Horizontal,
                            margin: new Thickness(0)
                            ),
                heightRequest: 38,
                isVisible: viewChildren.Length > 0,
                horizontalOptions: LayoutOptions.Fill,
                verticalOptions: LayoutOptions.Fill,
                margin: margin);
            
    }
}
