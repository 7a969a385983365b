/*
 * Builds the create-dialog page through CreateReloadingPageModel, so Load is dispatched at start
 * and whenever ContactsPage.changed fires.
 */
namespace Messenger
{
    public static partial class AppPageCache
    {
        static partial void createCreateDialogPage(AppPage page, ref PageModel model) =>
            model = CreateReloadingPageModel<CreateDialogPage.Model, CreateDialogPage.Message>(page, CreateDialogPage.empty, CreateDialogPage.update, CreateDialogPage.view, new CreateDialogPage.Message.Load());
    }
}
