namespace Messenger
{
    public static partial class AppPageCache
    {
        static partial void createCreateGroupPage(AppPage page, ref PageModel model) =>
            model = CreateSimpleLoopPageModel<CreateGroupPage.Model, CreateGroupPage.Message>(page, CreateGroupPage.empty, CreateGroupPage.update, CreateGroupPage.view);
    }
}
