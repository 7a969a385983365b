/*
 * Gives the chat page its grid child sequence and PageViewBuilder's Invoke, which builds the whole
 * page through PageShell. The child sequence renders through PageContent with
 * ChatPage.ChatPage.view. On each call, Invoke wires a fresh content sequence, the layout and page
 * factories, and the load closure together.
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
        // AppPageCache.ChatShell.cs: the chat page.
        internal sealed class ChatExtensionFilter : VisibleExtension { }
        internal sealed class ChatGridFactory : GridCreate { }
        internal sealed class ChatGridUpdater : GridUpdate { }
        internal sealed class ChatGridAttachedUpdater : GridPlace { }
        internal sealed class ChatChildrenSequence : PageGridItems<Models.ChatPage.Model, ChatPage.Model.Message>
        {
            /// <summary>
            /// Forwards the sticker panel, hover page, padding flag, navigation panel, loop and
            /// dispatch to PageGridItems, along with a lambda that runs PageContent on
            /// ChatPage.ChatPage.view.
            /// </summary>
            internal ChatChildrenSequence(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, FSharpRef<bool> p, Panel n, FSharpRef<LoopProgram<Models.ChatPage.Model, ChatPage.Model.Message>> l,
                FSharpFunc<ChatPage.Model.Message, Unit> d, object e, int pc, ViewElement c)
                : base(s, h, p, n, l, d, (panel, dispatch, pad, loop) => PageContent<Models.ChatPage.Model, ChatPage.Model.Message>(ChatPage.ChatPage.view, panel, dispatch, pad, loop)) { }
        }

        internal sealed partial class PageViewBuilder
        {
            /// <summary>
            /// Builds a new PageContentSequence on every call, with null, 0 and null as its last
            /// three arguments, so no enumeration state carries over from one build into the next.
            /// stackLength goes only to PageLoadClosure, whose Invoke is passed to PageShell as a
            /// delegate.
            /// </summary>
            public override ViewElement Invoke(int stackLength) => PageShell(
                new PageContentSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null),
                new AbsoluteLayoutCreator(), new AbsoluteLayoutUpdater(), new AbsoluteLayoutPropertyUpdater(),
                new ExtendedContentPageFactory(FSharpOption<bool>.Some(adjustBottomInset)), new ExtendedContentPageUpdater(),
                new PageLoadClosure(stickerPanelPage, hoverPage, pageId, backPressed, stackLength).Invoke, useSafeArea, safeAreaAdjustment);
        }
    }
}
