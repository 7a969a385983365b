using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// The contacts list (ContactsPage; it loads the contacts itself, and again when a contact is added).
        /// </summary>
        static partial void createContactsPage(AppPage page, ref PageModel model) =>
            model = CreateReloadingPageModel<ContactsPage.Model, ContactsPage.Message>(page, ContactsPage.empty(false), ContactsPage.update, ContactsPage.view, ContactsPage.Message.Load);

        /// <summary>A page of contacts: its load message goes to it when it starts (a page shown again keeps its views: their created
        /// event doesn't come again) and again when a contact was added (ContactsPage.changed).</summary>
        internal static PageModel CreateReloadingPageModel<TModel, TMessage>(AppPage page, TModel initial,
            Func<TMessage, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>> update,
            Func<TModel, FSharpFunc<TMessage, Unit>, Fabulous.ViewElement> view, TMessage load) =>
            CreateLoopPageModel<TModel, TMessage>(page, initial,
                FuncConvert.FromFunc((TMessage msg) => FuncConvert.FromFunc((TModel m) => update(msg, m))), view,
                d => Tuple.Create(Fabulous.Cmd.ofMsg(load),
                    ListModule.OfArray(new[] { ContactsPage.changed.Sub(FuncConvert.FromAction((Unit _) => d.Invoke(load))) })),
                null);
    }
}
