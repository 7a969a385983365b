/*
 * Runs the share extension's page as a Fabulous model-view-update program. init builds the program
 * from a startup closure over shareContentTask, a message updater and a view builder, and adds an
 * empty subscription list. It then starts the program on the page held in @this. Once the program
 * is running, init invokes AppModule.sub, initializes the payload queue and posts an Init message
 * with the current messenger client to the message queue agent. Both shareContentTask and @this
 * must be set before init is called.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Platform;
using App.Layout;


namespace Messenger {
    [Serializable]
    public class ShareExtensionContentPage : ContentPage {
        /// <summary>
        /// Holds the shared texts and, for each shared file, an optional mime type and path pair.
        /// </summary>
        internal Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> shareContentTask;

        internal FSharpRef<ShareExtensionContentPage> @this;

        internal int initStage;


        internal void init() {
            Fabulous.ProgramRunner<Microsoft.FSharp.Core.Unit, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> app;

            {
                // ShareTaskStartup captures shareContentTask here, so the field must already be
                // assigned when init runs.
                Fabulous.Program<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> program = ProgramModule.mkProgram<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>(new AppStartup.ShareTaskStartup(shareContentTask), new AppStartup.ShareMessageUpdater(), new ViewBuilder());
                Fabulous.Program<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> subscribedProgram = ProgramModule.withSubscription<Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message, Microsoft.FSharp.Core.Unit /* () */>(new ModelSubscriptions(), program);
                ShareExtensionContentPage contents = @this.contents;
                // CheckThis fails while the reference cell is still empty, so @this must point at
                // this page before init.
                ShareExtensionContentPage page = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.CheckThis(contents);
                // Unit is represented as null, so null supplies the program's () argument.
                app = XamarinFormsProgram.runContentPageWith<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>(page, null, subscribedProgram);
            }
            AppModule.sub.Invoke(null);
            Messenger.Server.PayloadQueue.init();
            Messenger.Shared.Client.MessengerClient current = Messenger.Shared.Client.current;
            // The Init message is posted only after the payload queue is initialized.
            Messenger.Server.MessageQueue.agent.Post(Messenger.Server.MessageQueue.AgentMessage.NewInit(current));
        }

        /// <summary>The share page's view.</summary>
        [Serializable]
        internal sealed class ViewBuilder : OptimizedClosures.FSharpFunc<Messenger.ShareExtension.App.Model, FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, ViewElement>
        {
            public override ViewElement Invoke(Messenger.ShareExtension.App.Model model, FSharpFunc<Messenger.ShareExtension.App.Message, Unit> dispatch) =>
                Messenger.ShareExtension.App.view(model, dispatch);
        }

        /// <summary>No subscriptions: the page only reacts to its own messages.</summary>
        [Serializable]
        internal sealed class ModelSubscriptions : FSharpFunc<Messenger.ShareExtension.App.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>>>
        {
            /// <summary>
            /// The model is ignored, and every state gets the same empty list.
            /// </summary>
            public override FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>> Invoke(Messenger.ShareExtension.App.Model model) =>
                FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>>.Empty;
        }
    }
}
