using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The app's page stack under the navigation messages (head of model.pages is the page shown).
    /// Pages that leave the stack lose their cached page model. The overlays (hover page, sticker
    /// panel) are handled by updateOverlay (Navigation.Overlays.cs).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Navigation
    {
        internal const string Tag = "Messenger/Navigation";

        static partial void updateOverlay(Model model, NavigationMessage msg);

        static Model withPages(Model model, FSharpList<AppPage> pages)
        {
            // Every page that is no longer on the stack is dropped from the page cache.
            foreach (AppPage old in model.pages)
                if (!pages.Any(p => p.Key == old.Key))
                    AppPageCache.clearPageCache(old);
            return new Model(model.currentPage, model.navContainerRef, pages, model.transition);
        }

        static FSharpList<AppPage> one(AppPage page) => FSharpList<AppPage>.Cons(page, FSharpList<AppPage>.Empty);

        static Model push(Model model, AppPage page)
        {
            if (!model.pages.IsEmpty && model.pages.Head.Key == page.Key)
                return model;
            return withPages(model, FSharpList<AppPage>.Cons(page, ListModule.Filter(FuncConvert.FromFunc((AppPage p) => p.Key != page.Key), model.pages)));
        }

        static Model pop(Model model) =>
            model.pages.Length > 1 ? withPages(model, model.pages.Tail) : model;

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>> update<TMessage>(Model model, NavigationMessage msg)
        {
            Log.kprintf<FSharpFunc<string, Unit>>(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Navigation %s"), Log.LogType.Trace).Invoke(msg.GetType().Name);
            Model next = model;
            switch (msg)
            {
                case NavigationMessage.PopWith popWith:
                    next = pop(model);
                    popWith.Item.Invoke(null);
                    break;
                case NavigationMessage.PopOr popOr:
                    next = model.pages.Length > 1 ? pop(model) : withPages(model, one(popOr.Item));
                    break;
                case NavigationMessage.Push push_:
                    next = push(model, push_.Item);
                    break;
                case NavigationMessage.PushAndReset pushAndReset:
                case NavigationMessage.PushAndClear pushAndClear:
                    next = withPages(model, one(msg is NavigationMessage.PushAndReset r ? r.Item : ((NavigationMessage.PushAndClear)msg).Item));
                    break;
                case NavigationMessage.PushOrUpdate pushOrUpdate:
                {
                    // The selector sees the page shown now: Some page is pushed, None leaves the
                    // stack as it is.
                    FSharpOption<AppPage> chosen = model.pages.IsEmpty ? FSharpOption<AppPage>.Some(pushOrUpdate.Item1) : pushOrUpdate.Item2.Invoke(model.pages.Head);
                    if (chosen != null)
                        next = push(model, chosen.Value);
                    break;
                }
                case NavigationMessage.Update update_:
                    next = withPages(model, ListModule.Map(FuncConvert.FromFunc((AppPage p) => p.Key == update_.Item.Key ? update_.Item : p), model.pages));
                    break;
                case NavigationMessage.Replace replace:
                    next = withPages(model, FSharpList<AppPage>.Cons(replace.Item, model.pages.IsEmpty ? FSharpList<AppPage>.Empty : model.pages.Tail));
                    break;
                case NavigationMessage.PushAndBackToRoot pushAndBackToRoot:
                    next = model.pages.IsEmpty
                        ? withPages(model, one(pushAndBackToRoot.Item))
                        : withPages(model, FSharpList<AppPage>.Cons(pushAndBackToRoot.Item, one(model.pages.Last())));
                    break;
                default:
                    switch (msg.Tag)
                    {
                        case 0: // NoOp
                            break;
                        case 1: // Pop
                            next = pop(model);
                            break;
                        case 4: // PopToRoot
                            if (model.pages.Length > 1)
                                next = withPages(model, one(model.pages.Last()));
                            break;
                        case 10: // Reset: every page model is built again
                            foreach (AppPage p in model.pages)
                                AppPageCache.clearPageCache(p);
                            break;
                        case 11: // ClearCache: page models of pages off the stack are already dropped
                            break;
                        default:
                            updateOverlay(model, msg);
                            break;
                    }
                    break;
            }
            // A page that comes on top without a page model yet is built and started here.
            if (!next.pages.IsEmpty && AppPageCache.getAnyType(next.pages.Head) == null)
                AppPageCache.getOrCreate(next.pages.Head).init.Invoke(null);
            return Tuple.Create(next, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>.Empty);
        }
    }
}
