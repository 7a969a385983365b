/*
 * Wraps the share extension's program functions as F# function objects. ShareTaskStartup holds the
 * task that yields the shared texts and the optional (mime type, file path) pairs, and passes it
 * to ShareApp.init when the program starts. ShareMessageUpdater and ShareViewRenderer each forward
 * to ShareApp.update and ShareApp.view.
 */
using System;
using System.Threading.Tasks;
using Fabulous;
using Messenger;
using Messenger.Platform;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ShareApp = Messenger.ShareExtension.App;

namespace App.Layout
{
    /// <summary>
    /// The share program's init, update and view (Messenger.ShareExtension.App) as the function
    /// values mkProgram takes in ShareExtensionApp.
    /// </summary>
    internal static partial class AppStartup
    {
        [Serializable]
        internal sealed class ShareTaskStartup : FSharpFunc<Unit, Tuple<ShareApp.Model, FSharpList<FSharpFunc<FSharpFunc<ShareApp.Message, Unit>, Unit>>>>
        {
            /// <summary>
            /// The task is handed to init as it stands, not awaited. Whether it has finished by
            /// then is up to init.
            /// </summary>
            public Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> shareContentTask;

            internal ShareTaskStartup(Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> shareContentTask)
            {
                this.shareContentTask = shareContentTask;
            }

            public override Tuple<ShareApp.Model, FSharpList<FSharpFunc<FSharpFunc<ShareApp.Message, Unit>, Unit>>> Invoke(Unit unitVar)
            {
                return ShareApp.init<Unit>(shareContentTask, null);
            }
        }

        /// <summary>
        /// The two-argument closure form lets F# call update with message and model in one Invoke
        /// rather than one argument at a time.
        /// </summary>
        [Serializable]
        internal sealed class ShareMessageUpdater : OptimizedClosures.FSharpFunc<ShareApp.Message, ShareApp.Model, Tuple<ShareApp.Model, FSharpList<FSharpFunc<FSharpFunc<ShareApp.Message, Unit>, Unit>>>>
        {
            public override Tuple<ShareApp.Model, FSharpList<FSharpFunc<FSharpFunc<ShareApp.Message, Unit>, Unit>>> Invoke(ShareApp.Message msg, ShareApp.Model model)
            {
                return ShareApp.update(msg, model);
            }
        }

        /// <summary>
        /// The share page of the app it runs in.
        /// </summary>
        [Serializable]
        internal sealed class ShareViewRenderer : OptimizedClosures.FSharpFunc<ShareApp.Model, FSharpFunc<ShareApp.Message, Unit>, ViewElement>
        {
            public ShareExtensionApp app;

            internal ShareViewRenderer(ShareExtensionApp app)
            {
                this.app = app;
            }

            public override ViewElement Invoke(ShareApp.Model model, FSharpFunc<ShareApp.Message, Unit> dispatch)
            {
                // The result depends only on model and dispatch.
                return ShareApp.view(model, dispatch);
            }
        }
    }
}
