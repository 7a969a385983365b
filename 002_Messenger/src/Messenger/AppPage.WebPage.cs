/*
 * Adds the web page, sticker store and sticker set cases together with createWebPagesOf, which
 * builds a page model for them. createWebPagesOf checks the page and sets model only when the page
 * is one of these three kinds; for any other page it leaves model as it was passed in. The web
 * page runs a minimal loop, the store uses CreateStickersStorePageModel, and the sticker set runs
 * AddStickerSetPage's update, view and init on a model made from its entry.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tags of the web page of a link, the sticker store and a set of it (after the tags of AppPage.Tags, ..., DigestTags).</summary>
        public static class WebPageTags
        {
            /// <summary>
            /// These tags are compared by value in createWebPagesOf, so they must stay distinct
            /// from every constant in Tags.
            /// </summary>
            public const int WebPage = 80, StickersStore = 81, StickerSet = 82;
        }

        /// <summary>A link of a message opened in the app's web page view.</summary>
        public sealed class Web : AppPage
        {
            public readonly System.Uri item;
            internal Web(System.Uri item) : base(WebPageTags.WebPage, "web_page") { this.item = item; }
            /// <summary>
            /// The key is the static key, a slash, and the URI's string form, so each link gets its
            /// own key.
            /// </summary>
            public override string Key => StaticKey + "/" + item;
        }

        /// <summary>One sticker set of the store, opened from its row (AddStickerSetPage).</summary>
        public sealed class StickerSet : AppPage
        {
            public readonly MtProto.Api.Scheme.Messages.StickerSetEntry item;
            internal StickerSet(MtProto.Api.Scheme.Messages.StickerSetEntry item) : base(WebPageTags.StickerSet, "sticker_set_page") { this.item = item; }
            /// <summary>
            /// Keyed by the set's Id, so different sets get different keys while reopening the same
            /// set gives the same key.
            /// </summary>
            public override string Key => StaticKey + "/" + item.Set.Item.Id;
        }

        public static AppPage NewWebPage(System.Uri uri) => new Web(uri);
        public static AppPage NewStickerSet(MtProto.Api.Scheme.Messages.StickerSetEntry item) => new StickerSet(item);
        /// <summary>
        /// A Simple case with no argument, created once and shared. Because Simple is not its own
        /// class per case, createWebPagesOf identifies it by its tag rather than by type.
        /// </summary>
        public static AppPage StickersStore { get; } = new Simple(WebPageTags.StickersStore, "stickers_store_page");
    }

    public static partial class AppPageCache
    {
        /// <summary>
        /// This is the defining declaration; the implementing declaration just below supplies the
        /// body.
        /// </summary>
        static partial void createWebPagesOf(AppPage page, ref PageModel model);

        static partial void createWebPagesOf(AppPage page, ref PageModel model)
        {
            // For any message, the update lambda returns the model unchanged, with no commands and
            // NavigationMessage.Pop.
            if (page is AppPage.Web web)
                model = CreateSimpleLoopPageModel<WebPage.Model, WebPage.Message>(page, new WebPage.Model(web.item), (msg, m) =>
                    Tuple.Create(m, FSharpList<FSharpFunc<FSharpFunc<WebPage.Message, Unit>, Unit>>.Empty, NavigationMessage.Pop), WebPage.view);
            else if (page.Tag == AppPage.WebPageTags.StickersStore)
                model = CreateStickersStorePageModel(page, null);
            else if (page is AppPage.StickerSet set)
            {
                // The same initial model is used both as the loop's start model and as the
                // argument to init.
                var initial = Messenger.ChatPage.Stickers.AddStickerSetPage.empty(set.item);
                // update is curried as message first, then model; init receives the dispatch
                // function d.
                model = CreateLoopPageModel<Messenger.ChatPage.Stickers.AddStickerSetPage.Model, Messenger.ChatPage.Stickers.AddStickerSetPage.Messages>(page, initial,
                    FuncConvert.FromFunc((Messenger.ChatPage.Stickers.AddStickerSetPage.Messages msg) => FuncConvert.FromFunc((Messenger.ChatPage.Stickers.AddStickerSetPage.Model m) => Messenger.ChatPage.Stickers.AddStickerSetPage.update(msg, m))),
                    Messenger.ChatPage.Stickers.AddStickerSetPage.view, d => Messenger.ChatPage.Stickers.AddStickerSetPage.init(initial, d), null);
            }
        }
    }
}
