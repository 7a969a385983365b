using System;
using Fabulous;
using Messenger;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace FabulousLoop
{
    /// <summary>
    /// The MVU loop of one page or panel inside the app program. state holds the page's model;
    /// dispatch runs update on it, runs the commands and hands the page's navigation message to
    /// the app program as a Loop message, so the app re-renders (its view reads state) and
    /// navigates. A stopped loop drops the messages it gets. currentView is the view of the
    /// latest state.
    /// </summary>
    public sealed class LoopProgram<TModel, TMessage>
    {
        public readonly string name;
        public readonly FSharpRef<TModel> state;
        public readonly FSharpRef<ViewElement> currentView;
        public bool stopped;
        readonly FSharpFunc<TMessage, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>> update;
        readonly FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMessage, Unit>, ViewElement>> view;
        readonly FSharpFunc<TMessage, Unit> dispatchFn;
        readonly object gate = new object();

        public LoopProgram(string name, TModel model, FSharpFunc<TMessage, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>> update, FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMessage, Unit>, ViewElement>> view)
        {
            this.name = name;
            this.update = update;
            this.view = view;
            state = new FSharpRef<TModel>(model);
            currentView = new FSharpRef<ViewElement>(null);
            dispatchFn = FuncConvert.FromAction<TMessage>(dispatch);
        }

        public void dispatch(TMessage msg)
        {
            if (stopped)
            {
                Log.kprintf<FSharpFunc<string, Unit>>(name, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Loop is stopped, message dropped: %s"), Log.LogType.Trace).Invoke(msg?.ToString());
                return;
            }
            Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage> result;
            lock (gate)
            {
                result = FSharpFunc<TMessage, TModel>.InvokeFast(update, msg, state.contents);
                state.contents = result.Item1;
                currentView.contents = FSharpFunc<TModel, FSharpFunc<TMessage, Unit>>.InvokeFast(view, state.contents, dispatchFn);
            }
            NavigationMessage navigation = result.Item3;
            AppEvents.stream.Pub(AppMessage.NewLoop(FuncConvert.FromFunc((Unit _) => navigation)));
            foreach (FSharpFunc<FSharpFunc<TMessage, Unit>, Unit> command in result.Item2)
            {
                command.Invoke(dispatchFn);
            }
        }
    }
}
