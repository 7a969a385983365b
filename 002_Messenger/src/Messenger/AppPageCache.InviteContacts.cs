namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>Its load message goes to it each time it starts (a page shown again keeps its views: their created event doesn't come again).</summary>
        static partial void createInviteContactsPage(AppPage page, ref PageModel model) =>
            model = CreateLoopPageModel<InviteContactsPage.Model, InviteContactsPage.Message>(page, InviteContactsPage.empty,
                Microsoft.FSharp.Core.FuncConvert.FromFunc((InviteContactsPage.Message msg) => Microsoft.FSharp.Core.FuncConvert.FromFunc((InviteContactsPage.Model m) => InviteContactsPage.update(msg, m))),
                InviteContactsPage.view, d => System.Tuple.Create(Fabulous.Cmd.ofMsg<InviteContactsPage.Message>(new InviteContactsPage.Message.Load()), Microsoft.FSharp.Collections.FSharpList<System.IDisposable>.Empty), null);
    }
}
