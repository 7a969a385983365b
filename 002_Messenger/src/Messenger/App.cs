#pragma warning disable 1591

namespace Messenger
{
  using System;
  using Shared;
  using Fabulous.XamarinForms;
  using Fabulous;
  using Models.Common;
  using Server;
  using Microsoft.FSharp.Core;

  [Serializable]
  public partial class App : CustomApp
  {
    internal AppStartData data;
    internal FSharpRef<App> app;
    internal int initializationStage;
    /// <summary>
    /// Builds the app and starts its program at once (init); only then does the stage reach 1.
    /// </summary>
    public App (AppStartData data)
    {
      app = new FSharpRef<App>(null);
      this.data = data;
      app.contents = this;
      init ();
      initializationStage = 1;
    }
    protected override void OnStart ()
    {
      // FailInit throws while the initialization stage is below 1, so a start that arrives before
      // construction has finished fails rather than running on a half-built app.
      if (initializationStage < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit ();
      }
    }
    protected override void OnResume ()
    {
      if (initializationStage < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit ();
      }
      // Publishes only after the stage check, so subscribers never see a resume from an app that
      // is not fully built.
      Streams.Page.appResumeStream.Pub(null);
    }
    /// <summary>
    /// Posts Init with the client to the message queue agent (App.MessageQueue.cs).
    /// </summary>
    static partial void startMessageQueue (Shared.Client.MessengerClient client);
    internal void init ()
    {
      {
        (Config.Current).FeaturedStickersUpdateDate = (FSharpOption<int>)null;
        Program <Unit, Model, AppMessage> program, ret;
        var startData = data;
        program = ProgramModule.mkProgram<Unit, Model, AppMessage>(new global::App.Layout.AppStartup.AppStartInit(startData), new global::App.Layout.AppStartup.MessageUpdateFunc(), new global::App.Layout.AppStartup.ViewFactory());
        ret = AppModule.initProgram<Unit, Model>(program, null);
        // CheckThis fails if the self reference has not been filled yet, so runWith only ever gets
        // the finished Application.
        var arg20 = (global::Xamarin.Forms.Application)LanguagePrimitives.IntrinsicFunctions.CheckThis(app.contents);
        var arg30 = (Program <Unit, Model, AppMessage>)ret;
        var runner = XamarinFormsProgramModule.runWith(arg20, default(Unit), arg30);
        Shared.Client.MessengerClient client;
        // The queues and status updates start only after the program is attached. The message
        // queue agent receives Init with the client that is current at this point.
        AppModule.sub.Invoke(null);
        PayloadQueue.init ();
        var arg00 = (client = Shared.Client.current);
        startMessageQueue(arg00);
        SelfOnlineStatusManger.startSelfStatusUpdate ();
        // The audio player's panel listens from the start (a voice message's play goes to it through AudioPanel.post).
        foreach (var extension in PageExtensions.extensions)
          if (extension.page == AppPage.AudioPanel)
            extension.init.Invoke (null);
      }
    }
  }
}
