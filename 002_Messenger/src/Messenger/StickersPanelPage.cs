using System;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The pages of the sticker panel under a chat (as the navigation messages carry them): no
    /// stickers, one sticker set, favourites, recent.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class StickersPanelPage
    {
        public static class Tags { public const int NoStickers = 0, StickerPage = 1, FavouriteStickers = 2, RecentStickers = 3; }

        internal StickersPanelPage(int tag) { Tag = tag; }

        public int Tag { get; }

        public static StickersPanelPage NoStickers { get; } = new Simple(Tags.NoStickers);
        public static StickersPanelPage FavouriteStickers { get; } = new Simple(Tags.FavouriteStickers);
        public static StickersPanelPage RecentStickers { get; } = new Simple(Tags.RecentStickers);
        public static StickersPanelPage NewStickerPage(MtProto.Api.Scheme.Messages.StickerSet stickerSet) => new StickerPage(stickerSet);

        internal sealed class Simple : StickersPanelPage
        {
            internal Simple(int tag) : base(tag) { }
        }

        public sealed class StickerPage : StickersPanelPage
        {
            public readonly MtProto.Api.Scheme.Messages.StickerSet _stickerSet;
            internal StickerPage(MtProto.Api.Scheme.Messages.StickerSet stickerSet) : base(Tags.StickerPage) { _stickerSet = stickerSet; }
        }
    }

    /// <summary>
    /// What a sticker panel page asks of the panel's navigation (only NoOp is named so far).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class StickersPanelPageNavigationMessage
    {
        public static class Tags { public const int NoOp = 0; }

        StickersPanelPageNavigationMessage(int tag) { Tag = tag; }

        public int Tag { get; }

        public static StickersPanelPageNavigationMessage NoOp { get; } = new StickersPanelPageNavigationMessage(Tags.NoOp);
    }
}
