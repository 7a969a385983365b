/*
 * Adapts a page's plain update, view and start functions into the F# function objects that drive a
 * page loop, and supplies the start, stop, back and model-reading hooks around that loop. Most
 * closures share one FSharpRef holding the LoopProgram and read its contents only when invoked, so
 * they can be built before the loop is stored and they see the program and model current at call
 * time. LoopStart and LoopStop share a list of subscriptions. Start disposes what is left, clears
 * the stopped flag and runs the page's start commands; stop sets the flag and disposes again.
 * LoopPageView renders the current model into a content page whose back predicate asks the page's
 * own handler first and the navigation stack second.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The closures of the decompiled page builders (AppPageCache.PrivacyLanguageModels.cs, AppPageCache_fs.cs ...): each page
    /// names its own subclass of these; they run the page's loop the way CreateLoopPageModel does.
    /// </summary>
    public static partial class AppPageCache
    {
        /// <summary>
        /// Picks the page and its init callback out of a navigation panel model, giving the pair
        /// that LoopPageView lays out and LoopStart calls.
        /// </summary>
        internal class PanelMapper : FSharpFunc<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>
        {
            public override Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>> Invoke(NavigationPanel.Model model) => Tuple.Create(model.page, model.init);
        }

        /// <summary>
        /// Exposes an uncurried update as a two-argument F# function, message first and model
        /// second; the result carries the new model, the commands to run with dispatch, and a
        /// navigation message.
        /// </summary>
        internal class LoopUpdater<TModel, TMsg> : OptimizedClosures.FSharpFunc<TMsg, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage>>
        {
            readonly Func<TMsg, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage>> update;
            internal LoopUpdater(Func<TMsg, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage>> update) { this.update = update; }
            public override Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage> Invoke(TMsg msg, TModel model) => update(msg, model);
        }

        /// <summary>
        /// Same adaptation for the view: model first, dispatch second, producing the page's
        /// ViewElement.
        /// </summary>
        internal class LoopView<TModel, TMsg> : OptimizedClosures.FSharpFunc<TModel, FSharpFunc<TMsg, Unit>, ViewElement>
        {
            readonly Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view;
            internal LoopView(Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view) { this.view = view; }
            public override ViewElement Invoke(TModel model, FSharpFunc<TMsg, Unit> dispatch) => view(model, dispatch);
        }

        /// <summary>
        /// Sends each message to whatever LoopProgram the ref holds when the message arrives, so
        /// the dispatcher can be handed out before the ref is filled or after its contents are
        /// replaced.
        /// </summary>
        internal class LoopDispatch<TModel, TMsg> : FSharpFunc<TMsg, Unit>
        {
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            internal LoopDispatch(FSharpRef<LoopProgram<TModel, TMsg>> loop) { this.loop = loop; }
            /// <summary>
            /// Returning null is how F# Unit is represented.
            /// </summary>
            public override Unit Invoke(TMsg msg) { loop.contents.dispatch(msg); return null; }
        }

        /// <summary>Asks the page whether back may go on, with its current model.</summary>
        internal class LoopBack<TModel, TMsg> : FSharpFunc<FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMsg, Unit>, bool>>, FSharpFunc<Unit, bool>>
        {
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly FSharpFunc<TMsg, Unit> dispatch;
            internal LoopBack(FSharpRef<LoopProgram<TModel, TMsg>> loop, FSharpFunc<TMsg, Unit> dispatch) { this.loop = loop; this.dispatch = dispatch; }
            /// <summary>
            /// Builds the no-argument check lazily: the model is read from the ref only when the
            /// check runs, so canGoBack judges the latest state, not the state at the time the
            /// closure was made.
            /// </summary>
            public override FSharpFunc<Unit, bool> Invoke(FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMsg, Unit>, bool>> canGoBack) =>
                FuncConvert.FromFunc((Unit _) => FSharpFunc<TModel, FSharpFunc<TMsg, Unit>>.InvokeFast(canGoBack, loop.contents.state.contents, dispatch));
        }

        /// <summary>
        /// Back predicate for pages with no rule of their own: any model and dispatch allow going
        /// back.
        /// </summary>
        internal class AlwaysBack<TModel, TMsg> : OptimizedClosures.FSharpFunc<TModel, FSharpFunc<TMsg, Unit>, bool>
        {
            public override bool Invoke(TModel model, FSharpFunc<TMsg, Unit> dispatch) => true;
        }

        /// <summary>The page for a stack of stackLength pages: its view (over its panel), hover page and back rule.</summary>
        internal class LoopPageView<TModel, TMsg> : FSharpFunc<int, ViewElement>
        {
            readonly FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            readonly bool useSafeArea;
            /// <summary>
            /// None, which F# represents as null, means the view is used on its own; Some pairs the
            /// panel page with its init callback.
            /// </summary>
            readonly FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel;
            readonly string key;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly FSharpFunc<TMsg, Unit> dispatch;
            readonly FSharpOption<FSharpFunc<Unit, bool>> backHandler;
            readonly Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view;

            internal LoopPageView(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> started,
                bool ios, FSharpOption<global::Xamarin.Forms.Thickness> iosBottomPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel,
                string key, FSharpRef<LoopProgram<TModel, TMsg>> loop, FSharpFunc<TMsg, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backHandler,
                Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view)
            {
                this.hoverPage = hoverPage; this.useSafeArea = useSafeArea; this.panel = panel; this.key = key;
                this.loop = loop; this.dispatch = dispatch; this.backHandler = backHandler; this.view = view;
            }

            public override ViewElement Invoke(int stackLength)
            {
                // Renders from the model current at call time, so each call builds a fresh element
                // tree.
                ViewElement content = view(loop.contents.state.contents, dispatch);
                // The back predicate short-circuits: if the page's handler returns false,
                // GoBackFromStartPage is never called, so a page can veto back without consulting
                // the stack. With a panel, BuildPageGrid combines it with the view; without one,
                // the view is the body directly.
                return BuildAppContentPage(panel == null ? content : BuildPageGrid(panel, content, null), hoverPage, useSafeArea,
                    () => (backHandler == null || backHandler.Value.Invoke(null)) && GoBackFromStartPage(key, stackLength, null));
            }
        }

        /// <summary>(Re)starts the page: its loop runs again, its start commands run and its subscriptions are kept.</summary>
        internal class LoopStart<TModel, TMsg> : FSharpFunc<Unit, Unit>
        {
            readonly FSharpRef<bool> started;
            readonly FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel;
            readonly FSharpRef<List<IDisposable>> disposables;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly Func<FSharpFunc<TMsg, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>>> start;

            internal LoopStart(FSharpRef<bool> started, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> panel, FSharpRef<List<IDisposable>> disposables,
                FSharpRef<LoopProgram<TModel, TMsg>> loop, Func<FSharpFunc<TMsg, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>>> start = null)
            {
                this.started = started; this.panel = panel; this.disposables = disposables; this.loop = loop; this.start = start;
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Disposing and clearing first keeps a restart from leaving the previous run's
                // subscriptions alive next to the new ones; on a first start the list is simply
                // empty.
                foreach (IDisposable d in disposables.contents) d.Dispose();
                disposables.contents.Clear();
                // The loop is marked running and the page started before the panel init and start
                // commands run, so anything they dispatch meets a loop whose stopped flag is
                // already clear.
                loop.contents.stopped = false;
                started.contents = true;
                // Runs the panel init only when a panel is present; null stands for None.
                panel?.Value.Item2.Invoke(null);
                if (start != null)
                {
                    FSharpFunc<TMsg, Unit> dispatch = FuncConvert.FromAction((TMsg msg) => loop.contents.dispatch(msg));
                    Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>> s = start(dispatch);
                    // Subscriptions are recorded before the commands run, so if a command throws,
                    // they are still in the list for LoopStop or the next start to dispose.
                    disposables.contents.AddRange(s.Item2);
                    // Commands run synchronously, in list order, each given the same dispatcher.
                    foreach (FSharpFunc<FSharpFunc<TMsg, Unit>, Unit> command in s.Item1) command.Invoke(dispatch);
                }
                return null;
            }
        }

        /// <summary>Stops the page's loop and drops its subscriptions.</summary>
        internal class LoopStop<TModel, TMsg> : FSharpFunc<Unit, Unit>
        {
            readonly FSharpRef<List<IDisposable>> disposables;
            readonly string key;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            internal LoopStop(FSharpRef<List<IDisposable>> disposables, string key, FSharpRef<LoopProgram<TModel, TMsg>> loop) { this.disposables = disposables; this.key = key; this.loop = loop; }
            public override Unit Invoke(Unit unitVar)
            {
                // LoopStart clears this flag again, so stop and start can alternate on the same
                // list and program.
                loop.contents.stopped = true;
                foreach (IDisposable d in disposables.contents) d.Dispose();
                disposables.contents.Clear();
                return null;
            }
        }

        /// <summary>Hands the page's current model to a callback.</summary>
        internal class LoopModelAction<TModel, TMsg> : FSharpFunc<FSharpFunc<TModel, Unit>, FSharpFunc<Unit, Unit>>
        {
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            internal LoopModelAction(FSharpRef<LoopProgram<TModel, TMsg>> loop) { this.loop = loop; }
            /// <summary>
            /// As in LoopBack, the model is read when the returned function is called, not when the
            /// action is wrapped.
            /// </summary>
            public override FSharpFunc<Unit, Unit> Invoke(FSharpFunc<TModel, Unit> action) => FuncConvert.FromAction((Unit _) => { action.Invoke(loop.contents.state.contents); });
        }

        internal class NoAction : FSharpFunc<Unit, Unit> { public override Unit Invoke(Unit unitVar) => null; }
    }
}
