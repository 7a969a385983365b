// Fabulous replacement: runs an MVU program: init, then for each dispatched message update, view, and an
// in-place update of the live elements (a new root only when the old one can't be reused).
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public partial class ProgramRunner<arg, model, msg>
    {
        readonly IHost host;
        readonly Program<arg, model, msg> program;
        readonly FSharpFunc<msg, Unit> dispatch;
        readonly FSharpFunc<msg, Unit> process;
        readonly Queue<msg> pending = new Queue<msg>();
        bool busy;
        ViewElement lastView;
        object rootView;

        public ProgramRunner(IHost host, Program<arg, model, msg> program, arg argument)
        {
            this.host = host;
            this.program = program;
            process = FuncConvert.FromAction<msg>(Process);
            dispatch = FuncConvert.FromAction<msg>(m => FSharpFunc<FSharpFunc<msg, Unit>, msg>.InvokeFast(program.syncDispatch, process, m));
            var start = program.init.Invoke(argument);
            CurrentModel = start.Item1;
            Render();
            RunCmd(program.subscribe.Invoke(CurrentModel));
            RunCmd(start.Item2);
        }

        public model CurrentModel { get; private set; }

        public FSharpFunc<msg, Unit> Dispatch => dispatch;

        void Process(msg m)
        {
            lock (pending)
            {
                pending.Enqueue(m);
                if (busy) return;
                busy = true;
            }
            while (true)
            {
                msg next;
                lock (pending)
                {
                    if (pending.Count == 0) { busy = false; return; }
                    next = pending.Dequeue();
                }
                try
                {
                    var res = FSharpFunc<msg, model>.InvokeFast(program.update, next, CurrentModel);
                    CurrentModel = res.Item1;
                    Render();
                    RunCmd(res.Item2);
                }
                catch (Exception e)
                {
                    // An exception from update is written to the error output here, and the loop
                    // moves on to the next queued message. Fabulous hands such exceptions to the
                    // program's onError handler instead.
                    Console.Error.WriteLine("Fabulous: update of " + next + " failed: " + e);
                }
            }
        }

        void Render()
        {
            var view = FSharpFunc<model, FSharpFunc<msg, Unit>>.InvokeFast(program.view, CurrentModel, dispatch);
            ViewHelpers.currentCanReuse = program.canReuseView;
            if (lastView != null && rootView != null && FSharpFunc<ViewElement, ViewElement>.InvokeFast(program.canReuseView, lastView, view))
                view.UpdateIncremental(lastView, rootView);
            else
            {
                rootView = view.Create();
                host.SetRootView(rootView);
            }
            lastView = view;
        }

        void RunCmd(FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>> cmd)
        {
            foreach (var sub in cmd)
            {
                try { sub.Invoke(dispatch); }
                catch (Exception e) { Console.Error.WriteLine("Fabulous: command failed: " + e); }
            }
        }
    }
}
