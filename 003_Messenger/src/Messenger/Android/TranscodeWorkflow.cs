/*
 * Polls a Java future that runs a transcode into outFile and turns its outcome into an F# async
 * Result: Ok with the output path, or Error with a message. While the future is unfinished and the
 * token source has not been cancelled, it sleeps 100 ms and calls itself again. If cancellation is
 * requested first, it cancels the future and deletes any output file before returning an error.
 * When the future finishes, its value is read as an integer exit code; zero means success, and any
 * other code deletes the output and reports that code.
 */
using System;
using System.Threading;
using Android.Runtime;
using Java.Util.Concurrent;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Object = Java.Lang.Object;

namespace Messenger.Android {
  internal static class TranscodeWorkflow {
    internal static Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> WaitForTranscode(string outFile, System.Threading.CancellationTokenSource cts, Java.Util.Concurrent.IFuture future, Microsoft.FSharp.Core.Unit unitVar0) {
      // Wrapping the body in Delay means the checks below run each time the returned async is
      // started, not when WaitForTranscode is called.
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) => {
      Microsoft.FSharp.Core.FSharpResult<string, string> error;
      FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      FSharpAsync<Microsoft.FSharp.Core.Unit> ar22;
      bool cancelled;
      int code;
        if (!future.IsDone) {
          // Cancellation is only noticed at these checks, so a request made mid-sleep is acted on
          // up to about 100 ms later.
          if (!cts.IsCancellationRequested) {
            FSharpAsync<Microsoft.FSharp.Core.Unit> ar26 = FSharpAsync.Sleep(100);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> ar27 =
      FuncConvert.FromFunc((Unit _arg1) => WaitForTranscode(outFile, cts, future, null));
            // This binds the sleep to a fresh call of WaitForTranscode. For example, a job that
            // finishes 250 ms in is still running at the checks at 0, 100 and 200 ms, and is seen
            // as done at the check about 300 ms in.
            return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(FuncConvert.FromFunc((AsyncActivation<FSharpResult<string, string>> ctxt) => Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, ar26, ar27)));
          }
          // Passing true to Cancel allows the future's task to be interrupted if it is running.
          // The partial output is then removed before the error is returned.
          cancelled = future.Cancel(true);
          FSharpAsync<Microsoft.FSharp.Core.Unit> ar30;
          if (System.IO.File.Exists(outFile)) {
            System.IO.File.Delete(outFile);
            ar30 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          }
          else {
            ar30 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          }
          computation = ar30;
          Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> ar31 = Microsoft.FSharp.Core.ExtraTopLevelOperators
            .DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _arg1) =>
      {
        error = Microsoft.FSharp.Core.FSharpResult<string, string>.NewError("Transcoding was cancelled");
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(FuncConvert.FromFunc((AsyncActivation<FSharpResult<string, string>> ctxt) => ctxt.OnSuccess(error)));
      }));
          Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> ar35 = Microsoft.FSharp.Core
            .FuncConvert.FromFunc((Microsoft.FSharp.Core.Unit unitVar1) =>
              ar31);
          // Running the deletion step first and binding to ar35 puts the cancellation error after
          // the file removal.
          return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(FuncConvert.FromFunc((AsyncActivation<FSharpResult<string, string>> ctxt) => Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, computation, ar35)));
        }
        // Get is only reached once IsDone is true, so it returns the finished value without
        // waiting.
        code = (int) future.Get();
        if (code == 0) {
          error = Microsoft.FSharp.Core.FSharpResult<string, string>.NewOk(outFile);
          return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(FuncConvert.FromFunc((AsyncActivation<FSharpResult<string, string>> ctxt) => ctxt.OnSuccess(error)));
        }
        FSharpAsync<Microsoft.FSharp.Core.Unit> ar33;
        // A nonzero code also deletes the output file if one exists, so a failed run never hands
        // back a path.
        if (System.IO.File.Exists(outFile)) {
          System.IO.File.Delete(outFile);
          ar33 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else {
          ar33 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        ar22 = ar33;
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>> ar34 = Microsoft.FSharp.Core.ExtraTopLevelOperators
          .DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _arg1) =>
      {
        // For example, an exit code of 1 produces "Transcoding failed, code 1".
        error = Microsoft.FSharp.Core.FSharpResult<string, string>.NewError(string.Format("Transcoding failed, code {0}", (object) code));
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(FuncConvert.FromFunc((AsyncActivation<FSharpResult<string, string>> ctxt) => ctxt.OnSuccess(error)));
      }));
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, string>>> ar36 = Microsoft.FSharp.Core
          .FuncConvert.FromFunc((Microsoft.FSharp.Core.Unit unitVar1) =>
            ar34);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(FuncConvert.FromFunc((AsyncActivation<FSharpResult<string, string>> ctxt) => Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, ar22, ar36)));
      }));
    }
  }
}
