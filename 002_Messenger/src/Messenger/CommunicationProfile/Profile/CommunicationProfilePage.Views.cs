// The profile page's views that its files use and nobody defined: the header and user page sequences, the tabs
// (media rows, links, members) and their cells, written from their use sites.
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Messenger.Shared.Storage.Types;
using Xamarin.Forms;
using FabulousView = Fabulous.XamarinForms.View;
using Peer = Messenger.Shared.SystemTypes.Peer;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        /// <summary>
        /// Builds the Fabulous view tree for the communication profile page, starting from
        /// profileView. profileView combines a header, the tab row and the selected tab's content,
        /// and picks a user layout or the group/channel layout from model.communicationInfo.
        /// Several views are sequence classes whose GenerateNext hands off to yieldNext, which
        /// steps through an ordinary Items() iterator and keeps its progress in a state field: 0
        /// not started, 1 running, 2 finished. Tab content is read from model.Menu, and taps become
        /// Message values sent through dispatch. titleOf joins and trims a user's first and last
        /// name, or takes a chat's title unchanged.
        /// </summary>
        static string titleOf(PeerData peer) => peer.Title is PeerTitle.User u ? (u.FirstName + " " + u.LastName).Trim() : ((PeerTitle.Chat)peer.Title).Item;

        /// <summary>The page: a user's profile (ProfileChildren) or a group's/channel's (CreateProfileView), with the tab below.</summary>
        static ViewElement profileView(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // The header is built eagerly: SeqModule.ToList runs ProfileViewSequence from state 0
            // with no current element, and the resulting stack is embedded in either layout.
            ViewElement header = FabulousView.StackLayout(children: SeqModule.ToList(new ProfileViewSequence(model, dispatch, 0, null)));
            // Tab content is computed once here and handed to whichever layout is chosen below.
            ViewElement content = View.MenuPanel.tabContent(model, dispatch);
            // A user gets a scroll view padded 16 by 12, with a scale of the configured FontSize
            // divided by 12; for example, FontSize 18 gives 1.5.
            if (model.communicationInfo is CommunicationInfo.User user)
                return FabulousView.ScrollView(FabulousView.StackLayout(children: SeqModule.ToList(new ProfileChildren(model, dispatch, Messenger.Shared.Config.Current.FontSize / 12.0,
                    model.Flags.NotificationsDisabled, header, content, user.Item, 0, null)), padding: new Thickness(16, 12)));
            // Any other peer (a group or channel) goes to CreateProfileView, with the numeric id
            // taken from the profile's peer.
            return CreateProfileView(model, dispatch, model.Flags.NotificationsDisabled, header, content, Peer.getId(model.profile.Id), null);
        }

        /// <summary>Sequences whose items are known at once: yields them one by one (GeneratedSequenceBase protocol).</summary>
        static int yieldNext(ref IEnumerator<ViewElement> items, Func<IEnumerable<ViewElement>> make, ref int state, ref ViewElement current)
        {
            // On the first call (state 0) the iterator is created from make and stored through the
            // ref, so later calls resume the same enumerator instead of starting over.
            if (state == 0) { items = make().GetEnumerator(); state = 1; }
            // Returning 1 means current now holds a new element.
            if (state == 1 && items.MoveNext()) { current = items.Current; return 1; }
            // Once the iterator is exhausted, state becomes 2. Any later call, or a call after
            // Close sets the state to 2, skips to here and keeps returning 0 with current null.
            state = 2;
            current = null;
            return 0;
        }

        /// <summary>The header: the avatar's initials (tap: the avatar page), the title and what the peer is (members, @name, phone).</summary>
        internal sealed partial class ProfileViewSequence
        {
            public Model model;
            public FSharpFunc<Message, Unit> dispatch;
            /// <summary>
            /// The state that yieldNext reads and advances: 0 before the first element, 1 while
            /// yielding, 2 when done or closed.
            /// </summary>
            public int pc;
            public ViewElement current;
            /// <summary>
            /// Holds the running Items() iterator between GenerateNext calls; it is null until pc
            /// leaves 0.
            /// </summary>
            IEnumerator<ViewElement> items;

            /// <summary>
            /// Callers start a fresh run by passing pc 0 and current null.
            /// </summary>
            public ProfileViewSequence(Model model, FSharpFunc<Message, Unit> dispatch, int pc, ViewElement current) { this.model = model; this.dispatch = dispatch; this.pc = pc; this.current = current; }

            IEnumerable<ViewElement> Items()
            {
                // A photo avatar is drawn at size 96, and anything else falls back to an initials
                // label. Both branches attach the same OpenAvatarPhotoAction tap, so the avatar
                // page opens either way.
                yield return model.profile.PeerAvatar.IsPhoto
                    ? Avatars.drawAvatar(96.0, model.profile.Id, model.profile.PeerAvatar, "profile_avatar").WithAttribute(ViewAttributes.GestureRecognizersAttribKey,
                        new[] { FabulousView.TapGestureRecognizer(new OpenAvatarPhotoAction(model, dispatch)) })
                    : FabulousView.Label(text: PeerAvatar.initials(model.profile.Title), fontSize: Fonts.size(24.0), textColor: Color.Black,
                    gestureRecognizers: new[] { FabulousView.TapGestureRecognizer(new OpenAvatarPhotoAction(model, dispatch)) });
                // The title comes from titleOf, so a user's name is trimmed when one part is
                // empty.
                yield return FabulousView.Label(text: titleOf(model.profile), fontSize: Fonts.size(20.0), fontAttributes: FontAttributes.Bold, textColor: Color.Black);
                // The member count takes priority over the username. A chat with a count of 12
                // shows the formatted members text even if it also has a username, and with
                // neither there is no subtitle line.
                string subtitle = model.Details.MembersCount != null ? string.Format(Localization.Resources.CommunicationProfileHelper_Members, model.Details.MembersCount.Value)
                    : model.profile.Username != null ? "@" + model.profile.Username.Value : null;
                if (subtitle != null)
                    yield return FabulousView.Label(text: subtitle, textColor: Colors.basic_dark06);
                // The about text is shown as an info cell with an empty label.
                if (model.Details.About != null)
                    yield return View.infoPanelCell("", model.Details.About.Value, true);
            }

            /// <summary>
            /// The next argument is not consulted; progress lives entirely in items, pc and
            /// current.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next) => yieldNext(ref items, Items, ref pc, ref current);
            /// <summary>
            /// Closing only marks the sequence finished, so the next GenerateNext returns 0 without
            /// touching the iterator.
            /// </summary>
            public override void Close() => pc = 2;
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
        }

        /// <summary>A user's page: back, the header, the call/mute/more buttons, phone and username, the tabs and the tab shown.</summary>
        internal sealed partial class ProfileChildren
        {
            /// <summary>
            /// Keeps this instance's Items() iterator alive between GenerateNext calls.
            /// </summary>
            IEnumerator<ViewElement> items;

            IEnumerable<ViewElement> Items()
            {
                // The back arrow is drawn from the icon's glyph text and font family; tapping it
                // dispatches through BackButtonCommand.
                yield return FabulousView.Label(text: Icons.arrowLeft.Item1, fontFamily: Icons.arrowLeft.Item2, fontSize: Fonts.size(24.0), textColor: Color.Black,
                    gestureRecognizers: new[] { FabulousView.TapGestureRecognizer(new BackButtonCommand(dispatch)) });
                // The header built by ProfileViewSequence in profileView.
                yield return header;
                // The three button sequences are appended in the order call, mute, more. The gap
                // scales with the font scale, so a scale of 1.5 gives 24.
                yield return FabulousView.StackLayout(orientation: StackOrientation.Horizontal, spacing: 16.0 * scale, horizontalOptions: LayoutOptions.Center,
                    children: SeqModule.ToList(SeqModule.Append(new CallButtonChildren(model, dispatch, 0, null),
                        SeqModule.Append(new MuteButtonChildren(model, dispatch, notificationsDisabled, 0, null), new MoreButtonChildren(model, dispatch, 0, null)))));
                // Only the UserEntry case of a present user yields an entry. Any other case, or no
                // user, leaves entry null, and the phone and username rows are skipped.
                UserEntry entry = user.user != null && user.user.Value is MtProto.Api.Scheme.Common.User.UserEntry e ? e.Item : null;
                if (entry != null && entry.Phone != null)
                    yield return View.infoPanelCell(Localization.Resources.PhonePage_PhoneHint, "+" + entry.Phone.Value, true);
                if (entry != null && entry.Username != null)
                    yield return View.infoPanelCell(Localization.Resources.ProfilePage_UsernameHint, "@" + entry.Username.Value, true);
                // The unblock label appears only for a blocked user, and tapping it dispatches
                // ToggleBlock.
                if (model.Flags.IsBlocked)
                    yield return FabulousView.Label(text: UnblockLabel, textColor: Color.Red, gestureRecognizers: new[] { FabulousView.TapGestureRecognizer(() => dispatch.Invoke(Message.ToggleBlock)) });
                // The tab row, placed below the contact details.
                yield return View.MenuPanel.menuButtons(model, dispatch);
                // The last element is the value given as the constructor's sixth argument;
                // profileView passes the tab content there.
                yield return notFoundAnimation;
            }

            public override int GenerateNext(ref IEnumerable<ViewElement> next) => yieldNext(ref items, Items, ref state, ref current);
            public override void Close() => state = 2;
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
            /// <summary>
            /// Each fresh enumerator is a new instance with state 0 and no current element, so
            /// every enumeration restarts Items() instead of sharing this one's progress.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator() =>
                new ProfileChildren(model, dispatch, scale, notificationsDisabled, header, notFoundAnimation, user, 0, null);
        }

        /// <summary>The file of a shared photo once it is on the device (the key MediaStorage keeps photos under).</summary>
        internal static class Media
        {
            /// <summary>
            /// Looks up the photo's largest PhotoSizeEntry by hashing its location into the
            /// mediaFiles key. For example, with sizes of 1000 and 5000 bytes, the 5000-byte size's
            /// file is the one returned.
            /// </summary>
            internal static FSharpOption<MediaFile> getPhotoEntryMediaFile(int messageId, int date, PhotoEntry photo, Dictionary<string, MediaFile> mediaFiles)
            {
                // Other PhotoSize cases are ignored. The descending sort is stable, so on a tie
                // the size listed first wins.
                PhotoSizeEntry largest = photo.Sizes.OfType<PhotoSize.PhotoSizeEntry>().Select(s => s.Item).OrderByDescending(s => s.Size).FirstOrDefault();
                // A null result is the F# None: either the photo has no sized entry or its file is
                // not in mediaFiles yet.
                return largest != null && mediaFiles.TryGetValue(Messenger.Shared.Storage.Hash.location(largest.Location), out MediaFile file) ? FSharpOption<MediaFile>.Some(file) : null;
            }
        }

        public static partial class View
        {
            public static partial class MenuPanel
            {
                /// <summary>
                /// The array index is the tab number compared with model.Menu.Tab, so Members at
                /// index 2 is only shown when the row lists three tabs.
                /// </summary>
                static readonly string[] tabNames = { "Media", "Links", "Members" };

                /// <summary>The tab row: Media, Links and (for a group) Members; the tab shown is bold.</summary>
                public static ViewElement menuButtons(Model model, FSharpFunc<Message, Unit> dispatch) =>
                    FabulousView.StackLayout(orientation: StackOrientation.Horizontal, spacing: 24.0, margin: new Thickness(16, 0),
                        children: Enumerable.Range(0, model.communicationInfo.IsChat ? 3 : 2).Select(tab => FabulousView.Label(text: tabNames[tab], textColor: Color.Black,
                            fontAttributes: model.Menu.Tab == tab ? FontAttributes.Bold : FontAttributes.None, verticalOptions: LayoutOptions.Center,
                            gestureRecognizers: new[] { FabulousView.TapGestureRecognizer(() => new MenuMessageDispatcher(dispatch).Invoke(new MenuMessage.SelectTab(tab))) })).ToList());

                /// <summary>The tab shown: the photos in rows of three and the files under them, the links, or nothing (the members come from ContactPage.view).</summary>
                internal static ViewElement tabContent(Model model, FSharpFunc<Message, Unit> dispatch)
                {
                    // Every branch below reads the selected tab and its loaded data from this one
                    // menu state.
                    MenuState menu = model.Menu;
                    // Media shows the photo rows for this peer first, then one row per file, each
                    // called with its document (Item2) and message id (Item1).
                    if (menu.Tab == MenuState.Tabs.Media)
                        return FabulousView.StackLayout(children: SeqModule.ToList(new MediaPage.MediaRowSequence(model.profile.Id, menu.Media, menu.MediaFiles, dispatch, null, 0, null))
                            .Concat(menu.Files.Select(f => MediaPage.getFileRow(f.Item2, model.profile.Id, f.Item1, dispatch))).ToList());
                    // Each link expands into its own label and separator through LinkSequence, and
                    // the pairs are flattened into one list.
                    if (menu.Tab == MenuState.Tabs.Links)
                        return FabulousView.StackLayout(margin: new Thickness(16, 0), children: menu.Links.SelectMany(link => SeqModule.ToList(new LinkPage.LinkSequence(link, null, 0, null))).ToList());
                    // Any other tab, including Members, gets an empty layout here.
                    return FabulousView.StackLayout();
                }

                public static partial class LinkPage
                {
                    /// <summary>A link: its address (tap: opens it) and a line under it.</summary>
                    internal sealed partial class LinkSequence
                    {
                        IEnumerable<ViewElement> Items()
                        {
                            // An address that comes back null becomes an empty string, so the
                            // label and OpenUrlAction always get text.
                            string url = new DisplayUrlProvider(_arg1_2).Invoke(null).Value ?? "";
                            // The tap recognizer's only attribute is the command that opens this
                            // address.
                            var tap = new AttributesBuilder(1);
                            tap.Add(ViewAttributes.CommandAttribKey, (FSharpFunc<Unit, Unit>)new OpenUrlAction(url));
                            var label = new AttributesBuilder(4);
                            label.Add(ViewAttributes.TextAttribKey, url);
                            label.Add(ViewAttributes.TextColorAttribKey, Color.Blue);
                            // A long address stays on one line and is cut off at its end.
                            label.Add(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.TailTruncation);
                            label.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { ViewElement.Create<TapGestureRecognizer>(new TapGestureRecognizerFactory(), new TapGestureRecognizerUpdater(), new KeyedObjectNoOpUpdater3(), tap) });
                            // The label is created directly from its factory, updater and the four
                            // attributes collected above.
                            yield return ViewElement.Create<Label>(new LabelFactory(), new LabelUpdater(), new KeyedObjectNoOpUpdater(), label);
                            // The separator is a light grey BoxView one unit high.
                            var line = new AttributesBuilder(2);
                            line.Add(ViewAttributes.HeightRequestAttribKey, 1.0);
                            line.Add(ViewAttributes.ColorAttribKey, Color.LightGray);
                            yield return ViewElement.Create<BoxView>(new BoxViewFactory(), new BoxViewUpdater(), new KeyedObjectNoOpUpdater5(), line);
                        }

                        public override int GenerateNext(ref IEnumerable<ViewElement> next) => yieldNext(ref @enum, Items, ref ProgramCounter, ref current);
                        public override void Close() => ProgramCounter = 2;
                        public override bool CheckClose => false;
                        public override ViewElement LastGenerated => current;
                        /// <summary>
                        /// A fresh enumeration rebuilds the sequence from the same link, starting
                        /// at state 0.
                        /// </summary>
                        public override IEnumerator<ViewElement> GetFreshEnumerator() => new LinkSequence(_arg1_2, null, 0, null);
                    }
                }

                public static partial class MediaPage
                {
                    /// <summary>A photo cell is a third of the screen width less the gaps.</summary>
                    internal static readonly Lazy<double> cellSize = new Lazy<double>(() => (Messenger.Storage.MediaCommon.screenWidth.Value - 4.0) / 3.0);

                    /// <summary>A shared photo on the device (tap: opens it in the chat).</summary>
                    internal static ViewElement getImageCell(MediaFile file, long peerId, int messageId, FSharpFunc<Message, Unit> dispatch)
                    {
                        // The path is the downloaded photo's localPath; a media file without a
                        // photo leaves it null.
                        FSharpOption<string> path = file.photo == null ? null : file.photo.Value.localPath;
                        var tap = new AttributesBuilder(1);
                        // Tapping dispatches an open request for this message in this peer's chat.
                        tap.Add(ViewAttributes.CommandAttribKey, (FSharpFunc<Unit, Unit>)new OpenPhotoDispatcher(peerId, messageId, dispatch));
                        var attribs = new AttributesBuilder(4);
                        // Without a path no image source is set, so the cell is an empty square of
                        // the same size.
                        if (path != null) attribs.Add(ViewAttributes.ImageSourceAttribKey, Fabulous.XamarinForms.InputTypes.Image.Value.NewImagePath(path.Value));
                        // Width and height are both cellSize; for example, a 364-unit screen gives
                        // (364 - 4) / 3 = 120.
                        attribs.Add(ViewAttributes.WidthRequestAttribKey, cellSize.Value);
                        attribs.Add(ViewAttributes.HeightRequestAttribKey, cellSize.Value);
                        attribs.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { ViewElement.Create<TapGestureRecognizer>(new TapGestureRecognizerFactory(), new TapGestureRecognizerUpdater(), new SkipKeyedObjectChange(), tap) });
                        // The cell is an ExtendedImageView created by ExtendedImageFactory.
                        return ViewElement.Create<Messenger.Xamarin.ExtendedImage.ExtendedImageView>(new ExtendedImageFactory(), new ExtendedImageUpdater(), new SkipKeyedObjectApply(), attribs);
                    }

                    /// <summary>A shared file: its name (a video: "Video" and its length) and size (tap: opens it as a photo cell does).</summary>
                    internal static ViewElement getFileRow(DocumentEntry doc, long peerId, int messageId, FSharpFunc<Message, Unit> dispatch)
                    {
                        // The first video attribute, or null when the document is not a video.
                        DocumentAttributeVideo video = doc.Attributes.OfType<DocumentAttribute.DocumentAttributeVideo>().Select(a => a.Item).FirstOrDefault();
                        // A video is named by its length in minutes and zero-padded seconds, so
                        // 125 seconds gives "Video 2:05". Otherwise the first filename attribute
                        // is used, or an empty string if there is none.
                        string name = video != null ? $"Video {video.Duration / 60}:{video.Duration % 60:00}"
                            : doc.Attributes.OfType<DocumentAttribute.DocumentAttributeFilename>().Select(a => a.Item.FileName).FirstOrDefault() ?? "";
                        // The row uses the same open dispatcher as a photo cell, with the size
                        // text from stringifySize shown in grey under the name.
                        return FabulousView.StackLayout(margin: new Thickness(16, 4), gestureRecognizers: new[] { FabulousView.TapGestureRecognizer(new OpenPhotoDispatcher(peerId, messageId, dispatch)) },
                            children: new[] { FabulousView.Label(text: name, textColor: Color.Black), FabulousView.Label(text: Messenger.Shared.Utils.stringifySize(doc.Size), textColor: Color.Gray) });
                    }

                    /// <summary>
                    /// Called by Fabulous whenever it needs a new ExtendedImageView for an image
                    /// cell.
                    /// </summary>
                    internal sealed class ExtendedImageFactory : FSharpFunc<Unit, Messenger.Xamarin.ExtendedImage.ExtendedImageView>
                    {
                        public override Messenger.Xamarin.ExtendedImage.ExtendedImageView Invoke(Unit unitVar) => new Messenger.Xamarin.ExtendedImage.ExtendedImageView();
                    }

                    /// <summary>The grey square shown while a photo is not on the device yet.</summary>
                    internal static IEnumerable<ViewElement> placeholderCells(Unit unitVar)
                    {
                        // A single light grey square the size of a photo cell, returned as a
                        // one-element array.
                        var attribs = new AttributesBuilder(3);
                        attribs.Add(ViewAttributes.WidthRequestAttribKey, cellSize.Value);
                        attribs.Add(ViewAttributes.HeightRequestAttribKey, cellSize.Value);
                        attribs.Add(ViewAttributes.ColorAttribKey, Color.LightGray);
                        return new[] { ViewElement.Create<BoxView>(new BoxViewFactory(), new BoxViewUpdater(), new SkipKeyedObjectUpdate(), attribs) };
                    }
                }

                public static partial class ContactPage
                {
                    /// <summary>Members in order of their full names (ignoring case).</summary>
                    internal static int getOrder(UserEntry user1, UserEntry user2) =>
                        string.Compare(fullName.Invoke(user1), fullName.Invoke(user2), StringComparison.CurrentCultureIgnoreCase);

                    /// <summary>The members panel: the cells one under the other.</summary>
                    internal static FSharpOption<ViewElement> contactsPanel(ViewElement[] cells, Unit unitVar) =>
                        FSharpOption<ViewElement>.Some(FabulousView.StackLayout(children: cells, margin: new Thickness(16, 0)));

                    /// <summary>The group's members (shown on the Members tab): each member's name, and admin when one.</summary>
                    internal sealed class ContactCellSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement>
                    {
                        public Model model;
                        public FSharpFunc<Message, Unit> dispatch;
                        public double fontScale;
                        public ChatInfo chat;
                        public IEnumerator<ViewElement> @enum;
                        public int pc;
                        public ViewElement current;

                        /// <summary>
                        /// The fontScale given here multiplies the font size of each member label.
                        /// </summary>
                        public ContactCellSequence(Model model, FSharpFunc<Message, Unit> dispatch, double fontScale, ChatInfo chat, IEnumerator<ViewElement> @enum, int pc, ViewElement current)
                        { this.model = model; this.dispatch = dispatch; this.fontScale = fontScale; this.chat = chat; this.@enum = @enum; this.pc = pc; this.current = current; }

                        IEnumerable<ViewElement> Items()
                        {
                            // On any tab other than Members the sequence is empty.
                            if (model.Menu.Tab != MenuState.Tabs.Members) yield break;
                            var comparer = new UserOrderComparer();
                            // Participant ids whose UserEntry is not yet in Menu.Users are skipped
                            // rather than looked up.
                            IEnumerable<UserEntry> users = chat.participants.dict.Keys.Where(model.Menu.Users.ContainsKey).Select(x => model.Menu.Users[x]);
                            // Members are sorted with UserOrderComparer, wrapped as a Comparer so
                            // OrderBy can use it.
                            foreach (UserEntry user in users.OrderBy(x => x, Comparer<UserEntry>.Create((a, b) => comparer.Invoke(a, b))))
                            {
                                // The participant record is looked up by the member's Id, the same
                                // key the ids above came from.
                                var p = chat.participants.dict[user.Id];
                                // A creator or admin gets " (admin)" after the name. The font is
                                // 16 times fontScale before Fonts.size, so a scale of 1.5 gives
                                // 24.
                                yield return FabulousView.Label(text: fullName.Invoke(user) + (p.IsCreator || p.IsAdmin ? " (admin)" : ""), fontSize: Fonts.size(16.0 * fontScale),
                                    textColor: Color.Black, margin: new Thickness(0, 6));
                            }
                        }

                        public override int GenerateNext(ref IEnumerable<ViewElement> next) => yieldNext(ref @enum, Items, ref pc, ref current);
                        public override void Close() => pc = 2;
                        public override bool CheckClose => false;
                        public override ViewElement LastGenerated => current;
                        /// <summary>
                        /// A fresh enumeration reuses the model, chat and scale but starts at state
                        /// 0 with no iterator.
                        /// </summary>
                        public override IEnumerator<ViewElement> GetFreshEnumerator() => new ContactCellSequence(model, dispatch, fontScale, chat, null, 0, null);
                    }
                }
            }
        }
    }
}
