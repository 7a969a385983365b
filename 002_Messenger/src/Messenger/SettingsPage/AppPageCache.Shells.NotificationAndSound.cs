/*
 * Builds the notifications-and-sounds page the same way as the other page shells.
 * NotificationAndSoundView hands its layout sequence and closures to PageShell.
 * NotificationAndSoundChildrenSequence renders SettingsPage.Notification.NotificationAndSound.view
 * over the stored notification Settings through PageContent.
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
        // AppPageCache.NotificationAndSoundShell.cs: notifications and sounds.
        internal sealed class NotificationAndSoundExtensionFilter : VisibleExtension { }
        /// <summary>
        /// Binds the shared grid create, update and attached-property closures to this page; these
        /// classes add no behaviour of their own.
        /// </summary>
        internal sealed class NotificationAndSoundGridFactory : GridCreate { }
        internal sealed class NotificationAndSoundGridUpdater : GridUpdate { }
        internal sealed class NotificationAndSoundGridAttachedUpdater : GridPlace { }
        /// <summary>
        /// The model type is the stored notification Settings record, so the page's loop state
        /// holds the same record that the page's update returns.
        /// </summary>
        internal sealed class NotificationAndSoundChildrenSequence : PageGridItems<Shared.Storage.Types.Notification.Settings, SettingsPage.Notification.NotificationAndSound.Message>
        {
            /// <summary>
            /// The first six arguments go to PageGridItems, with a builder that renders the
            /// notification view through PageContent.
            /// </summary>
            internal NotificationAndSoundChildrenSequence(StickerPanelPageContainer s, FSharpRef<FSharpOption<HoverPageModel>> h, FSharpRef<bool> p, Panel n,
                FSharpRef<LoopProgram<Shared.Storage.Types.Notification.Settings, SettingsPage.Notification.NotificationAndSound.Message>> l,
                FSharpFunc<SettingsPage.Notification.NotificationAndSound.Message, Unit> d, object e, int pc, ViewElement c)
                : base(s, h, p, n, l, d, (panel, dispatch, pad, loop) => PageContent<Shared.Storage.Types.Notification.Settings, SettingsPage.Notification.NotificationAndSound.Message>(SettingsPage.Notification.NotificationAndSound.view, panel, dispatch, pad, loop)) { }
        }

        internal sealed partial class NotificationAndSoundView
        {
            /// <summary>
            /// Builds a new content page for the given stack depth. PageActivator supplies the back
            /// handler, and adjustBottomInset is wrapped in Some for ContentPageSettingsFactory.
            /// </summary>
            public override ViewElement Invoke(int stackLength) => PageShell(
                new PageLayoutSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null),
                new AbsoluteLayoutFactory5(), new AbsoluteLayoutUpdater6(), new AbsoluteLayoutAttachedPropertyUpdater(),
                new ContentPageSettingsFactory(FSharpOption<bool>.Some(adjustBottomInset)), new ContentPageUpdater5(),
                new PageActivator(stickerPanelPage, hoverPage, pageId, backPressed, stackLength).Invoke, useSafeArea, safeAreaAdjustment);
        }
    }
}
