using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Messenger.Shared.Client;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.ShareExtension.App;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Platform;
using App.Layout;


namespace Messenger {
    [Serializable]
    public class ShareExtensionContentPage : ContentPage {
        internal Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> shareContentTask;

        internal FSharpRef<ShareExtensionContentPage> @this;

        internal int initStage;


        internal void init() {
            Fabulous.ProgramRunner<Microsoft.FSharp.Core.Unit, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> app;

            {
                // The shared text and files reach the update loop only through this task. The
                // initial model is built from whatever it yields.
                Fabulous.Program<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> program = ProgramModule.mkProgram<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>(new ShareContentInit(shareContentTask), new MessageUpdater(), new ViewBuilder());
                // Subscriptions wrap the base program, so they start together with the loop that
                // runs on this page.
                Fabulous.Program<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> subscribedProgram = ProgramModule.withSubscription<Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message, Microsoft.FSharp.Core.Unit /* () */>(new ModelSubscriptions(), program);
                ShareExtensionContentPage contents = @this.contents;
                // CheckThis fails when the self reference has not been filled yet, so init must
                // run only after the page's construction has set @this.
                ShareExtensionContentPage page = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.CheckThis(contents);
                app = XamarinFormsProgram.runContentPageWith<Microsoft.FSharp.Core.Unit /* () */, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>(page, null, subscribedProgram);
            }
            AppModule.sub.Invoke(null);
            // The payload queue is started before the message agent is given the client, so the
            // queues are ready before that Init message.
            Messenger.Server.PayloadQueue.init();
            // The client is read when init runs, and that value is what the message queue is
            // started with.
            Client current = Messenger.Shared.Client.Client.current;
            Messenger.Server.MessageQueue.agent.Post(Messenger.Server.MessageQueue.AgentMessage.NewInit(current));
        }
    }
}
