namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// The contacts list (ContactsPage; it loads the contacts itself).
        /// </summary>
        static partial void createContactsPage(AppPage page, ref PageModel model) =>
            model = CreateSimpleLoopPageModel<ContactsPage.Model, ContactsPage.Message>(page, ContactsPage.empty(false), ContactsPage.update, ContactsPage.view);
    }
}
