/*
 * Sends a group's or channel's edits to the server and registers the edit page. pickPhoto listens
 * to the picker stream and then opens the gallery. saveAsync sends the title, then the
 * description, then the photo, each only when it was changed, and ends in Saved. A basic group or
 * a channel takes different requests, chosen by whether Peer.TryGetChatId finds a chat id, and
 * channel requests need an InputChannel built from the stored access hash. createEditPageOf gives
 * a CommunicationEdit page its model, starting from the full title, no description and no photo.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Peer = Messenger.Shared.SystemTypes.Peer;

namespace Messenger.CommunicationProfile
{
    /// <summary>A group's or channel's photo and title: the picked picture is uploaded and set (editChatPhoto / channels.editPhoto),
    /// a changed title sent (editChatTitle / channels.editTitle); the answers' updates are handled like any others.</summary>
    public static partial class CommunicationEditPage
    {
        /// <summary>Opens the gallery; the picture it publishes (MediaPicker.imageStream) goes to picked.</summary>
        internal static void pickPhoto(Action<UI.MediaPath> picked)
        {
            // sub is declared before Sub is called so the callback can dispose its own
            // subscription: only the first picture published after this call reaches picked, and a
            // still-null sub is skipped.
            IDisposable sub = null;
            sub = MediaPicker.imageStream.Sub(FuncConvert.FromAction((UI.MediaPath p) => { sub?.Dispose(); picked(p); }));
            FSharpAsync.Start(MediaPicker.fromGallery, null);
        }

        /// <summary>
        /// Starts the F# async as a Task with default options and no cancellation token, so it can
        /// be awaited.
        /// </summary>
        static Task<T> run<T>(FSharpAsync<T> a) => FSharpAsync.StartAsTask(a, null, null);

        static async Task<InputChannel> inputChannelAsync(long peerId)
        {
            int id = Peer.getId(peerId);
            FSharpOption<long> hash = await run(Shared.Storage.AccessHash.Channel.getAsync.Invoke(id));
            return InputChannel.NewInputChannelEntry(new InputChannelEntry(id, hash == null ? 0L : hash.Value));
        }

        /// <summary>
        /// Only a successful answer has its updates handed to Update.handleUpdates; a failed one is
        /// dropped and false is returned.
        /// </summary>
        static async Task<bool> sendAsync(MtProto.Client.Client.Request<Updates, MtProto.Client.Client.RequestError> request)
        {
            var r = await run(MtProto.Client.Client.Request.executeAsync(Shared.Client.current, request));
            if (r.IsOk) global::Messenger.Update.handleUpdates(r.ResultValue);
            return r.IsOk;
        }

        /// <summary>Uploads the picture and makes it the photo of the group or channel peerId.</summary>
        internal static async Task<bool> setPhotoAsync(long peerId, UI.MediaPath photo)
        {
            InputFile file = await run(FSharpFunc<string, string>.InvokeFast(Messenger.Server.Upload.uploadInputFileAsync, photo.FileName, photo.Path));
            var input = InputChatPhoto.NewInputChatUploadedPhoto(new InputChatUploadedPhoto(file));
            // A basic group takes messages.editChatPhoto with its plain id; any other peer is
            // treated as a channel and needs an InputChannel.
            return await sendAsync(Peer.TryGetChatId(peerId) != null ? MtProto.Client.Api.Messages.editChatPhoto(Peer.getId(peerId), input)
                : MtProto.Client.Api.Channels.editPhoto(await inputChannelAsync(peerId), input));
        }

        static async Task<Message> saveAsync(Model model)
        {
            // A null name counts as empty, and spaces at both ends are dropped: "  Team " becomes
            // "Team".
            string name = (model.name ?? "").Trim();
            long peerId = model.peer.Id;
            // No title request for an empty name or one equal to the current title, e.g. "Team"
            // when Fullname is "Team".
            if (name != "" && name != model.peer.Title.Fullname)
                await sendAsync(Peer.TryGetChatId(peerId) != null ? MtProto.Client.Api.Messages.editChatTitle(Peer.getId(peerId), name)
                    : MtProto.Client.Api.Channels.editTitle(await inputChannelAsync(peerId), name));
            // description stays None until its entry was left once, so an untouched description
            // sends nothing; otherwise its trimmed text goes out through the peer's InputPeer.
            if (model.description != null)
                await run(MtProto.Client.Client.Request.executeAsync(Shared.Client.current, MtProto.Client.Api.Messages.editChatAbout(
                    await run(Shared.Storage.Peer.toInputPeerAsync(peerId)), model.description.Value.Trim())));
            if (model.photo != null)
                await setPhotoAsync(peerId, model.photo.Value);
            // Saved comes back whatever the requests answered; update turns it into Pop.
            return new Message.Saved();
        }
    }
}

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tag of the edit page of a group or channel (after WebPageTags).</summary>
        public const int CommunicationEditTag = 85;

        /// <summary>The edit page of a group or channel (its profile's Edit).</summary>
        public sealed class CommunicationEdit : AppPage
        {
            public readonly Shared.Storage.Types.PeerData item;
            internal CommunicationEdit(Shared.Storage.Types.PeerData item) : base(CommunicationEditTag, "communication_edit_page") { this.item = item; }
            public override string Key => StaticKey + "_" + item.Id;
        }

        public static AppPage NewCommunicationEdit(Shared.Storage.Types.PeerData item) => new CommunicationEdit(item);
    }

    public static partial class AppPageCache
    {
        /// <summary>
        /// A partial method: if it had no implementation, the compiler would drop its calls and
        /// model would stay as passed in.
        /// </summary>
        static partial void createEditPageOf(AppPage page, ref PageModel model);

        static partial void createEditPageOf(AppPage page, ref PageModel model)
        {
            // Only a CommunicationEdit page gets a model here; any other page leaves model as it
            // was passed in.
            if (page is AppPage.CommunicationEdit edit)
                model = CreateSimpleLoopPageModel<CommunicationProfile.CommunicationEditPage.Model, CommunicationProfile.CommunicationEditPage.Message>(page,
                    new CommunicationProfile.CommunicationEditPage.Model(edit.item, edit.item.Title.Fullname, null), CommunicationProfile.CommunicationEditPage.update,
                    CommunicationProfile.CommunicationEditPage.view);
        }
    }
}
