/*
 * Builds an F# async computation that finishes with Ok once the MtProtoClient reports
 * IsAuthorized, and finishes at once when it already does. WaitForAuthorization is the entry
 * point. It delays WaitForAuthorizationBody and runs it under a try/with whose handler,
 * HandleWaitError, turns any exception into the computation from Client.errorResult. The body
 * filters x.authKeyEventStreamObservable and waits for a filtered event, through a
 * TaskCompletionSource and a token registration when a CancellationToken is given. It starts that
 * wait as a child and checks IsAuthorized again before awaiting it. The other classes are the
 * closures that chain these steps.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;

namespace MtProto.Client
{
  public static partial class Client
  {
    /// <summary>
    /// Continuation of the cancellable wait, run once the token registration exists; the
    /// registration argument is only held so the enclosing Using can dispose it.
    /// </summary>
    [Serializable]
    internal sealed class AwaitTaskCompletion : FSharpFunc<CancellationTokenRegistration, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TaskCompletionSource<Unit> tcs;

      [DebuggerNonUserCode]
      internal AwaitTaskCompletion(TaskCompletionSource<Unit> tcs)
      {
        this.tcs = tcs;
      }

      public override FSharpAsync<Unit> Invoke(CancellationTokenRegistration _arg2)
      {
        // Waits on tcs.Task; that task is shared with the subscription callback cfv and the token
        // callback cfw, which are both built over the same tcs.
        FSharpAsync<Unit> fSharpAsync = FSharpAsync.AwaitTask<Unit>(tcs.Task);
        FSharpFunc<Unit, FSharpAsync<Unit>> clo = new Client.cfy();
        return AsyncPrimitives.MakeAsync<Unit>(new Client.cfz(fSharpAsync, clo));
      }
    }

    /// <summary>
    /// Middle step of the cancellable wait, run after the observable subscription is made; the
    /// subscription argument is kept only for disposal.
    /// </summary>
    [Serializable]
    internal sealed class RegisterCancellation : FSharpFunc<IDisposable, FSharpAsync<Unit>>
    {
      public CancellationToken ct;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TaskCompletionSource<Unit> tcs;

      [DebuggerNonUserCode]
      internal RegisterCancellation(CancellationToken ct, TaskCompletionSource<Unit> tcs)
      {
        this.ct = ct;
        this.tcs = tcs;
      }

      public override FSharpAsync<Unit> Invoke(IDisposable _arg1)
      {
        // Registers cfw on ct, so a cancelled token reaches tcs. The Using disposes the
        // registration when the wait ends, before the outer subscription is disposed.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<CancellationTokenRegistration, Unit>(ct.Register(new Action(new Client.cfw(tcs).Invoke)), new Client.AwaitTaskCompletion(tcs));
      }
    }

    /// <summary>
    /// Cancellable form of the event wait, used only when the caller passed Some token.
    /// </summary>
    [Serializable]
    internal sealed class AwaitWithCancellation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public IObservable<Unit> filtered;
      public CancellationToken ct;

      [DebuggerNonUserCode]
      internal AwaitWithCancellation(IObservable<Unit> filtered, CancellationToken ct)
      {
        this.filtered = filtered;
        this.ct = ct;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // A new TaskCompletionSource for each run, so repeated runs of the delayed computation
        // never share completion state.
        TaskCompletionSource<Unit> tcs = new System.Threading.Tasks.TaskCompletionSource<Microsoft.FSharp.Core.Unit>();
        // The subscription is made first and then held by the Using until the inner
        // registration-and-await step finishes, so both are released in reverse order of creation.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(CommonExtensions.SubscribeToObservable<Unit>(filtered, new Client.cfv(tcs)), new Client.RegisterCancellation(ct, tcs));
      }
    }

    [Serializable]
    internal sealed class ReturnUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal ReturnUnit()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        // F# represents unit as null, so this completes the activation with the unit value.
        return ctxt.OnSuccess((Unit)null);
      }
    }

    /// <summary>
    /// Binder run after the child wait finishes; it drops the child's result and returns unit.
    /// </summary>
    [Serializable]
    internal sealed class ContinueWithUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal ContinueWithUnit()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg26)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Client.ReturnUnit());
      }
    }

    /// <summary>
    /// Awaits the already-started child computation, then continues with the given binder.
    /// </summary>
    [Serializable]
    internal sealed class BindChildCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> _arg25;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal BindChildCompletion(FSharpAsync<Unit> _arg25, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this._arg25 = _arg25;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, _arg25, binder);
      }
    }

    [Serializable]
    internal sealed class AwaitChildIfNotAuthorized : FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>>
    {
      public Client.MtProtoClient x;

      [DebuggerNonUserCode]
      internal AwaitChildIfNotAuthorized(Client.MtProtoClient x)
      {
        this.x = x;
      }

      /// <summary>
      /// Receives the handle of the started child wait and decides whether it must be awaited.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpAsync<Unit> _arg25)
      {
        // Checks IsAuthorized again after the child was started, so authorization that finished in
        // the meantime lets the call return without waiting for another event.
        if (!x.IsAuthorized)
        {
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Client.ContinueWithUnit();
          return AsyncPrimitives.MakeAsync<Unit>(new Client.BindChildCompletion(_arg25, binder));
        }
        // Already authorized: the child is not awaited and the computation ends at once.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Binds the StartChild computation, whose result is the child handle, to
    /// AwaitChildIfNotAuthorized.
    /// </summary>
    [Serializable]
    internal sealed class BindStartedChild : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpAsync<Unit>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder;

      [DebuggerNonUserCode]
      internal BindStartedChild(FSharpAsync<FSharpAsync<Unit>> computation, FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, FSharpAsync<Unit>>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Completes with a fixed, prebuilt result value.
    /// </summary>
    [Serializable]
    internal sealed class ReturnResult : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<Unit, Exception> value;

      [DebuggerNonUserCode]
      internal ReturnResult(FSharpResult<Unit, Exception> value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
      {
        return ctxt.OnSuccess(value);
      }
    }

    [Serializable]
    internal sealed class ReturnOk : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
      [DebuggerNonUserCode]
      internal ReturnOk()
      {
      }

      public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
      {
        // The success value the whole wait ends with once authorization is seen.
        FSharpResult<Unit, Exception> value = FSharpResult<Unit, Exception>.NewOk((Unit)null);
        return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new Client.ReturnResult(value));
      }
    }

    /// <summary>
    /// Ignores the unit from the wait step and hands back the prepared Ok computation.
    /// </summary>
    [Serializable]
    internal sealed class ContinueWithOk : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Unit, Exception>> computation2;

      [DebuggerNonUserCode]
      internal ContinueWithOk(FSharpAsync<FSharpResult<Unit, Exception>> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar0)
      {
        return computation2;
      }
    }

    /// <summary>
    /// Sequences the authorization wait (computation1) before the Ok result produced by part2.
    /// </summary>
    [Serializable]
    internal sealed class BindWaitThenOk : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2;

      [DebuggerNonUserCode]
      internal BindWaitThenOk(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
      {
        return AsyncPrimitives.Bind<FSharpResult<Unit, Exception>, Unit>(ctxt, computation1, part2);
      }
    }

    /// <summary>
    /// Body of the wait, evaluated lazily through Delay each time the outer computation runs.
    /// </summary>
    [Serializable]
    internal sealed class WaitForAuthorizationBody : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
      public Client.MtProtoClient x;
      public FSharpOption<CancellationToken> ct;

      [DebuggerNonUserCode]
      internal WaitForAuthorizationBody(Client.MtProtoClient x, FSharpOption<CancellationToken> ct)
      {
        this.x = x;
        this.ct = ct;
      }

      public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
      {
        FSharpOption<CancellationToken> fSharpOption;
        CancellationToken item;
        FSharpFunc<FSharpAsync<Unit>, FSharpAsync<Unit>> binder;
        FSharpAsync<Unit> fSharpAsync;
        // First check: when already authorized, no subscription or child is created at all.
        if (!x.IsAuthorized)
        {
          // Only events for which cfu(x) returns true end the wait.
          IObservable<Unit> filtered = ObservableModule.Filter<Unit>(new Client.cfu(x), x.authKeyEventStreamObservable);
          FSharpAsync<Unit> a;
          // A null option is None, which means no token was given and the plain Observable.await
          // path is used.
          if ((object)ct != null)
          {
            fSharpOption = ct;
            item = fSharpOption.Value;
            a = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Client.AwaitWithCancellation(filtered, item));
          }
          else
          {
            a = Observable.@await<Unit>(filtered);
          }
          FSharpAsync<Unit> arg = a;
          // The event's unit value is discarded so the child has type Async<unit>.
          FSharpAsync<Unit> computation = FSharpAsync.Ignore<Unit>(arg);
          // No timeout is passed, so the child waits until an event arrives, the token is
          // cancelled, or the wait fails.
          FSharpAsync<FSharpAsync<Unit>> a2 = FSharpAsync.StartChild<Unit>(computation, null);
          binder = new Client.AwaitChildIfNotAuthorized(x);
          fSharpAsync = AsyncPrimitives.MakeAsync<Unit>(new Client.BindStartedChild(a2, binder));
        }
        else
        {
          fSharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        FSharpAsync<Unit> computation1 = fSharpAsync;
        // Delay makes the Ok value be built only after computation1 has completed.
        FSharpAsync<FSharpResult<Unit, Exception>> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<Unit, Exception>>(new Client.ReturnOk());
        FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>> part2 = new Client.ContinueWithOk(computation2);
        return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new Client.BindWaitThenOk(computation1, part2));
      }
    }

    /// <summary>
    /// Handler for the try/with; it catches every exception, because it always returns Some.
    /// </summary>
    [Serializable]
    internal sealed class HandleWaitError : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>>
    {
      [DebuggerNonUserCode]
      internal HandleWaitError()
      {
      }

      public override FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>> Invoke(Exception edi)
      {
        // The exception is not rethrown; it becomes the computation from Client.errorResult, so
        // failures of the wait come back as a result value.
        return FSharpOption<FSharpAsync<FSharpResult<Unit, Exception>>>.Some(Client.errorResult(edi));
      }
    }

    /// <summary>
    /// Runs the delayed body under AsyncPrimitives.TryWith, so exceptions raised while it runs are
    /// sent to HandleWaitError.
    /// </summary>
    [Serializable]
    internal sealed class TryWaitForAuthorization : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Unit, Exception>> computation;

      [DebuggerNonUserCode]
      internal TryWaitForAuthorization(FSharpAsync<FSharpResult<Unit, Exception>> computation)
      {
        this.computation = computation;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
      {
        return AsyncPrimitives.TryWith<FSharpResult<Unit, Exception>>(ctxt, computation, new Client.HandleWaitError());
      }
    }

    [Serializable]
    internal sealed class WaitForAuthorization : FSharpFunc<Unit, FSharpAsync<FSharpResult<Unit, Exception>>>
    {
      public Client.MtProtoClient x;
      public FSharpOption<CancellationToken> ct;

      [DebuggerNonUserCode]
      internal WaitForAuthorization(Client.MtProtoClient x, FSharpOption<CancellationToken> ct)
      {
        this.x = x;
        this.ct = ct;
      }

      public override FSharpAsync<FSharpResult<Unit, Exception>> Invoke(Unit unitVar)
      {
        // Delay postpones reading IsAuthorized and subscribing until the returned computation is
        // actually run, not when it is built.
        FSharpAsync<FSharpResult<Unit, Exception>> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpResult<Unit, Exception>>(new Client.WaitForAuthorizationBody(x, ct));
        return AsyncPrimitives.MakeAsync<FSharpResult<Unit, Exception>>(new Client.TryWaitForAuthorization(computation));
      }
    }

    /// <summary>
    /// Completes an activation with a stored result value; it is not used by the wait chain above.
    /// </summary>
    [Serializable]
    internal sealed class ReturnResultValue : FSharpFunc<AsyncActivation<FSharpResult<Unit, Exception>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<Unit, Exception> value;

      [DebuggerNonUserCode]
      internal ReturnResultValue(FSharpResult<Unit, Exception> value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Unit, Exception>> ctxt)
      {
        return ctxt.OnSuccess(value);
      }
    }

    [Serializable]
    internal sealed partial class DcOptionToEndPoint : FSharpFunc<DcOption, FSharpOption<Tuple<IPEndPoint, int>>>
    {
      /// <summary>
      /// Function object mapping a DcOption to an optional pair of IPEndPoint and int; only its
      /// constructor is declared here.
      /// </summary>
      [DebuggerNonUserCode]
      internal DcOptionToEndPoint()
      {
      }
    }
  }
}
