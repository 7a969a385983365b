using Fabulous;
using Microsoft.FSharp.Core;
using StickersNavigationPanel = Messenger.ChatPage.Stickers.StickersNavigationPanel;

namespace Messenger
{
    /// <summary>
    /// The bar of sticker sets under a sticker panel page (StickerPanelNavigationPanelModule.createView):
    /// whh gives its view, whi (re)starts its loop and subscriptions, whj stops them.
    /// </summary>
    public sealed class StickerPanelNavigationPanel
    {
        public readonly FSharpFunc<Unit, ViewElement> whh;
        public readonly FSharpFunc<Unit, Unit> whi;
        public readonly FSharpFunc<Unit, Unit> whj;

        public StickerPanelNavigationPanel(FSharpFunc<Unit, ViewElement> whh, FSharpFunc<Unit, Unit> whi, FSharpFunc<Unit, Unit> whj)
        {
            this.whh = whh;
            this.whi = whi;
            this.whj = whj;
        }
    }

    public static partial class StickerPanelNavigationPanelModule
    {
        internal sealed partial class ViewFunction
        {
            public override ViewElement Invoke(StickersNavigationPanel.Model model, FSharpFunc<StickersNavigationPanel.Messages, Unit> dispatch) =>
                StickersNavigationPanel.view(model, dispatch);
        }
    }
}
