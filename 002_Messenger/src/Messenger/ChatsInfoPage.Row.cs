/*
 * Builds the Fabulous view elements for the chat list: rows, their long-press menus, and the small
 * create/update callbacks used by the header and the empty view. ChatItemBuilder turns a
 * ChatInfoModel into a grid whose children come from ChatRowSequence. That sequence lazily builds
 * the avatar, title, time, message line and optional unread badge. ChatItemMapper tags each row
 * with its chat, and ContextMenu attaches a menu whose choice is sent back as a Message. Handlers
 * and FSharpFunc subclasses capture the page's dispatch function and turn taps, focus and text
 * changes into Message values passed through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatsInfoPage;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;
using Dispatch = Microsoft.FSharp.Core.FSharpFunc<Messenger.ChatsInfoPage.Message, Microsoft.FSharp.Core.Unit>;
using XView = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The chats list's rows and the small element functions the header and the empty view use.
    /// </summary>
    public static partial class ChatsInfoPage
    {
        internal static partial class Views
        {
            // Element functions of the header and the empty view: a fresh control, the standard
            // update, and the view's attached properties (row, column).
            internal sealed class LabelFactory6 : FSharpFunc<Unit, Label> { public override Label Invoke(Unit _) => new Label(); }
            /// <summary>
            /// Each factory here returns a new control on every call. Each updater forwards the
            /// previous element, current element and target to the matching ViewBuilders update and
            /// returns null, which is how F# unit is represented in .NET.
            /// </summary>
            internal sealed class LabelCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit _) => new Label(); }
            internal sealed class LabelUpdater6 : OptimizedClosures.FSharpFunc<Prev, ViewElement, Label, Unit> { public override Unit Invoke(Prev p, ViewElement c, Label t) { ViewBuilders.UpdateLabel(p, c, t); return null; } }
            internal sealed class LabelUpdater7 : OptimizedClosures.FSharpFunc<Prev, ViewElement, Label, Unit> { public override Unit Invoke(Prev p, ViewElement c, Label t) { ViewBuilders.UpdateLabel(p, c, t); return null; } }
            internal sealed class GridFactory2 : FSharpFunc<Unit, Grid> { public override Grid Invoke(Unit _) => new Grid(); }
            internal sealed class GridUpdater2 : OptimizedClosures.FSharpFunc<Prev, ViewElement, Grid, Unit> { public override Unit Invoke(Prev p, ViewElement c, Grid t) { ViewBuilders.UpdateGrid(p, c, t); return null; } }
            internal sealed class FrameCreator : FSharpFunc<Unit, Frame> { public override Frame Invoke(Unit _) => new Frame(); }
            internal sealed class FrameUpdater2 : OptimizedClosures.FSharpFunc<Prev, ViewElement, Frame, Unit> { public override Unit Invoke(Prev p, ViewElement c, Frame t) { ViewBuilders.UpdateFrame(p, c, t); return null; } }
            internal sealed class SearchBarFactory : FSharpFunc<Unit, global::Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage> { public override global::Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage Invoke(Unit _) => new global::Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage(); }

            internal sealed class SearchBarUpdater : OptimizedClosures.FSharpFunc<Prev, ViewElement, global::Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage, Unit>
            {
                /// <summary>
                /// Creates a new extension updater for each call and returns its result.
                /// </summary>
                public override Unit Invoke(Prev p, ViewElement c, global::Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage t) =>
                    new global::Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.SearchBarUpdater().Invoke(p, c, t);
            }

            /// <summary>
            /// The int is the attached-property key, passed straight to
            /// UpdateViewAttachedProperties along with the previous and current elements; T lets
            /// one forwarder serve any target type.
            /// </summary>
            internal sealed class AttachedUpdater<T> : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, T, Unit>
            {
                public override Unit Invoke(int key, Prev p, ViewElement c, T target) { ViewBuilders.UpdateViewAttachedProperties(key, p, c, target); return null; }
            }

            /// <summary>
            /// These object-typed forwarders behave the same as AttachedUpdater&lt;T&gt;, for an
            /// untyped target.
            /// </summary>
            internal sealed class LabelAttributeUpdater : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) { ViewBuilders.UpdateViewAttachedProperties(k, p, c, t); return null; } }
            internal sealed class GridAttributeUpdater : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) { ViewBuilders.UpdateViewAttachedProperties(k, p, c, t); return null; } }
            internal sealed class LabelKeyHandler : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) { ViewBuilders.UpdateViewAttachedProperties(k, p, c, t); return null; } }
            internal sealed class FrameKeyHandler : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) { ViewBuilders.UpdateViewAttachedProperties(k, p, c, t); return null; } }
            internal sealed class ContextMenuItemUpdater<T> : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, T, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, T t) { ViewBuilders.UpdateViewAttachedProperties(k, p, c, t); return null; } }

            internal sealed class TapFactory : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit _) => new TapGestureRecognizer(); }
            internal sealed class TapUpdater : OptimizedClosures.FSharpFunc<Prev, ViewElement, TapGestureRecognizer, Unit> { public override Unit Invoke(Prev p, ViewElement c, TapGestureRecognizer t) { ViewBuilders.UpdateTapGestureRecognizer(p, c, t); return null; } }
            /// <summary>
            /// Returns null without touching the target, so a tap recognizer's attached properties
            /// are left as they are.
            /// </summary>
            internal sealed class TapKeyHandler : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) => null; }

            internal sealed class DispatchTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit _) => new TapGestureRecognizer(); }
            internal sealed class CommunicationTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit _) => new TapGestureRecognizer(); }
            internal sealed class TapRecognizerCreator : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit _) => new TapGestureRecognizer(); }
            internal sealed class DispatchTapRecognizerUpdater : OptimizedClosures.FSharpFunc<Prev, ViewElement, TapGestureRecognizer, Unit> { public override Unit Invoke(Prev p, ViewElement c, TapGestureRecognizer t) { ViewBuilders.UpdateTapGestureRecognizer(p, c, t); return null; } }
            internal sealed class CommunicationTapRecognizerUpdater : OptimizedClosures.FSharpFunc<Prev, ViewElement, TapGestureRecognizer, Unit> { public override Unit Invoke(Prev p, ViewElement c, TapGestureRecognizer t) { ViewBuilders.UpdateTapGestureRecognizer(p, c, t); return null; } }
            internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<Prev, ViewElement, TapGestureRecognizer, Unit> { public override Unit Invoke(Prev p, ViewElement c, TapGestureRecognizer t) { ViewBuilders.UpdateTapGestureRecognizer(p, c, t); return null; } }
            /// <summary>
            /// Like TapKeyHandler, these three ignore every argument and just return unit.
            /// </summary>
            internal sealed class DispatchTapRecognizerAttributeUpdater : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) => null; }
            internal sealed class CommunicationTapRecognizerAttributeUpdater : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) => null; }
            internal sealed class TapRecognizerKeyHandler : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit> { public override Unit Invoke(int k, Prev p, ViewElement c, object t) => null; }

            /// <summary>The header's back/cancel label ends the search.</summary>
            internal sealed class TapCommandConverter : FSharpFunc<Unit, Unit>
            {
                /// <summary>
                /// The page's dispatch function, captured at construction; every tap sends its
                /// message through it.
                /// </summary>
                readonly Dispatch dispatch;
                internal TapCommandConverter(Dispatch dispatch) { this.dispatch = dispatch; }
                /// <summary>
                /// Disabled is sent regardless of what the search bar holds, so no text is read
                /// here.
                /// </summary>
                public override Unit Invoke(Unit _) => dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.Disabled));
            }

            /// <summary>The empty list's button starts a new conversation.</summary>
            internal sealed class TapDispatcher : FSharpFunc<Unit, Unit>
            {
                readonly Dispatch dispatch;
                internal TapDispatcher(Dispatch dispatch) { this.dispatch = dispatch; }
                public override Unit Invoke(Unit _) => dispatch.Invoke(Message.CreateCommunication);
            }

            internal sealed class SearchFocusedHandler
            {
                readonly Dispatch dispatch;
                internal SearchFocusedHandler(Dispatch dispatch) { this.dispatch = dispatch; }
                /// <summary>
                /// The sender is cast to SearchBar; if it is not one, text is null and the
                /// empty-text branch is taken. Example: focusing a bar holding "cat" dispatches
                /// ShowCurrentSearch("cat"), while an empty bar dispatches ShowLatestSearch.
                /// </summary>
                internal void Invoke(object sender, FocusEventArgs args)
                {
                    string text = (sender as SearchBar)?.Text;
                    dispatch.Invoke(Message.NewUpdateSearchStatus(string.IsNullOrEmpty(text) ? SearchStatus.ShowLatestSearch : SearchStatus.NewShowCurrentSearch(text)));
                }
            }

            internal sealed class SearchTextChangedHandler
            {
                readonly Dispatch dispatch;
                internal SearchTextChangedHandler(Dispatch dispatch) { this.dispatch = dispatch; }
                /// <summary>
                /// Only the event args are forwarded, together with the captured dispatch; the
                /// sender is ignored.
                /// </summary>
                internal void Invoke(object sender, TextChangedEventArgs args) => DispatchSearchTextChanged(dispatch, args);
            }

            /// <summary>The search bar's corner radius.</summary>
            internal sealed class SearchIconSizeApplier : FSharpFunc<double, Unit>
            {
                readonly AttributesBuilder attributes;
                internal SearchIconSizeApplier(AttributesBuilder attributes) { this.attributes = attributes; }
                /// <summary>
                /// Writes the value under the extension's corner-radius key into the builder given
                /// at construction, so it must be invoked while that builder is still being filled.
                /// </summary>
                public override Unit Invoke(double x) { attributes.Add(global::Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerRadiusAttribKey, x); return null; }
            }

            /// <summary>The search bar's corner colour.</summary>
            internal sealed class SearchIconColorApplier : FSharpFunc<Color, Unit>
            {
                readonly AttributesBuilder attributes;
                internal SearchIconColorApplier(AttributesBuilder attributes) { this.attributes = attributes; }
                /// <summary>
                /// Same pattern as SearchIconSizeApplier, but with the corner-colour key.
                /// </summary>
                public override Unit Invoke(Color x) { attributes.Add(global::Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerColorAttribKey, x); return null; }
            }

            /// <summary>The list's key and automation text: "communications_" with the tab and the search state.</summary>
            internal sealed class CommunicationKeyFormatter : OptimizedClosures.FSharpFunc<CommunicationType, SearchStatus, string>
            {
                internal CommunicationKeyFormatter(FSharpFunc<CommunicationType, FSharpFunc<SearchStatus, string>> format) { }
                /// <summary>
                /// Both values are appended through their ToString forms, so the text differs for
                /// each combination of tab and search state.
                /// </summary>
                public override string Invoke(CommunicationType type, SearchStatus status) => "communications_" + type + "_" + status;
            }

            internal sealed class CommunicationLabelFormatter : OptimizedClosures.FSharpFunc<CommunicationType, SearchStatus, string>
            {
                internal CommunicationLabelFormatter(FSharpFunc<CommunicationType, FSharpFunc<SearchStatus, string>> format) { }
                /// <summary>
                /// Yields the same text as CommunicationKeyFormatter for the same inputs.
                /// </summary>
                public override string Invoke(CommunicationType type, SearchStatus status) => "communications_" + type + "_" + status;
            }

            /// <summary>The menu entries of a row: clear history, the read mark, and leaving or deleting.</summary>
            internal sealed class ContextMenuItemSequence : IEnumerable<Tuple<string, FSharpOption<string>, bool>>
            {
                readonly ChatInfoModel chat;
                readonly FSharpOption<string> deletionItemTitle;
                /// <summary>
                /// Item1 is the read-mark entry's title and Item2.Item1 its icon.
                /// </summary>
                readonly Tuple<string, Tuple<string, string>> readTitleAndIcon;

                internal ContextMenuItemSequence(ChatInfoModel chat, FSharpOption<string> deletionItemTitle, Tuple<string, Tuple<string, string>> readTitleAndIcon, int state, object current)
                {
                    this.chat = chat;
                    this.deletionItemTitle = deletionItemTitle;
                    this.readTitleAndIcon = readTitleAndIcon;
                }

                public IEnumerator<Tuple<string, FSharpOption<string>, bool>> GetEnumerator()
                {
                    // The read-mark entry always comes first and is the only one that carries an
                    // icon.
                    yield return Tuple.Create(readTitleAndIcon.Item1, FSharpOption<string>.Some(readTitleAndIcon.Item2.Item1), false);
                    // Add contact appears only when the peer id resolves to a user (tryUserId
                    // gives a non-null option, i.e. Some) and the peer's title is not a chat
                    // title.
                    if (Messenger.Shared.SystemTypes.Peer.tryUserId(chat.Id) != null && !chat.PeerData.Title.IsChat)
                        yield return Tuple.Create(global::Localization.Resources.ChatsInfoPage_AddContact, (FSharpOption<string>)null, false);
                    // Clear history is always present; no entry before the deletion one carries
                    // the true flag.
                    yield return Tuple.Create(global::Localization.Resources.ChatsInfoPage_ClearHistory, (FSharpOption<string>)null, false);
                    // A null option is F# None, so the deletion entry is left out; when it is
                    // present, it is last and the only one flagged true.
                    if (deletionItemTitle != null)
                        yield return Tuple.Create(deletionItemTitle.Value, (FSharpOption<string>)null, true);
                }

                /// <summary>
                /// Non-generic enumeration reuses the generic iterator.
                /// </summary>
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            }

            internal sealed class ContextMenuItemMapper<T> : OptimizedClosures.FSharpFunc<int, Tuple<string, FSharpOption<string>, bool>, Tuple<ContextMenuItem, FSharpOption<T>>>
            {
                /// <summary>
                /// The index is ignored. Each entry becomes a ContextMenuItem from its title, icon
                /// and flag, with a fixed true in third position, and is paired with a None option.
                /// </summary>
                public override Tuple<ContextMenuItem, FSharpOption<T>> Invoke(int index, Tuple<string, FSharpOption<string>, bool> item) =>
                    Tuple.Create(new ContextMenuItem(item.Item1, item.Item2, true, item.Item3), (FSharpOption<T>)null);
            }

            /// <summary>The long-press menu of a row; a chosen entry comes back as ContextMenuItemSelected.</summary>
            internal static ViewElement ContextMenu(ChatInfoModel chat, Dispatch dispatch)
            {
                // Every entry is paired with None, which leaves each top-level item without a
                // submenu.
                FSharpList<Tuple<ContextMenuItem, FSharpOption<FSharpList<ContextMenuItem>>>> items = ListModule.Map(
                    FuncConvert.FromFunc((Tuple<ContextMenuItem, FSharpOption<object>> item) => Tuple.Create(item.Item1, (FSharpOption<FSharpList<ContextMenuItem>>)null)),
                    BuildContextMenuItems<object>(chat));
                // The first callback creates the router. The second re-applies all its properties
                // on every update. The third does nothing for attached properties, and no extra
                // attributes are given.
                return ViewElement.Create<ContextMenuEffectRouter>(
                    FuncConvert.FromFunc(() => new ContextMenuEffectRouter()),
                    FuncConvert.FromAction((Prev prev, ViewElement curr, ContextMenuEffectRouter target) =>
                    {
                        // Items ignores its argument and returns the list built above for this
                        // chat.
                        target.Items = _ => items;
                        // A selection dispatches ContextMenuItemSelected with the clicked entry
                        // and the clicked pair's second item cast to ChatInfoModel; an
                        // InvalidCastException follows if that item has another type.
                        target.Clicked = clicked => dispatch.Invoke(Message.NewContextMenuItemSelected(clicked.Item1, (ChatInfoModel)clicked.Item2));
                        target.ShowAfter = ContextMenuShowAfterEnum.LongTap;
                        target.TextColor = Color.Black;
                        target.IconFont = Fonts.selveliaIcons;
                        // The chat is attached to the router, alongside the menu built for that
                        // same chat.
                        target.AttachedObject = chat;
                    }),
                    FuncConvert.FromAction((int k, Prev p, ViewElement c, object t) => { }),
                    new AttributesBuilder(0));
            }

            /// <summary>"HH:mm" for today, the weekday within a week, else the date.</summary>
            internal static string FormatDate(long unixTime)
            {
                // Zero and negative times yield an empty string, so a chat without a date shows no
                // time.
                if (unixTime <= 0)
                    return "";
                // The Unix seconds are converted to local time first, so "today" and the weekday
                // are judged in the device's time zone.
                DateTime time = DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime;
                DateTime now = DateTime.Now;
                if (time.Date == now.Date)
                    return time.ToString("HH:mm");
                // Whole calendar days are compared. A message from yesterday at 23:59 is 1 day old
                // and shows its weekday; one exactly 7 days back shows the date.
                if ((now.Date - time.Date).TotalDays < 7)
                    return time.ToString("ddd");
                // Older times show as two-digit day, month and year separated by dots.
                return time.ToString("dd.MM.yy");
            }

            /// <summary>One chat row: avatar (with the online dot), title, time, last message or draft, unread count.</summary>
            internal sealed class ChatItemBuilder : FSharpFunc<ChatInfoModel, ViewElement>
            {
                readonly Model model;
                readonly Dispatch dispatch;

                internal ChatItemBuilder(Model model, Dispatch dispatch)
                {
                    this.model = model;
                    this.dispatch = dispatch;
                }

                public override ViewElement Invoke(ChatInfoModel chat)
                {
                    // A chat counts as showing a draft only when the draft text is non-empty and
                    // the draft's date equals the key from GetLatestOrderKey, i.e. the draft is
                    // what orders the chat.
                    bool isDraft = chat.Draft != null && !string.IsNullOrEmpty(chat.Draft.Value.Draft.Message)
                        && GetLatestOrderKey(chat) == chat.Draft.Value.Draft.Date;
                    // Priority: typing text first, then the draft, then a preview of the last
                    // message, else an empty string.
                    string messageText = chat.Typing != null ? chat.Typing.Value
                        : isDraft ? chat.Draft.Value.Draft.Message
                        : chat.LastMessage != null ? BuildPreviewText(chat, chat.LastMessage.Value, null)
                        : "";
                    int unread = chat.Chat.UnreadCount;
                    // A positive count shows the number. A manual unread mark with a zero count
                    // shows a single space, so the badge still appears without a number. Otherwise
                    // there is no badge.
                    string unreadCount = unread > 0 ? unread.ToString() : chat.Chat.UnreadMark ? " " : "";
                    // Badge width: empty text gives 0. One character gives max(22, 18) = 22, two
                    // give 26, and three, as in "123", give 34.
                    double widthForUnreadCount = unreadCount.Length == 0 ? 0.0 : Math.Max(22.0, 10.0 + 8.0 * unreadCount.Length);
                    // The cells are built lazily by ChatRowSequence from these values; chat.Chat
                    // and Colors.onlineCircle go into its peer and folderColor slots.
                    var rowChildren = new ChatRowSequence(chat, isDraft, chat.Title, chat.Chat, messageText, unreadCount, widthForUnreadCount, Colors.onlineCircle, 0, null);
                    // Scale is relative to a base font size of 12: FontSize 15 gives 1.25, making
                    // the avatar column 65 wide.
                    double fontScale = global::Messenger.Shared.Config.Current.FontSize / 12.0;
                    long peerId = chat.Id;
                    // A tap loads this peer's chat page model asynchronously and dispatches
                    // SelectChat once the model is ready. Start with a null token uses the default
                    // cancellation token, so the tap handler returns at once.
                    ViewElement tap = XView.TapGestureRecognizer(FuncConvert.FromAction((Unit _) =>
                        FSharpAsync.Start(AThen(Messenger.Storage.ChatStorage.createModelFromPeerIdAsync(peerId),
                            (global::Messenger.Models.ChatPage.Model m) => { dispatch.Invoke(Message.NewSelectChat(m)); return AValue<Unit>(null); }), null)));
                    // Three columns (avatar, text, time/badge) and two rows; the avatar spans both
                    // rows.
                    return XView.Grid(
                            children: rowChildren,
                            columnDefinitions: new[] { InputTypes.Dimension.NewAbsolute(52.0 * fontScale), InputTypes.Dimension.Star, InputTypes.Dimension.Auto },
                            rowDefinitions: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Auto },
                            columnSpacing: 12.0,
                            rowSpacing: 2.0,
                            padding: new Thickness(12.0, 8.0),
                            gestureRecognizers: new[] { tap })
                        .WithAttribute(ViewAttributes.EffectsAttribKey, new[] { ContextMenu(chat, dispatch) })
                        .WithAttribute(ViewElement.KeyAttribKey, "chat_" + peerId);
                }
            }

            /// <summary>
            /// Wraps a row builder and tags each row with its chat under the fast list's item-value
            /// attribute, so every list element carries the model it was built from.
            /// </summary>
            internal sealed class ChatItemMapper : FSharpFunc<ChatInfoModel, ViewElement>
            {
                readonly Model model;
                readonly FSharpFunc<ChatInfoModel, ViewElement> buildItem;
                internal ChatItemMapper(Model model, FSharpFunc<ChatInfoModel, ViewElement> buildItem) { this.model = model; this.buildItem = buildItem; }
                public override ViewElement Invoke(ChatInfoModel chat) =>
                    buildItem.Invoke(chat).WithAttribute<object>(global::Fabulous.Messenger.FastList.FastListExtensions.ItemValueAttribute, chat);
            }

            /// <summary>The green dot over the avatar of a user who is online.</summary>
            internal static IEnumerable<ViewElement> StatusDotView(Color color, Unit unitVar)
            {
                // The dot's diameter is 14 scaled by font size; using half of it as the corner
                // radius makes the frame a circle.
                double size = 14.0 * (global::Messenger.Shared.Config.Current.FontSize / 12.0);
                // Bounds of (1, 1) with proportional position put the dot at the bottom-right
                // corner of the avatar's absolute layout, while its width and height stay
                // absolute.
                yield return XView.Frame(cornerRadius: size / 2.0, hasShadow: false, padding: new Thickness(0.0), backgroundColor: color,
                        heightRequest: size, widthRequest: size)
                    .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new global::Xamarin.Forms.Rectangle(1.0, 1.0, size, size))
                    .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.PositionProportional);
            }

            /// <summary>The peer's title under its avatar (iOS: centred, bold).</summary>
            internal static IEnumerable<ViewElement> IosChatInfoAvatarView(global::Messenger.Shared.Storage.Types.PeerData peerData, Unit unitVar)
            {
                // Differs from ChatInfoAvatarView only by the bold font attribute.
                yield return XView.Label(text: peerData.Title.Fullname, fontSize: Fonts.size(17.0), fontAttributes: FontAttributes.Bold,
                    horizontalTextAlignment: TextAlignment.Center, textColor: Color.Black);
            }

            internal static IEnumerable<ViewElement> ChatInfoAvatarView(global::Messenger.Shared.Storage.Types.PeerData peerData, Unit unitVar)
            {
                yield return XView.Label(text: peerData.Title.Fullname, fontSize: Fonts.size(17.0), horizontalTextAlignment: TextAlignment.Center, textColor: Color.Black);
            }

            internal sealed partial class PeerAvatarStatusSequence
            {
                /// <summary>
                /// Public fields that mirror ChatRowSequence's state: StateIndex is the next item
                /// to yield and current is the last one yielded.
                /// </summary>
                public ChatInfoModel chat;
                public global::Messenger.Shared.Storage.Types.PeerInfo peer;
                public Color folderColor;
                public int StateIndex;
                public ViewElement current;

                public PeerAvatarStatusSequence(ChatInfoModel chat, global::Messenger.Shared.Storage.Types.PeerInfo peer, Color folderColor, int stateIndex, ViewElement current)
                {
                    this.chat = chat;
                    this.peer = peer;
                    this.folderColor = folderColor;
                    this.StateIndex = stateIndex;
                    this.current = current;
                }
            }

            /// <summary>
            /// The row's cells in order: avatar, title, time, message line, unread count (when there
            /// is one). Each enumeration builds them from the captured row values.
            /// </summary>
            internal sealed partial class ChatRowSequence
            {
                /// <summary>
                /// Built on the first GenerateNext and then kept by this instance, so one
                /// enumeration builds each cell only once.
                /// </summary>
                ViewElement[] cells;

                ViewElement[] BuildCells()
                {
                    double fontScale = global::Messenger.Shared.Config.Current.FontSize / 12.0;
                    // The avatar's children come from a fresh PeerAvatarStatusSequence starting at
                    // index 0.
                    var avatarChildren = new PeerAvatarStatusSequence(chat, peer, folderColor, 0, null);
                    // Children materialises that sequence right away. The avatar spans both grid
                    // rows and is square, with sides of 52 scaled by font size.
                    ViewElement avatar = ViewElement.Create<AbsoluteLayout>(new AbsoluteLayoutFactory(), new AbsoluteLayoutUpdater(), new AbsoluteLayoutAttachedUpdater(), Children(avatarChildren))
                        .WithAttribute(ViewAttributes.RowSpanAttribKey, 2)
                        .WithAttribute(ViewAttributes.WidthRequestAttribKey, 52.0 * fontScale)
                        .WithAttribute(ViewAttributes.HeightRequestAttribKey, 52.0 * fontScale);
                    // The title sits in column 1, row 0. It is bold except on Android and
                    // truncated at the tail.
                    ViewElement titleLabel = XView.Label(text: title, fontSize: Fonts.size(17.0), fontFamily: Fonts.mainRegular,
                            fontAttributes: Runtime.isAndroid ? FontAttributes.None : FontAttributes.Bold, textColor: Color.Black, verticalOptions: LayoutOptions.End)
                        .WithAttribute(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.TailTruncation)
                        .WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                    // The time shown is the same ordering key used for the draft test, formatted
                    // by FormatDate.
                    long date = GetLatestOrderKey(chat);
                    ViewElement timeLabel = XView.Label(text: FormatDate(date), fontSize: Fonts.size(13.0), textColor: Colors.darkGray,
                            horizontalOptions: LayoutOptions.End, verticalOptions: LayoutOptions.End)
                        .WithAttribute(ViewAttributes.ColumnAttribKey, 2);
                    // A draft line gets a prefix and is shown in red; other lines are dark gray.
                    string line = isDraft ? "Draft: " + messageText : messageText;
                    ViewElement messageLabel = XView.Label(text: line, fontSize: Fonts.size(15.0), textColor: isDraft ? Color.Red : Colors.darkGray, verticalOptions: LayoutOptions.Start)
                        .WithAttribute(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.TailTruncation)
                        .WithAttribute(ViewAttributes.RowAttribKey, 1)
                        .WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                    var result = new List<ViewElement> { avatar, titleLabel, timeLabel, messageLabel };
                    // The badge is added only for non-empty unread text, so a row yields four
                    // cells without it and five with it.
                    if (unreadCount.Length > 0)
                        result.Add(XView.Frame(
                                content: XView.Label(text: unreadCount, fontSize: Fonts.size(13.0), textColor: Color.White, horizontalTextAlignment: TextAlignment.Center),
                                cornerRadius: 11.0, hasShadow: false, padding: new Thickness(4.0, 1.0), backgroundColor: Colors.unreadCount,
                                widthRequest: widthForUnreadCount, horizontalOptions: LayoutOptions.End, verticalOptions: LayoutOptions.Start)
                            .WithAttribute(ViewAttributes.RowAttribKey, 1)
                            .WithAttribute(ViewAttributes.ColumnAttribKey, 2));
                    return result.ToArray();
                }

                static AttributesBuilder Children(IEnumerable<ViewElement> children)
                {
                    // Capacity for the single children attribute.
                    var attributes = new AttributesBuilder(1);
                    attributes.Add(ViewAttributes.ChildrenAttribKey, children.ToArray());
                    return attributes;
                }

                /// <summary>
                /// Returns 1 after setting current to the next cell, and 0 at the end. StateIndex
                /// carries the position between calls.
                /// </summary>
                public override int GenerateNext(ref IEnumerable<ViewElement> next)
                {
                    if (cells == null)
                        cells = BuildCells();
                    if (StateIndex < cells.Length)
                    {
                        current = cells[StateIndex];
                        StateIndex++;
                        return 1;
                    }
                    current = null;
                    return 0;
                }

                /// <summary>
                /// Close moves StateIndex beyond any array length, so every later GenerateNext
                /// takes the end branch.
                /// </summary>
                public override void Close() => StateIndex = int.MaxValue;

                /// <summary>
                /// No cleanup is required when the enumeration is disposed.
                /// </summary>
                public override bool CheckClose => false;

                public override ViewElement LastGenerated => current;

                /// <summary>
                /// A fresh enumerator is a new instance with the same captured values and index 0,
                /// so it rebuilds its cells. The argument order matches ChatItemBuilder's call.
                /// </summary>
                public override IEnumerator<ViewElement> GetFreshEnumerator() =>
                    new ChatRowSequence(chat, isDraft, title, peer, messageText, unreadCount, widthForUnreadCount, folderColor, 0, null);
            }
        }
    }
}
