/*
 * Shows a peer's avatar large, with a counter of which photo is current, and moves that counter on
 * each tap. update builds a new model for every message: PhotosLoaded stores the photos, marks
 * them loaded and restarts at the first, while Next moves the index on by one and wraps. view
 * draws the avatar from the peer, as a photo or as initials, above an "index / count" label, and
 * the tap recognizer on the whole layout dispatches Next.
 */
using System;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Shared.Storage.Types;
using Xamarin.Forms;

namespace Messenger
{
    /// <summary>A peer's avatar full screen: its photos, one at a time, swiped by taps.</summary>
    public static class AvatarPage
    {
        public sealed class Model
        {
            public readonly PeerData Peer;
            public readonly FSharpOption<ImageSource>[] Photos;
            public readonly bool Loaded;
            public readonly int Count, Index;
            public Model(PeerData peer, FSharpOption<ImageSource>[] photos, bool loaded, int count, int index)
            { Peer = peer; Photos = photos; Loaded = loaded; Count = count; Index = index; }
        }

        public abstract class Message
        {
            public sealed class PhotosLoaded : Message { public readonly FSharpOption<ImageSource>[] Photos; public PhotosLoaded(FSharpOption<ImageSource>[] photos) { Photos = photos; } }
            public sealed class Next : Message { }
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // Count is at least 1 even with no photos, so the label then reads "1 / 1". Next
            // wraps: with Count 3 and Index 2, (2 + 1) % 3 gives 0.
            var m = msg is Message.PhotosLoaded l
                ? new Model(model.Peer, l.Photos, true, Math.Max(1, l.Photos.Length), 0)
                : new Model(model.Peer, model.Photos, model.Loaded, model.Count, (model.Index + 1) % model.Count);
            return Tuple.Create(m, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // A peer without AvatarLocation gets an initials avatar drawn from its id and title;
            // either avatar is 300 wide.
            var avatar = model.Peer.AvatarLocation != null ? Avatars.getPhotoCircleAvatar(300d, model.Peer.AvatarLocation.Value, "avatar")
                : Avatars.getInitialsAvatar(300d, model.Peer.Id, PeerAvatar.initials(model.Peer.Title));
            return Fabulous.XamarinForms.View.StackLayout(children: new[] { avatar,
                Fabulous.XamarinForms.View.Label(text: (model.Index + 1) + " / " + model.Count) }.ToList())
                .WithGestureRecognizers(Fabulous.XamarinForms.View.TapGestureRecognizer(command: (Unit u) => dispatch.Invoke(new Message.Next())));
        }
    }
}
