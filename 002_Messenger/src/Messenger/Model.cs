using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NavigationContainer = Messenger.Xamarin.NavigationContainer.NavigationContainer;
using PageAnimation = Messenger.Xamarin.NavigationContainer.PageAnimation;

namespace Messenger
{
    /// <summary>
    /// The app program's model: the page stack (head is the page shown), the page the container
    /// shows now, the container itself and the animation of the next switch (None: none).
    /// </summary>
    [Serializable]
    public sealed class Model
    {
        public readonly FSharpRef<FSharpOption<AppPage>> currentPage;
        public readonly ViewRef<NavigationContainer> navContainerRef;
        public readonly FSharpList<AppPage> pages;
        public readonly FSharpOption<PageAnimation> transition;

        public Model(FSharpRef<FSharpOption<AppPage>> currentPage, ViewRef<NavigationContainer> navContainerRef, FSharpList<AppPage> pages, FSharpOption<PageAnimation> transition)
        {
            this.currentPage = currentPage;
            this.navContainerRef = navContainerRef;
            this.pages = pages;
            this.transition = transition;
        }
    }

    [Serializable]
    public sealed class PageCacheType
    {
        public static class Tags { public const int Disable = 0, Single = 1, Multiple = 2; }
        PageCacheType(int tag) { Tag = tag; }
        public int Tag { get; }
        public static PageCacheType Disable { get; } = new PageCacheType(Tags.Disable);
        public static PageCacheType Single { get; } = new PageCacheType(Tags.Single);
        public static PageCacheType Multiple { get; } = new PageCacheType(Tags.Multiple);
        public bool IsDisable => Tag == Tags.Disable;
        public bool IsSingle => Tag == Tags.Single;
        public bool IsMultiple => Tag == Tags.Multiple;
    }

    /// <summary>
    /// A page as AppPageCache holds it: its view for a stack depth, its init (run when it is first
    /// shown) and dispose, how it is cached, whether the container keeps it when another page is
    /// shown (isConsumed), what runs when the app leaves it, and its overlays.
    /// </summary>
    [Serializable]
    public sealed class PageModel
    {
        public readonly AppPage page;
        public readonly FSharpFunc<int, ViewElement> getView;
        public readonly FSharpFunc<Unit, Unit> init;
        public readonly FSharpFunc<Unit, Unit> dispose;
        public readonly PageCacheType cacheType;
        public readonly bool isConsumed;
        public readonly FSharpOption<FSharpFunc<Unit, Unit>> isLeave;
        public readonly FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
        public readonly StickerPanelPageContainer stickerPanelPage;
        public readonly FSharpFunc<Unit, Unit> onAppearing;

        public PageModel(AppPage page, FSharpFunc<int, ViewElement> getView, FSharpFunc<Unit, Unit> init, FSharpFunc<Unit, Unit> dispose, PageCacheType cacheType, bool isConsumed, FSharpOption<FSharpFunc<Unit, Unit>> isLeave, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, StickerPanelPageContainer stickerPanelPage, FSharpFunc<Unit, Unit> onAppearing)
        {
            this.page = page;
            this.getView = getView;
            this.init = init;
            this.dispose = dispose;
            this.cacheType = cacheType;
            this.isConsumed = isConsumed;
            this.isLeave = isLeave;
            this.hoverPage = hoverPage;
            this.stickerPanelPage = stickerPanelPage;
            this.onAppearing = onAppearing;
        }
    }

    /// <summary>
    /// The sticker panel of a page: its model while one is open (None: no panel) and whether it
    /// shows. The other names are the ones the page builders read.
    /// </summary>
    [Serializable]
    public sealed partial class StickerPanelPageContainer
    {
        public FSharpOption<StickerPanelPageModel> model;
        public bool isOpen;

        public StickerPanelPageContainer(FSharpOption<StickerPanelPageModel> model, bool isOpen)
        {
            this.model = model;
            this.isOpen = isOpen;
        }

        public FSharpOption<StickerPanelPageModel> StickerPanelPage => model;
        public FSharpOption<StickerPanelPageModel> PanelModel => model;
        public FSharpOption<StickerPanelPageModel> StickerPanelModel => model;
        public bool IsOpen => isOpen;
        public bool IsShown => isOpen;
        public bool appearingView => isOpen;
        public bool IsMascotVisible => isOpen;
    }

    /// <summary>
    /// The sticker panel page open under a chat: its view, init and dispose, and which page it is.
    /// </summary>
    [Serializable]
    public sealed partial class StickerPanelPageModel
    {
        public readonly FSharpFunc<Unit, ViewElement> view;
        public readonly FSharpFunc<Unit, Unit> init;
        public readonly StickersPanelPage page;
        public readonly FSharpFunc<Unit, Unit> dispose;

        public StickerPanelPageModel(FSharpFunc<Unit, ViewElement> view, FSharpFunc<Unit, Unit> init, StickersPanelPage page, FSharpFunc<Unit, Unit> dispose)
        {
            this.view = view;
            this.init = init;
            this.page = page;
            this.dispose = dispose;
        }
    }

    /// <summary>
    /// An overlay shown over the current page: its view, its init and dispose, and what its close
    /// sends back (None: nothing).
    /// </summary>
    [Serializable]
    public sealed class HoverPageModel
    {
        public readonly FSharpFunc<Unit, ViewElement> getView;
        public readonly FSharpFunc<Unit, Unit> init;
        public readonly FSharpFunc<Unit, Unit> dispose;
        public readonly FSharpOption<FSharpFunc<Unit, Unit>> onClose;

        public HoverPageModel(FSharpFunc<Unit, ViewElement> getView, FSharpFunc<Unit, Unit> init, FSharpFunc<Unit, Unit> dispose, FSharpOption<FSharpFunc<Unit, Unit>> onClose)
        {
            this.getView = getView;
            this.init = init;
            this.dispose = dispose;
            this.onClose = onClose;
        }
    }

    /// <summary>
    /// The bottom navigation panel of a main page: view gives its current view.
    /// </summary>
    [Serializable]
    public sealed class NavigationPanelPage
    {
        public readonly FSharpFunc<Unit, ViewElement> view;

        public NavigationPanelPage(FSharpFunc<Unit, ViewElement> view)
        {
            this.view = view;
        }
    }

    /// <summary>
    /// A panel every page shows over its content (audio player, back to call, connecting): createView
    /// gives its view, init (re)starts its loop, isVisible tells whether it shows now.
    /// </summary>
    [Serializable]
    public sealed class MainPageExtension
    {
        public readonly AppPage page;
        public readonly FSharpFunc<Unit, ViewElement> createView;
        public readonly FSharpFunc<Unit, Unit> init;
        public readonly FSharpFunc<Unit, bool> isVisible;

        public MainPageExtension(AppPage page, FSharpFunc<Unit, ViewElement> createView, FSharpFunc<Unit, Unit> init, FSharpFunc<Unit, bool> isVisible)
        {
            this.page = page;
            this.createView = createView;
            this.init = init;
            this.isVisible = isVisible;
        }
    }
}
