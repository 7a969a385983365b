/*
 * Builds a sticker navigation panel widget from an initial model plus init, update and view
 * functions, all sharing one loop program held in a reference cell. The update function's
 * navigation result is wrapped into NavigationMessage.NewStickersPanelNavigation before the loop
 * sees it. Dispatch, view rendering, start and stop all read the same loop reference, and start
 * and stop also share one list of subscription disposables. Starting disposes and clears old
 * subscriptions, clears the stopped flag, runs init, stores the new disposables and then runs the
 * startup commands. Stopping disposes the stored subscriptions and sets the stopped flag.
 */
using Fabulous;
using Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xamarin.Forms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FabulousLoop;
using static Messenger.ChatPage.Stickers.StickersNavigationPanel;
using StickersNavigationPanel = Messenger.ChatPage.Stickers.StickersNavigationPanel;

namespace Messenger
{
    [RequireQualifiedAccess]
    public static partial class StickerPanelNavigationPanelModule
    {

        /// <summary>
        /// The name used for tagging log messages, or other output related to this module.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        internal const string Tag = "StickerPanelNavigationPanel";
        /// <summary>
        /// The loop is created before the dispatcher, view producer, initializer and stopper
        /// because each of them captures the same loop reference; they read its contents only when
        /// invoked, so all of them act on whatever program the reference holds at that moment.
        /// </summary>
        internal static StickerPanelNavigationPanel createView<T, TMessage>(T defaultValue, FSharpFunc<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> init, FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, StickersPanelPageNavigationMessage>>> update, FSharpFunc<T, FSharpFunc<FSharpFunc<TMessage, Unit>, ViewElement>> view)
        {
            // A reference cell, so the initializer can refill the list and the stopper sees the
            // same one; it starts as an empty list.
            FSharpRef<List<IDisposable>> subs = new FSharpRef<List<IDisposable>>(new List<IDisposable>());

            // The panel's update yields a StickersPanelPageNavigationMessage, but LoopProgram
            // needs a NavigationMessage, so the mapper converts each result.
            FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>> mappedUpdate = new StickerNavigationMapper<T, TMessage>(update);
            var loop = new FSharpRef<LoopProgram<T, TMessage>>(new LoopProgram<T, TMessage>("StickerNav", defaultValue, mappedUpdate, view));
            FSharpFunc<TMessage, Unit> dispatch = new LoopDispatcher<TMessage, T>(loop);
            // The widget receives three callbacks: the view producer, the subscription initializer
            // and the subscription stopper, in that order.
            StickerPanelNavigationPanel widget = new StickerPanelNavigationPanel(new ViewProducer<T, TMessage>(view, loop, dispatch), new SubscriptionInitializer<T, TMessage>(init, subs, loop, dispatch), new SubscriptionStopper<T, TMessage>(subs, loop));
            return widget;
        }
        public static StickerPanelNavigationPanel create()
        {
            // Starts from the panel's empty model and uses the wrappers below around
            // StickersNavigationPanel's init, update and view.
            return createView<StickersNavigationPanel.Model, StickersNavigationPanel.Messages>(empty, new InitFunction(), new UpdateFunction(), new ViewFunction());
        }

        [Serializable]
        internal sealed class StickerNavigationMapper<T, TMessage> : OptimizedClosures.FSharpFunc<TMessage, T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>
        {
            [DebuggerNonUserCode()]
            internal StickerNavigationMapper(FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, StickersPanelPageNavigationMessage>>> update)
            {
                this.update = update;
            }
            /// <summary>
            /// Calls the panel update with the message and model, then returns the new model and
            /// command list unchanged. Only the third item is changed: for example, a result (m,
            /// cmds, nav) becomes (m, cmds, StickersPanelNavigation nav).
            /// </summary>
            public override Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage> Invoke(TMessage msg, T model)
            {
                var tupleOfobject = FSharpFunc<TMessage, T>.InvokeFast<Tuple<T,FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>,StickersPanelPageNavigationMessage>>(update, msg, model);
                var m = tupleOfobject.Item1;
                var cmd = tupleOfobject.Item3;
                var result = new Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>(m, tupleOfobject.Item2,NavigationMessage.NewStickersPanelNavigation(cmd));
                return result;
            }
            public FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, StickersPanelPageNavigationMessage>>> update;
        }
        [Serializable]
        internal sealed class LoopDispatcher<TMessage, T> : FSharpFunc<TMessage, Unit>
        {
            [DebuggerNonUserCode()]
            internal LoopDispatcher(FSharpRef<LoopProgram<T, TMessage>> loop)
            {
                this.loop = loop;
            }
            public override Unit Invoke(TMessage msg)
            {
                // Reads loop.contents on every call rather than caching the program, so dispatch
                // always goes to the current loop; null is the .NET value of F# unit.
                loop.contents.dispatch(msg);
                return null;
            }
            public FSharpRef<LoopProgram<T, TMessage>> loop;
        }
        [Serializable]
        internal sealed class ViewProducer<T, TMessage> : FSharpFunc<Unit, ViewElement>
        {
            [DebuggerNonUserCode()]
            internal ViewProducer(FSharpFunc<T, FSharpFunc<FSharpFunc<TMessage, Unit>, ViewElement>> view, FSharpRef<LoopProgram<T, TMessage>> loop, FSharpFunc<TMessage, Unit> dispatch)
            {
                this.view = view;
                this.loop = loop;
                this.dispatch = dispatch;
            }
            public override ViewElement Invoke(Unit _arg1)
            {
                // Renders from the loop's current state on each call and passes the shared
                // dispatcher, so view callbacks feed messages back into the same loop.
                return FSharpFunc<T, FSharpFunc<TMessage, Unit>>.InvokeFast(view, loop.contents.state.contents, dispatch);
            }
            public FSharpFunc<T, FSharpFunc<FSharpFunc<TMessage, Unit>, ViewElement>> view;
            public FSharpRef<LoopProgram<T, TMessage>> loop;
            public FSharpFunc<TMessage, Unit> dispatch;
        }
        [Serializable]
        internal sealed class SubscriptionInitializer<T, TMessage> : FSharpFunc<Unit, Unit>
        {

            [DebuggerNonUserCode()]
            internal SubscriptionInitializer(FSharpFunc<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> init, FSharpRef<List<IDisposable>> subs, FSharpRef<LoopProgram<T, TMessage>> loop, FSharpFunc<TMessage, Unit> dispatch)
            {
                this.init = init;
                this.subs = subs;
                this.loop = loop;
                this.dispatch = dispatch;
            }
            /// <summary>
            /// Restarts the panel. Old subscriptions are disposed and cleared first so that
            /// repeated starts do not keep earlier ones alive, and the new disposables are stored
            /// before any startup command runs.
            /// </summary>
            public override Unit Invoke(Unit _arg2)
            {
                List<IDisposable> a = this.subs.contents;
                // Recreates the list if the cell was set to null, so the enumeration below never
                // sees null.
                if (object.ReferenceEquals(a, null))
                {
                    this.subs.contents = new List<IDisposable>();
                }
                else
                {
                }
                Log.trace(Tag).Invoke("Init called");
                a = this.subs.contents;
                // Each disposable left from an earlier start or stop is disposed in list order;
                // the enumerator is disposed in finally even if one Dispose throws.
                List<IDisposable>.Enumerator enumerator1 = a.GetEnumerator();
                Unit unit;
                try
                {
                    while (enumerator1.MoveNext())
                    {
                        enumerator1.Current.Dispose();
                    }
                    unit = null;
                }
                finally
                {
                    enumerator1.Dispose();
                }
                // Clearing after disposal stops the next start or stop from touching these
                // disposed entries.
                this.subs.contents.Clear();
                // The stopped flag is cleared before init and the startup commands run.
                loop.contents.stopped = false;
                var fSharpList1 = init.Invoke(dispatch);
                FSharpList<IDisposable> fSharpList1v2 = fSharpList1.Item2;
                FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>> fSharpList1v1 = fSharpList1.Item1;
                // Only the disposables from init are kept; the command list is not stored.
                this.subs.contents.AddRange(fSharpList1v2);
                FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>> next1 = fSharpList1v1;
                // An F# list ends in an empty node whose TailOrNull is null, so this loop visits
                // every real element and skips the terminal node. An empty list runs no commands.
                FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>> tailOrNull1 = next1.TailOrNull;
                while (tailOrNull1 != null)
                {
                    FSharpFunc<FSharpFunc<TMessage, Unit>, Unit> headOrDefault1 = next1.HeadOrDefault;
                    // Each startup command gets the shared dispatcher, and the commands run in
                    // list order.
                    headOrDefault1.Invoke(dispatch);
                    next1 = tailOrNull1;
                    tailOrNull1 = next1.TailOrNull;
                }
                // Returns the unit result of the trace call.
                return Log.trace(Tag).Invoke("Init done");
            }
            public FSharpFunc<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> init;
            public FSharpRef<List<IDisposable>> subs;
            public FSharpRef<LoopProgram<T, TMessage>> loop;
            public FSharpFunc<TMessage, Unit> dispatch;
        }

        [Serializable]
        internal sealed class SubscriptionDisposer : FSharpFunc<IDisposable, Unit>
        {
            [DebuggerNonUserCode()]
            internal SubscriptionDisposer()
            {
            }
            /// <summary>
            /// Disposes one subscription; the stopper passes it to Seq.iter.
            /// </summary>
            public override Unit Invoke(IDisposable x)
            {
                x.Dispose();
                return null;
            }
        }
        [Serializable]
        internal sealed class SubscriptionStopper<T, TMessage> : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal SubscriptionStopper(FSharpRef<List<IDisposable>> subs, FSharpRef<LoopProgram<T, TMessage>> loop)
            {
                this.subs = subs;
                this.loop = loop;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // Entries stay in the list after disposal here; the next initializer call disposes
                // and clears them.
                List<IDisposable> a = this.subs.contents;
                FSharpFunc<IDisposable, Unit> action = (FSharpFunc<IDisposable, Unit>)new SubscriptionDisposer();
                SeqModule.Iterate<IDisposable>(action, (IEnumerable<IDisposable>)a);
                // The stopped flag is set only after every subscription has been disposed, and
                // only if none of those calls threw.
                this.loop.contents.stopped = true;
                return null;
            }
            public FSharpRef<List<IDisposable>> subs;
            public FSharpRef<LoopProgram<T, TMessage>> loop;
        }
        [Serializable]
        internal sealed class InitFunction : FSharpFunc<FSharpFunc<StickersNavigationPanel.Messages, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<StickersNavigationPanel.Messages, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            [DebuggerNonUserCode()]
            internal InitFunction()
            {
            }
            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<StickersNavigationPanel.Messages, Unit>, Unit>>, FSharpList<IDisposable>> Invoke(FSharpFunc<StickersNavigationPanel.Messages, Unit> dispatch)
            {
                // Passes the dispatcher straight to the panel's init, which returns startup
                // commands and subscription disposables.
                return StickersNavigationPanel.init(dispatch);
            }
        }
        [Serializable]
        internal sealed class UpdateFunction : OptimizedClosures.FSharpFunc<StickersNavigationPanel.Messages, StickersNavigationPanel.Model, Tuple<StickersNavigationPanel.Model, FSharpList<FSharpFunc<FSharpFunc<StickersNavigationPanel.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage>>
        {
            [DebuggerNonUserCode()]
            internal UpdateFunction()
            {
            }
            public override Tuple<StickersNavigationPanel.Model, FSharpList<FSharpFunc<FSharpFunc<StickersNavigationPanel.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> Invoke(StickersNavigationPanel.Messages message, StickersNavigationPanel.Model model)
            {
                // Forwards message and model to the panel's update, whose navigation result is
                // then wrapped by StickerNavigationMapper.
                return StickersNavigationPanel.update<StickersNavigationPanel.Messages>(message,model);
            }
        }

        [Serializable]
        internal sealed partial class ViewFunction : OptimizedClosures.FSharpFunc<StickersNavigationPanel.Model, FSharpFunc<StickersNavigationPanel.Messages, Unit>, ViewElement>
        {
            [DebuggerNonUserCode()]
            internal ViewFunction()
            {
            }
        }
    }
}
