using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The overlays of the page shown: the hover page (its model is built by AppPageCache's hover
    /// builders) and the sticker panel (StickerPanelPage.createModel).
    /// </summary>
    public static partial class Navigation
    {
        static HoverPageModel createHoverPage(HoverPage page)
        {
            switch (page.Tag)
            {
                case HoverPage.Tags.Media: return AppPageCache.CreateMediaHoverPage(page, null);
                case HoverPage.Tags.SelectUsers: return AppPageCache.CreateSelectUsersHoverPage(page, null);
                case HoverPage.Tags.SendContact: return AppPageCache.CreateSendContactHoverPage(page, null);
                case HoverPage.Tags.AddContact: return AppPageCache.CreateAddContactHoverPage(page, null);
                default: return AppPageCache.CreateJoinChannelHoverPage(page, null);
            }
        }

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
                    closeHoverPage(page);
                    HoverPageModel hover = createHoverPage(show.Item);
                    page.hoverPage.contents = FSharpOption<HoverPageModel>.Some(hover);
                    hover.init.Invoke(null);
                    break;
                case NavigationMessage.OpenStickersBottomPanel open:
                    if (page.stickerPanelPage.whk != null)
                        page.stickerPanelPage.whk.Value.dispose.Invoke(null);
                    StickerPanelPageModel panel = StickerPanelPage.createModel(open.Item);
                    page.stickerPanelPage.whk = FSharpOption<StickerPanelPageModel>.Some(panel);
                    page.stickerPanelPage.whl = true;
                    panel.init.Invoke(null);
                    break;
                case NavigationMessage.StickersPanelNavigation _:
                    // The panel pages ask for nothing else than NoOp so far.
                    break;
                default:
                    if (msg.IsCloseHoverPage)
                        closeHoverPage(page);
                    else if (msg.IsCloseStickersPanelPage)
                        page.stickerPanelPage.whl = false;
                    break;
            }
        }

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
