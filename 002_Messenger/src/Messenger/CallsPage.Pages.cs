/*
 * Builds the page models of the call pages, and gives the new-call page its tag and route. Each
 * page is wired through CreateLoopPageModel with an initial model, a curried update, a view, a
 * start function and an optional back handler. The two generic helpers adapt C# delegates to the
 * F# function shapes those loops take.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tag of the page that picks whom to call (after the tags of AppPage.Tags and SettingsTags).</summary>
        public static class CallTags
        {
            public const int NewCall = 50;
        }

        /// <summary>
        /// A single shared instance, so every navigation to the new-call page uses the same AppPage
        /// with tag CallTags.NewCall.
        /// </summary>
        public static AppPage NewCall { get; } = new Simple(CallTags.NewCall, "new_call_page");
    }

    public static partial class AppPageCache
    {
        /// <summary>
        /// The pages of calls: the history (Calls), the page that picks whom to call (NewCall), the
        /// screen of a 1:1 call (CallScreen) and a chat's group call (GroupCallPage).
        /// </summary>
        static partial void createCallPagesOf(AppPage page, ref PageModel model);

        /// <summary>
        /// Curries a two-argument update into nested F# functions that take the message first and
        /// then the model. For example, callUpdate(f).Invoke(msg).Invoke(m) calls f(msg, m).
        /// </summary>
        static FSharpFunc<TMsg, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage>>> callUpdate<TModel, TMsg>(
            Func<TMsg, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage>> update) =>
            FuncConvert.FromFunc((TMsg msg) => FuncConvert.FromFunc((TModel m) => update(msg, m)));

        /// <summary>
        /// The start function for pages with no setup: it ignores dispatch and returns no initial
        /// commands and nothing to dispose.
        /// </summary>
        static Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>> noCallStart<TMsg>(FSharpFunc<TMsg, Unit> dispatch) =>
            Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Empty, FSharpList<IDisposable>.Empty);

        static partial void createCallPagesOf(AppPage page, ref PageModel model)
        {
            // model is assigned only inside the cases, so a tag not listed here leaves model as
            // the caller passed it.
            switch (page.Tag)
            {
                case AppPage.Tags.Calls:
                    // The Calls page carries the account id in item, which seeds the empty model.
                    model = CreateLoopPageModel<CallsPage.Model, CallsPage.Message>(page, CallsPage.empty(((AppPage.Calls)page).item),
                        callUpdate<CallsPage.Model, CallsPage.Message>(CallsPage.update), CallsPage.view, CallsPage.start, null);
                    break;
                case AppPage.CallTags.NewCall:
                    model = CreateLoopPageModel<NewCallPage.Model, NewCallPage.Message>(page, NewCallPage.empty,
                        callUpdate<NewCallPage.Model, NewCallPage.Message>(NewCallPage.update), NewCallPage.view, NewCallPage.start, null);
                    break;
                case AppPage.Tags.CallScreen:
                    AppPage.CallScreen call = (AppPage.CallScreen)page;
                    // Created once, so the start closure works on the same screen instance that
                    // serves as the page's initial model.
                    CallScreenPage.Model screen = CallScreenPage.create(call._internalId, call._info);
                    // The call screen is the only case here that supplies a back handler; the
                    // others pass null.
                    model = CreateLoopPageModel<CallScreenPage.Model, CallScreenPage.Message>(page, screen,
                        callUpdate<CallScreenPage.Model, CallScreenPage.Message>(CallScreenPage.update), CallScreenPage.view, d => CallScreenPage.start(screen, d), CallScreenPage.onBack);
                    break;
                case AppPage.Tags.GroupCallPage:
                    AppPage.GroupCallPage group = (AppPage.GroupCallPage)page;
                    // The group call model is built from the page's group id and username, and it
                    // does no start work.
                    model = CreateLoopPageModel<GroupCallPage.Model, GroupCallPage.Message>(page, new GroupCallPage.Model(group._groupId, group._username),
                        callUpdate<GroupCallPage.Model, GroupCallPage.Message>(GroupCallPage.update), GroupCallPage.view, noCallStart<GroupCallPage.Message>, null);
                    break;
            }
        }
    }
}
