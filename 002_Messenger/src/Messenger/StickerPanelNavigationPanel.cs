using Fabulous;
using Microsoft.FSharp.Core;
using StickersNavigationPanel = Messenger.ChatPage.Stickers.StickersNavigationPanel;

namespace Messenger
{
    /// <summary>
    /// The bar of sticker sets under a sticker panel page (StickerPanelNavigationPanelModule.createView):
    /// view gives its view, init (re)starts its loop and subscriptions, dispose stops them.
    /// </summary>
    public sealed class StickerPanelNavigationPanel
    {
        public readonly FSharpFunc<Unit, ViewElement> view;
        public readonly FSharpFunc<Unit, Unit> init;
        public readonly FSharpFunc<Unit, Unit> dispose;

        public StickerPanelNavigationPanel(FSharpFunc<Unit, ViewElement> view, FSharpFunc<Unit, Unit> init, FSharpFunc<Unit, Unit> dispose)
        {
            this.view = view;
            this.init = init;
            this.dispose = dispose;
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
