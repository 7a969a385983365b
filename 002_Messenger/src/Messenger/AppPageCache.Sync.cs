/*
 * Builds the page model for an AppPage.Sync page by wiring SyncPage's init, update and view into
 * CreateLoopPageModel, and createSyncPage hands that model back through its ref parameter.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// The first load after signing in (SyncPage).
        /// </summary>
        internal static PageModel CreateSyncPageModel(AppPage page, Unit unitVar)
        {
            // The cast throws for any page that is not AppPage.Sync, so only sync pages may reach
            // this method.
            return CreateLoopPageModel<SyncPage.Model, SyncPage.Message>(
                page,
                SyncPage.initModel(((AppPage.Sync)page).item),
                FuncConvert.FromFunc((SyncPage.Message msg) => FuncConvert.FromFunc((SyncPage.Model model) => SyncPage.update(msg, model))),
                SyncPage.view,
                d => Tuple.Create(SyncPage.init(d), FSharpList<IDisposable>.Empty),
                null);
        }

        static partial void createSyncPage(AppPage page, ref PageModel model)
        {
            model = CreateSyncPageModel(page, null);
        }
    }
}
