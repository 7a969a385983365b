namespace Messenger
{
    public static partial class AppPageCache
    {
        static partial void createCreateDialogPage(AppPage page, ref PageModel model) =>
            model = CreateSimpleLoopPageModel<CreateDialogPage.Model, CreateDialogPage.Message>(page, CreateDialogPage.empty, CreateDialogPage.update, CreateDialogPage.view);
    }
}
