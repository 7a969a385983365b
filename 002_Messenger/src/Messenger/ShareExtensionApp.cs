/*
 * Runs the share extension as a Xamarin.Forms application. The constructor calls init, which
 * builds a Fabulous program from the pending share-content task and runs it on this application.
 * init then starts the client-side services, much as App does. Because init runs inside the
 * constructor, initializationStage only becomes 1 after the program and services are up, and
 * OnStart checks that stage.
 */
#pragma warning disable 1591

namespace Messenger
{
  using System;
  using Platform;
  using Server;
  using System.Threading.Tasks;
  using Fabulous.XamarinForms;
  using Fabulous;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  [Serializable]
  public class ShareExtensionApp : global::Xamarin.Forms.Application
  {
    internal Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> shareContentTask;
    internal FSharpRef<ShareExtensionApp> @this;
    internal int initializationStage;
    /// <summary>
    /// Builds the share app and starts its program at once (init), as App does.
    /// </summary>
    public ShareExtensionApp (Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> shareContentTask)
    {
      // The reference is created empty and filled on the next lines, so it already points at this
      // instance when init reads it through CheckThis.
      @this = new FSharpRef<ShareExtensionApp>(null);
      this.shareContentTask = shareContentTask;
      @this.contents = this;
      init ();
      initializationStage = 1;
    }
    protected override void OnStart ()
    {
      // OnStart reaching this point before the constructor has finished init fails through
      // FailInit.
      if (initializationStage < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit ();
      }
    }
    internal void init ()
    {
      {
        Program <Unit, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> ret;
        var arg20 = this.shareContentTask;
        // The startup object gets the share-content task, so the initial model is built from it;
        // the view renderer gets this application.
        ret = ProgramModule.mkProgram<Unit, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>(new global::App.Layout.AppStartup.ShareTaskStartup(arg20), new global::App.Layout.AppStartup.ShareMessageUpdater(), new global::App.Layout.AppStartup.ShareViewRenderer(this));
        var arg00 = (global::Xamarin.Forms.Application)LanguagePrimitives.IntrinsicFunctions.CheckThis(this.@this.contents);
        var arg30 = (Program <Unit, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>)ret;
        var runner = XamarinFormsProgramModule.runWith(arg00, default(Unit), arg30);
        Shared.Client.MessengerClient client;
        AppModule.sub.Invoke(null);
        PayloadQueue.init ();
        var arg0 = (client = Shared.Client.current);
        // App goes through startMessageQueue, but here the current client is posted straight to
        // the message queue agent as Init.
        MessageQueue.agent.Post(MessageQueue.AgentMessage.NewInit(arg0));
      }
    }
  }
}
