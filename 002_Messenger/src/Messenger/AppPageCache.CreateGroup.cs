namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>The page loads the contacts when it starts (a page shown again keeps its views: their created event doesn't come again).</summary>
        static partial void createCreateGroupPage(AppPage page, ref PageModel model) =>
            model = CreateLoopPageModel<CreateGroupPage.Model, CreateGroupPage.Message>(page, CreateGroupPage.empty,
                Microsoft.FSharp.Core.FuncConvert.FromFunc((CreateGroupPage.Message msg) => Microsoft.FSharp.Core.FuncConvert.FromFunc((CreateGroupPage.Model m) => CreateGroupPage.update(msg, m))),
                CreateGroupPage.view, d => System.Tuple.Create(Fabulous.Cmd.ofMsg(CreateGroupPage.Message.Load), Microsoft.FSharp.Collections.FSharpList<System.IDisposable>.Empty), null);
    }
}
