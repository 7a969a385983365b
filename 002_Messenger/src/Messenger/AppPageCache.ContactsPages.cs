namespace Messenger
{
    public static partial class AppPageCache
    {
        static partial void createCreateDialogPage(AppPage page, ref PageModel model);
        static partial void createInviteContactsPage(AppPage page, ref PageModel model);
        static partial void createCreateGroupPage(AppPage page, ref PageModel model);
        static partial void createCreateChannelPage(AppPage page, ref PageModel model);

        /// <summary>
        /// The pages that start from the new message page: new message, invite, new group, new
        /// channel, a channel's info (one file each: AppPageCache.CreateDialog.cs, ...).
        /// </summary>
        static partial void createContactsPagesOf(AppPage page, ref PageModel model)
        {
            switch (page.Tag)
            {
                case AppPage.Tags.CreateDialog: createCreateDialogPage(page, ref model); break;
                case AppPage.Tags.InviteContacts: createInviteContactsPage(page, ref model); break;
                case AppPage.Tags.CreateGroup: createCreateGroupPage(page, ref model); break;
                case AppPage.Tags.CreateChannel: createCreateChannelPage(page, ref model); break;
                case AppPage.ContactsTags.ChannelInfo:
                    var info = (AppPage.ChannelInfo)page;
                    model = CreateSimpleLoopPageModel<ChannelInfoPage.Model, ChannelInfoPage.Message>(page, ChannelInfoPage.init(info.channelId, info.accessHash, info.title, info.link),
                        ChannelInfoPage.update, ChannelInfoPage.view);
                    break;
            }
        }
    }
}
