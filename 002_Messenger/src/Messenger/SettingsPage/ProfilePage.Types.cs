/*
 * Declares the page state and the messages that update switches on. Model is immutable and is
 * rebuilt whole for every change. Message mixes subclasses with a payload, which update matches by
 * type, and four payload-free instances, which update tells apart by reference.
 */
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.SettingsPage
{
    public static partial class ProfilePage
    {
        /// <summary>The own-profile fields a change is sent for.</summary>
        public enum Field { FirstName = 0, LastName = 1, Username = 2, About = 3 }

        /// <summary>The signed-in user's profile: phone, names, bio, photos and the picked photo option.</summary>
        public sealed class Model
        {
            /// <summary>
            /// Phone and FirstName are plain strings, empty when unknown; the other texts are
            /// options, where None means absent or emptied.
            /// </summary>
            public readonly string Phone, FirstName;
            public readonly FSharpOption<string> LastName, Username, About, Selected;
            /// <summary>
            /// The id of the photo shown as the avatar; it is 0 when the profile has none, and view
            /// falls back to the "Set photo" label when no photo in Photos has this id.
            /// </summary>
            public readonly long currentUserPhotoId;
            /// <summary>
            /// After an upload the new photo comes first, followed by the earlier ones, with any
            /// earlier copy of its id dropped.
            /// </summary>
            public readonly PhotoEntry[] Photos;
            public Model(string phone, string firstName, FSharpOption<string> lastName, FSharpOption<string> username, FSharpOption<string> about, FSharpOption<string> selected, long currentUserPhotoId, PhotoEntry[] photos)
            {
                Phone = phone; FirstName = firstName; LastName = lastName; Username = username; About = about; Selected = selected;
                this.currentUserPhotoId = currentUserPhotoId; Photos = photos;
            }
        }

        public abstract class Message
        {
            /// <summary>
            /// NoOp, Logout, Save and ChoosePhoto are separate Simple instances; Simple has no
            /// fields, so they differ only by identity, which is what update's == checks compare.
            /// </summary>
            sealed class Simple : Message { }
            public static Message NoOp { get; } = new Simple();
            public static Message Logout { get; } = new Simple();
            public sealed class Loaded : Message { public readonly Model Model; public Loaded(Model model) { Model = model; } }
            /// <summary>
            /// Text is the entry's full new text, not a delta; update records it in the change
            /// dictionary as well as in the model.
            /// </summary>
            public sealed class ChangeField : Message { public readonly Field Field; public readonly string Text; public ChangeField(Field field, string text) { Field = field; Text = text; } }
            /// <summary>Sends the changed fields (account.updateProfile / updateUsername).</summary>
            public static Message Save { get; } = new Simple();
            /// <summary>Opens the gallery to pick a new profile photo.</summary>
            public static Message ChoosePhoto { get; } = new Simple();
            public sealed class UploadPhoto : Message { public readonly UI.MediaPath Path; public UploadPhoto(UI.MediaPath path) { Path = path; } }
            public sealed class PhotoUploaded : Message { public readonly PhotoEntry Photo; public PhotoUploaded(PhotoEntry photo) { Photo = photo; } }
            public sealed class Saved : Message { public readonly MtProto.Api.Scheme.Common.User User; public Saved(MtProto.Api.Scheme.Common.User user) { User = user; } }
            /// <summary>
            /// update only logs Error; the model stays as it was.
            /// </summary>
            public sealed class Failed : Message { public readonly string Error; public Failed(string error) { Error = error; } }
        }
    }
}
