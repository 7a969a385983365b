/*
 * Builds parts of the chats page view tree as Fabulous view elements: the context-menu entries for
 * one chat, the header grid with its search bar and action label, the tap recognizers on that
 * label, and the alignment of a communication item. The header has two modes, chosen by whether
 * model.searchStatus is disabled. When disabled, the label shows an add icon and a tap runs
 * createCommunicationAction. Otherwise it shows a back arrow on Android or localized Cancel text
 * elsewhere, and a tap sends a message through dispatch. Search text and focus events reach
 * dispatch through handler objects built around it.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Messenger.Models.ChatsInfoPage;
using static Messenger.Shared.SystemTypes;
using Messenger.Xamarin;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using LocalizedResources = Localization.Resources;

namespace Messenger
{
    public static partial class ChatsInfoPage
    {
        internal static partial class Views
        {
            /// <summary>
            /// The delete title depends on the peer kind: a user id gives "clear and delete", a
            /// group id gives "leave group", and any other id gives None. The read toggle gives
            /// "mark as read" when the chat has an unread mark or a positive unread count, and
            /// "mark unread" otherwise. Both choices, with 0 and null, go to
            /// ContextMenuItemSequence, whose (title, optional icon, flag) triples are collected
            /// into a list. Each triple is then mapped with its index by ContextMenuItemMapper.
            /// </summary>
            internal static FSharpList<Tuple<ContextMenuItem, FSharpOption<T>>> BuildContextMenuItems<T>(ChatInfoModel chat)
            {
                FSharpOption<string> deletionItemTitle;
                // The user check runs before the group check, so an id that passes both gets the
                // user title.
                if (FSharpOption<int>.get_IsSome(Peer.asUserId(chat.chat.Id)))
                {
                    deletionItemTitle = FSharpOption<string>.Some(LocalizedResources.ChatsInfoPage_ClearAndDelete);
                }
                else if (FSharpOption<int>.get_IsSome(Peer.asGroupId(chat.chat.Id)))
                {
                    deletionItemTitle = FSharpOption<string>.Some(LocalizedResources.ChatsInfoPage_LeaveGroup);
                }
                else
                {
                    deletionItemTitle = FSharpOption<string>.None;
                }

                Tuple<string, Tuple<string, string>> readTitleAndIcon;
                // Example: UnreadMark false with UnreadCount 3 gives "mark as read"; UnreadMark
                // false with UnreadCount 0 gives "mark unread".
                if (chat.chat.UnreadMark || chat.chat.UnreadCount > 0)
                {
                    readTitleAndIcon = Tuple.Create(LocalizedResources.ChatsInfoPage_MarkAsRead, Icons.messageCircuit);
                }
                else
                {
                    readTitleAndIcon = Tuple.Create(LocalizedResources.ChatsInfoPage_MarkUnreadMessage, Icons.messageUnreadCircuit);
                }

                FSharpList<Tuple<string, FSharpOption<string>, bool>> items =
                    SeqModule.ToList<Tuple<string, FSharpOption<string>, bool>>(
                        new ContextMenuItemSequence(chat, deletionItemTitle, readTitleAndIcon, 0, null));

                // MapIndexed passes each item's zero-based position to the mapper together with
                // the item.
                return ListModule.MapIndexed<Tuple<string, FSharpOption<string>, bool>, Tuple<ContextMenuItem, FSharpOption<T>>>(
                    new ContextMenuItemMapper<T>(), items);
            }

            /// <summary>
            /// Returns a new curried updater object on each call. drawHeader uses it with T set to
            /// object in the search bar's third builder slot.
            /// </summary>
            internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateContextMenuItemUpdater<T>()
            {
                return new ContextMenuItemUpdater<T>();
            }

            /// <summary>
            /// Null or empty text maps to ShowLatestSearch, so clearing the field does not start a
            /// search for an empty string. Whitespace such as "  " is not empty and becomes
            /// ShowCurrentSearch.
            /// </summary>
            internal static void DispatchSearchTextChanged(FSharpFunc<Message, Unit> dispatch, TextChangedEventArgs eventArgs)
            {
                if (string.IsNullOrEmpty(eventArgs.NewTextValue))
                {
                    dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.ShowLatestSearch));
                    return;
                }

                dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.NewShowCurrentSearch(eventArgs.NewTextValue)));
            }

            /// <summary>
            /// The Unit argument is ignored. The builder holds only the command attribute.
            /// TapCommandConverter turns dispatch into the Unit-to-Unit command that the tap
            /// recognizer expects.
            /// </summary>
            internal static ViewElement BuildDispatchTapIcon(FSharpFunc<Message, Unit> dispatch, Unit unused)
            {
                var attributes = new AttributesBuilder(1);
                attributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new TapCommandConverter(dispatch));
                return ViewElement.Create<TapGestureRecognizer>(
                    new DispatchTapRecognizerFactory(),
                    new DispatchTapRecognizerUpdater(),
                    new DispatchTapRecognizerAttributeUpdater(),
                    attributes);
            }

            /// <summary>
            /// Unlike the dispatch variant, the caller's action is stored directly as the command,
            /// with no converter.
            /// </summary>
            internal static ViewElement BuildCommunicationTapIcon(FSharpFunc<Unit, Unit> createCommunicationAction, Unit unused)
            {
                var attributes = new AttributesBuilder(1);
                attributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, createCommunicationAction);
                return ViewElement.Create<TapGestureRecognizer>(
                    new CommunicationTapRecognizerFactory(),
                    new CommunicationTapRecognizerUpdater(),
                    new CommunicationTapRecognizerAttributeUpdater(),
                    attributes);
            }

            internal static ViewElement drawHeader(Model model, FSharpFunc<Unit, Unit> createCommunicationAction, FSharpFunc<Message, Unit> dispatch)
            {
                string text;
                string font;
                double size;
                Color color;
                // The branch order matters: disabled search always shows the add icon, even on
                // Android. Only active search differs by platform: an arrow icon at 24 on Android,
                // or Cancel text in the regular font at 17 and green elsewhere.
                if (model.searchStatus.IsDisabled)
                {
                    text = Icons.addFilled.Item1;
                    font = Icons.addFilled.Item2;
                    size = 24.0;
                    color = Colors.darkGray;
                }
                else if (Runtime.isAndroid)
                {
                    text = Icons.arrowLeft.Item1;
                    font = Icons.arrowLeft.Item2;
                    size = 24.0;
                    color = Colors.darkGray;
                }
                else
                {
                    text = LocalizedResources.ChatsInfoPage_Cancel;
                    font = Fonts.mainRegular;
                    size = 17.0;
                    color = Colors.selveliaGreen;
                }

                // The same condition as the icon choice decides the tap behavior, so the add icon
                // always starts a communication and the arrow or Cancel always dispatches.
                ViewElement actionView = model.searchStatus.IsDisabled
                    ? BuildCommunicationTapIcon(createCommunicationAction, null)
                    : BuildDispatchTapIcon(dispatch, null);

                int leftColumn;
                int cancelButtonColumn;
                Thickness margin;
                Dimension[] colDefinitions;
                Thickness padding;
                // Active search on Android swaps the columns. The back arrow takes column 0 (Auto)
                // before the search bar in column 1 (Star). In every other case the bar fills
                // column 0 and the action sits in trailing column 1.
                if (model.searchStatus.IsDisabled)
                {
                    leftColumn = 0;
                    cancelButtonColumn = 1;
                    // On iOS the -4 left margin pulls the bar slightly past its column edge.
                    margin = Runtime.isAndroid ? new Thickness(4.0, 0.0, 6.0, 0.0) : new Thickness(-4.0, 0.0, 0.0, 0.0);
                    colDefinitions = new[] { Dimension.Star, Dimension.Auto };
                    padding = new Thickness(4.0, 5.0);
                }
                else if (Runtime.isAndroid)
                {
                    leftColumn = 1;
                    cancelButtonColumn = 0;
                    margin = new Thickness(5.0, 0.0, 4.0, 0.0);
                    colDefinitions = new[] { Dimension.Auto, Dimension.Star };
                    padding = new Thickness(0.0, 5.0, 4.0, 5.0);
                }
                else
                {
                    leftColumn = 0;
                    cancelButtonColumn = 1;
                    margin = new Thickness(-4.0, 0.0, 0.0, 0.0);
                    colDefinitions = new[] { Dimension.Star, Dimension.Auto };
                    padding = new Thickness(0.0, 5.0, 0.0, 5.0);
                }

                // The search icon is 24 on iOS and 10 on other platforms; its color is white on
                // all platforms.
                double searchIconSize = Runtime.isiOS ? 24.0 : 10.0;
                Color searchIconColor = Color.White;
                FontSize.Value fontSize = Fonts.size(17.0);

                // Twelve attributes are added directly below, and the builder is sized for 14.
                // Keep this count in mind when adding or removing attributes.
                var searchBarAttributes = new AttributesBuilder(14);
                searchBarAttributes.Add<Color>(ViewAttributes.BackgroundColorAttribKey, Color.FromHex("#EEEEEF"));
                searchBarAttributes.Add<FlowDirection>(ViewAttributes.FlowDirectionAttribKey, Local.flowDirection);
                searchBarAttributes.Add<EventHandler<FocusEventArgs>>(ViewAttributes.VisualElementFocusedAttribKey,
                    new EventHandler<FocusEventArgs>(new SearchFocusedHandler(dispatch).Invoke));
                searchBarAttributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
                searchBarAttributes.Add<Thickness>(ViewAttributes.MarginAttribKey, margin);
                searchBarAttributes.Add<string>(ViewAttributes.PlaceholderAttribKey, LocalizedResources.ChatsInfoPage_Search);
                searchBarAttributes.Add<Color>(ViewAttributes.PlaceholderColorAttribKey, Colors.darkGray);
                // The bar's text comes from model.currentSearchText on every render, so the model,
                // not the control, holds the displayed text.
                searchBarAttributes.Add<string>(ViewAttributes.TextAttribKey, model.currentSearchText);
                searchBarAttributes.Add<Color>(ViewAttributes.TextColorAttribKey, Color.Black);
                searchBarAttributes.Add<EventHandler<TextChangedEventArgs>>(ViewAttributes.TextChangedAttribKey,
                    new EventHandler<TextChangedEventArgs>(new SearchTextChangedHandler(dispatch).Invoke));
                searchBarAttributes.Add<string>(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                searchBarAttributes.Add<FontSize.Value>(ViewAttributes.FontSizeAttribKey, fontSize);
                new SearchIconSizeApplier(searchBarAttributes).Invoke(searchIconSize);
                new SearchIconColorApplier(searchBarAttributes).Invoke(searchIconColor);

                // The column is attached with WithAttribute after creation, outside the builder's
                // count. leftColumn is 1 only for active search on Android.
                ViewElement searchBar = ViewElement.Create<global::Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage>(
                        new SearchBarFactory(),
                        new SearchBarUpdater(),
                        CreateContextMenuItemUpdater<object>(),
                        searchBarAttributes)
                    .WithAttribute<int>(ViewAttributes.ColumnAttribKey, leftColumn);

                // Sized to the eight attributes added below. The gesture recognizer list holds the
                // single tap element chosen above.
                var labelAttributes = new AttributesBuilder(8);
                labelAttributes.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, new[] { actionView });
                labelAttributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.EndAndExpand);
                labelAttributes.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                labelAttributes.Add<string>(ViewAttributes.FontFamilyAttribKey, font);
                labelAttributes.Add<FontSize.Value>(ViewAttributes.FontSizeAttribKey, FontSize.Value.NewSize(size));
                labelAttributes.Add<Thickness>(ViewAttributes.PaddingAttribKey, padding);
                labelAttributes.Add<string>(ViewAttributes.TextAttribKey, text);
                labelAttributes.Add<Color>(ViewAttributes.TextColorAttribKey, color);

                // LayoutOptions.EndAndExpand pushes the label to the end of its column. Its column
                // comes from cancelButtonColumn, which is 0 only for active search on Android.
                ViewElement actionLabel = ViewElement.Create<Label>(
                        new LabelFactory6(),
                        new LabelUpdater6(),
                        new LabelAttributeUpdater(),
                        labelAttributes)
                    .WithAttribute<int>(ViewAttributes.ColumnAttribKey, cancelButtonColumn);

                // The left margin is 8 on iOS and 12 elsewhere; the right margin is 12 on every
                // platform. The single row is 47 high on iOS and 40 elsewhere.
                double trailingViewSideSpace = Runtime.isiOS ? 8.0 : 12.0;
                double rowHeight = Runtime.isiOS ? 47.0 : 40.0;

                // Sized to the eight grid attributes added below.
                var gridAttributes = new AttributesBuilder(8);
                // The grid is bound to the model's header ViewRef, and its visibility follows
                // model.isHeaderVisible.
                gridAttributes.Add<ViewRef>(ViewElement.RefAttribKey, model.headerRef.Unbox);
                gridAttributes.Add<bool>(ViewAttributes.IsVisibleAttribKey, model.isHeaderVisible);
                gridAttributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
                gridAttributes.Add<Thickness>(ViewAttributes.MarginAttribKey, new Thickness(trailingViewSideSpace, 0.0, 12.0, 0.0));
                gridAttributes.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                gridAttributes.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, colDefinitions);
                gridAttributes.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, new[] { Dimension.NewAbsolute(rowHeight) });
                // Child order does not decide placement; each child's own column attribute does.
                gridAttributes.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, new[] { searchBar, actionLabel });

                return ViewElement.Create<Grid>(
                    new GridFactory2(),
                    new GridUpdater2(),
                    new GridAttributeUpdater(),
                    gridAttributes);
            }

            /// <summary>
            /// Android centers every item. Elsewhere, only the item matching
            /// model.selectedCommunication is centered and the others align to End. For example,
            /// when the selected type differs from currentCommunicationType on iOS, the result is
            /// End.
            /// </summary>
            internal static LayoutOptions GetCommunicationAlignment(Model model, CommunicationType currentCommunicationType)
            {
                if (Runtime.isAndroid)
                {
                    return LayoutOptions.Center;
                }

                if (model.selectedCommunication.Equals(currentCommunicationType))
                {
                    return LayoutOptions.Center;
                }

                return LayoutOptions.End;
            }
        }
    }
}
