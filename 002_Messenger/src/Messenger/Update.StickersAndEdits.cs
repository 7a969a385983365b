/*
 * Runs three F# async workflows as chained FSharpFunc objects, each of whose Invoke builds the
 * next asynchronous step. A new sticker set is stored and committed inside one database
 * transaction, which the async Using disposes once the body ends. The installed-sticker refresh
 * deletes local installed stickers, fetches installed stickers from the current client, cleans and
 * downloads featured stickers, then publishes a stickers-updated notification. An edited message
 * is mapped to a dialog message and upserted. Each link runs only after the previous async
 * finishes, and a failure in one link ends the rest of its chain through the shared activation
 * context.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared;
using MtProto.Api.Scheme.Common;
using StickerSetEntry = MtProto.Api.Scheme.Messages.StickerSetEntry;

namespace Messenger
{
  public static partial class Update
  {
    internal sealed partial class AwaitCommitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      /// <summary>
      /// Holds the step to run after the commit is awaited, and the awaited commit itself; both are
      /// fixed at construction.
      /// </summary>
      internal AwaitCommitContinuation(FSharpFunc<Unit, FSharpAsync<Unit>> binder, FSharpAsync<Unit> computation) {
        this.Binder = binder;
        this.computation = computation;
      }

      /// <summary>
      /// Binding through the caller's activation keeps cancellation and exception handling in the
      /// same async context, so a failed commit skips the binder.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, Binder);
      }
    }

    /// <summary>
    /// Commits the transaction once the sticker set is stored, then hands the sticker set entry to
    /// the save step.
    /// </summary>
    internal sealed class CommitTransactionStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public StickerSetEntry set;
      public TransactionWrapper transaction;

      internal CommitTransactionStep(StickerSetEntry set, TransactionWrapper transaction) {
        this.set = set;
        this.transaction = transaction;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The commit is started here as a Task; it runs regardless of whether the returned async
        // is ever run.
        var commit = transaction.CommitAsync();
        FSharpFunc<Unit, FSharpAsync<Unit>> next = new SaveStickerSetEntryStep(set);
        // Wrapping the Task with AwaitTask lets the commit's result or exception flow into the F#
        // async chain.
        var awaitCommit = FSharpAsync.AwaitTask(commit);
        return AsyncPrimitives.MakeAsync<Unit>(new AwaitCommitContinuation(next, awaitCommit));
      }
    }

    /// <summary>
    /// Runs a computation and, when it succeeds, passes its unit result to the binder.
    /// </summary>
    internal sealed class BindComputationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal BindComputationStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Writes the incoming sticker set through the open transaction; the entry is only carried
    /// forward for the commit step.
    /// </summary>
    internal sealed class StoreStickerSetStep : FSharpFunc<TransactionWrapper, FSharpAsync<Unit>> {
      public UpdateNewStickerSet item;
      public StickerSetEntry set;

      internal StoreStickerSetStep(UpdateNewStickerSet item, StickerSetEntry set) {
        this.item = item;
        this.set = set;
      }

      /// <summary>
      /// Storing must finish before the commit step is built, so an error while storing means the
      /// transaction is never committed.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(TransactionWrapper transaction) {
        var store = Shared.Storage.StickerSets.store(transaction, item.Stickerset);
        FSharpFunc<Unit, FSharpAsync<Unit>> next = new CommitTransactionStep(set, transaction);
        return AsyncPrimitives.MakeAsync<Unit>(new BindComputationStep(store, next));
      }
    }

    /// <summary>
    /// Scopes the transaction with an async Using, so it is disposed when the store-and-commit body
    /// finishes or fails.
    /// </summary>
    internal sealed class UsingTransactionStep : FSharpFunc<TransactionWrapper, FSharpAsync<Unit>> {
      public UpdateNewStickerSet item;
      public StickerSetEntry set;

      internal UsingTransactionStep(UpdateNewStickerSet item, StickerSetEntry set) {
        this.item = item;
        this.set = set;
      }

      public override FSharpAsync<Unit> Invoke(TransactionWrapper transaction) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<TransactionWrapper, Unit>(transaction, new StoreStickerSetStep(item, set));
      }
    }

    /// <summary>
    /// Opens a database transaction and passes it to the binder once it is available.
    /// </summary>
    internal sealed class BeginTransactionStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpFunc<TransactionWrapper, FSharpAsync<Unit>> binder;

      internal BeginTransactionStep(FSharpFunc<TransactionWrapper, FSharpAsync<Unit>> binder) {
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        // The binder runs only after the transaction has begun, so every later step shares that
        // one transaction.
        return AsyncPrimitives.Bind<Unit, TransactionWrapper>(ctxt, Shared.Db.beginTransactionAsync, binder);
      }
    }

    /// <summary>
    /// Entry point of the sticker-set workflow: it takes the update's sticker set and starts the
    /// transactional store.
    /// </summary>
    internal sealed class ExtractStickerSetStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public UpdateNewStickerSet item;

      internal ExtractStickerSetStep(UpdateNewStickerSet item) {
        this.item = item;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The update's Stickerset is read twice: the entry extracted here feeds the save step, and
        // the whole value is what gets stored.
        var stickerSet = item.Stickerset;
        StickerSetEntry set = stickerSet.Item;
        FSharpFunc<TransactionWrapper, FSharpAsync<Unit>> next = new UsingTransactionStep(item, set);
        return AsyncPrimitives.MakeAsync<Unit>(new BeginTransactionStep(next));
      }
    }

    /// <summary>
    /// Final link of the installed-sticker refresh; it runs only after the featured stickers were
    /// cleaned and downloaded.
    /// </summary>
    internal sealed class NotifyStickersUpdatedStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal NotifyStickersUpdatedStep() {
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // Subscribers get a null payload, so they learn only that stickers changed, not what
        // changed.
        Shared.StickerApi.stickersUpdated.Pub(null);
        // Zero finishes the workflow with unit and does no further work.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Waits for the featured-sticker cleanup before the notification step runs.
    /// </summary>
    internal sealed class ContinueAfterCleanupStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal ContinueAfterCleanupStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Third link of the refresh: it cleans and downloads featured stickers for the current client.
    /// </summary>
    internal sealed class CleanFeaturedStickersStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal CleanFeaturedStickersStep() {
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // Shared.Client.current is read when this step runs, not when the chain is built.
        var download = StickersApi.cleanAndDownloadFeaturedStickers(Shared.Client.current);
        FSharpFunc<Unit, FSharpAsync<Unit>> next = new NotifyStickersUpdatedStep();
        return AsyncPrimitives.MakeAsync<Unit>(new ContinueAfterCleanupStep(download, next));
      }
    }

    /// <summary>
    /// Waits for the installed-sticker fetch before the featured cleanup runs.
    /// </summary>
    internal sealed class ContinueAfterFetchStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal ContinueAfterFetchStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Second link of the refresh: it fetches installed stickers after the local ones were deleted.
    /// </summary>
    internal sealed class FetchInstalledStickersStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal FetchInstalledStickersStep() {
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        var fetch = StickersApi.getInstalledStickers(Shared.Client.current);
        FSharpFunc<Unit, FSharpAsync<Unit>> next = new CleanFeaturedStickersStep();
        return AsyncPrimitives.MakeAsync<Unit>(new ContinueAfterFetchStep(fetch, next));
      }
    }

    /// <summary>
    /// Waits for the local deletion to finish before the fetch runs.
    /// </summary>
    internal sealed class ContinueAfterDeleteStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal ContinueAfterDeleteStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// First link of the refresh; deleting before fetching means the fetch repopulates an empty
    /// store.
    /// </summary>
    internal sealed class DeleteInstalledStickersStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal DeleteInstalledStickersStep() {
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        var delete = Shared.Storage.InstalledStickers.deleteAll();
        FSharpFunc<Unit, FSharpAsync<Unit>> next = new FetchInstalledStickersStep();
        return AsyncPrimitives.MakeAsync<Unit>(new ContinueAfterDeleteStep(delete, next));
      }
    }

    /// <summary>
    /// Completes the edited-message workflow by reporting success with the unit value.
    /// </summary>
    internal sealed class CompleteSuccessStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      internal CompleteSuccessStep() {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        // Unit is represented as null, so OnSuccess(null) returns unit to the caller's
        // continuation.
        return ctxt.OnSuccess(null);
      }
    }

    /// <summary>
    /// Closes the edit workflow after the upsert; it performs no further I/O.
    /// </summary>
    internal sealed class ReturnUnitStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal ReturnUnitStep() {
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(new CompleteSuccessStep());
      }
    }

    /// <summary>
    /// Waits for the message upsert before the closing step runs.
    /// </summary>
    internal sealed class ContinueAfterUpsertStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal ContinueAfterUpsertStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Persists an edited message: the incoming message is converted to the dialog message form and
    /// inserted or updated.
    /// </summary>
    internal sealed class UpsertEditedMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public UpdateEditMessage x;

      internal UpsertEditedMessageStep(UpdateEditMessage x) {
        this.x = x;
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        // The upsert works on the mapped value, not on the raw update message.
        var mapped = Shared.SystemTypes.DialogMessageModule.map(x.Message);
        var upsert = Shared.Storage.Message.upsertAsync(mapped);
        FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnUnitStep();
        return AsyncPrimitives.MakeAsync<Unit>(new ContinueAfterUpsertStep(upsert, next));
      }
    }

    /// <summary>
    /// Reports success with the unit value to the activation's continuation.
    /// </summary>
    internal sealed class SucceedStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      internal SucceedStep() {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return ctxt.OnSuccess(null);
      }
    }

    /// <summary>
    /// Produces an async that finishes at once with unit when it is run.
    /// </summary>
    internal sealed class ReturnCompletedStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal ReturnCompletedStep() {
      }

      public override FSharpAsync<Unit> Invoke(Unit unit) {
        return AsyncPrimitives.MakeAsync<Unit>(new SucceedStep());
      }
    }

    /// <summary>
    /// Runs a computation and passes its unit result to the binder through the same activation
    /// context.
    /// </summary>
    internal sealed class ContinueWithBinderStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

      internal ContinueWithBinderStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    internal sealed partial class EditMessageHandler : FSharpFunc<Unit, FSharpAsync<Unit>> {
      /// <summary>
      /// The edit update this handler works on, passed in at construction.
      /// </summary>
      public UpdateEditMessage x;

      internal EditMessageHandler(UpdateEditMessage x) {
        this.x = x;
      }
    }
  }
}
