/*
 * Builds the Fabulous view element for one row of the calls list: the participant's avatar, name,
 * a status line with an icon and call text, and the local call time, all laid out in a Grid with
 * three columns and two rows. The raw phone-call action decides the status colour, text and icon,
 * which become spans, then a formatted string, then labels that serve as grid children. A long-tap
 * context menu and a tap gesture both get the dispatch function. The finished row is keyed by the
 * call id and carries a tuple of the call data as its FastList item value.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Xamarin.Forms;
using MtProto.Api.Scheme.Common;
using Messenger;
using Messenger.Xamarin.Effects;
using Messenger.Shared;
using Messenger.Shared.Storage.Types;
using Fabulous.Messenger.FastList;
using Fabulous.Messenger.Effects.ContextMenuEffect;

namespace Messenger
{
    public static partial class CallsPage
    {
        internal static partial class Views
        {
            /// <summary>
            /// Composes the row from the call's id, date, direction and participant plus the peer's
            /// title and avatar; every child element is built with its own factory, updater and
            /// memo before being placed in the grid.
            /// </summary>
            internal static ViewElement renderCall(Model model, int id, int date, bool @out, long participant, MessageActionPhoneCall raw, PeerData peerData, FSharpFunc<CallsPage.Message, Unit> dispatch)
            {
                // False when the participant's peer id equals the signed-in user's own id; the
                // flag is passed to both the effects source and the tap command.
                var showable = Messenger.Shared.Config.Current.SelfId != Messenger.Shared.SystemTypes.Peer.getId(participant);
                // The same converted date is used for the displayed time and placed in the row's
                // item value tuple.
                var endAt = Date.fromUnixDate(date);
                // Converted to local time before formatting with the localized time format.
                var callTime = endAt.ToLocalTime().ToString(global::Localization.Resources.ChatPage_TimeFormat);
                // Titles are bold on every platform except Android.
                var titleFontAttributes = Runtime.isAndroid ? FontAttributes.None : FontAttributes.Bold;
                // A call with no duration is drawn in the failed-call colour, whatever its discard
                // reason.
                var callStatusColor = raw.Duration == null
                    ? Messenger.Colors.failedCall
                    : Messenger.Colors.succeedCall;
                // Only the TimeOfDay part of the converted date is shown, so the text is a
                // TimeSpan string of hours, minutes and seconds; a null duration gives the literal
                // "0s".
                var callDuration = raw.Duration == null
                    ? "0s"
                    : Date.fromUnixDate(raw.Duration.Value).TimeOfDay.ToString();
                // Used only when the duration is null. A null reason gives the Unknown text. A
                // missed call reads NoReply when outgoing and Missed when incoming, and any tag
                // not listed here falls through to Busy. Every branch uses the same drop-call
                // icon.
                var statusData = raw.Reason == null
                    ? (global::Localization.Resources.CallsPage_Unknown, Icons.dropCallCircuit)
                    : raw.Reason.Value.Tag switch
                    {
                        PhoneCallDiscardReason.Tags.PhoneCallDiscardReasonMissed =>
                            @out
                                ? (global::Localization.Resources.CallsPage_NoReply, Icons.dropCallCircuit)
                                : (global::Localization.Resources.CallsPage_Missed, Icons.dropCallCircuit),
                        PhoneCallDiscardReason.Tags.PhoneCallDiscardReasonDisconnect => (global::Localization.Resources.CallsPage_Disconnect, Icons.dropCallCircuit),
                        PhoneCallDiscardReason.Tags.PhoneCallDiscardReasonHangup => (global::Localization.Resources.CallsPage_Hangup, Icons.dropCallCircuit),
                        _ => (global::Localization.Resources.CallsPage_Busy, Icons.dropCallCircuit)
                    };
                // A call with a duration ignores its reason and shows the direction's formatted
                // text, with the duration inserted, plus a matching incoming or outgoing icon.
                var (lastAction, icon) = raw.Duration == null
                    ? statusData
                    : @out
                        ? (string.Format(global::Localization.Resources.CallsPage_OutgoingCall, callDuration), Icons.outgoingCallCircuit)
                        : (string.Format(global::Localization.Resources.CallsPage_IncomingCall, callDuration), Icons.incomingCallCircuit);

                // The icon tuple's second item sets the font family and its first item the glyph
                // text, so the icon is drawn as a character in an icon font.
                var statusIconAttributes = new AttributesBuilder(4);
                statusIconAttributes.Add(ViewAttributes.FontFamilyAttribKey, icon.Item2);
                statusIconAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17.0));
                statusIconAttributes.Add(ViewAttributes.TextAttribKey, icon.Item1);
                statusIconAttributes.Add(ViewAttributes.TextColorAttribKey, callStatusColor);
                var statusIconSpan = ViewElement.Create<Span>(new CallStatusSpanFactory(), new CallStatusSpanUpdater(), new CallStatusSpanMemo(), statusIconAttributes);

                // The leading space keeps the status text apart from the icon span before it.
                var statusTextAttributes = new AttributesBuilder(4);
                statusTextAttributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                statusTextAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(15.0));
                statusTextAttributes.Add(ViewAttributes.TextAttribKey, " " + lastAction);
                statusTextAttributes.Add(ViewAttributes.TextColorAttribKey, Colors.basic_dark06);
                var statusTextSpan = ViewElement.Create<Span>(new CallDurationSpanFactory(), new CallDurationSpanUpdater(), new CallDurationSpanMemo(), statusTextAttributes);

                // Both spans go into one FormattedString, so icon and text share a single label
                // line.
                var formattedTextAttributes = new AttributesBuilder(1);
                formattedTextAttributes.Add(ViewAttributes.SpansAttribKey, new[] { statusIconSpan, statusTextSpan });
                var formattedText = ViewElement.Create<FormattedString>(new CallDetailsTextFactory(), new CallDetailsTextUpdater(), new CallDetailsTextMemo(), formattedTextAttributes);

                var lastMessageAttributes = new AttributesBuilder(1);
                lastMessageAttributes.Add(ViewAttributes.FormattedTextAttribKey, formattedText);
                var lastMessageElement = ViewElement.Create<Label>(new CallDateLabelFactory(), new CallDateLabelUpdater(), new CallDateLabelMemo(), lastMessageAttributes);

                // The menu has one source entry, built from the delete-call resource string, and
                // is mapped with its index into context-menu items.
                var menuItems = ListModule.MapIndexed(new CallMenuItemsMapper(),
                    SeqModule.ToList(new CallMenuItemsSource(global::Localization.Resources.CallsPage_DeleteCall, 0, null)));
                Func<object, FSharpList<Tuple<ContextMenuItem, FSharpOption<FSharpList<ContextMenuItem>>>>> menuItemsProvider = new CallMenuItemsProvider(menuItems).Invoke;
                // This key instance is both the attribute key below and the key given to the
                // router updater, so both refer to the same attribute.
                var menuItemsKey = new AttributeKey<Func<object, FSharpList<Tuple<ContextMenuItem, FSharpOption<FSharpList<ContextMenuItem>>>>>>("Items");
                Action<Tuple<ContextMenuItem, object>> menuItemClicked = new CallMenuClickHandler(dispatch).Invoke;
                var contextMenuAttributes = new AttributesBuilder(6);
                contextMenuAttributes.Add(ContextMenuEffectExtension.Clicked, menuItemClicked);
                contextMenuAttributes.Add(ContextMenuEffectExtension.ShowAfter, ContextMenuShowAfterEnum.LongTap);
                contextMenuAttributes.Add(menuItemsKey, menuItemsProvider);
                contextMenuAttributes.Add(ContextMenuEffectExtension.TextColor, Color.Black);
                contextMenuAttributes.Add(ContextMenuEffectExtension.IconFont, Fonts.selveliaIcons);
                // The call id is boxed as the attached object so it travels with the menu click
                // into the handler, whose argument pairs the clicked item with an object.
                contextMenuAttributes.Add(ContextMenuEffectExtension.AttachedObject, (object)id);
                // Unlike the other elements, the router gets an attached-properties updater in the
                // memo position.
                var contextMenu = ViewElement.Create<ContextMenuEffectRouter>(new ContextMenuRouterFactory(), new ContextMenuRouterUpdater(menuItemsKey), AttachedPropertiesUpdater<object>(), contextMenuAttributes);

                // Scales the avatar from a 12-point base font size; for example, a font size of 15
                // gives 1.25 and a 65-unit avatar.
                var fontScale = Messenger.Shared.Config.Current.FontSize / 12.0;
                // The avatar sits in the default column 0 and spans both rows; its size matches
                // the first column width set below.
                var contactPhotoView =
                    Avatars.drawAvatar(52.0 * fontScale, participant, peerData.PeerAvatar, $"avatar_{participant}")
                        .WithAttribute(ViewAttributes.RowSpanAttribKey, 2);

                // The title stays in row 0 of column 1, aligned to the bottom, and long names are
                // cut off at the end.
                var titleAttributes = new AttributesBuilder(8);
                titleAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
                titleAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.End);
                titleAttributes.Add(ViewAttributes.FontAttributesAttribKey, titleFontAttributes);
                titleAttributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                titleAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17.0));
                titleAttributes.Add(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.TailTruncation);
                titleAttributes.Add(ViewAttributes.TextAttribKey, peerData.Title.Fullname);
                titleAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
                var titleElement = ViewElement.Create<Label>(new PeerTitleLabelFactory(), new PeerTitleLabelUpdater(), new PeerTitleLabelMemo(), titleAttributes)
                    .WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                // The status label goes in row 1 and spans columns 1 and 2, so it can run under
                // the date column.
                var contentGrid2 = lastMessageElement.WithAttribute(ViewAttributes.RowAttribKey, 1).WithAttribute(ViewAttributes.ColumnAttribKey, 1).WithAttribute(ViewAttributes.ColumnSpanAttribKey, 2);

                // The time is wrapped as a span inside a formatted string inside a label, the same
                // layering used for the status line.
                var dateTextAttributes = new AttributesBuilder(4);
                dateTextAttributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                dateTextAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(15.0));
                dateTextAttributes.Add(ViewAttributes.TextAttribKey, callTime);
                dateTextAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
                var dateTextElement = ViewElement.Create<Span>(new PeerTitleSpanFactory(), new PeerTitleSpanUpdater(), new PeerTitleSpanMemo(), dateTextAttributes);

                var dateTextFormattedAttributes = new AttributesBuilder(1);
                dateTextFormattedAttributes.Add(ViewAttributes.SpansAttribKey, new[] { dateTextElement });
                var dateFormattedText = ViewElement.Create<FormattedString>(new PeerTitleTextFactory(), new PeerTitleTextUpdater(), new PeerTitleTextMemo(), dateTextFormattedAttributes);

                var dateLabelAttributes = new AttributesBuilder(4);
                dateLabelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.End);
                dateLabelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.End);
                dateLabelAttributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                dateLabelAttributes.Add(ViewAttributes.FormattedTextAttribKey, dateFormattedText);
                // The date label sits in row 0 of column 2, aligned to the end.
                var dateLabel = ViewElement.Create<Label>(new ActionLabelFactory(), new ActionLabelUpdater(), new ActionLabelMemo(), dateLabelAttributes)
                    .WithAttribute(ViewAttributes.ColumnAttribKey, 2);

                var childrenList = new[] { contactPhotoView, titleElement, contentGrid2, dateLabel };
                // The first column has a fixed width that scales with the avatar, the title takes
                // the remaining width, and the date column sizes to its content.
                var columnDefinitions = new[] { Dimension.NewAbsolute(52.0 * fontScale), Dimension.Star, Dimension.Auto };
                // The grid's effects array is taken from this source, which gets the context-menu
                // router along with the participant, dispatch and the showable flag.
                var optEffects = SeqModule.ToArray(new CallRowChildrenSource(participant, dispatch, showable, contextMenu, 0, null));

                // Tapping the grid runs this command with the same participant, dispatch and
                // showable flag as the effects source.
                var clickedCommand = new CallTapCommand(participant, dispatch, showable);
                var gestureAttributes = new AttributesBuilder(1);
                gestureAttributes.Add(ViewAttributes.CommandAttribKey, (FSharpFunc<Unit, Unit>)clickedCommand);
                var gestureRecognizer = ViewElement.Create<TapGestureRecognizer>(new TapGestureRecognizerFactory(), new TapGestureRecognizerUpdater(), new TapGestureRecognizerMemo(), gestureAttributes);

                var gridAttributes = new AttributesBuilder(7);
                gridAttributes.Add(ViewAttributes.EffectsAttribKey, optEffects);
                gridAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { gestureRecognizer });
                gridAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(8.0));
                gridAttributes.Add(ViewAttributes.ColumnDefinitionsAttribKey, columnDefinitions);
                gridAttributes.Add(ViewAttributes.ColumnSpacingAttribKey, 16.0);
                gridAttributes.Add(ViewAttributes.RowDefinitionsAttribKey, new[] { Dimension.Auto, Dimension.Auto });
                gridAttributes.Add(ViewAttributes.ChildrenAttribKey, childrenList);

                // The string key lets the list match rows across updates, and the tuple carries
                // this call's data as the row's item value.
                return ViewElement.Create<Grid>(new CallGridFactory(), new CallGridUpdater(), new CallGridMemo(), gridAttributes)
                    .WithAttribute(ViewElement.KeyAttribKey, id.ToString())
                    .WithAttribute<object>(FastListExtensions.ItemValueAttribute, Tuple.Create(id, endAt, @out, participant, raw, peerData));
            }
        }
    }
}
