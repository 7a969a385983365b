/*
 * Gives the new-message page its grid child sequence, bound to CreateDialogPage.view, and
 * PageViewBuilder2's Invoke. Invoke builds the page through PageShell from a fresh
 * PageElementsGenerator, the layout and content-page factories, and a PageInvoker.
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
        // AppPageCache.CreateDialogShell.cs: the new message page.
        internal sealed class ExtensionVisibleFilter : VisibleExtension { }
        internal sealed class PageGridCreator : GridCreate { }
        internal sealed class PageGridUpdater : GridUpdate { }
        internal sealed class PageGridAttachedUpdater : GridPlace { }
        internal sealed class PageGridChildren : PageGridItems<CreateDialogPage.Model, CreateDialogPage.Message>
        {
            /// <summary>
            /// Forwards the shared page state to PageGridItems with a lambda that renders through
            /// PageContent using CreateDialogPage.view.
            /// </summary>
            internal PageGridChildren(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, FSharpRef<bool> p, Panel n, FSharpRef<LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> l,
                FSharpFunc<CreateDialogPage.Message, Unit> d, object e, int pc, ViewElement c)
                : base(s, h, p, n, l, d, (panel, dispatch, pad, loop) => PageContent<CreateDialogPage.Model, CreateDialogPage.Message>(CreateDialogPage.view, panel, dispatch, pad, loop)) { }
        }

        internal sealed partial class PageViewBuilder2
        {
            /// <summary>
            /// Every call creates a new PageElementsGenerator with null, 0 and null as its last
            /// three arguments. It wraps adjustBottomInset in Some so ContentPageFactory always
            /// receives a value, and it gives stackLength only to PageInvoker, whose Invoke
            /// PageShell receives.
            /// </summary>
            public override ViewElement Invoke(int stackLength) => PageShell(
                new PageElementsGenerator(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null),
                new AbsoluteLayoutFactory(), new AbsoluteLayoutUpdater2(), new AbsoluteLayoutPropertiesUpdater(),
                new ContentPageFactory(FSharpOption<bool>.Some(adjustBottomInset)), new ContentPageUpdater(),
                new PageInvoker(stickerPanelPage, hoverPage, pageId, backPressed, stackLength).Invoke, useSafeArea, safeAreaAdjustment);
        }
    }
}
