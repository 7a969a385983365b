/*
 * Builds the create-channel page model from CreateChannelPage's empty model, update and view via
 * CreateSimpleLoopPageModel.
 */
namespace Messenger
{
    public static partial class AppPageCache
    {
        static partial void createCreateChannelPage(AppPage page, ref PageModel model) =>
            model = CreateSimpleLoopPageModel<CreateChannelPage.Model, CreateChannelPage.Message>(page, CreateChannelPage.empty, CreateChannelPage.update, CreateChannelPage.view);
    }
}
