/*
 * Maps a hover page to its model and runs that model on its own LoopProgram. createHoverPage picks
 * a partial builder by the page's tag. CreateLoopHoverPageModel returns closures over one loop
 * that render the current state, start the page and stop it; start and stop share the list of
 * subscriptions.
 */
using System;
using Fabulous;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The hover pages (NavigationMessage.ShowHoverPage), by kind: each kind's builder stands in
    /// its own file (the decompiled builders of AppPageCache.cs in AppPageCache.Hovers.cs, the
    /// forward page in AppPageCache.Forward.cs); a kind without one shows nothing (None).
    /// </summary>
    public static partial class AppPageCache
    {
        /// <summary>
        /// If a partial void method has no implementing declaration, the compiler drops every call
        /// to it, so that case leaves model null.
        /// </summary>
        static partial void createMediaHover(HoverPage page, ref HoverPageModel model);
        static partial void createSelectUsersHover(HoverPage page, ref HoverPageModel model);
        static partial void createSendContactHover(HoverPage page, ref HoverPageModel model);
        static partial void createAddContactHover(HoverPage page, ref HoverPageModel model);
        static partial void createJoinChannelHover(HoverPage page, ref HoverPageModel model);
        static partial void createForwardHover(HoverPage page, ref HoverPageModel model);

        /// <summary>
        /// Returns None for a tag with no case here and for any builder that leaves model null.
        /// </summary>
        internal static FSharpOption<HoverPageModel> createHoverPage(HoverPage page)
        {
            HoverPageModel model = null;
            switch (page.Tag)
            {
                case HoverPage.Tags.Media: createMediaHover(page, ref model); break;
                case HoverPage.Tags.SelectUsers: createSelectUsersHover(page, ref model); break;
                case HoverPage.Tags.SendContact: createSendContactHover(page, ref model); break;
                case HoverPage.Tags.AddContact: createAddContactHover(page, ref model); break;
                case HoverPage.Tags.JoinChannel: createJoinChannelHover(page, ref model); break;
                case HoverPage.Tags.Forward: createForwardHover(page, ref model); break;
            }
            // A null FSharpOption is None in F#; otherwise the model is wrapped in Some.
            return model == null ? null : FSharpOption<HoverPageModel>.Some(model);
        }

        /// <summary>
        /// A hover page run by its own loop from initial: init starts it (the subscriptions it
        /// returns live until dispose), getView shows the latest state.
        /// </summary>
        internal static HoverPageModel CreateLoopHoverPageModel<TModel, TMessage>(
            string name,
            TModel initial,
            FSharpFunc<TMessage, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>> update,
            Func<TModel, FSharpFunc<TMessage, Unit>, ViewElement> view,
            Func<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> start,
            FSharpOption<FSharpFunc<Unit, Unit>> onClose)
        {
            // The loop's name is the prefix plus the caller's name, so "forward" gives
            // "HoverPage/forward". view is curried so the loop can call it with the model, then
            // dispatch.
            LoopProgram<TModel, TMessage> loop = new LoopProgram<TModel, TMessage>("HoverPage/" + name, initial, update,
                FuncConvert.FromFunc((TModel model) => FuncConvert.FromFunc((FSharpFunc<TMessage, Unit> d) => view(model, d))));
            // The view, the start commands and start itself all use this one dispatch, so every
            // message they send reaches this loop.
            FSharpFunc<TMessage, Unit> dispatch = FuncConvert.FromAction((TMessage msg) => loop.dispatch(msg));
            // Captured by both the start and the stop closures; it starts empty, so stopping
            // before starting disposes nothing.
            FSharpList<IDisposable> subscriptions = FSharpList<IDisposable>.Empty;
            // Reads loop.state.contents on each call, so the view shows the newest state, not
            // initial.
            return new HoverPageModel(
                FuncConvert.FromFunc((Unit _) => view(loop.state.contents, dispatch)),
                FuncConvert.FromAction((Unit _) =>
                {
                    Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>> started = start(dispatch);
                    // Stored before the commands run, so if a command throws, stop can still
                    // dispose these.
                    subscriptions = started.Item2;
                    foreach (FSharpFunc<FSharpFunc<TMessage, Unit>, Unit> command in started.Item1)
                        command.Invoke(dispatch);
                }),
                FuncConvert.FromAction((Unit _) =>
                {
                    loop.stopped = true;
                    foreach (IDisposable subscription in subscriptions)
                        subscription.Dispose();
                    // Cleared after disposing, so a second stop does not dispose the same
                    // subscriptions again.
                    subscriptions = FSharpList<IDisposable>.Empty;
                }),
                onClose);
        }
    }
}
