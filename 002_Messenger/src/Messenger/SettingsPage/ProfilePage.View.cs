/*
 * Runs the page's update loop and builds its view. Edits from the entries arrive as ChangeField
 * and are recorded both in the model and in the static changes dictionary. Save hands that
 * dictionary to the change command, whose reply reloads the profile and clears it. Photo messages
 * move the current photo and reorder the photo list, and Logout signs out and navigates to the
 * start page. view lays out the avatar, the photo strip and the entries in a scrolling grid under
 * a header that holds the check button.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Localization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Xamarin.Forms;
using FView = Fabulous.XamarinForms.View;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;

namespace Messenger.SettingsPage
{
    /// <summary>
    /// The own-profile page: names, username and bio are edited in place and sent with the check button; a
    /// tap on the avatar picks a new photo from the gallery, which is uploaded as the profile photo.
    /// </summary>
    public static partial class ProfilePage
    {
        /// <summary>The fields edited since the last save.</summary>
        static readonly ConcurrentDictionary<Field, string> changes = new ConcurrentDictionary<Field, string>();

        /// <summary>
        /// Returns a new instance on every read, with no photos and id 0, so the first view shows
        /// the "Set photo" label until Loaded arrives.
        /// </summary>
        public static Model empty => new Model("", "", null, null, null, null, 0L, new PhotoEntry[0]);

        /// <summary>
        /// Null and empty text both become None, so clearing an optional entry removes its value
        /// from the model.
        /// </summary>
        static FSharpOption<string> opt(string text) => string.IsNullOrEmpty(text) ? null : FSharpOption<string>.Some(text);

        /// <summary>
        /// Replaces only the edited field; FirstName stays a plain string, so an emptied first name
        /// is kept as "" rather than None.
        /// </summary>
        static Model withField(Model m, Field field, string text) => new Model(m.Phone,
            field == Field.FirstName ? text : m.FirstName, field == Field.LastName ? opt(text) : m.LastName,
            field == Field.Username ? opt(text) : m.Username, field == Field.About ? opt(text) : m.About, m.Selected, m.currentUserPhotoId, m.Photos);

        /// <summary>
        /// Fills omitted parts with an empty command list and NavigationMessage.NoOp.
        /// </summary>
        static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> ret(Model model,
            FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> cmd = null, NavigationMessage nav = null) =>
            Tuple.Create(model, cmd ?? FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty, nav ?? NavigationMessage.NoOp);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // Messages with a payload are matched by type first; the singleton messages fall
            // through to the identity checks below.
            switch (msg)
            {
                case Message.Loaded l:
                    // A freshly loaded profile discards every pending edit, including those a save
                    // just sent, since a save's reply ends in Loaded.
                    changes.Clear();
                    return ret(l.Model);
                case Message.ChangeField c:
                    // The last edit wins for each field; a null text is stored as "", so a cleared
                    // field is still sent on save.
                    changes[c.Field] = c.Text ?? "";
                    return ret(withField(model, c.Field, c.Text ?? ""));
                case Message.UploadPhoto u:
                    // The upload runs as an async command, and the message it produces comes back
                    // through update.
                    return ret(model, Cmd.ofAsyncMsg(new UploadPhotoFromPath(u.Path).Invoke(null)));
                case Message.PhotoUploaded p:
                    // The new photo becomes current and goes first, and an earlier copy with the
                    // same id is dropped; for example, Photos [A(1), B(2)] plus an upload of B
                    // gives [B, A]. Selected is cleared.
                    return ret(new Model(model.Phone, model.FirstName, model.LastName, model.Username, model.About, null, p.Photo.Id,
                        new[] { p.Photo }.Concat(model.Photos.Where(x => x.Id != p.Photo.Id)).ToArray()));
                // Only a full user updates the names; other variants fall past the switch and the
                // checks below and leave the model unchanged. A missing first name keeps the old
                // one, and About is kept from the model.
                case Message.Saved s when s.User is MtProto.Api.Scheme.Common.User.UserEntry u:
                    return ret(new Model(model.Phone, u.Item.FirstName?.Value ?? model.FirstName, u.Item.LastName, u.Item.Username, model.About,
                        model.Selected, model.currentUserPhotoId, model.Photos));
                case Message.Failed f:
                    Log.kprintf(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Profile request failed: %s"), Log.LogType.Trace).Invoke(f.Error);
                    return ret(model);
            }
            if (msg == Message.Save)
                return ret(model, changeProfile(fullName(model), changes));
            if (msg == Message.ChoosePhoto)
            {
                // Selected is set to the image option before the resolver runs, so
                // ResolveSelectedAsync sees that choice in the model it receives.
                Model picking = new Model(model.Phone, model.FirstName, model.LastName, model.Username, model.About,
                    FSharpOption<string>.Some(Resources.ProfilePage_Image), model.currentUserPhotoId, model.Photos);
                return ret(picking, Cmd.ofAsyncMsg(ResolveSelectedAsync(picking, null)));
            }
            if (msg == Message.Logout)
                return ret(model, Cmd.ofAsyncMsg(global::Async.map(FuncConvert.FromFunc((FSharpResult<Bool, Client.RequestError> _) =>
                {
                    // Signed out for good: the next start shows the start page, and the next account finds none of this one's data.
                    Shared.Config.Current.Reset();
                    Shared.Storage.Tables.clear();
                    return Message.NoOp;
                }), Client.Request.executeAsync(Shared.Client.current, Api.Auth.logOut))), NavigationMessage.NewPushAndReset(AppPage.Start));
            return ret(model);
        }

        /// <summary>
        /// Each entry dispatches ChangeField with its own Field on every text change; the
        /// automation id is the field's name, for example "Username".
        /// </summary>
        static ViewElement entry(string text, string placeholder, Thickness margin, Field field, FSharpFunc<Message, Unit> dispatch)
        {
            // The capacity of 5 matches the five attributes added below.
            AttributesBuilder attribs = new AttributesBuilder(5);
            // A null text is shown as an empty entry.
            attribs.Add(ViewAttributes.TextAttribKey, text ?? "");
            attribs.Add(ViewAttributes.PlaceholderAttribKey, placeholder);
            attribs.Add(ViewAttributes.MarginAttribKey, margin);
            attribs.Add(ViewAttributes.AutomationIdAttribKey, field.ToString());
            attribs.Add(ViewAttributes.TextChangedAttribKey, new EventHandler<TextChangedEventArgs>((_, args) =>
                View.Settings.HandleTextChanged(FuncConvert.FromAction((string t) => { dispatch.Invoke(new Message.ChangeField(field, t)); }), args)));
            return ViewElement.Create<Entry>(new EntryCreator(), new EntryUpdater(), new Attached(ViewBuilders.UpdateEntryAttachedProperties), attribs);
        }

        internal static ViewElement firstNameEntry(string text, Thickness margin, FSharpFunc<Message, Unit> dispatch) =>
            entry(text, Resources.ProfilePage_FirstNameHint, margin, Field.FirstName, dispatch);
        internal static ViewElement lastNameEntry(FSharpOption<string> text, Thickness margin, FSharpFunc<Message, Unit> dispatch) =>
            entry(text?.Value, Resources.ProfilePage_LastNameHint, margin, Field.LastName, dispatch);
        internal static ViewElement userNameEntry(FSharpOption<string> text, Thickness margin, FSharpFunc<Message, Unit> dispatch) =>
            entry(text?.Value, "Username", margin, Field.Username, dispatch);
        internal static ViewElement aboutEntry(FSharpOption<string> text, Thickness margin, FSharpFunc<Message, Unit> dispatch) =>
            entry(text?.Value, "About", margin, Field.About, dispatch);

        internal static ViewElement hintLabel(string text, Thickness margin)
        {
            AttributesBuilder attribs = new AttributesBuilder(4);
            attribs.Add(ViewAttributes.TextAttribKey, text);
            attribs.Add(ViewAttributes.MarginAttribKey, margin);
            attribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(13.0));
            attribs.Add(ViewAttributes.TextColorAttribKey, Color.Gray);
            return ViewElement.Create<Label>(new HintLabelCreator(), new HintLabelUpdater(), new HintLabelAttachedNoOp(), attribs);
        }

        /// <summary>The current photo: the same avatar as the others, marked by its automation id.</summary>
        internal static ViewElement CurrentAvatarItem(FSharpFunc<Message, Unit> dispatch, double size, PhotoEntry photo, int index, string automationId,
            PhotoEntry[] collection, ImageSource[] sources, Unit unitVar) =>
            AvatarItem(dispatch, photo, index, automationId + "_current", collection, sources, size);

        internal static ViewElement LoadingPlaceholder(Unit unitVar) => LoadingIndicator(null);

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // A null photo list is treated as empty.
            PhotoEntry[] photos = model.Photos ?? new PhotoEntry[0];
            ImageSource[] sources = photos.Select(Avatars.Helpers.getThumbSource).ToArray();
            // The index is -1 when no photo has the current id, which selects the tappable "Set
            // photo" label instead of the large avatar.
            int current = Array.FindIndex(photos, p => p.Id == model.currentUserPhotoId);
            ViewElement avatar = current >= 0
                ? AvatarItem(dispatch, photos[current], current, "avatar", photos, sources, 100.0)
                : FView.Label(text: "Set photo", fontSize: Fonts.size(16.0), textColor: Colors.sea_green,
                    gestureRecognizers: new[] { FView.TapGestureRecognizer(new Sender(dispatch, Message.ChoosePhoto)) });
            // Every photo, the current one included, gets a 56-unit slot with the automation id
            // photo_0, photo_1 and so on, in list order.
            ViewElement avatarsView = FView.StackLayout(orientation: StackOrientation.Horizontal, margin: new Thickness(16.0, 0.0),
                children: photos.Select((p, i) => PhotoSlot(model, dispatch, 56.0, true, i, p, "photo_" + i, photos, sources)));
            AttributesBuilder attribs = new AttributesBuilder(3);
            attribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, new[] { Dimension.Star, Dimension.Star });
            // Ten auto-sized rows over two equal columns hold the children that
            // ProfileViewSequence generates, all created at once by ToArray.
            attribs.Add(ViewAttributes.RowDefinitionsAttribKey, Enumerable.Repeat(Dimension.Auto, 10).ToArray());
            attribs.Add(ViewAttributes.ChildrenAttribKey, new ProfileViewSequence(model, dispatch, avatarsView, avatar, 0, null).ToArray());
            ViewElement grid = ViewElement.Create<Grid>(new GridCreator(), new GridUpdater(), new GridAttachedPropertiesUpdater(), attribs);
            // The check button sits in the second, auto-width column, beside the title.
            ViewElement header = FView.Grid(columnDefinitions: new[] { Dimension.Star, Dimension.Auto }, children: new[] {
                FView.Label(text: Resources.ProfilePage_Title, fontSize: Fonts.size(20.0), textColor: Color.Black, margin: new Thickness(16.0, 12.0), verticalOptions: LayoutOptions.Center),
                CheckButton(dispatch, null).WithAttribute(ViewAttributes.ColumnAttribKey, 1) });
            // Only the grid scrolls; the header stays above it.
            return FView.StackLayout(children: new[] { header, FView.ScrollView(content: grid) });
        }
    }
}
