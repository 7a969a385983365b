// Fabulous replacement: an MVU program (init, update, view, subscriptions and the thread hooks).
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public partial class Program<arg, model, msg>
    {
        public FSharpFunc<arg, System.Tuple<model, FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>>> init;
        public FSharpFunc<msg, FSharpFunc<model, System.Tuple<model, FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>>>> update;
        public FSharpFunc<model, FSharpFunc<FSharpFunc<msg, Unit>, ViewElement>> view;
        public FSharpFunc<model, FSharpList<FSharpFunc<FSharpFunc<msg, Unit>, Unit>>> subscribe;
        /// <summary>Called with the real dispatch and a message; may move the call to another thread.</summary>
        public FSharpFunc<FSharpFunc<msg, Unit>, FSharpFunc<msg, Unit>> syncDispatch;
        public FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>> syncAction;
        public FSharpFunc<ViewElement, FSharpFunc<ViewElement, bool>> canReuseView;

        internal Program<arg, model, msg> Copy() => (Program<arg, model, msg>)MemberwiseClone();
    }
}
