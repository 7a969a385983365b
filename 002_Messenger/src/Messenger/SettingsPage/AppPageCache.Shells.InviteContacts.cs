/*
 * Builds the invite-contacts page. InviteContactsViewFactory hands a grid sequence and the page
 * closures to PageShell, which makes the content page and its absolute layout. The sealed classes
 * below bind the shared grid and visibility closures from AppPageCache.Shells.cs to this page.
 * InviteContactsChildrenSequence renders InviteContactsPage.view through PageContent. The sticker
 * panel and hover page rows are added by PageGridItems, which reads its refs each time it is
 * enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using FabulousLoop;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using ContentPageSettings = Messenger.Xamarin.ExtendedContentPage.ContentPageSettings;
using PageKeys = Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;
using Panel = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace Messenger
{
    public static partial class AppPageCache
    {
        // AppPageCache.InviteContactsShell.cs: the invite page.
        internal sealed class MainPageExtensionFilter : VisibleExtension { }
        /// <summary>
        /// Each call creates a new Xamarin.Forms Grid for this page.
        /// </summary>
        internal sealed class InviteContactsGridFactory : GridCreate { }
        /// <summary>
        /// Applies a changed grid element to the existing Grid through ViewBuilders.UpdateGrid.
        /// </summary>
        internal sealed class InviteContactsGridUpdater : GridUpdate { }
        /// <summary>
        /// Sets the grid's attached properties inside the absolute layout through the shared
        /// GridPlace.
        /// </summary>
        internal sealed class InviteContactsGridAttachedUpdater : GridPlace { }
        /// <summary>
        /// Passes its first six arguments to PageGridItems, together with a builder that renders
        /// InviteContactsPage.view through PageContent.
        /// </summary>
        internal sealed class InviteContactsChildrenSequence : PageGridItems<InviteContactsPage.Model, InviteContactsPage.Message>
        {
            internal InviteContactsChildrenSequence(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, FSharpRef<bool> p, Panel n, FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> l,
                FSharpFunc<InviteContactsPage.Message, Unit> d, object e, int pc, ViewElement c)
                : base(s, h, p, n, l, d, (panel, dispatch, pad, loop) => PageContent<InviteContactsPage.Model, InviteContactsPage.Message>(InviteContactsPage.view, panel, dispatch, pad, loop)) { }
        }

        internal sealed partial class PageGridSequence
        {
            /// <summary>
            /// Every field is public and set once, in the constructor.
            /// </summary>
            public StickerPanelPageContainer stickerPanelPage;
            /// <summary>
            /// The hover and padding refs are shared with the page, so their contents may change
            /// after construction.
            /// </summary>
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public FSharpRef<bool> addContentSafeAreaPadding;
            public Panel navigationPanelPage;
            public FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop;
            public FSharpFunc<InviteContactsPage.Message, Unit> dispatch;
            /// <summary>
            /// The enumerator, StateIndex and current hold the sequence's position and its last
            /// element. InviteContactsViewFactory starts them at null, 0 and null.
            /// </summary>
            public IEnumerator<MainPageExtension> @enum;
            public int StateIndex;
            public ViewElement current;

            public PageGridSequence(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, FSharpRef<bool> addContentSafeAreaPadding, Panel navigationPanelPage,
                FSharpRef<LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop, FSharpFunc<InviteContactsPage.Message, Unit> dispatch, IEnumerator<MainPageExtension> @enum, int stateIndex, ViewElement current)
            {
                this.stickerPanelPage = stickerPanelPage; this.hoverPage = hoverPage; this.addContentSafeAreaPadding = addContentSafeAreaPadding; this.navigationPanelPage = navigationPanelPage;
                this.loop = loop; this.dispatch = dispatch; this.@enum = @enum; StateIndex = stateIndex; this.current = current;
            }
        }

        internal sealed partial class InviteContactsViewFactory
        {
            /// <summary>
            /// Each call builds a new page element for the given navigation stack depth. It passes
            /// the grid sequence as the layout's children, the layout and page factories and
            /// updaters, the back handler from PageNavigationClosure, and the safe-area settings.
            /// adjustBottomInset is wrapped in Some, so the page factory always gets a value.
            /// </summary>
            public override ViewElement Invoke(int stackLength) => PageShell(
                new PageGridSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null),
                new AbsoluteLayoutFactory4(), new AbsoluteLayoutUpdater5(), new AbsoluteLayoutPropertyUpdater3(),
                new ExtendedContentPageFactory2(FSharpOption<bool>.Some(adjustBottomInset)), new ContentPageUpdater4(),
                new PageNavigationClosure(stickerPanelPage, hoverPage, pageId, backPressed, stackLength).Invoke, useSafeArea, safeAreaAdjustment);
        }
    }
}
