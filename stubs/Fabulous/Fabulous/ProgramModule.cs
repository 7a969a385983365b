// Fabulous replacement: building programs and running them against a host.
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public static partial class ProgramModule
    {
        public static Program<arg, model, msg> mkProgram<arg, model, msg>(
            FSharpFunc<arg, System.Tuple<model, FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>>> init,
            FSharpFunc<msg, FSharpFunc<model, System.Tuple<model, FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>>>> update,
            FSharpFunc<model, FSharpFunc<FSharpFunc<msg, Unit>, ViewElement>> view)
        {
            return new Program<arg, model, msg>
            {
                init = init,
                update = update,
                view = view,
                subscribe = FuncConvert.FromFunc((model _) => FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>.Empty),
                syncDispatch = FuncConvert.FromAction((FSharpFunc<msg, Unit> d, msg m) => { d.Invoke(m); }),
                syncAction = FuncConvert.FromAction((FSharpFunc<Unit, Unit> f, Unit u) => { f.Invoke(u); }),
                canReuseView = FuncConvert.FromFunc((ViewElement a, ViewElement b) => ViewHelpers.canReuseView(a, b)),
            };
        }

        public static Program<arg, model, msg> withSyncDispatch<msg, arg, model>(FSharpFunc<FSharpFunc<msg, Unit>, FSharpFunc<msg, Unit>> syncDispatch, Program<arg, model, msg> program)
        {
            var p = program.Copy();
            p.syncDispatch = syncDispatch;
            return p;
        }

        public static Program<arg, model, msg> withSyncAction<arg, model, msg>(FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>> syncAction, Program<arg, model, msg> program)
        {
            var p = program.Copy();
            p.syncAction = syncAction;
            return p;
        }

        public static Program<arg, model, msg> withCanReuseView<arg, model, msg>(FSharpFunc<ViewElement, FSharpFunc<ViewElement, bool>> canReuseView, Program<arg, model, msg> program)
        {
            var p = program.Copy();
            p.canReuseView = canReuseView;
            return p;
        }

        /// <summary>Adds subscriptions, started once with the initial model.</summary>
        public static Program<arg, model, msg> withSubscription<model, msg, arg>(FSharpFunc<model, FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>> subscribe, Program<arg, model, msg> program)
        {
            var p = program.Copy();
            var before = program.subscribe;
            p.subscribe = FuncConvert.FromFunc((model m) => ListModule.Append(before.Invoke(m), subscribe.Invoke(m)));
            return p;
        }

        public static ProgramRunner<arg, model, msg> runWith<arg, model, msg>(IHost host, arg argument, Program<arg, model, msg> program) =>
            new ProgramRunner<arg, model, msg>(host, program, argument);
    }
}
