/*
 * Builds the chats-list page model from ChatsInfoPage's functions and the page's two items.
 */
namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// The chats list (ChatsInfoPage) of a communication type for the signed-in user.
        /// </summary>
        static partial void createChatsInfoPage(AppPage page, ref PageModel model)
        {
            // The cast throws InvalidCastException for any other page case.
            AppPage.ChatsInfoPage p = (AppPage.ChatsInfoPage)page;
            // update is curried to message-then-model, the shape CreateLoopPageModel takes.
            model = CreateLoopPageModel<ChatsInfoPage.Model, ChatsInfoPage.Message>(
                page,
                ChatsInfoPage.initModel(p.item1, p.item2),
                Microsoft.FSharp.Core.FuncConvert.FromFunc((ChatsInfoPage.Message msg) => Microsoft.FSharp.Core.FuncConvert.FromFunc((ChatsInfoPage.Model m) => ChatsInfoPage.update(msg, m))),
                ChatsInfoPage.view,
                ChatsInfoPage.init,
                ChatsInfoPage.onBackButtonPressed);
        }
    }
}
