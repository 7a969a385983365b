/*
 * Fetches featured and installed sticker sets through the MTProto client, writes them to local
 * storage, and for installed sets starts a background download of preview stickers. Each method
 * builds a cold F# async workflow with Delay and Bind, so nothing runs until the caller starts or
 * awaits the returned value. Per-set sticker requests go through FSharpAsync.Parallel with a limit
 * of one, so they run one after another. Sets that yield None are dropped by a Choose, and the
 * rest are stored in bulk. getInstalledStickers chains the installed-set list, the per-set
 * stickers and the preview download in that order. cleanAndDownloadFeaturedStickers wraps the
 * featured fetch with a clear beforehand and a config timestamp afterwards.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MessagesStickerSet = MtProto.Api.Scheme.Messages.StickerSet;

namespace Messenger
{
    /// <summary>
    /// From F#, members must be called with the StickersApi prefix; C# callers are unaffected.
    /// </summary>
    [Microsoft.FSharp.Core.RequireQualifiedAccess]
    public static class StickersApi
    {
        /// <summary>
        /// Downloads the featured sticker-set list and stores it, then fetches and stores the full
        /// sticker contents of each featured set; the workflow yields unit once both stores finish.
        /// </summary>
        public static FSharpAsync<Unit> getFeaturedStickers(Client.MtProtoClient client) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
        {
            var req = Shared.StickerApi.getFeaturedStickers(0, client);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(req, FuncConvert.FromFunc((FSharpList<StickerSetCovered> featured) =>
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Shared.Storage.FeaturedStickers.storeMultiple(featured), FuncConvert.FromFunc((Unit stored) =>
                {
                    // SeqModule.Map is lazy, so each per-set request is only built when Parallel
                    // enumerates this sequence; the ID and access hash from the covered entry
                    // identify the set to the server.
                    var stickersReq = SeqModule.Map(FuncConvert.FromFunc((StickerSetCovered s) =>
                    {
                        var ses = Shared.SystemTypes.StickerSetCovered.getStickerSetEntry(s);

                        return Shared.StickerApi.getStickerSetStickers(
                            InputStickerSet.NewInputStickerSetID(new InputStickerSetID(ses.Id, ses.AccessHash)), client);
                    }), featured);

                    // The degree-of-parallelism argument of 1 makes the requests run one at a
                    // time. Choose keeps only Some results, so with five featured sets of which
                    // two return None, three sets reach storage.
                    var req1 = Async.map(FuncConvert.FromFunc((FSharpOption<MessagesStickerSet>[] x) => SeqModule.Choose(FuncConvert.FromFunc((FSharpOption<MessagesStickerSet> x1) => x1), x)), FSharpAsync.Parallel(stickersReq, FSharpOption<int>.Some(1)));

                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(req1, FuncConvert.FromFunc((IEnumerable<MessagesStickerSet> sets) =>
                    {
                        var res = Shared.Storage.StickerSets.storeMultiple(sets);

                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(res, FuncConvert.FromFunc((Unit setsStored) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero()));
                    }));
                }));
            }));
        }));

        /// <summary>
        /// Deletes the stored featured stickers before refetching them, so storage holds only what
        /// the fetch below writes.
        /// </summary>
        public static FSharpAsync<Unit> cleanAndDownloadFeaturedStickers(Client.MtProtoClient client) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Shared.Storage.FeaturedStickers.deleteAll(), FuncConvert.FromFunc((Unit deleted) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(getFeaturedStickers(client), FuncConvert.FromFunc((Unit fetched) =>
                {
                    // The timestamp is written only after the fetch finishes; if
                    // getFeaturedStickers throws, the workflow stops before this line and the
                    // previous update date stays.
                    Shared.Config.Current.FeaturedStickersUpdateDate = FSharpOption<int>.Some(Date.getUnixTimestamp());
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }))));
        }));

        public static FSharpAsync<FSharpList<StickerSet>> getInstalledStickerSets(Client.MtProtoClient client) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
        {
            var req = Shared.StickerApi.getInstalledStickers(0, client);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(req, FuncConvert.FromFunc((FSharpList<StickerSet> installed) =>
            {
                // Returns the same list it stored, so getInstalledStickers can pass it on without
                // reading storage.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Shared.Storage.InstalledStickers.storeMultiple(installed), FuncConvert.FromFunc((Unit stored) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(installed)));
            }));
        }));

        /// <summary>
        /// Fetches one set's stickers and stores them inside their own transaction, unlike the bulk
        /// storeMultiple paths elsewhere in this class.
        /// </summary>
        public static FSharpAsync<FSharpOption<MessagesStickerSet>> getStickerSetStickers(StickerSet set, Client.MtProtoClient client) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
        {
            var ent = set.Item;

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Shared.StickerApi.getStickerSetStickers(
                    InputStickerSet.NewInputStickerSetID(new InputStickerSetID(ent.Id, ent.AccessHash)), client),
                    FuncConvert.FromFunc((FSharpOption<MessagesStickerSet> result) =>
                    {
                        // A null FSharpOption is None; in that case nothing is stored and no
                        // transaction is opened.
                        if (result == null)
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<MessagesStickerSet>>(null);

                        var stickers = result.Value;

                        // Using disposes the transaction when the inner workflow ends, including
                        // when the store or commit fails; the commit runs only after the store
                        // completes, and Some is returned only after the commit.
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Shared.Db.beginTransactionAsync, FuncConvert.FromFunc((Shared.TransactionWrapper transaction) =>
                            ExtraTopLevelOperators.DefaultAsyncBuilder.Using(transaction, FuncConvert.FromFunc((Shared.TransactionWrapper dbt) =>
                                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Shared.Storage.StickerSets.store(dbt, stickers), FuncConvert.FromFunc((Unit stored) =>
                                    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(dbt.CommitAsync()), FuncConvert.FromFunc((Unit committed) =>
                                        ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpOption<MessagesStickerSet>.Some(stickers))))))))));
                    }));
        }));


        /// <summary>
        /// Fetches stickers for every installed set, skipping any that fail or return None,
        /// bulk-stores the rest and returns them as an array.
        /// </summary>
        public static FSharpAsync<MessagesStickerSet[]> getInstalledStickerSetsStickers(FSharpList<StickerSet> installed, Client.MtProtoClient client) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
        {
            var stickersReq = SeqModule.Map(FuncConvert.FromFunc((StickerSet s) =>
            {
                // This catches exceptions raised while building the request, and TryWith catches a
                // failure while the request runs, so one failed set does not stop the others.
                try
                {
                    var ent = s.Item;
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith(
                        Shared.StickerApi.getStickerSetStickers(InputStickerSet.NewInputStickerSetID(new InputStickerSetID(ent.Id, ent.AccessHash)), client),
                        FuncConvert.FromFunc((Exception runErr) =>
                        {
                            Log.kprintf<FSharpFunc<Exception, Unit>>("Stickers",
                                      new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("StickerApi.getStickerSetStickers failed: %A"),
                                      Log.LogType.Trace).Invoke(runErr);
                            // Returning null (None) turns a failed request into an entry that the
                            // Choose below discards.
                            return Async.retn<FSharpOption<MessagesStickerSet>>(null);
                        }));
                }
                catch (Exception e)
                {
                    // When the caught object is a RuntimeWrappedException, its wrapped object is
                    // what gets logged; any other exception is logged as is.
                    var exx = (Exception)(e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e);
                    Log.kprintf<FSharpFunc<Exception, Unit>>("Stickers",
                              new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("StickerApi.getStickerSetStickers failed: %A"), 
                              Log.LogType.Trace).Invoke(exx);
                    return Async.retn<FSharpOption<MessagesStickerSet>>(null);
                }
            }), installed);
             
            // As with featured sets, the limit of one runs the requests sequentially;
            // ArrayModule.Choose yields the array that the return type needs.
            var reqt = Async.map(FuncConvert.FromFunc((FSharpOption<MessagesStickerSet>[] x) => ArrayModule.Choose(FuncConvert.FromFunc((FSharpOption<MessagesStickerSet> x1) => x1), x)), FSharpAsync.Parallel(stickersReq, FSharpOption<int>.Some(1)));

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(reqt, FuncConvert.FromFunc((MessagesStickerSet[] sets) =>
            {
                var req1 = Shared.Storage.StickerSets.storeMultiple(sets);
                // Hands back the sets that were stored, so a set whose request failed is absent
                // from both storage and the result.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(req1, FuncConvert.FromFunc((Unit stored) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(sets)));
            }));
        }));

        /// <summary>
        /// Refreshes the installed sets and their stickers, then starts a preview download that
        /// this workflow does not wait for.
        /// </summary>
        public static FSharpAsync<Unit> getInstalledStickers(Client.MtProtoClient client) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
        {
            var req = getInstalledStickerSets(client);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(req, FuncConvert.FromFunc((FSharpList<StickerSet> installed) =>
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(getInstalledStickerSetsStickers(installed, client), FuncConvert.FromFunc((MessagesStickerSet[] sets) =>
                {
                    // Logs the installed count against the fetched count; with three installed
                    // sets where one request failed, it prints 3 and 2.
                    Log.kprintf<FSharpFunc<int, FSharpFunc<int, Unit>>>("Messenger\\DataAccess\\StickersApi", new PrintfFormat<FSharpFunc<int, FSharpFunc<int, Unit>>, Unit, string, Unit, Tuple<int, int>>("getInstalledStickers installed.Length: %i stickers.Count: %i"), Log.LogType.Trace).Invoke(installed.Length).Invoke(sets.Length);

                    // Sets for which getPreviewSticker yields None are left out, so only sets with
                    // a preview document are passed to the download.
                    var stickers = ArrayModule.Choose(FuncConvert.FromFunc((MessagesStickerSet set) =>
                    {
                        var doc = Shared.SystemTypes.Messages_StickerSet.getPreviewSticker(set);

                        Log.kprintf<FSharpFunc<FSharpOption<DocumentEntry>, Unit>>("Messenger\\DataAccess\\StickersApi", new PrintfFormat<FSharpFunc<FSharpOption<DocumentEntry>, Unit>, Unit, string, Unit, FSharpOption<DocumentEntry>>("getPreviewSticker document: %A"), Log.LogType.Trace).Invoke(doc);

                        // Each preview becomes an (id, date, media) tuple with the document
                        // wrapped as document media; the null second argument is an empty option.
                        return OptionModule.Map(FuncConvert.FromFunc((DocumentEntry entry) => new Tuple<long, int, MessageMedia>(entry.Id, entry.Date,
                            MessageMedia.NewMessageMediaDocument(new MessageMediaDocument(FSharpOption<Document>.Some(Document.NewDocumentEntry(entry)), null)))), doc);
                    }), sets);

                    var dl = Storage.MediaStorage.downloadMedia(Storage.MediaStorage.MediaDownloadOptionsModule.stickers, stickers, Storage.MediaStorage.stickerSetPreviewsStream, client);

                    // Start runs the download in the background with no cancellation token, so the
                    // Zero below completes this workflow before the download finishes, and
                    // download errors do not reach this workflow's caller.
                    FSharpAsync.Start(dl, FSharpOption<System.Threading.CancellationToken>.None);

                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }));
            }));
        }));
    }
}
