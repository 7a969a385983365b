/*
 * Holds the state of the group or channel edit page and turns its messages into new states. Each
 * change message copies the Model with one field replaced. Save keeps the model and returns a
 * command that waits for saveAsync, and the Saved it yields pops the page. Leaving the name or
 * description entry dispatches that entry's text, and the photo button's picker callback
 * dispatches PhotoPicked. view shows the picked picture, or else the peer's current avatar, above
 * the photo button, the fields from BuildEditView and the save button.
 */
using System;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.CommunicationProfile
{
    public static partial class CommunicationEditPage
    {
        /// <summary>The title, description and photo (a picked picture, None: unchanged) of a group or channel being edited.</summary>
        public sealed class Model
        {
            public readonly Shared.Storage.Types.PeerData peer;
            public readonly string name;
            public readonly FSharpOption<string> description;
            public readonly FSharpOption<UI.MediaPath> photo;
            /// <summary>
            /// photo defaults to null, which is None for an FSharpOption: no new picture.
            /// </summary>
            public Model(Shared.Storage.Types.PeerData peer, string name, FSharpOption<string> description, FSharpOption<UI.MediaPath> photo = null) { this.peer = peer; this.name = name; this.description = description; this.photo = photo; }
        }

        public abstract class Message
        {
            public sealed class NameChanged : Message { public readonly string Text; public NameChanged(string text) { Text = text; } }
            public sealed class DescriptionChanged : Message { public readonly string Text; public DescriptionChanged(string text) { Text = text; } }
            public sealed class PhotoPicked : Message { public readonly UI.MediaPath Photo; public PhotoPicked(UI.MediaPath photo) { Photo = photo; } }
            public sealed class Save : Message { }
            public sealed class Saved : Message { }
        }

        /// <summary>
        /// A sender that is not an Entry, or an Entry whose Text is null, yields "".
        /// </summary>
        static string entryText(FocusEventArgs args) => (args.VisualElement as Entry)?.Text ?? "";

        /// <summary>Leaving the name entry sends its text.</summary>
        internal static void nameUnfocused(FSharpFunc<Message, Unit> dispatch, FocusEventArgs args) => dispatch.Invoke(new Message.NameChanged(entryText(args)));
        internal static void yib(FSharpFunc<Message, Unit> dispatch, FocusEventArgs args) => nameUnfocused(dispatch, args);
        /// <summary>Leaving the description entry sends its text.</summary>
        internal static void descriptionUnfocused(FSharpFunc<Message, Unit> dispatch, FocusEventArgs args) => dispatch.Invoke(new Message.DescriptionChanged(entryText(args)));

        /// <summary>The entries have no attached properties to update.</summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> updateAttachedProperties<T>() =>
            (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>>)(object)new LabelEquate();
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> yhw<T>() => updateAttachedProperties<T>();

        /// <summary>
        /// No message navigates except Saved, and none besides Save issues a command.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                // The name is stored untrimmed; saveAsync trims it when saving.
                case Message.NameChanged n:
                    return Tuple.Create(new Model(model.peer, n.Text, model.description, model.photo), Cmd.none<Message>(), NavigationMessage.NoOp);
                case Message.DescriptionChanged d:
                    // Any text, even empty, becomes Some, so saveAsync sends it; only an untouched
                    // description stays None.
                    return Tuple.Create(new Model(model.peer, model.name, FSharpOption<string>.Some(d.Text), model.photo), Cmd.none<Message>(), NavigationMessage.NoOp);
                case Message.PhotoPicked p:
                    return Tuple.Create(new Model(model.peer, model.name, model.description, FSharpOption<UI.MediaPath>.Some(p.Photo)), Cmd.none<Message>(), NavigationMessage.NoOp);
                case Message.Save _:
                    // saveAsync starts as soon as update calls it, because calling an async method
                    // runs it up to its first await; the command only waits for that Task and
                    // dispatches the Saved it returns.
                    return Tuple.Create(model, Cmd.ofAsyncMsg<Message>(saveAsync(model).ToAsync()), NavigationMessage.NoOp);
                // Saved is the only message left for this branch, so the edit page is popped after
                // saving.
                default:
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.Pop);
            }
        }

        /// <summary>
        /// Wraps a running Task as an F# async that completes with the Task's result.
        /// </summary>
        static FSharpAsync<T> ToAsync<T>(this System.Threading.Tasks.Task<T> task) => FSharpAsync.AwaitTask(task);

        /// <summary>
        /// A picked photo is shown from its local path; until one is picked, the peer's own avatar
        /// is drawn. Both are 80 wide.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            Fabulous.XamarinForms.View.StackLayout(children: new[] { model.photo != null ? Avatars.circleAvatar(80.0, model.photo.Value.Path, "edit_photo")
                    : Avatars.drawAvatar(80.0, model.peer.Id, model.peer.PeerAvatar, "edit_photo"),
                    Fabulous.XamarinForms.View.Button(text: Localization.Resources.Common_Photo, command: () => pickPhoto(p => dispatch.Invoke(new Message.PhotoPicked(p)))) }
                .Concat(BuildEditView(model, dispatch, null))
                .Append(Fabulous.XamarinForms.View.Button(text: Localization.Resources.CommunicationProfilePage_Edit, command: () => dispatch.Invoke(new Message.Save()))).ToList());
    }

    public static partial class CommunicationEditPage
    {
        internal sealed partial class ExtendedImageUpdater
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Messenger.Xamarin.ExtendedImage.ExtendedImageView target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateImage(prev, curr, target);
                return null;
            }
        }
    }
}
