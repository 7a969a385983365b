/*
 * Builds a Fabulous program for the share extension from an init closure, an update closure and a
 * view function that the caller supplies. The init closure keeps the share-content task and, on
 * each call, hands it together with the program's start argument to the share extension's init.
 * The update closure forwards each message and model to the share extension's update. Both
 * closures are FSharpFunc subclasses, which is the function form mkProgram takes.
 */
#pragma warning disable 1591

namespace Messenger
{
  using System;
  using System.Threading.Tasks;
  using Platform;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Fabulous;

  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class ShareExtensionProgram
  {
    /// <summary>
    /// Generic in the start argument type a, which is passed only as the input to the share
    /// extension's init.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static Program <a, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message> program< a> (Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> mimeAndFilePath, FSharpFunc<Messenger.ShareExtension.App.Model, FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, ViewElement>> view)
    {
      return ProgramModule.mkProgram<a, Messenger.ShareExtension.App.Model, Messenger.ShareExtension.App.Message>(new ProgramInitClosure<a>(mimeAndFilePath), new ProgramUpdateClosure(), view);
    }
    [Serializable]
    internal sealed class ProgramInitClosure<a> : FSharpFunc<a, Tuple<Messenger.ShareExtension.App.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>>>>
    {
      internal ProgramInitClosure (Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> mimeAndFilePath)
      {
        // Stores the task itself, not its result, so building the program never waits for the
        // shared content.
        this.mimeAndFilePath = mimeAndFilePath;
      }
      public override Tuple<Messenger.ShareExtension.App.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>>> Invoke (a input)
      {
        return Messenger.ShareExtension.App.init<a>(this.mimeAndFilePath, input);
      }
      public Task<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>> mimeAndFilePath;
    }
    [Serializable]
    internal sealed partial class ProgramUpdateClosure : OptimizedClosures.FSharpFunc<Messenger.ShareExtension.App.Message, Messenger.ShareExtension.App.Model, Tuple<Messenger.ShareExtension.App.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>>>>
    {
      internal ProgramUpdateClosure ()
      {
      }
      /// <summary>
      /// Takes the message first and the model second, in the order update expects, and returns the
      /// new model with its list of commands.
      /// </summary>
      public override Tuple<Messenger.ShareExtension.App.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ShareExtension.App.Message, Unit>, Unit>>> Invoke (Messenger.ShareExtension.App.Message msg, Messenger.ShareExtension.App.Model model)
      {
        return Messenger.ShareExtension.App.update(msg, model);
      }
    }
  }
}
