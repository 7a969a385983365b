/*
 * Handles an incoming UpdateNewMessage as a chain of F# asynchronous steps built from small
 * function objects. HandleUpdateNewMessage converts the wire message to a DialogMessage. If the
 * long-to-long map already holds the message's Id, it first runs Update.updateMessageId. It then
 * runs Update.processNewMessageAsync and after it Update.handleLocalNotificationAsync, each
 * followed by an async that simply completes with unit. Each Bind* and SequenceParts class passes
 * a computation and a continuation to AsyncPrimitives.Bind, so a failure or cancellation in an
 * earlier step means later steps are never built or run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Messenger.Shared.SystemTypes;

namespace Messenger
{
  public static partial class Update
  {
    [DebuggerNonUserCode]
    internal sealed partial class EmptyActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      /// <summary>
      /// Completes at once by handing null to the success continuation, since F# represents the
      /// unit value as null; nothing is awaited or scheduled.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    /// <summary>
    /// Continuation that ignores its unit argument and returns a new async around EmptyActivation,
    /// so binding to it ends a chain with unit.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class DelayedReturnUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal DelayedReturnUnit()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg5)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.EmptyActivation());
      }
    }

    /// <summary>
    /// Activation that runs fprocessMsg and calls binder only after it succeeds; exceptions and
    /// cancellation go through ctxt without reaching binder.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class BindProcessMsg : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      /// <summary>
      /// Held unstarted until Invoke receives a context, so one instance describes the step without
      /// running it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> fprocessMsg;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindProcessMsg(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.fprocessMsg = fprocessMsg;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.fprocessMsg, this.binder);
      }
    }

    /// <summary>
    /// Completes immediately with unit like EmptyActivation; DelayedReturnUnitCompletion wraps a
    /// new instance on each call.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ReturnUnitCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal ReturnUnitCompletion()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class DelayedReturnUnitCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal DelayedReturnUnitCompletion()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg6)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.ReturnUnitCompletion());
      }
    }

    /// <summary>
    /// Same run-then-continue shape as BindProcessMsg: binder is reached only when fprocessMsg
    /// succeeds.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class BindProcessMsgCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> fprocessMsg;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindProcessMsgCompletion(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.fprocessMsg = fprocessMsg;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.fprocessMsg, this.binder);
      }
    }

    /// <summary>
    /// Immediate unit completion paired with DelayedReturnUnitSignal below.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ReturnUnitSignal : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal ReturnUnitSignal()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class DelayedReturnUnitSignal : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal DelayedReturnUnitSignal()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg7)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.ReturnUnitSignal());
      }
    }

    /// <summary>
    /// Runs fprocessMsg, then on success the async that binder returns, using the caller's
    /// continuation context for both.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class BindProcessMsgSignal : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> fprocessMsg;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindProcessMsgSignal(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.fprocessMsg = fprocessMsg;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.fprocessMsg, this.binder);
      }
    }

    /// <summary>
    /// Turns Update.checkPts into a one-argument function. For any p it passes -1 as the second
    /// argument and the fixed string "UpdateChannelTooLong", and returns checkPts's pair of a flag
    /// and an optional int as is.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class CheckPtsChannelTooLong : FSharpFunc<int, Tuple<bool, FSharpOption<int>>>
    {
      internal CheckPtsChannelTooLong()
      {
      }

      public override Tuple<bool, FSharpOption<int>> Invoke(int p)
      {
        return Update.checkPts(p, -1, "UpdateChannelTooLong");
      }
    }

    /// <summary>
    /// Immediate unit completion used at the end of the updateMessageId branch in
    /// HandleUpdateNewMessage.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ReturnUnitResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal ReturnUnitResult()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    /// <summary>
    /// Continuation bound after updateMessageId, so that branch finishes with unit once the update
    /// succeeds.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class DelayedReturnUnitResult : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal DelayedReturnUnitResult()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg1)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.ReturnUnitResult());
      }
    }

    /// <summary>
    /// Runs the updateMessageId computation and then DelayedReturnUnitResult; the whole branch is a
    /// single async that HandleUpdateNewMessage puts first in its sequence.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class BindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Immediate unit completion reached after handleLocalNotificationAsync finishes.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ReturnUnitToken : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal ReturnUnitToken()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class DelayedReturnUnitToken : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal DelayedReturnUnitToken()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg3)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.ReturnUnitToken());
      }
    }

    /// <summary>
    /// Runs handleLocalNotificationAsync's computation, then DelayedReturnUnitToken, ending the
    /// chain with unit.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class BindComputationToken : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindComputationToken(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Third stage, used by ProcessNewMessage as the continuation after processNewMessageAsync. Its
    /// Invoke, and so the call to handleLocalNotificationAsync, happens only once that step has
    /// succeeded, and it gets the same DialogMessage object.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class HandleLocalNotification : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public DialogMessage msg;

      internal HandleLocalNotification(DialogMessage msg)
      {
        this.msg = msg;
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg2)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.BindComputationToken(Update.handleLocalNotificationAsync(this.msg), new Update.DelayedReturnUnitToken()));
      }
    }

    /// <summary>
    /// Binds processNewMessageAsync to HandleLocalNotification, so the notification step never
    /// starts if message processing fails.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class BindLocalNotification : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindLocalNotification(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Second stage, wrapped in Delay by HandleUpdateNewMessage. Invoke, and with it the call to
    /// processNewMessageAsync, runs when the first stage has finished, not when the chain is built.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ProcessNewMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public Dictionary<long, long> map;
      public DialogMessage msg;
      public long id;
      public long peer;

      /// <summary>
      /// id and peer are read from msg by the caller and stored next to it, so the stage does not
      /// read them from msg again.
      /// </summary>
      internal ProcessNewMessage(Dictionary<long, long> map, DialogMessage msg, long id, long peer)
      {
        this.map = map;
        this.msg = msg;
        this.id = id;
        this.peer = peer;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // processNewMessageAsync takes its arguments in the order map, id, peer, msg, unlike this
        // constructor's order; keep that mapping when changing either.
        return AsyncPrimitives.MakeAsync<Unit>(new Update.BindLocalNotification(Update.processNewMessageAsync(this.map, this.id, this.peer, this.msg), new Update.HandleLocalNotification(this.msg)));
      }
    }

    /// <summary>
    /// Ignores its unit argument and returns the one stored async each time, linking the first
    /// stage to the delayed second stage.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ReturnComputation2 : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      internal ReturnComputation2(FSharpAsync<Unit> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar0)
      {
        return this.computation2;
      }
    }

    /// <summary>
    /// Runs computation1, then the async that part2 returns; a failure in computation1 stops the
    /// sequence before part2 is called.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class SequenceParts : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      internal SequenceParts(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Entry stage for one UpdateNewMessage. It looks up the converted message's Id in map and
    /// passes the same map object on to processNewMessageAsync.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class HandleUpdateNewMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public Dictionary<long, long> map;
      public UpdateNewMessage x;

      internal HandleUpdateNewMessage(Dictionary<long, long> map, UpdateNewMessage x)
      {
        this.map = map;
        this.x = x;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // The message is converted once here, and every later stage uses this single DialogMessage
        // together with the Id and Peer read from it.
        DialogMessage dialogMessage = DialogMessageModule.map(this.x.Message);
        long id = dialogMessage.Id;
        long peer = dialogMessage.Peer;
        FSharpAsync<Unit> computation1;
        FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        // Example: if map holds 5 -> 9 and the Id is 5, the first stage runs updateMessageId(9, 5,
        // dialogMessage). If 5 is absent, the first stage is Zero, which completes with unit at
        // once, and processing goes on the same way. ContainsKey guards the indexer, which would
        // otherwise throw KeyNotFoundException.
        if (this.map.ContainsKey(id))
        {
          FSharpAsync<Unit> computation = Update.updateMessageId(this.map[id], id, dialogMessage);
          binder = new Update.DelayedReturnUnitResult();
          computation1 = AsyncPrimitives.MakeAsync<Unit>(new Update.BindComputation(computation, binder));
        }
        else
          computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        // The second stage is wrapped in Delay and reached through ReturnComputation2, so it
        // starts only after the first stage succeeds. If updateMessageId fails, neither
        // processNewMessageAsync nor the notification step runs.
        return AsyncPrimitives.MakeAsync<Unit>(new Update.SequenceParts(computation1, new Update.ReturnComputation2(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Update.ProcessNewMessage(this.map, dialogMessage, id, peer)))));
      }
    }

    /// <summary>
    /// Another immediate unit completion, wrapped by DelayedReturnUnitDone below.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class ReturnUnitDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal ReturnUnitDone()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return ctxt.OnSuccess(null);
      }
    }

    /// <summary>
    /// Returns a new async around ReturnUnitDone on each call, ignoring its unit argument.
    /// </summary>
    [Serializable]
    [DebuggerNonUserCode]
    internal sealed class DelayedReturnUnitDone : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal DelayedReturnUnitDone()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg4)
      {
        return AsyncPrimitives.MakeAsync<Unit>(new Update.ReturnUnitDone());
      }
    }
  }
}
