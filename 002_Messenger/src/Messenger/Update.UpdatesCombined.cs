/*
 * Builds the asynchronous chain that handles one combined updates batch: the chat entries handed
 * in are stored as peer data, then each update in the batch is handled in order, then the batch's
 * users are converted, stored as users and stored again as peer data. Each step is an F# function
 * object, and the bind steps run one async and pass its unit result to the next factory, so a step
 * starts only after the one before it succeeds. The fill-gap function and the Int64 dictionary
 * pass unchanged from CombinedContinuation through ProcessUpdatesWorkflow into ProcessUpdate, so
 * every update in the batch sees the same dictionary instance. The user entries are cached once
 * and read by both stores, and the chain ends with an async that completes at once with unit.
 */
using MtProto;
using MtProto.Api.Scheme.Account;
using MtProto.Api.Scheme.Auth;
using MtProto.Api.Scheme.Channels;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Contacts;
using MtProto.Api.Scheme.Help;
using MtProto.Api.Scheme.Messages;
using MtProto.Api.Scheme.Payments;
using MtProto.Api.Scheme.Photos;
using MtProto.Api.Scheme.Upload;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
    using PeerUn = MtProto.Api.Scheme.Common.Peer;
    using InputPeerUn = MtProto.Api.Scheme.Common.InputPeer;

namespace Messenger
{
  public static partial class Update
  {
    /// <summary>
    /// Chooser used with Seq.choose over the batch's raw users; a user for which
    /// UserModule.toUserEntry returns None is dropped rather than stored, so three users with one
    /// None give two entries.
    /// </summary>
    [Serializable]
    internal sealed class UserEntryMapper : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.User, Microsoft.FSharp.Core.FSharpOption<UserEntry>>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal UserEntryMapper() : base()
      {
      }
      /// <summary>
      /// Returns the option from UserModule.toUserEntry unchanged and adds no filtering of its own.
      /// </summary>
      public override Microsoft.FSharp.Core.FSharpOption<UserEntry> Invoke(MtProto.Api.Scheme.Common.User user)
      {
        return UserModule.toUserEntry(user);
      }
    }

    /// <summary>
    /// Maps each cached UserEntry to the PeerData shape so the same users can also be written
    /// through the peer-data store.
    /// </summary>
    [Serializable]
    internal sealed class PeerDataMapper : Microsoft.FSharp.Core.FSharpFunc<UserEntry, Messenger.Shared.Storage.Types.PeerData>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PeerDataMapper() : base()
      {
      }
      /// <summary>
      /// Conversion is a single call to PeerData.OfUserEntry, evaluated lazily as Seq.map
      /// enumerates.
      /// </summary>
      public override Messenger.Shared.Storage.Types.PeerData Invoke(UserEntry entry)
      {
        return Messenger.Shared.Storage.Types.PeerData.OfUserEntry(entry);
      }
    }

    /// <summary>
    /// Async body that does no work and reports success straight away; it is the last link of the
    /// chain.
    /// </summary>
    [Serializable]
    internal sealed class UnitSuccessContinuation2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal UnitSuccessContinuation2() : base()
      {
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
      {
        // F# represents the unit value as null, so passing null here is how a unit result is
        // signalled to the continuation.
        return ctxt.OnSuccess((Microsoft.FSharp.Core.Unit)null);
      }
    }

    /// <summary>
    /// Factory used as the binder after the user peer-data store; it ignores its unit argument and
    /// yields the completed async above, which ends the workflow.
    /// </summary>
    [Serializable]
    internal sealed class UnitAsyncFactory5 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal UnitAsyncFactory5() : base()
      {
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Messenger.Update.UnitSuccessContinuation2());
      }
    }

    /// <summary>
    /// Async step that runs computation and, only if it succeeds, calls binder with its unit
    /// result; failure or cancellation of computation skips binder.
    /// </summary>
    [Serializable]
    internal sealed class BindComputation2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindComputation2(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
      {
        // AsyncPrimitives.Bind threads the activation context, so cancellation and the exception
        // continuation carry into the bound async.
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Third stage of the user handling: runs after the users have been stored and writes the same
    /// entries as peer data.
    /// </summary>
    [Serializable]
    internal sealed class StoreUsersWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Cached sequence shared with ProcessUsersWorkflow, so enumerating it again here reuses the
      /// entries already produced instead of running toUserEntry again.
      /// </summary>
      public IEnumerable<UserEntry> users;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal StoreUsersWorkflow(System.Collections.Generic.IEnumerable<UserEntry> users) : base()
      {
        this.users = users;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
      {
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> storePeers;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> next;
        // Seq.map is lazy, so PeerDataMapper runs only when storeAsync enumerates the sequence.
        storePeers = Messenger.Shared.Storage.PeerData.storeAsync(Microsoft.FSharp.Collections.SeqModule.Map(new Messenger.Update.PeerDataMapper(), users));
        // Once the peer-data store finishes, this factory supplies the immediately successful
        // async, completing the chain.
        next = new Messenger.Update.UnitAsyncFactory5();
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Messenger.Update.BindComputation2(storePeers, next));
      }
    }

    /// <summary>
    /// Bind step joining the user store to StoreUsersWorkflow; it behaves like the other bind
    /// steps, starting the binder only after its computation succeeds.
    /// </summary>
    [Serializable]
    internal sealed class BindAsyncStep3 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindAsyncStep3(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      /// <summary>
      /// Bind hands the activation context on, so a failed user store stops the chain before the
      /// peer-data write.
      /// </summary>
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Second stage of the batch: turns the batch's raw users into entries and stores them, then
    /// hands the same entries to StoreUsersWorkflow.
    /// </summary>
    [Serializable]
    internal sealed class ProcessUsersWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Batch whose Users list is read when this step is invoked.
      /// </summary>
      public UpdatesCombined CombinedUpdates;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ProcessUsersWorkflow(MtProto.Api.Scheme.Common.UpdatesCombined combinedUpdates) : base()
      {
        this.CombinedUpdates = combinedUpdates;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
      {
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> storeUsers;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> next;
        System.Collections.Generic.IEnumerable<UserEntry> users;
        // Seq.cache is required because the entries are enumerated twice, once by User.storeAsync
        // and once by the peer-data mapping; without it toUserEntry would run again for every user
        // on the second pass.
        users = Microsoft.FSharp.Collections.SeqModule.Cache(Microsoft.FSharp.Collections.SeqModule.Choose(new Messenger.Update.UserEntryMapper(), CombinedUpdates.Users));
        // Users are stored before the peer data because the bind below starts StoreUsersWorkflow
        // only after this async succeeds.
        storeUsers = Messenger.Shared.Storage.User.storeAsync(users);
        // The cached sequence itself, not the raw user list, is passed on, so both stores see the
        // same filtered entries.
        next = new Messenger.Update.StoreUsersWorkflow(users);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Messenger.Update.BindAsyncStep3(storeUsers, next));
      }
    }

    /// <summary>
    /// Binder that ignores its unit argument and returns a prebuilt async; it lets a fixed next
    /// step follow an earlier one.
    /// </summary>
    [Serializable]
    internal sealed class ConstantAsyncStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ConstantAsyncStep(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2) : base()
      {
        // Stored async is returned as is on every call, so each invocation yields the same
        // instance.
        this.computation2 = computation2;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        return computation2;
      }
    }

    /// <summary>
    /// Sequencing step that runs computation1 to completion and only then asks part2 for the
    /// following async.
    /// </summary>
    [Serializable]
    internal sealed class SequenceAsyncStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SequenceAsyncStep(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2) : base()
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      /// <summary>
      /// A failure in computation1 ends the sequence with that failure and part2 is never called.
      /// </summary>
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation1, part2);
      }
    }

    /// <summary>
    /// Middle stage of the batch: handles every update and then the users, in that order.
    /// </summary>
    [Serializable]
    internal sealed class ProcessUpdatesWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Fill-gap function passed unchanged to ProcessUpdate.
      /// </summary>
      public Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> fillGapFn;
      /// <summary>
      /// Dictionary passed by reference to ProcessUpdate, so changes made while handling one update
      /// are visible to the following ones.
      /// </summary>
      public System.Collections.Generic.Dictionary<System.Int64, System.Int64> map;
      public UpdatesCombined CombinedUpdates;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ProcessUpdatesWorkflow(Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> fillGapFn, System.Collections.Generic.Dictionary<long, long> map, MtProto.Api.Scheme.Common.UpdatesCombined combinedUpdates) : base()
      {
        this.fillGapFn = fillGapFn;
        this.map = map;
        this.CombinedUpdates = combinedUpdates;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
      {
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> processUpdates;
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> processUsers;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> next;
        // The async builder's For runs one update after another, awaiting each before the next,
        // and a single ProcessUpdate object serves every update in the list.
        processUpdates = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For(CombinedUpdates.Updates, new Messenger.Update.ProcessUpdate(fillGapFn, map));
        // Delay postpones ProcessUsersWorkflow.Invoke, so the user entries are not computed until
        // every update has been handled.
        processUsers = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Messenger.Update.ProcessUsersWorkflow(CombinedUpdates));
        // The delayed user stage is wrapped as a binder that ignores the unit result of the update
        // loop.
        next = new Messenger.Update.ConstantAsyncStep(processUsers);
        // Sequencing makes the user stage depend on the success of the update loop; if any update
        // fails, the users are not stored.
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Messenger.Update.SequenceAsyncStep(processUpdates, next));
      }
    }

    /// <summary>
    /// Bind step that places the chat peer-data store ahead of ProcessUpdatesWorkflow.
    /// </summary>
    [Serializable]
    internal sealed class BindChatsStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindChatsStep(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
      {
        // The update and user stages are built only after the chat store succeeds, since the
        // binder is called only then.
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Entry stage of the batch's workflow: stores the given chats, then moves on to the updates
    /// and users of the same batch.
    /// </summary>
    [Serializable]
    internal sealed class CombinedContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      public Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> fillGapFn;
      public System.Collections.Generic.Dictionary<System.Int64, System.Int64> map;
      public UpdatesCombined CombinedUpdates;
      /// <summary>
      /// Chat entries to be stored as peer data; ToPeerData converts each one lazily during
      /// storing.
      /// </summary>
      public System.Collections.Generic.IEnumerable<ChatEntry> chats;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CombinedContinuation(Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> fillGapFn, System.Collections.Generic.Dictionary<long, long> map, MtProto.Api.Scheme.Common.UpdatesCombined combinedUpdates, System.Collections.Generic.IEnumerable<ChatEntry> chats) : base()
      {
        this.fillGapFn = fillGapFn;
        this.map = map;
        this.CombinedUpdates = combinedUpdates;
        this.chats = chats;
      }
      /// <summary>
      /// Builds the first step and captures everything later steps need, so the later stages
      /// receive the fill-gap function, dictionary and batch from here.
      /// </summary>
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
      {
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> storeChats;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> next;
        // Chats are written before any update is handled, so ProcessUpdate runs only after the
        // chat peer data has been stored.
        storeChats = Messenger.Shared.Storage.PeerData.storeAsync(Microsoft.FSharp.Collections.SeqModule.Map(new Messenger.Update.ToPeerData(), chats));
        // All three captured values are passed on, as every later stage depends on them.
        next = new Messenger.Update.ProcessUpdatesWorkflow(fillGapFn, map, CombinedUpdates);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new Messenger.Update.BindChatsStep(storeChats, next));
      }
    }

    /// <summary>
    /// General bind step of the same shape as the others: it runs computation and then the async
    /// returned by binder, stopping if computation fails.
    /// </summary>
    [Serializable]
    internal sealed class BindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BindStep(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    [Serializable]
    internal sealed partial class UpdateHandler2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Fill-gap function kept to be passed on to the batch's later stages.
      /// </summary>
      public Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> fillGapFn;
      /// <summary>
      /// Incoming updates value from which the handler picks its work.
      /// </summary>
      public Updates update;
      /// <summary>
      /// Dictionary shared by reference with the stages the handler builds.
      /// </summary>
      public System.Collections.Generic.Dictionary<System.Int64, System.Int64> map;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal UpdateHandler2(Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> fillGapFn, MtProto.Api.Scheme.Common.Updates update, System.Collections.Generic.Dictionary<long, long> map) : base()
      {
        this.fillGapFn = fillGapFn;
        this.update = update;
        this.map = map;
      }
    }
  }

}
