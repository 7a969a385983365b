/*
 * Handles the overlay messages for the page on top of the stack: the hover page and the sticker
 * panel. The head page's cached PageModel is looked up first, and nothing happens when the stack
 * is empty or that page has no model. A hover page replaces any open one, which is disposed first,
 * and the new one is started with init. Opening a sticker panel disposes the old panel model and
 * stores whatever createStickerPanel produces.
 */
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The overlays of the page shown: the hover page (its model is built by AppPageCache's hover
    /// builders, AppPageCache.Hover.cs) and the sticker panel (StickerPanelPage.createModel, in
    /// Navigation.Stickers.cs).
    /// </summary>
    public static partial class Navigation
    {
        static partial void createStickerPanel(StickersPanelPage page, ref StickerPanelPageModel model);

        /// <summary>
        /// Changes state only on the page model found in the cache. The Model argument is read for
        /// its stack and never replaced.
        /// </summary>
        static partial void updateOverlay(Model model, NavigationMessage msg)
        {
            if (model.pages.IsEmpty)
                return;
            FSharpOption<PageModel> shown = AppPageCache.getAnyType(model.pages.Head);
            if (shown == null)
                return;
            PageModel page = shown.Value;
            switch (msg)
            {
                case NavigationMessage.ShowHoverPage show:
                    // Runs before the new hover page is built, so the previous one is disposed and
                    // its onClose fires even when the new message builds nothing.
                    closeHoverPage(page);
                    FSharpOption<HoverPageModel> hover = AppPageCache.createHoverPage(show.Item);
                    page.hoverPage.contents = hover;
                    // init runs only when createHoverPage returned a model. Otherwise contents
                    // stays None.
                    if (hover != null)
                        hover.Value.init.Invoke(null);
                    break;
                case NavigationMessage.OpenStickersBottomPanel open:
                    if (page.stickerPanelPage.model != null)
                        page.stickerPanelPage.model.Value.dispose.Invoke(null);
                    // Starts as null so that, if the partial createStickerPanel has no body, the
                    // panel is stored as None and marked closed.
                    StickerPanelPageModel panel = null;
                    createStickerPanel(open.Item, ref panel);
                    page.stickerPanelPage.model = panel == null ? null : FSharpOption<StickerPanelPageModel>.Some(panel);
                    page.stickerPanelPage.isOpen = panel != null;
                    panel?.init.Invoke(null);
                    break;
                case NavigationMessage.StickersPanelNavigation _:
                    // The panel pages ask for nothing else than NoOp so far.
                    break;
                // Closing the sticker panel only clears isOpen. Its model stays stored and is
                // disposed on the next open.
                default:
                    if (msg.IsCloseHoverPage)
                        closeHoverPage(page);
                    else if (msg.IsCloseStickersPanelPage)
                        page.stickerPanelPage.isOpen = false;
                    break;
            }
        }

        /// <summary>
        /// Clears contents before dispose and onClose run, so a second call on the same page does
        /// nothing. onClose is invoked only when the hover model has one.
        /// </summary>
        static void closeHoverPage(PageModel page)
        {
            FSharpOption<HoverPageModel> hover = page.hoverPage.contents;
            if (hover == null)
                return;
            page.hoverPage.contents = null;
            hover.Value.dispose.Invoke(null);
            if (hover.Value.onClose != null)
                hover.Value.onClose.Value.Invoke(null);
        }
    }
}
