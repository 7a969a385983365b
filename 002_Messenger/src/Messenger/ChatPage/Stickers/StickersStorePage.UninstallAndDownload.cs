/*
 * Builds the asynchronous steps the sticker store uses to uninstall a sticker set and to download
 * sticker media that is not yet stored. Each step is an F# function object that the F# async
 * primitives chain together. Uninstalling starts in UninstallStickerSetWorkflow, which sends the
 * uninstall request and binds its Result to StickerSetEntryHandler. That handler logs the outcome
 * and, on success, hands a local deletion and a refresher continuation to
 * DeleteStickerSetThenFinish. Downloading starts in DownloadStickerMediaWorkflow, which flattens
 * the documents of all loaded sets, drops those whose stored media already has a thumbnail, and
 * passes the rest to MediaStorage.downloadMedia.
 */
using Messenger.Shared;
using Messenger.Shared.Storage;
using Messenger.Storage;
using MtProto;
using System;
using System.Collections.Generic;

namespace Messenger.ChatPage.Stickers
{
    public static partial class StickersStorePage
    {
        internal sealed partial class StickerSetEntryHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>>
        {
            /// <summary>
            /// Runs after the uninstall request finishes. An error result is logged and ends the
            /// workflow with None. A success result is logged with the captured set's id and the
            /// returned Bool, then turns into an async that DeleteStickerSetThenFinish builds from
            /// the deletion of item.Id and a FeaturedStickersRefresher.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> Invoke(Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError> _arg2)
            {
              MtProto.Client.Client.RequestError a;
              Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages> b;
              // Tag 1 is the Error case of FSharpResult and 0 is Ok. The Bool value the server
              // returns is never inspected, so any Ok result, whether true or false, takes the
              // success path and removes the set locally.
              if (_arg2.Tag == 1)
              {
                a = _arg2.ErrorValue;
                // Log.kprintf returns a function that waits for the format's argument. Invoking it
                // with the error prints the error via %A at Error level under the page's Tag.
                Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<MtProto.Client.Client.RequestError, Microsoft.FSharp.Core.Unit>>(StickersStorePage.Tag, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MtProto.Client.Client.RequestError, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MtProto.Client.Client.RequestError, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, MtProto.Client.Client.RequestError>("Error uninstalling sticker set %A"), Log.LogType.Error).Invoke(a);
                // An F# option None is represented as null, so b carries None.
                b = null;
                // The workflow ends here without touching installed-sticker storage, so a failed
                // request leaves the set recorded locally.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.AsyncNoneReturn(b));
              }
              MtProto.Api.Scheme.Common.Bool c = _arg2.ResultValue;
              // Builds a curried Trace logger that takes the set id and then the Bool result, in
              // the same order as the %i and %A placeholders.
              Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.Bool, Microsoft.FSharp.Core.Unit>> d = Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.Bool, Microsoft.FSharp.Core.Unit>>>(StickersStorePage.Tag, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.Bool, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.Bool, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, System.Tuple<long, MtProto.Api.Scheme.Common.Bool>>("Uninstalled sticker set id = %i res = %A"), Log.LogType.Trace);
              // BoolResultCurry wraps the curried logger so that InvokeFast can apply both
              // arguments, item.Id and the result, in one call.
              Microsoft.FSharp.Core.FSharpFunc<long, MtProto.Api.Scheme.Common.Bool>.InvokeFast<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.Bool, Microsoft.FSharp.Core.Unit>>)new StickersStorePage.BoolResultCurry(d), item.Id, c);
              // The deletion async is not awaited inside this method; it is passed with the
              // refresher to DeleteStickerSetThenFinish, which builds the async this method
              // returns.
              Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> e = InstalledStickers.deleteById(item.Id);
              // Continuation from unit to an async option of Messages, given to
              // DeleteStickerSetThenFinish together with the deletion.
              Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> f = new StickersStorePage.FeaturedStickersRefresher();
              return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.DeleteStickerSetThenFinish(e, f));
            }
        }
        /// <summary>
        /// Async body that awaits the uninstall request and feeds its Result to the binder in the
        /// caller's activation, so the binder's option of Messages becomes the outcome of the whole
        /// async. Exceptions or cancellation in the request go to the activation and never reach
        /// the binder.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncRequestBind : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Request async that Bind starts when Invoke is called by the async machinery.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> computation;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncRequestBind(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> binder)
            {
              this.computation = computation;
              this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> ctxt)
            {
              return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>, Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry point for uninstalling one sticker set. Invoking it with unit builds the request
        /// and its follow-up handler and returns them as one async without awaiting anything.
        /// </summary>
        [System.Serializable]
        internal sealed class UninstallStickerSetWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>>
        {
            /// <summary>
            /// Sticker set to uninstall; its Id and AccessHash form the request, and the same entry
            /// is handed to the handler for logging and local deletion.
            /// </summary>
            public MtProto.Api.Scheme.Common.StickerSetEntry item;
            [System.Diagnostics.DebuggerNonUserCode]
            internal UninstallStickerSetWorkflow(MtProto.Api.Scheme.Common.StickerSetEntry item)
            {
              this.item = item;
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
              // Both the id and the access hash of the captured entry go into the
              // InputStickerSetID sent to the server.
              MtProto.Api.Scheme.Common.InputStickerSet a = MtProto.Api.Scheme.Common.InputStickerSet.NewInputStickerSetID(new MtProto.Api.Scheme.Common.InputStickerSetID(item.Id, item.AccessHash));
              Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>> b;
              MtProto.Client.Client.Request<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError> c = MtProto.Client.Api.Messages.uninstallStickerSet(a);
              // The current client is read when Invoke runs, not when the returned async later
              // executes, so the request uses the client that was current at that moment.
              Messenger.Shared.Client.MessengerClient d = Messenger.Shared.Client.current;
              b = MtProto.Client.Client.Request.executeAsync<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>((MtProto.Client.Client.MtProtoClient)d, c);
              // The handler gets the same item so that its logs and the local deletion use the id
              // of the set that was just requested.
              Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<MtProto.Api.Scheme.Common.Bool, MtProto.Client.Client.RequestError>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> e = new StickersStorePage.StickerSetEntryHandler(item);
              // MakeAsync wraps AsyncRequestBind, so when the result runs the request goes first
              // and its Result is then handed to the handler.
              return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.AsyncRequestBind(b, e));
            }
        }
        /// <summary>
        /// Projection used by Array.collect. It drops the set entry from each pair and returns the
        /// set's document array, so the documents of all sets end up concatenated in set order.
        /// </summary>
        [System.Serializable]
        internal sealed class DocumentsSelector : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<MtProto.Api.Scheme.Messages.StickerSetEntry, MtProto.Api.Scheme.Common.DocumentEntry[]>, MtProto.Api.Scheme.Common.DocumentEntry[]>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal DocumentsSelector()
            {
            }
            public override MtProto.Api.Scheme.Common.DocumentEntry[] Invoke(System.Tuple<MtProto.Api.Scheme.Messages.StickerSetEntry, MtProto.Api.Scheme.Common.DocumentEntry[]> tupledArg)
            {
              return tupledArg.Item2;
            }
        }
        /// <summary>
        /// Mapper used with Option.map over a thumbnail. It ignores the item and returns the
        /// captured document's id, so a present thumbnail becomes Some doc.Id.
        /// </summary>
        [System.Serializable]
        internal sealed class MediaFileItemIdSelector : Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.Media.MediaFileItem, long>
        {
            public MtProto.Api.Scheme.Common.DocumentEntry doc;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MediaFileItemIdSelector(MtProto.Api.Scheme.Common.DocumentEntry doc)
            {
              this.doc = doc;
            }
            public override long Invoke(Messenger.Models.Media.MediaFileItem _arg1)
            {
              return doc.Id;
            }
        }
        /// <summary>
        /// Gives Some doc.Id when the media's thumbnail is Some, and None when it is None.
        /// </summary>
        [System.Serializable]
        internal sealed class MediaFileDocumentIdMapper : Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.Media.MediaFile, Microsoft.FSharp.Core.FSharpOption<long>>
        {
            public MtProto.Api.Scheme.Common.DocumentEntry doc;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MediaFileDocumentIdMapper(MtProto.Api.Scheme.Common.DocumentEntry doc)
            {
              this.doc = doc;
            }
            public override Microsoft.FSharp.Core.FSharpOption<long> Invoke(Messenger.Models.Media.MediaFile media)
            {
              return Microsoft.FSharp.Core.OptionModule.Map<Messenger.Models.Media.MediaFileItem, long>((Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.Media.MediaFileItem, long>)new StickersStorePage.MediaFileItemIdSelector(doc), media.thumbnail);
            }
        }
        /// <summary>
        /// Maps a document to Some of its id only when getStickerMedia finds media for it (using
        /// model.files) and that media has a thumbnail. Otherwise it gives None, so Choose drops it.
        /// </summary>
        [System.Serializable]
        internal sealed class DocumentMediaIdSelector : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, Microsoft.FSharp.Core.FSharpOption<long>>
        {
            public StickersStorePage.Model model;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DocumentMediaIdSelector(StickersStorePage.Model model)
            {
              this.model = model;
            }
            public override Microsoft.FSharp.Core.FSharpOption<long> Invoke(MtProto.Api.Scheme.Common.DocumentEntry doc)
            {
              return Microsoft.FSharp.Core.OptionModule.Bind<Messenger.Models.Media.MediaFile, long>((Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.Media.MediaFile, Microsoft.FSharp.Core.FSharpOption<long>>)new StickersStorePage.MediaFileDocumentIdMapper(doc), StickerPageCommon.getStickerMedia(doc, model.files));
            }
        }
        /// <summary>
        /// Adapter that lets Seq.map call StickerPageCommon.documentEntryToMessageMedia on each
        /// document that still needs downloading.
        /// </summary>
        [System.Serializable]
        internal sealed class DocumentToMessageMediaConverter : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, System.Tuple<long, int, MtProto.Api.Scheme.Common.MessageMedia>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal DocumentToMessageMediaConverter()
            {
            }
            public override System.Tuple<long, int, MtProto.Api.Scheme.Common.MessageMedia> Invoke(MtProto.Api.Scheme.Common.DocumentEntry doc)
            {
              return StickerPageCommon.documentEntryToMessageMedia(doc);
            }
        }
        /// <summary>
        /// Predicate for Set.exists that is true only for the set element equal to the captured
        /// document's id.
        /// </summary>
        [System.Serializable]
        internal sealed class DocumentIdMatcher : Microsoft.FSharp.Core.FSharpFunc<long, bool>
        {
            public MtProto.Api.Scheme.Common.DocumentEntry doc;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DocumentIdMatcher(MtProto.Api.Scheme.Common.DocumentEntry doc)
            {
              this.doc = doc;
            }
            public override bool Invoke(long id)
            {
              return id == doc.Id;
            }
        }
        /// <summary>
        /// Keeps a document only when its id is absent from the set of ids whose stored media has a
        /// thumbnail. It tests this with Set.exists and DocumentIdMatcher, which visits set
        /// elements until one matches. With an empty set, every document passes.
        /// </summary>
        [System.Serializable]
        internal sealed class NotAlreadyDownloadedFilter : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, bool>
        {
            /// <summary>
            /// Ids of documents whose stored media has a thumbnail, as built in
            /// DownloadStickerMediaWorkflow.Invoke.
            /// </summary>
            public Microsoft.FSharp.Collections.FSharpSet<long> alreadyDownloadedMedia;
            [System.Diagnostics.DebuggerNonUserCode]
            internal NotAlreadyDownloadedFilter(Microsoft.FSharp.Collections.FSharpSet<long> alreadyDownloadedMedia)
            {
              this.alreadyDownloadedMedia = alreadyDownloadedMedia;
            }
            public override bool Invoke(MtProto.Api.Scheme.Common.DocumentEntry doc)
            {
              return !Microsoft.FSharp.Collections.SetModule.Exists<long>((Microsoft.FSharp.Core.FSharpFunc<long, bool>)new StickersStorePage.DocumentIdMatcher(doc), alreadyDownloadedMedia);
            }
        }
        /// <summary>
        /// Async body that completes at once with unit, which is passed as null.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncUnitSuccess : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncUnitSuccess()
            {
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
              return ctxt.OnSuccess((Microsoft.FSharp.Core.Unit) null);
            }
        }

        /// <summary>
        /// Binder that ignores the preceding unit and returns an async that finishes immediately.
        /// Binding it after the download therefore just ends the workflow with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncUnitStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncUnitStep()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit _arg4)
            {
              return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.AsyncUnitSuccess());
            }
        }
        /// <summary>
        /// Async body that runs a unit async and then the unit binder in the same activation. An
        /// exception or cancellation in the first async goes to ctxt instead of reaching the
        /// binder.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncUnitBind : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncUnitBind(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
              this.computation = computation;
              this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
              return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Downloads sticker media missing from the captured model. Every filter decision is
        /// computed from model at the moment Invoke runs, so media stored after that point is not
        /// rechecked before downloadMedia is called.
        /// </summary>
        [System.Serializable]
        internal sealed class DownloadStickerMediaWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Page state whose stickerSets and files decide which documents get downloaded.
            /// </summary>
            public StickersStorePage.Model model;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DownloadStickerMediaWorkflow(StickersStorePage.Model model)
            {
              this.model = model;
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
              StickersStorePage.DocumentsSelector g = new StickersStorePage.DocumentsSelector();
              MtProto.Api.Scheme.Common.DocumentEntry[] a;
              StickersStorePage.StickerSetModel b = model.stickerSets;
              // Array.collect concatenates the documents of every set without removing duplicates.
              // A document listed in two sets appears twice here and, if it has no stored
              // thumbnailed media, is passed to the downloader twice.
              a = Microsoft.FSharp.Collections.ArrayModule.Collect<System.Tuple<MtProto.Api.Scheme.Messages.StickerSetEntry, MtProto.Api.Scheme.Common.DocumentEntry[]>, MtProto.Api.Scheme.Common.DocumentEntry>((Microsoft.FSharp.Core.FSharpFunc<System.Tuple<MtProto.Api.Scheme.Messages.StickerSetEntry, MtProto.Api.Scheme.Common.DocumentEntry[]>, MtProto.Api.Scheme.Common.DocumentEntry[]>)g, b.stickersForSet.Value);
              // Collects the ids of documents whose stored media exists and has a thumbnail. This set
              // is built eagerly from the state at the moment Invoke runs. Example: documents 10,
              // 11 and 12 where only 11 has such media give {11}.
              Microsoft.FSharp.Collections.FSharpSet<long> c = new Microsoft.FSharp.Collections.FSharpSet<long>(Microsoft.FSharp.Collections.SeqModule.Choose<MtProto.Api.Scheme.Common.DocumentEntry, long>((Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, Microsoft.FSharp.Core.FSharpOption<long>>)new StickersStorePage.DocumentMediaIdSelector(model), (System.Collections.Generic.IEnumerable<MtProto.Api.Scheme.Common.DocumentEntry>)a));
              // Keeps the documents whose id is not in c and converts each one to a tuple for the
              // downloader; Array.ofSeq forces the lazy filter and map right away. For example,
              // documents 5 and 7 with c = {7} yield one tuple, for document 5.
              System.Tuple<long, int, MtProto.Api.Scheme.Common.MessageMedia>[] d = Microsoft.FSharp.Collections.ArrayModule.OfSeq<System.Tuple<long, int, MtProto.Api.Scheme.Common.MessageMedia>>(Microsoft.FSharp.Collections.SeqModule.Map<MtProto.Api.Scheme.Common.DocumentEntry, System.Tuple<long, int, MtProto.Api.Scheme.Common.MessageMedia>>((Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, System.Tuple<long, int, MtProto.Api.Scheme.Common.MessageMedia>>)new StickersStorePage.DocumentToMessageMediaConverter(), Microsoft.FSharp.Collections.SeqModule.Filter<MtProto.Api.Scheme.Common.DocumentEntry>((Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, bool>)new StickersStorePage.NotAlreadyDownloadedFilter(c), (System.Collections.Generic.IEnumerable<MtProto.Api.Scheme.Common.DocumentEntry>)a)));
              // Passes the stickers download options, the page's stickerStream and the current
              // client to MediaStorage.downloadMedia. When d is empty, the call is still made with
              // an empty array.
              Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> e = MediaStorage.downloadMedia(MediaStorage.MediaDownloadOptionsModule.stickers, d, StickersStorePage.stickerStream, Messenger.Shared.Client.current);
              Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> f = new StickersStorePage.AsyncUnitStep();
              // Binds the download to AsyncUnitStep, so the returned async finishes with unit once
              // the async from downloadMedia completes.
              return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.AsyncUnitBind(e, f));
            }
        }
        /// <summary>
        /// Async body that completes immediately with the stored option. SomeMessagesWrapper uses
        /// it to return Some of a message as a finished async.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncOptionReturn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages> value;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncOptionReturn(Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages> value)
            {
              this.value = value;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> ctxt)
            {
              return ctxt.OnSuccess(value);
            }
        }
        /// <summary>
        /// Binder that runs after initCmd. It wraps the Messages value it receives in Some and
        /// returns that as a finished async.
        /// </summary>
        [System.Serializable]
        internal sealed class SomeMessagesWrapper : Microsoft.FSharp.Core.FSharpFunc<StickersStorePage.Messages, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SomeMessagesWrapper()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> Invoke(StickersStorePage.Messages _arg6)
            {
              Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages> a = Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>.Some(_arg6);
              return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.AsyncOptionReturn(a));
            }
        }
        /// <summary>
        /// Async body that runs StickersStorePage.initCmd and passes the Messages it produces to
        /// the binder. initCmd is read when Invoke runs.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncMessagesBind : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<StickersStorePage.Messages, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncMessagesBind(Microsoft.FSharp.Core.FSharpFunc<StickersStorePage.Messages, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> binder)
            {
              this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> ctxt)
            {
              return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>, StickersStorePage.Messages>(ctxt, StickersStorePage.initCmd, binder);
            }
        }

        /// <summary>
        /// Unit continuation that runs initCmd again and turns its message into Some, so its result
        /// is never None. If initCmd raises, the error goes to the activation instead.
        /// </summary>
        [System.Serializable]
        internal sealed class FeaturedStickersLoadContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal FeaturedStickersLoadContinuation()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> Invoke(Microsoft.FSharp.Core.Unit _arg5)
            {
              Microsoft.FSharp.Core.FSharpFunc<StickersStorePage.Messages, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> a = new StickersStorePage.SomeMessagesWrapper();
              return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>)new StickersStorePage.AsyncMessagesBind(a));
            }
        }
        /// <summary>
        /// Async body that runs a unit async and then a binder producing an option of Messages,
        /// turning a step that returns unit into the page's message result.
        /// </summary>
        [System.Serializable]
        internal sealed class AsyncUnitToOptionBind : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncUnitToOptionBind(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>> binder)
            {
              this.computation = computation;
              this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>> ctxt)
            {
              return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }

        [System.Serializable]
        internal sealed partial class AsyncOptionHolder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option stored at construction; a null value here means None.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages> value;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AsyncOptionHolder(Microsoft.FSharp.Core.FSharpOption<StickersStorePage.Messages> value)
            {
              this.value = value;
            }
        }
    }
}
