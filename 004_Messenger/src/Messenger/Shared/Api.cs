/*
 * Wraps server requests for sticker sets, turns a user id into its schema input user, and fetches
 * missing small avatars in the background. The sticker calls all go through request, which runs
 * the request on the client and, on failure, logs a warning and returns the caller's fallback
 * value. For avatars, loadAvatarsForPeersDataIfRequired picks the peers whose image file is
 * missing and records each one in the shared loading set under a lock. It then starts a chat or
 * user branch for each peer. Each branch finds the small photo and the input peer, and loadSmall
 * downloads the photo, writes the file and stores the peer data. Every branch ends in done, which
 * takes the id back out of loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Core;
using MtProto.Api.Scheme.Common;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.Shared
{
    /// <summary>Sticker sets from the server (a failed request gives an empty answer; the error is logged).</summary>
    public static class StickerApi
    {
        public const string Tag = "Messenger/StickerApi";

        /// <summary>Published when the installed sets changed.</summary>
        public static readonly EventStream<Unit> stickersUpdated = new EventStream<Unit>();

        /// <summary>
        /// Maps the request's result: Ok is passed through ok, and Error is logged as a warning and
        /// replaced by failed. For example, a failed getFeaturedStickers returns an empty list.
        /// </summary>
        static FSharpAsync<b> request<a, b>(MtProto.Client.Client.Request<a, RequestError> req, MtProtoClient client, Func<a, b> ok, b failed) =>
            Async.map(FuncConvert.FromFunc<FSharpResult<a, RequestError>, b>(r =>
            {
                if (r.IsOk) return ok(r.ResultValue);
                // kprintf builds a function that takes the error, and Invoke supplies the error to
                // it to print the "%A" message at Warn level.
                Log.kprintf<FSharpFunc<RequestError, Unit>>(Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("Request failed: %A"), Log.LogType.Warn).Invoke(r.ErrorValue);
                return failed;
            }), RequestApi.executeAsync(client, req));

        /// <summary>
        /// Gives an empty list when the request fails.
        /// </summary>
        public static FSharpAsync<FSharpList<StickerSetCovered>> getFeaturedStickers(int hash, MtProtoClient client) =>
            request(MtProto.Client.Api.Messages.getFeaturedStickers(hash), client, x => ListModule.OfArray(x.Sets), FSharpList<StickerSetCovered>.Empty);

        /// <summary>
        /// Gives an empty list when the request fails.
        /// </summary>
        public static FSharpAsync<FSharpList<StickerSet>> getInstalledStickers(int hash, MtProtoClient client) =>
            request(MtProto.Client.Api.Messages.getAllStickers(hash), client, x => ListModule.OfArray(x.Sets), FSharpList<StickerSet>.Empty);

        /// <summary>
        /// On failure the fallback is null, which is F# None for an option.
        /// </summary>
        public static FSharpAsync<FSharpOption<MtProto.Api.Scheme.Messages.StickerSet>> getStickerSetStickers(InputStickerSet set, MtProtoClient client) =>
            request(MtProto.Client.Api.Messages.getStickerSet(set), client, x => FSharpOption<MtProto.Api.Scheme.Messages.StickerSet>.Some(x), null);
    }

    /// <summary>
    /// Inside this class the simple name InputUser refers to the class itself, so the schema type
    /// is written with its full namespace. A user with no stored access hash gets 0 as the hash.
    /// </summary>
    public static class InputUser
    {
        /// <summary>The schema user for an id: the signed-in user as InputUserSelf, others with their stored access hash.</summary>
        public static FSharpAsync<MtProto.Api.Scheme.Common.InputUser> fromUserIdAsync(int userId) =>
            userId == Config.Current.SelfId
                ? DefaultAsyncBuilder.Return(MtProto.Api.Scheme.Common.InputUser.InputUserSelf)
                : Async.map(FuncConvert.FromFunc<FSharpOption<long>, MtProto.Api.Scheme.Common.InputUser>(h =>
                    MtProto.Api.Scheme.Common.InputUser.NewInputUserEntry(new InputUserEntry(userId, h == null ? 0L : h.Value))), Storage.AccessHash.User.getAsync.Invoke(userId));
    }

    /// <summary>Fetches the small pictures of users, groups and channels not on the device yet (in the background).</summary>
    public static class AvatarManager
    {
        /// <summary>
        /// Holds the peer ids whose fetch has been started but not yet finished, so a peer is never
        /// fetched twice at once. It is always used under lock, because done runs on the async
        /// workers.
        /// </summary>
        static readonly HashSet<long> loading = new HashSet<long>();

        /// <summary>
        /// Starts one background fetch for each peer that has an avatar location but no stored
        /// image yet. It does not wait for any of them.
        /// </summary>
        public static void loadAvatarsForPeersDataIfRequired(IEnumerable<Storage.Types.PeerData> peers, MtProtoClient client)
        {
            // ToList evaluates the filter once before the loop. A peer whose file is already in
            // the image store is skipped.
            foreach (var peer in peers.Where(p => p.AvatarLocation != null && !Storage.Storage.Images.Has(p.AvatarLocation.Value)).ToList())
            {
                // A peer id that yields a user id takes the user branch. Any other id is treated
                // as a group or channel.
                var userId = SystemTypes.Peer.TryGetUserId(peer.Id);
                // Add returns false when the id is already loading, including a duplicate in the
                // same batch. That peer is skipped, and only done removes the id again.
                lock (loading) if (!loading.Add(peer.Id)) continue;
                // Fire and forget: a null cancellation token means the default token, and the
                // caller never sees the result.
                FSharpAsync.Start(userId == null ? loadChatAvatar(peer, client) : loadUserAvatar(peer, userId.Value, client), null);
            }
        }

        /// <summary>A group's or channel's stored photo (None without one).</summary>
        static FSharpAsync<FSharpOption<ChatPhoto>> chatPhotoAsync(long peerId) =>
            SystemTypes.Peer.TryGetChatId(peerId) is { } chatId
                ? Async.map(FuncConvert.FromFunc<FSharpOption<ChatEntry>, FSharpOption<ChatPhoto>>(c => c?.Value.Photo), Storage.Chat.getAsync(chatId.Value))
                : Async.map(FuncConvert.FromFunc<FSharpOption<Channel>, FSharpOption<ChatPhoto>>(c => c?.Value.Photo), Storage.Channel.getAsync(SystemTypes.Peer.getId(peerId)));

        /// <summary>
        /// A group or channel with no stored photo ends in done without sending any request.
        /// </summary>
        static FSharpAsync<Unit> loadChatAvatar(Storage.Types.PeerData peer, MtProtoClient client) =>
            DefaultAsyncBuilder.Bind(chatPhotoAsync(peer.Id), FuncConvert.FromFunc<FSharpOption<ChatPhoto>, FSharpAsync<Unit>>(photo =>
                DefaultAsyncBuilder.Bind(Storage.Peer.toInputPeerAsync(peer.Id), FuncConvert.FromFunc<InputPeer, FSharpAsync<Unit>>(inputPeer =>
                    photo == null ? done(peer.Id) : loadSmall(peer, inputPeer, photo.Value.PhotoSmall.Item, client)))));

        /// <summary>
        /// The user and the input peer are both looked up before the photo is checked.
        /// </summary>
        static FSharpAsync<Unit> loadUserAvatar(Storage.Types.PeerData peer, int userId, MtProtoClient client) =>
            DefaultAsyncBuilder.Bind(Storage.User.getAsync(userId), FuncConvert.FromFunc<FSharpOption<UserEntry>, FSharpAsync<Unit>>(user =>
                DefaultAsyncBuilder.Bind(Storage.Peer.toInputPeerAsync(peer.Id), FuncConvert.FromFunc<InputPeer, FSharpAsync<Unit>>(inputPeer =>
                {
                    // No stored user, no photo, or a photo that is not the entry case all end in
                    // done without a request.
                    if (user == null || user.Value.Photo == null || !(user.Value.Photo.Value is UserProfilePhoto.UserProfilePhotoEntry photo)) return done(peer.Id);
                    return loadSmall(peer, inputPeer, photo.Item.PhotoSmall.Item, client);
                }))));

        static FSharpAsync<Unit> loadSmall(Storage.Types.PeerData peer, InputPeer inputPeer, FileLocationToBeDeprecated small, MtProtoClient client)
        {
            // Addresses the small photo by the peer plus the volume id and local id of its file
            // location.
            var location = InputFileLocation.NewInputPeerPhotoFileLocation(new InputPeerPhotoFileLocation(false, inputPeer, small.VolumeId, small.LocalId));
            // Makes a single request at offset 0 with a limit of 1048576, so at most the first 1
            // MiB of the photo is fetched.
            return DefaultAsyncBuilder.Bind(RequestApi.executeAsync(client, MtProto.Client.Api.Upload.getFile(false, location, 0, 1048576)),
                FuncConvert.FromFunc<FSharpResult<MtProto.Api.Scheme.Upload.File, RequestError>, FSharpAsync<Unit>>(r =>
                {
                    // A failed download only releases the id, so a later call can try again.
                    if (r.IsError) return done(peer.Id);
                    // Writing to the image-store path of AvatarLocation means Images.Has finds the
                    // file next time, so the filter skips this peer.
                    System.IO.File.WriteAllBytes(Storage.Storage.Images.GetPath(peer.AvatarLocation.Value), r.ResultValue.Bytes);
                    // Stores a copy of the peer marked IsAvatarLoaded and releases the id only
                    // after the store finishes.
                    return DefaultAsyncBuilder.Bind(Storage.PeerData.storeAsync(new[] { peer with { IsAvatarLoaded = true } }),
                        FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => done(peer.Id)));
                }));
        }

        /// <summary>
        /// Every fetch path finishes here, which lets a later call start a new fetch for the peer.
        /// </summary>
        static FSharpAsync<Unit> done(long peerId)
        {
            lock (loading) loading.Remove(peerId);
            // Zero completes at once with unit.
            return DefaultAsyncBuilder.Zero();
        }
    }
}
