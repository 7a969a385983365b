/*
 * Supplies the sticker store page's featured-stickers loader and closures that turn user actions
 * into dispatched page messages. The loader skips work if featured stickers were refreshed within
 * the last hour; otherwise it downloads them and runs the load continuation. Each action helper
 * returns a parameterless callback that binds dispatch to one set entry, and the view builder
 * wires one such callback into a 72x72 sticker view.
 */
using Fabulous;
using Messenger.Models.Media;
using Messenger.Shared;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Messenger.ChatPage.Stickers
{
    public static partial class StickersStorePage
    {
        static async Task<Messages> FeaturedStickersLoader()
        {
            // A missing update date falls back to 0, the Unix epoch, so the elapsed time exceeds
            // an hour and the refresh runs; a null result means no message is produced.
            if (DateTime.UtcNow - Date.fromUnixDate(OptionModule.DefaultValue(0, Messenger.Shared.Config.Current.FeaturedStickersUpdateDate)) <
                TimeSpan.FromHours(1))
                return null;
            await StickersApi.cleanAndDownloadFeaturedStickers(Client.current);
            // The continuation runs only after the awaited download completes, and it is passed
            // null.
            return (await new FeaturedStickersLoadContinuation().Invoke(null)).Value;
        }

        /// <summary>
        /// For a key not yet in the dictionary, an empty MediaFile is created and the field update
        /// is applied to it, so every update either adds or replaces the entry.
        /// </summary>
        static Action<(string, MediaFileUpdateField)> MediaFileUpdater(
            Dictionary<string, MediaFile> files) =>
            x => files[x.Item1] = files.tryFind(x.Item1)
            .defaultWith(() => new MediaFile(null, null, null, null))
            .updateField(x.Item2);

        internal static Func<Unit> OpenStickerSetActionFirst(
            Func<StickersStorePage.Messages, Unit> dispatch,
            MtProto.Api.Scheme.Messages.StickerSetEntry messagesSetItem) =>
            () => dispatch(StickersStorePage.Messages.NewOpenStickerSetPage(messagesSetItem));

        internal static Func<Unit> OpenStickerSetActionSecond(
            Func<StickersStorePage.Messages, Unit> dispatch,
            MtProto.Api.Scheme.Messages.StickerSetEntry messagesSetItem) =>
            () => dispatch(StickersStorePage.Messages.NewOpenStickerSetPage(messagesSetItem));

        /// <summary>
        /// Installed sets dispatch Uninstall and others dispatch Install, so one button toggles the
        /// state.
        /// </summary>
        internal static Func<Unit> InstallToggleAction(
            Func<StickersStorePage.Messages, Unit> dispatch,
            MtProto.Api.Scheme.Common.StickerSetEntry setItem,
            bool installed) =>
            () => installed
                ? dispatch(StickersStorePage.Messages.NewUninstall(setItem))
                : dispatch(StickersStorePage.Messages.NewInstall(setItem));

        internal static Func<Unit> OpenStickerSetActionThird(
            Func<StickersStorePage.Messages, Unit> dispatch,
            MtProto.Api.Scheme.Messages.StickerSetEntry messagesSetItem) =>
            () => dispatch(StickersStorePage.Messages.NewOpenStickerSetPage(messagesSetItem));

        /// <summary>
        /// The first lambda argument is ignored, and tapping the sticker opens its set's page.
        /// </summary>
        internal static Func<SimplerHelpers.DoNotUseModelInsideDependsOn, MediaFile, ViewElement> StickerViewBuilder(
            Func<StickersStorePage.Messages, Unit> dispatch,
            MtProto.Api.Scheme.Messages.StickerSetEntry messagesSetItem,
            DocumentEntry doc) =>
            (_, mediaFile) =>
                StickerPageCommon.viewSticker(
                    doc,
                    OpenStickerSetActionThird(dispatch, messagesSetItem),
                    mediaFile,
                    new Size(72d, 72d));
    }
}
