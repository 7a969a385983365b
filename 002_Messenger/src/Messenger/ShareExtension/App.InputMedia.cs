/*
 * Turns the files of a share action into lazily built asynchronous jobs: each job hashes a file,
 * chooses photo or document handling, and resolves a file link into a media tuple.
 * InputMediaSequence walks a list of optional (mime type, path) pairs, skips the empty entries and
 * yields one delayed job per filled entry, built by InputMediaBuilder. When a job runs,
 * InputMediaBuilder logs, draws a random id and binds the MD5 computation through AsyncBindStep
 * into InputMediaFromMd5, which classifies the file and binds the file link lookup onward.
 * MediaOptionPairer, MediaListBindStep and the two value-returning steps pair a finished media
 * list with the share text as an async result that completes at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MtProto;
using Messenger.Shared;
using Messenger.Platform;
using Messenger.Shared.Storage;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Messenger.Shared.Storage.Types;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;
using FileLink = Messenger.Shared.Storage.Types.FileLink;
using InputMedia = MtProto.Api.Scheme.Common.InputMedia;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Messenger.ShareExtension
{
    public static partial class App
    {

        /// <summary>
        /// Second stage of a media job: receives the file's MD5 hash and continues with the link
        /// lookup; the captured fields carry the per-file context from InputMediaBuilder, so the
        /// stages share no mutable state.
        /// </summary>
        [Serializable]
        internal sealed class InputMediaFromMd5 : FSharpFunc<string, FSharpAsync<Tuple<string, string, long, InputMedia>>>
        {
            /// <summary>
            /// The original share entry, passed unchanged to the file link stage.
            /// </summary>
            public ShareFilePath shareFilePath;

            public string path;

            public string mimeType;

            public string fileName;

            /// <summary>
            /// Drawn once per job run in InputMediaBuilder and reused for the link lookup, so one
            /// run of a job uses a single id.
            /// </summary>
            public long randomId;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InputMediaFromMd5(ShareFilePath shareFilePath, string path, string mimeType, string fileName, long randomId) : base()
            {
                this.shareFilePath = shareFilePath;
                this.path = path;
                this.mimeType = mimeType;
                this.fileName = fileName;
                this.randomId = randomId;
            }
                            
            public override FSharpAsync<Tuple<string, string, long, InputMedia>> Invoke(string md5Hash)
            {
                string fileExtension = Path.GetExtension(fileName);
                // A file counts as GIF by mime prefix or by an exact, case-sensitive ".gif"
                // extension; mime "image/png" with name "a.gif" counts as GIF, but "a.GIF" with
                // that mime does not.
                bool isGif = mimeType.StartsWith("image/gif") || string.Equals(fileExtension, ".gif");
                // GIFs are kept out of the photo path even though their mime type starts with
                // "image": "image/gif" gives isGif true, isPhoto false and so Document;
                // "image/jpeg" gives Photo; "video/mp4" gives Document.
                bool isPhoto = mimeType.StartsWith("image") && !isGif;
                FileLinkType typex = isPhoto ? FileLinkType.Photo : FileLinkType.Document;
                // The lookup is keyed by the hash from the previous stage together with the random
                // id, name, path and chosen link type; it is only described here and starts when
                // the returned async runs.
                FSharpAsync<FileLink> fileLinkAsync = Helpers.getFileLinkForMd5(randomId, fileName, path, typex, md5Hash);
                // The next stage receives the hash and both flags, so it does not repeat the
                // classification.
                FSharpFunc<FileLink, FSharpAsync<Tuple<string, string, long, InputMedia>>> forFile =
                    new InputMediaFromFileLink(shareFilePath, path, mimeType, fileName, md5Hash, isGif, isPhoto);
                // MakeAsync wraps the bind, so the link lookup starts only when this async is run,
                // and its FileLink result flows into forFile.
                return AsyncPrimitives.MakeAsync(
                    new FileLinkBindStep(
                        fileLinkAsync, forFile));
            }
        }

        /// <summary>
        /// Runs the MD5 computation and, on success, feeds the hash string to the binder; F# async
        /// Bind passes a failure or cancellation of the computation straight on, without calling
        /// the binder.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<Tuple<string, string, long, InputMedia>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpAsync<Tuple<string, string, long, InputMedia>>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AsyncBindStep(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Tuple<string, string, long, InputMedia>>> binder) : base()
            {
                this.computation = computation;
                this.binder = binder;
            }
            
            public override AsyncReturn Invoke(AsyncActivation<Tuple<string, string, long, InputMedia>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }                    
        }

        /// <summary>
        /// First stage of a media job, invoked with unit when the delayed async starts; nothing
        /// below runs while the sequence is only being enumerated.
        /// </summary>
        [Serializable]
        internal sealed class InputMediaBuilder : FSharpFunc<Unit, FSharpAsync<Tuple<string, string, long, InputMedia>>>
        {
            public ShareFilePath shareFilePath;

            public string path;

            public string mimeType;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InputMediaBuilder(ShareFilePath shareFilePath, string path, string mimeType) : base()
            {
                this.shareFilePath = shareFilePath;
                this.path = path;
                this.mimeType = mimeType;
            }

            public override FSharpAsync<Tuple<string, string, long, InputMedia>> Invoke(Unit unitVar)
            {
                // The format takes two strings, and the invoker below applies them as mime type,
                // then path.
                FSharpFunc<string, FSharpFunc<string, Unit>> logTrace = Log.kprintf(App.Tag, new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Unit>>, Unit, string, Unit, Tuple<string, string>>(
                    "Entered maybeInputMedia with mime: %s and path: %s"), Log.LogType.Trace);
                FSharpFunc<string, string>.InvokeFast(new TraceLogInvoker(logTrace), mimeType, path);
                // The name comes from the path; for "/tmp/share/pic.jpg" it is "pic.jpg", which
                // later drives the GIF check by extension.
                string fileName = Path.GetFileName(path);
                // Eight random bytes become a signed 64-bit value, and Math.Abs makes it
                // non-negative; a fresh id is drawn each time the job runs, so running the same
                // delayed async twice gives two ids.
                long randomId = Math.Abs(BitConverter.ToInt64((Messenger.Core.Core.getRandomBytes(8)), 0));
                // Hashing is the first asynchronous step, and its result is the input of
                // InputMediaFromMd5.
                FSharpAsync<string> op_GreaterGreaterEqual =
                    (Messenger.Platform.File.getFileMd5Hash(path));
                FSharpFunc<string, FSharpAsync<Tuple<string, string, long, InputMedia>>> binder =
                    new InputMediaFromMd5(shareFilePath, path, mimeType, fileName,randomId);
                return AsyncPrimitives.MakeAsync(
                    new AsyncBindStep(
                        op_GreaterGreaterEqual, binder));
            }
        }

        /// <summary>
        /// Lazy sequence over the share entries, driven by the state field: 0 not started, 1
        /// enumerating the list, 2 a job just yielded, 3 finished.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class InputMediaSequence : GeneratedSequenceBase<FSharpAsync<Tuple<string, string, long, InputMedia>>>
        {
            /// <summary>
            /// The source list, kept so that GetFreshEnumerator can restart from its head.
            /// </summary>
            public FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>> maybeStream;

            /// <summary>
            /// Enumerator over maybeStream; it is open in states 1 and 2 and disposed when the
            /// sequence finishes or is closed.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>
                @enum;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int state;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Tuple<string, string, long, InputMedia>> current;

            public InputMediaSequence(FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>> maybeStream, global::System.Collections.Generic.IEnumerator<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>> @enum, int state, FSharpAsync<Tuple<string, string, long, InputMedia>> current) : base()
            {
                this.maybeStream = maybeStream;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 after putting the next job into current, and 0 once the list is exhausted;
            /// the caller reads the job through LastGenerated.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<FSharpAsync<Tuple<string, string, long, InputMedia>>> next)
            {
                // Once finished, the sequence stays finished on every further call.
                if (this.state == 3)
                {
                    this.current = null;
                    return 0;
                }
                if (this.state != 1)
                {
                    // State 0 opens the enumerator; state 2 resumes the existing one, so the next
                    // MoveNext continues after the entry just yielded.
                    if (this.state != 2)
                    {
                        this.@enum = ((IEnumerable<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>)this.maybeStream).GetEnumerator();
                        this.state = 1;
                    }
                    while (((global::System.Collections.IEnumerator)this.@enum).MoveNext())
                    {
                        FSharpOption<Tuple<ShareMimeType, ShareFilePath>> fsOption = this.@enum.Current;
                        // A null option is F# None, so entries without a (mime, path) pair are
                        // skipped and produce no job; [Some a; None; Some b] yields two jobs.
                        if (fsOption != null)
                        {
                            FSharpOption<Tuple<ShareMimeType, ShareFilePath>> fsOption_ = fsOption;
                            // Item2 supplies both the share path object and its inner string, and
                            // Item1 supplies the mime string.
                            ShareFilePath shareFilePath = fsOption_.Value.Item2;
                            string path = fsOption_.Value.Item2.item;
                            string mimeType = fsOption_.Value.Item1.item;
                            // State 2 marks that the enumerator must be resumed, not reopened, on
                            // the next call.
                            this.state = 2;
                            // Delay defers InputMediaBuilder until the job is run, so enumerating
                            // the sequence does no hashing, logging or random id work.
                            this.current =ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new InputMediaBuilder(shareFilePath, path, mimeType));
                            return 1;
                        }
                    }
                }
                // Reached when the list ends, or when entered in state 1, which exists only inside
                // the loop; the enumerator is disposed and current cleared, so a finished sequence
                // holds no references.
                this.state = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.@enum);
                this.@enum = null;
                this.state = 3;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Runs when enumeration stops early; the loop ends only at state 3, and state 3 is set
            /// before Dispose, so the enumerator is disposed at most once even if disposing throws.
            /// </summary>
            public override void Close()
            {
                global::System.Exception closingException = null;
                while (this.state != 3)
                {
                    try
                    {
                        // State 0 has no enumerator yet, so only states 1 and 2 need disposal.
                        if (this.state != 0)
                        {
                            this.state = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>(this.@enum);
                        }
                        this.state = 3;
                        this.current = null;
                    }
                    catch (global::System.Exception ex)
                    {
                        // A RuntimeWrappedException is unwrapped so the caller sees the originally
                        // thrown object; the exception is rethrown only after the state has
                        // reached 3.
                        closingException = (global::System.Exception)(ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? wrapped.WrappedException : ex);
                    }
                }
                if (closingException != null)
                    throw closingException;
            }

            /// <summary>
            /// True only while an enumerator is open (states 1 and 2), which tells the sequence
            /// machinery that Close must run.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.state)
                    {
                        case 0:
                        case 3:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            public override FSharpAsync<Tuple<string, string, long, InputMedia>> LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return this.current;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<FSharpAsync<Tuple<string, string, long, InputMedia>>> GetFreshEnumerator()
            {
                // Each enumeration gets its own instance, starting in state 0 over the same list,
                // so the sequence can be enumerated repeatedly without sharing enumerator state.
                return new InputMediaSequence(this.maybeStream, null, 0, null);
            }
        }

        /// <summary>
        /// Completes an async at once with the stored pair of share text and optional media list,
        /// without suspending.
        /// </summary>
        [Serializable]
        internal sealed class ValueSuccessReturn : FSharpFunc<AsyncActivation<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ValueSuccessReturn(Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>> value) : base()
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(
                AsyncActivation<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>> ctxt)
            {
                return ctxt.OnSuccess( this.value);
            }
        }

        /// <summary>
        /// Gives the same immediate completion as ValueSuccessReturn; MediaOptionPairer builds its
        /// result through this class.
        /// </summary>
        [Serializable]
        internal sealed class ValueSuccessFunc : FSharpFunc<AsyncActivation<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
             public Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ValueSuccessFunc(Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>> value) : base()
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(
                AsyncActivation<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>> ctxt)
            {
                return ctxt.OnSuccess( this.value);
            }
        }

        /// <summary>
        /// Final step once a media list exists: it pairs the list with the share text captured at
        /// construction.
        /// </summary>
        [Serializable]
         internal sealed class MediaOptionPairer : FSharpFunc<FSharpList<Tuple<string, string, long, InputMedia>>, FSharpAsync<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>>
        {
            public FSharpList<ShareText> maybeText;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MediaOptionPairer(FSharpList<ShareText> maybeText) : base()
            {
                this.maybeText = maybeText;
            }
            public override FSharpAsync<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>> Invoke(FSharpList<Tuple<string, string, long, InputMedia>> inputMedias)
            {
                // The list is always wrapped in Some here, so an empty list still becomes Some of
                // an empty list, not None.
                FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>> some = FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>.Some(inputMedias);
                Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>
                    tuple = new Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>(maybeText, some);
                return AsyncPrimitives.MakeAsync(
                    new ValueSuccessFunc(tuple));
            }
        }

        /// <summary>
        /// Runs the computation that produces the media list and hands the list to the binder,
        /// whose async result becomes this step's result.
        /// </summary>
        [Serializable]
        internal sealed class MediaListBindStep : FSharpFunc<AsyncActivation<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<Tuple<string, string, long, InputMedia>>> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
             public FSharpFunc<FSharpList<Tuple<string, string, long, InputMedia>>, FSharpAsync<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>>
                binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MediaListBindStep(FSharpAsync<FSharpList<Tuple<string, string, long, InputMedia>>> computation, FSharpFunc<FSharpList<Tuple<string, string, long, InputMedia>>, FSharpAsync<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>> binder) : base()
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation< Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
            }
        }

        [Serializable]
        internal sealed partial class MediaPipelineFactory : FSharpFunc<Tuple<FSharpList<ShareText>, FSharpList<FSharpOption<Tuple<ShareMimeType, ShareFilePath>>>>, FSharpAsync<Tuple<FSharpList<ShareText>, FSharpOption<FSharpList<Tuple<string, string, long, InputMedia>>>>>>
        {
            /// <summary>
            /// Takes no arguments; its input, the pair of share text list and optional (mime, path)
            /// entries, arrives when the function is invoked.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MediaPipelineFactory() : base()
            {
            }
        }
    }
}
