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
                    // Loaded each time it starts, as the contacts pages (a page shown again keeps its views: no created event).
                    model = CreateLoopPageModel<ChannelInfoPage.Model, ChannelInfoPage.Message>(page, ChannelInfoPage.init(info.channelId, info.accessHash, info.title, info.link),
                        Microsoft.FSharp.Core.FuncConvert.FromFunc((ChannelInfoPage.Message msg) => Microsoft.FSharp.Core.FuncConvert.FromFunc((ChannelInfoPage.Model m) => ChannelInfoPage.update(msg, m))),
                        ChannelInfoPage.view, d => System.Tuple.Create(Fabulous.Cmd.ofMsg<ChannelInfoPage.Message>(new ChannelInfoPage.Message.Load()), Microsoft.FSharp.Collections.FSharpList<System.IDisposable>.Empty), null);
                    break;
            }
        }
    }
}
