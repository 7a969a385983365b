/*
 * Supplies the createStickerPanel hook that updateOverlay calls when it opens a sticker panel.
 */
namespace Messenger
{
    public static partial class Navigation
    {
        static partial void createStickerPanel(StickersPanelPage page, ref StickerPanelPageModel model) => model = StickerPanelPage.createModel(page);
    }
}
