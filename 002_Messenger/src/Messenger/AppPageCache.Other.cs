namespace Messenger
{
    /// <summary>
    /// The pages other than the start and sync pages, by kind: each kind's factory stands in its
    /// own file (AppPageCache.ChatsInfo.cs, .Contacts.cs, .Chat.cs, .CreateDialog.cs, ...), so a page whose program is not
    /// in the build leaves only its own factory out (it then shows NotImplementedPage).
    /// </summary>
    public static partial class AppPageCache
    {
        static partial void createChatsInfoPage(AppPage page, ref PageModel model);

        static partial void createContactsPage(AppPage page, ref PageModel model);

        static partial void createChatPage(AppPage page, ref PageModel model);

        static partial void createContactsPagesOf(AppPage page, ref PageModel model);

        static partial void createOtherPage(AppPage page, ref PageModel model)
        {
            switch (page.Tag)
            {
                case AppPage.Tags.ChatsInfoPage:
                    createChatsInfoPage(page, ref model);
                    break;
                case AppPage.Tags.Contacts:
                    createContactsPage(page, ref model);
                    break;
                case AppPage.Tags.Chat:
                    createChatPage(page, ref model);
                    break;
                case AppPage.Tags.TakePhotoVideo:
                    model = CreateTakePhotoVideoPageModel(page, null);
                    break;
                case AppPage.Tags.Images:
                    model = CreateImagesPageModel(page, null);
                    break;
                default:
                    createContactsPagesOf(page, ref model);
                    if (model == null) createSettingsPagesOf(page, ref model);
                    if (model == null) createCallPagesOf(page, ref model);
                    if (model == null) createDigestPageOf(page, ref model);
                    if (model == null) createWebPagesOf(page, ref model);
                    if (model == null) createLocationPageOf(page, ref model);
                    if (model == null) createEditPageOf(page, ref model);
                    break;
            }
        }

        /// <summary>
        /// A page whose program loads its data itself (its view asks for it): no start commands,
        /// no subscriptions; back pops.
        /// </summary>
        internal static PageModel CreateSimpleLoopPageModel<TModel, TMessage>(AppPage page, TModel initial,
            System.Func<TMessage, TModel, System.Tuple<TModel, Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<TMessage, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>, NavigationMessage>> update,
            System.Func<TModel, Microsoft.FSharp.Core.FSharpFunc<TMessage, Microsoft.FSharp.Core.Unit>, Fabulous.ViewElement> view) =>
            CreateLoopPageModel<TModel, TMessage>(page, initial,
                Microsoft.FSharp.Core.FuncConvert.FromFunc((TMessage msg) => Microsoft.FSharp.Core.FuncConvert.FromFunc((TModel m) => update(msg, m))),
                view,
                d => System.Tuple.Create(Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<TMessage, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>.Empty,
                    Microsoft.FSharp.Collections.FSharpList<System.IDisposable>.Empty),
                null);
    }
}
