/*
 * Adapts a Fabulous program to Xamarin.Forms and runs it with a ContentPage as its host.
 * setXamarinFormsHandlers wraps the program so each dispatched message and each sync action is
 * queued onto the UI thread with Device.BeginInvokeOnMainThread, and view reuse is decided by
 * ViewHelpers.canReuseView. runContentPageWith applies these handlers and passes the result, with
 * a host for the page, to runWith. The nested classes carry the dispatch, message or function into
 * that call, since BeginInvokeOnMainThread takes a parameterless Action.
 */
#pragma warning disable 1591

namespace Messenger
{
  using System;
  using Fabulous.XamarinForms;
  using Fabulous;
  using Microsoft.FSharp.Core;
  using System.Runtime.InteropServices;

  [CompilationMapping(SourceConstructFlags.Module)]
  public static class XamarinFormsProgram
  {
    [CompilationArgumentCounts(new[] { 1, 1 })]
    internal static void syncDispatch<msg> (FSharpFunc<msg, Unit> dispatch, msg a)
    {
      // Captures dispatch and message in one object so the parameterless Action still carries
      // both; with message M, the later UI-thread call is dispatch M.
      var dispatch1 = new XamarinFormsProgram.MainThreadDispatch<msg> (dispatch, a);
      var arg00 = new System.Action(dispatch1.Invoke);
      // Only queues the call: this method returns without waiting for the message to be handled.
      global::Xamarin.Forms.Device.BeginInvokeOnMainThread(arg00);
    }
    [CompilationArgumentCounts(new[] { 1, 1 })]
    internal static void syncAction (FSharpFunc<Unit, Unit> fn, Unit unitVar0)
    {
      var fn1 = new XamarinFormsProgram.MainThreadAction (fn);
      var arg00 = new System.Action(fn1.Invoke);
      global::Xamarin.Forms.Device.BeginInvokeOnMainThread(arg00);
    }
    internal static Program<a, b, c> setXamarinFormsHandlers<a, b, c> (Program<a, b, c> program)
    {
      // The handlers are applied in order (sync dispatch, then sync action, then the view-reuse
      // rule), and each call takes the program from the step before.
      var arg40 = ProgramModule.withSyncDispatch<c, a, b>(new XamarinFormsProgram.SyncDispatchInvoker<c>(), program);
      var arg30 = ProgramModule.withSyncAction<a, b, c>(new XamarinFormsProgram.SyncActionInvoker(), arg40);
      return ProgramModule.withCanReuseView<a, b, c>(new XamarinFormsProgram.CanReuseViewComparer(), arg30);
    }
    /// <summary>
    /// Runs the program with a content page as its host: the root view becomes the page's content.
    /// Dispatch and actions go to the UI thread as with the app's program.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1, 1 })]
    public static ProgramRunner<a, b, c> runContentPageWith<a, b, c> (global::Xamarin.Forms.ContentPage page, a arg, Program<a, b, c> program)
    {
      // One host is made for each call, tied to this page; each root view the program produces
      // replaces the page's Content.
      var host = new XamarinFormsContentPageHost { page = page };
      return ProgramModule.runWith<a, b, c>(host, arg, setXamarinFormsHandlers<a, b, c>(program));
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class MainThreadDispatch<T0>
    {
      public MainThreadDispatch (FSharpFunc<T0, Unit> dispatch, T0 msg)
      {
        this.dispatch = dispatch;
        this.msg = msg;
      }
      internal void Invoke ()
      {
        dispatch.Invoke(msg);
      }
      public FSharpFunc<T0, Unit> dispatch;
      public T0 msg;
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class MainThreadAction
    {
      public MainThreadAction (FSharpFunc<Unit, Unit> fn)
      {
        this.fn = fn;
      }
      internal void Invoke ()
      {
        fn.Invoke((Unit)null);
      }
      public FSharpFunc<Unit, Unit> fn;
    }
    [Serializable]
    internal sealed class CanReuseViewComparer : OptimizedClosures.FSharpFunc<ViewElement, ViewElement, bool>
    {
      internal CanReuseViewComparer ()
      {
      }
      public override bool Invoke (ViewElement prevChild, ViewElement newChild)
      {
        // The result decides whether the control built for the previous child can be kept for the
        // new element.
        return ViewHelpers.canReuseView(prevChild, newChild);
      }
    }
    [Serializable]
    internal sealed class SyncActionInvoker : OptimizedClosures.FSharpFunc<FSharpFunc<Unit, Unit>, Unit, Unit>
    {
      internal SyncActionInvoker ()
      {
      }
      public override Unit Invoke (FSharpFunc<Unit, Unit> fn, Unit a)
      {
        XamarinFormsProgram.syncAction(fn, a);
        // Returns null because F# represents unit as null in compiled code.
        return null;
      }
    }
    [Serializable]
    internal sealed class SyncDispatchInvoker<c> : OptimizedClosures.FSharpFunc<FSharpFunc<c, Unit>, c, Unit>
    {
      internal SyncDispatchInvoker ()
      {
      }
      public override Unit Invoke (FSharpFunc<c, Unit> dispatch, c msg)
      {
        XamarinFormsProgram.syncDispatch<c>(dispatch, msg);
        return null;
      }
    }
  }
}
