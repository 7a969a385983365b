/*
 * Adapts MainPage's init, update and view to F# function objects. AppStartInit holds the start
 * data and passes it to MainPage.init when the program starts with unit. MessageUpdateFunc and
 * ViewFactory keep no state and forward each call to MainPage.update and MainPage.view.
 */
using System;
using Fabulous;
using Messenger;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AppStartData = Messenger.Models.Common.AppStartData;

namespace App.Layout
{
    /// <summary>
    /// The app program's init, update and view (MainPage) as the function values mkProgram takes.
    /// </summary>
    internal static partial class AppStartup
    {
        [Serializable]
        internal sealed class AppStartInit : FSharpFunc<Unit, Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>>>
        {
            /// <summary>
            /// Captured when the program is built and read on each Invoke. Replacing it before init
            /// runs changes what MainPage.init receives.
            /// </summary>
            public AppStartData startData;

            internal AppStartInit(AppStartData startData)
            {
                this.startData = startData;
            }

            public override Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>> Invoke(Unit unitVar)
            {
                return MainPage.init(startData, null);
            }
        }

        [Serializable]
        internal sealed class MessageUpdateFunc : OptimizedClosures.FSharpFunc<AppMessage, Model, Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>>>
        {
            internal MessageUpdateFunc()
            {
            }

            public override Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<AppMessage, Unit>, Unit>>> Invoke(AppMessage msg, Model model)
            {
                // Returns the next model together with the commands to run, as one tuple.
                return MainPage.update<AppMessage>(msg, model);
            }
        }

        [Serializable]
        internal sealed class ViewFactory : OptimizedClosures.FSharpFunc<Model, FSharpFunc<AppMessage, Unit>, ViewElement>
        {
            internal ViewFactory()
            {
            }

            public override ViewElement Invoke(Model model, FSharpFunc<AppMessage, Unit> dispatch)
            {
                // Called with the current model and the dispatch function that view elements use
                // to send AppMessage values back.
                return MainPage.view<FSharpFunc<AppMessage, Unit>>(model, dispatch);
            }
        }
    }
}
