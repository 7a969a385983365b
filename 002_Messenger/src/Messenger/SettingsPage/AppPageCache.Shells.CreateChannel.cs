/*
 * Gives the new-channel page its grid child sequence, the fields of PageElementSequence typed to
 * CreateChannelPage, and PageElementBuilder's Invoke. On each call, Invoke creates a fresh
 * PageElementSequence. It passes that sequence, the layout and content-page factories, and the
 * back handler to PageShell. The sequence holds the page state alongside the enumerator, state
 * index and current element it starts with.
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
        // AppPageCache.CreateChannelShell.cs: the new channel page.
        internal sealed class CreateChannelExtensionFilter : VisibleExtension { }
        internal sealed class CreateChannelGridFactory : GridCreate { }
        internal sealed class CreateChannelGridUpdater : GridUpdate { }
        internal sealed class CreateChannelGridAttachedUpdater : GridPlace { }
        internal sealed class CreateChannelChildrenSequence : PageGridItems<CreateChannelPage.Model, CreateChannelPage.Message>
        {
            /// <summary>
            /// Binds PageContent to CreateChannelPage.view through the lambda that PageGridItems
            /// receives, and forwards the first six arguments unchanged.
            /// </summary>
            internal CreateChannelChildrenSequence(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, FSharpRef<bool> p, Panel n, FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> l,
                FSharpFunc<CreateChannelPage.Message, Unit> d, object e, int pc, ViewElement c)
                : base(s, h, p, n, l, d, (panel, dispatch, pad, loop) => PageContent<CreateChannelPage.Model, CreateChannelPage.Message>(CreateChannelPage.view, panel, dispatch, pad, loop)) { }
        }

        internal sealed partial class PageElementSequence
        {
            /// <summary>
            /// The first six fields hold the values PageElementBuilder.Invoke passes in, in
            /// constructor order; loop and dispatch are typed to CreateChannelPage, so this
            /// sequence serves only that page's model and messages.
            /// </summary>
            public StickerPanelPageContainer stickerPanelPage;
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public FSharpRef<bool> addContentSafeAreaPadding;
            public Panel navigationPanelPage;
            public FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> loop;
            public FSharpFunc<CreateChannelPage.Message, Unit> dispatch;
            public IEnumerator<MainPageExtension> @enum;
            public int stateIndex;
            public ViewElement current;

            public PageElementSequence(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, FSharpRef<bool> addContentSafeAreaPadding, Panel navigationPanelPage,
                FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> loop, FSharpFunc<CreateChannelPage.Message, Unit> dispatch, IEnumerator<MainPageExtension> @enum, int stateIndex, ViewElement current)
            {
                // Copies each argument into the field of the same name without checks, so a null
                // enumerator or current element is stored as given.
                this.stickerPanelPage = stickerPanelPage; this.hoverPage = hoverPage; this.addContentSafeAreaPadding = addContentSafeAreaPadding; this.navigationPanelPage = navigationPanelPage;
                this.loop = loop; this.dispatch = dispatch; this.@enum = @enum; this.stateIndex = stateIndex; this.current = current;
            }
        }

        internal sealed partial class PageElementBuilder
        {
            /// <summary>
            /// Creates a new PageElementSequence on every call, so each build starts from state 0
            /// with no enumerator. It wraps adjustBottomInset in Some, so ContentPageFactory2
            /// always receives a value. stackLength goes only to the PageBackHandler whose Invoke
            /// is handed to PageShell.
            /// </summary>
            public override ViewElement Invoke(int stackLength) => PageShell(
                new PageElementSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null),
                new AbsoluteLayoutFactory2(), new AbsoluteLayoutUpdater3(), new AbsoluteLayoutPropertyUpdater2(),
                new ContentPageFactory2(FSharpOption<bool>.Some(adjustBottomInset)), new ContentPageUpdater2(),
                new PageBackHandler(stickerPanelPage, hoverPage, pageId, backPressed, stackLength).Invoke, useSafeArea, safeAreaAdjustment);
        }
    }
}
