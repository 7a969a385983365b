namespace Messenger
{
    public static partial class AppPageCache
    {
        static partial void createInviteContactsPage(AppPage page, ref PageModel model) =>
            model = CreateSimpleLoopPageModel<InviteContactsPage.Model, InviteContactsPage.Message>(page, InviteContactsPage.empty, InviteContactsPage.update, InviteContactsPage.view);
    }
}
