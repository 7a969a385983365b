/*
 * Defines the two messages a message-queue agent receives and the closure objects its async upload
 * and lookup steps use. Init carries a client; Execute carries a long and a client. Both compare
 * by tag, then by payload. The lookup closures read every unsent record and return the first one
 * the id predicate accepts. On the upload path, FileUploadClientFunc streams the data through a
 * client into FileApi.upload, BindUploadResult feeds that result to a binder such as
 * UploadResultHandler, and that handler throws on error or otherwise builds an InputFile with
 * CreateInputFile.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Client;
using Unsent = Messenger.Shared.Storage.Unsent;
using Messenger.Shared;
using static Messenger.Shared.Client;
using Messenger.Shared.Storage.Types;
using Client = Messenger.Shared.Client.MessengerClient;

namespace Messenger.Server
{
    public static partial class MessageQueue
    {
        internal abstract partial class AgentMessage : IEquatable<AgentMessage>, System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Equality that uses a caller-supplied comparer for the client payloads. The long in
            /// Execute is still compared with ==, so the comparer only affects the client parts.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                else if (obj is AgentMessage)
                {
                    var dataobj = (AgentMessage)obj;
                    // The tag is 1 for Execute and 0 for anything else. Messages of different
                    // kinds therefore fail on the tag test before any cast runs. For example, an
                    // Init compared with an Execute gives 0 == 1, which is false.
                    var tag = this is Execute ? 1 : 0;
                    var tag2 = dataobj is Execute ? 1 : 0;
                    // The && short-circuits, so both casts below happen only once the tags match.
                    // Execute needs the same long and equal clients, while Init needs only equal
                    // clients.
                    return tag == tag2 &&
                           (this is Init ? Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Client>(comp, ((Init)this).item, ((Init)dataobj).item) : (((Execute)this).item1 == ((Execute)dataobj).item1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Client>(comp, ((Execute)this).item2, ((Execute)dataobj).item2)));
                }
                else
                    return false;
            }
            /// <summary>
            /// Any object that is not an AgentMessage is unequal. Every other object goes to the
            /// typed overload below, so both overloads follow the same tag-then-payload rule.
            /// </summary>
            public sealed override bool Equals(object obj) => obj is AgentMessage ? Equals((AgentMessage)obj) : false;
            public bool Equals(AgentMessage obj)
            {
                if (this == null)
                    return obj == null;
                else if (obj is AgentMessage)
                {
                    var dataobj = (AgentMessage)obj;
                    var tag = this is Execute ? 1 : 0;
                    var tag2 = dataobj is Execute ? 1 : 0;
                    // Same tag logic as the comparer overload. Here the clients are compared with
                    // F# generic equality instead of a caller comparer.
                    return tag == tag2 &&
                           (this is Init ? Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Client>(((Init)this).item, ((Init)dataobj).item) : (((Execute)this).item1 == ((Execute)dataobj).item1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Client>(((Execute)this).item2, ((Execute)dataobj).item2)));
                }
                else
                    return false;
            }

            /// <summary>
            /// Message that carries only a client. It is the tag-0 case in the equality methods.
            /// </summary>
            [Serializable]
            internal class Init : AgentMessage
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Client item;
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                internal Client Item => this.item;
                [DebuggerNonUserCode]
                internal Init(Client item) { this.item = item; }
            }

            /// <summary>
            /// Message that pairs a long with a client. Equality needs both the long and the client
            /// to match.
            /// </summary>
            [Serializable]
            internal class Execute : AgentMessage
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly long item1;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Client item2;
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                internal long Item1 => this.item1;
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                internal Client Item2 => this.item2;
                [DebuggerNonUserCode]
                internal Execute(long item1, Client item2) { this.item1 = item1; this.item2 = item2; }
            }
        }

        [Serializable]
        internal sealed partial class UnsentIdPredicate : FSharpFunc<Unsent.Data, bool>
        {
            /// <summary>
            /// The id handed in at construction. FailedMessageInUnsentDelay builds this predicate
            /// from its own TargetId and passes it into UnsentTryFind.
            /// </summary>
            public long TargetId;
            [DebuggerNonUserCode]
            internal UnsentIdPredicate(long id) { this.TargetId = id; }
        }

        /// <summary>
        /// Adapts a predicate into a function that searches a whole list of unsent records.
        /// </summary>
        [Serializable]
        internal sealed class UnsentTryFind : FSharpFunc<FSharpList<Unsent.Data>, FSharpOption<Unsent.Data>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unsent.Data, bool> predicate;
            [DebuggerNonUserCode]
            internal UnsentTryFind(FSharpFunc<Unsent.Data, bool> predicate) { this.predicate = predicate; }
            /// <summary>
            /// TryFind returns Some of the first record the predicate accepts, or None when no
            /// record matches or the list is empty.
            /// </summary>
            public override FSharpOption<Unsent.Data> Invoke(FSharpList<Unsent.Data> source) => SeqModule.TryFind(this.predicate, source);
        }

        /// <summary>
        /// Deferred lookup of one unsent record by id. Nothing is read until Invoke runs.
        /// </summary>
        [Serializable]
        internal sealed class FailedMessageInUnsentDelay : FSharpFunc<Unit, FSharpAsync<FSharpOption<Unsent.Data>>>
        {
            public long TargetId;
            [DebuggerNonUserCode]
            internal FailedMessageInUnsentDelay(long id) { this.TargetId = id; }
            /// <summary>
            /// Every call starts a fresh Unsent.getAllAsync and maps its list through a new finder.
            /// The result therefore reflects the stored records at that moment, not at
            /// construction.
            /// </summary>
            public override FSharpAsync<FSharpOption<Unsent.Data>> Invoke(Unit unitVar) => global::Async.map(new UnsentTryFind(new UnsentIdPredicate(this.TargetId)), Unsent.getAllAsync());
        }

        /// <summary>
        /// An async body that completes at once, handing the stored InputFile to the success
        /// continuation.
        /// </summary>
        [Serializable]
        internal sealed class InputFileOnSuccess : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<InputFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public InputFile value;
            [DebuggerNonUserCode]
            internal InputFileOnSuccess(InputFile value) { this.value = value; }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<InputFile> ctxt) => ctxt.OnSuccess(this.value);
        }


        /// <summary>
        /// Behaves exactly like InputFileOnSuccess: it passes the stored InputFile straight to
        /// OnSuccess.
        /// </summary>
        [Serializable]
        internal sealed class InputFileOnSuccessAlt : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<InputFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public InputFile value;
            [DebuggerNonUserCode]
            internal InputFileOnSuccessAlt(InputFile value) { this.value = value; }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<InputFile> ctxt) => ctxt.OnSuccess(this.value);
        }


        /// <summary>
        /// Forwards each long to the wrapped long-to-Unit function and returns its Unit result.
        /// </summary>
        [Serializable]
        internal sealed class UnitLongInvoker : FSharpFunc<long, Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<long, Unit> inner;
            [DebuggerNonUserCode]
            internal UnitLongInvoker(FSharpFunc<long, Unit> inner) { this.inner = inner; }
            public override Unit Invoke(long value) => this.inner.Invoke(value);
        }


        /// <summary>
        /// Curried adapter. Given an optional temp-file state, it asks the inner function for a
        /// long handler.
        /// </summary>
        [Serializable]
        internal sealed class TempFileStateHandler : FSharpFunc<FSharpOption<TempFileState>, FSharpFunc<long, Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<TempFileState>, FSharpFunc<long, Unit>> inner;
            [DebuggerNonUserCode]
            internal TempFileStateHandler(FSharpFunc<FSharpOption<TempFileState>, FSharpFunc<long, Unit>> inner) { this.inner = inner; }
            /// <summary>
            /// The handler the inner function returns is wrapped in UnitLongInvoker, so callers
            /// always receive that wrapper type.
            /// </summary>
            public override FSharpFunc<long, Unit> Invoke(FSharpOption<TempFileState> state) => new UnitLongInvoker(this.inner.Invoke(state));
        }


        /// <summary>
        /// Calls getMediaClient on each Invoke, so the client is fetched at call time rather than
        /// captured once.
        /// </summary>
        [Serializable]
        internal sealed class MediaClientFactory : FSharpFunc<Unit, Client> { [DebuggerNonUserCode] internal MediaClientFactory() : base() { } public override Client Invoke(Unit unitVar) => Messenger.Shared.Client.getMediaClient(); }

        /// <summary>
        /// Two-argument closure that forwards a FileUpload and a client to Upload.uploadFile. Its
        /// signature matches the uploadRoutine field of FileUploadClientFunc.
        /// </summary>
        [Serializable]
        internal sealed class FileUploader : OptimizedClosures.FSharpFunc<Messenger.Shared.SystemTypes.FileUpload, Client, FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, RequestError>>>
        { [DebuggerNonUserCode] internal FileUploader() : base() { } public override FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, RequestError>> Invoke(Messenger.Shared.SystemTypes.FileUpload data, Client client) => Messenger.Shared.Upload.uploadFile(data, client); }

        /// <summary>
        /// Takes a client and starts the upload of the captured stream. The temporary id,
        /// cancellation source, stream and routine are all fixed at construction.
        /// </summary>
        [Serializable]
        internal sealed class FileUploadClientFunc : FSharpFunc<Client, FSharpAsync<FSharpResult<bool, string>>>
        {
            public long temporaryId;
            public CancellationTokenSource cancellation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Stream stream;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.Shared.SystemTypes.FileUpload, FSharpFunc<Client, FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, RequestError>>>> uploadRoutine;
            [DebuggerNonUserCode]
            internal FileUploadClientFunc(long temporaryId, CancellationTokenSource cancellation, Stream stream, FSharpFunc<Messenger.Shared.SystemTypes.FileUpload, FSharpFunc<Client, FSharpAsync<FSharpResult<MtProto.Api.Scheme.Common.Bool, RequestError>>>> uploadRoutine)
            { this.temporaryId = temporaryId; this.cancellation = cancellation; this.stream = stream; this.uploadRoutine = uploadRoutine; }
            /// <summary>
            /// Passes the constant 65536 first, then the captured state and the client given here.
            /// The result is an async bool-or-string-error result.
            /// </summary>
            public override FSharpAsync<FSharpResult<bool, string>> Invoke(Client client) =>
                                  Messenger.Shared.FileApi.upload(65536, this.temporaryId, this.stream, this.uploadRoutine, this.cancellation, client);
        }

        [Serializable]
        internal sealed class InputFileContinuation : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<InputFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public InputFile value;
            [DebuggerNonUserCode]
            internal InputFileContinuation(InputFile value) { this.value = value; }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<InputFile> ctxt) => ctxt.OnSuccess(this.value);
        }


        /// <summary>
        /// Turns the outcome of an upload into an InputFile, or into a failure when the upload
        /// reported an error.
        /// </summary>
        [Serializable]
        internal sealed class UploadResultHandler : FSharpFunc<FSharpResult<bool, string>, FSharpAsync<InputFile>>
        {
            public long temporaryId;
            public FileLink link;
            public long length;
            public FSharpOption<string> hash;
            [DebuggerNonUserCode]
            internal UploadResultHandler(long temporaryId, FileLink link, long length, FSharpOption<string> hash)
            { this.temporaryId = temporaryId; this.link = link; this.length = length; this.hash = hash; }
            public override FSharpAsync<InputFile> Invoke(FSharpResult<bool, string> uploadResult)
            {
                // The whole result is logged at Trace level with %A formatting before any
                // branching, so failures are recorded too.
                Log.kprintf(MessageQueue.Tag,
                    new PrintfFormat<FSharpFunc<FSharpResult<bool, string>, Unit>, Unit, string, Unit, FSharpResult<bool, string>>("File state upload result is %A"),
                    Log.LogType.Trace).Invoke(uploadResult);
                // An Error value raises an exception whose message is the error string. The
                // surrounding async then fails instead of producing an InputFile.
                if (uploadResult.IsError)
                    throw new Exception(uploadResult.ErrorValue);
                else
                {
                    // On Ok the bool inside is not examined. The file is described from the
                    // captured id, link, length and optional hash, with null as the last argument.
                    return MessageQueue.CreateInputFile(this.temporaryId, this.link, this.length, this.hash, null);
                }
            }
        }

        /// <summary>
        /// Chains an upload computation to a binder that takes its result and yields an InputFile.
        /// </summary>
        [Serializable]
        internal sealed class BindUploadResult : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<InputFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<bool, string>> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<bool, string>, FSharpAsync<InputFile>> binder;
            [DebuggerNonUserCode]
            internal BindUploadResult(FSharpAsync<FSharpResult<bool, string>> computation, FSharpFunc<FSharpResult<bool, string>, FSharpAsync<InputFile>> binder)
            { this.computation = computation; this.binder = binder; }
            /// <summary>
            /// AsyncPrimitives.Bind runs the computation first. Its result goes to the binder, and
            /// the binder's InputFile reaches this activation's continuation.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<InputFile> ctxt) => Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
        }

        [Serializable]
        internal sealed partial class UploadIfNeededContinuation : FSharpFunc<FSharpOption<TempFileState>, FSharpAsync<InputFile>>
        {
            /// <summary>
            /// These fields hold the inputs that FileUploadClientFunc needs (temporary id,
            /// cancellation, stream) and that UploadResultHandler needs (temporary id, link,
            /// length, hash), stored together in one closure.
            /// </summary>
            public long temporaryId;
            public CancellationTokenSource cancellation;
            public FileLink link;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Stream stream;
            public long length;
            public FSharpOption<string> hash;
            [DebuggerNonUserCode]
            internal UploadIfNeededContinuation(long temporaryId, CancellationTokenSource cancellation, FileLink link, Stream stream, long length, FSharpOption<string> hash)
            { this.temporaryId = temporaryId; this.cancellation = cancellation; this.link = link; this.stream = stream; this.length = length; this.hash = hash; }
        }
    }
}
