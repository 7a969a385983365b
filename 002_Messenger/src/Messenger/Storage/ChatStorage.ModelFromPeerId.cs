/*
 * Builds a chat page model for one peer id as a chain of F# async steps, written out as closure
 * classes. The chain starts in ModelFromPeerIdWorkflow, which fetches the PeerInfo from storage.
 * PeerInfoToModelAsync then fetches that peer's PeerData list and keeps only its first element.
 * PeerDataToModelAsync passes both to createModelAsync, substituting PeerData.OfId when no data
 * came back, and each stage logs what it received under Tag at Verbose level. LoggedModelCreation
 * separately starts a stopwatch, logs a profiling line and binds a given model computation to
 * ProfiledModelCreator, which receives the running stopwatch.
 */
using System;

namespace Messenger.Storage
{
    public static partial class ChatStorage
    {
        /// <summary>
        /// Async step that runs arg and feeds the resulting Model to binder, continuing with
        /// whatever async binder returns. LoggedModelCreation is where it is built, with a
        /// ProfiledModelCreator as binder.
        /// </summary>
        [Serializable]
        internal sealed class ModelBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.Models.ChatPage.Model>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> arg;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.ChatPage.Model, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>> binder;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ModelBindStep(Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> arg, Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.ChatPage.Model, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>> binder) : base()
            {
                this.arg = arg;
                this.binder = binder;
            }

            /// <summary>
            /// Delegates to AsyncPrimitives.Bind, so exceptions and cancellation from arg or binder
            /// travel through the same activation context ctxt instead of being caught here.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.Models.ChatPage.Model> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.Models.ChatPage.Model, Messenger.Models.ChatPage.Model>(ctxt, this.arg, this.binder);
            }
        }
        
        /// <summary>
        /// Unit-taking function that produces the model computation wrapped with profiling. Its
        /// setup runs on each Invoke, so every invocation gets a fresh stopwatch.
        /// </summary>
        [Serializable]
        internal sealed class LoggedModelCreation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> arg;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LoggedModelCreation(Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> arg) : base()
            {
                this.arg = arg;
            }
            
            /// <summary>
            /// Only the stopwatch start and the trace line happen eagerly here; arg itself starts
            /// only when the returned async is run.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The stopwatch starts before the log call, so any time spent formatting and
                // writing the trace line is part of the measured interval.
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                
                // kprintf returns a curried formatter; invoking it with "Create model" fills the
                // %s and writes one Trace entry under the "Profiling" tag.
                Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>("Profiling", new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, string>("Execution \"%s\""), Log.LogType.Trace).Invoke("Create model");
                // The still-running stopwatch goes to ProfiledModelCreator, which becomes the
                // binder and so receives the Model that arg produces.
                var fun1 = new ProfiledModelCreator(sw);
                // MakeAsync turns the bind step into a cold async: nothing in arg runs until a
                // caller starts or awaits the returned value.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.Models.ChatPage.Model>(new ModelBindStep(this.arg, fun1));
            }
        }

        /// <summary>
        /// Adapter that forwards a PeerInfo to the wrapped unit-returning function unchanged. Here
        /// that function is the second stage of a curried log call.
        /// </summary>
        [Serializable]
        internal sealed class PeerInfoConsumer : Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit> next;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerInfoConsumer(Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit> next) : base()
            {
                this.next = next;
            }
            
            /// <summary>
            /// Pure pass-through: the result is whatever next returns for the same value.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Messenger.Shared.Storage.Types.PeerInfo value)
            {
                return this.next.Invoke(value);
            }
        }

        /// <summary>
        /// Wraps a curried two-argument log function taking a peer id and then a PeerInfo. Invoking
        /// it with a peer id yields a PeerInfoConsumer over the partially applied call.
        /// </summary>
        [Serializable]
        internal sealed class PeerIdToPeerInfoConsumer : Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit>> next;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerIdToPeerInfoConsumer(Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit>> next) : base()
            {
                this.next = next;
            }
            
            /// <summary>
            /// InvokeFast in PeerInfoToModelAsync calls this with the id and then immediately
            /// invokes the returned consumer with the PeerInfo. The net effect is one log entry for
            /// each pair.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit> Invoke(long peerId)
            {
                // Partial application: the id is fixed into the formatter here, and the PeerInfo
                // is supplied by the next call.
                var clo3 =  this.next.Invoke(peerId);
                return new PeerInfoConsumer(clo3);
            }
        }

        /// <summary>
        /// Stateless function that reduces a PeerData list to an option holding its head.
        /// </summary>
        [Serializable]
        internal sealed class FirstPeerData : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>>
        {
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FirstPeerData() : base()
            {
            }
            
            public override Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData> Invoke(Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.Storage.Types.PeerData> source)
            {
                // TryHead yields None for an empty list and Some of the first element otherwise;
                // any further elements are dropped. For example, [a; b] becomes Some a.
                return Microsoft.FSharp.Collections.SeqModule.TryHead<Messenger.Shared.Storage.Types.PeerData>(source);
            }
        }

        /// <summary>
        /// Adapter that forwards a PeerData option to the wrapped unit-returning function. It is
        /// the second stage of the curried "Got peer data" log call.
        /// </summary>
        [Serializable]
        internal sealed class PeerDataOptionConsumer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit> next;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerDataOptionConsumer(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit> next) : base()
            {
                this.next = next;
            }
            
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData> value)
            {
                return this.next.Invoke(value);
            }
        }

        /// <summary>
        /// Mirror of PeerIdToPeerInfoConsumer for the PeerData log: it takes the peer id, then
        /// returns a consumer of the PeerData option.
        /// </summary>
        [Serializable]
        internal sealed class PeerIdToPeerDataConsumer : Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit>> next;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerIdToPeerDataConsumer(Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit>> next) : base()
            {
                this.next = next;
            }
            
            /// <summary>
            /// Fixes the id into the curried log formatter and wraps the resulting function, so the
            /// option argument can follow.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit> Invoke(long peerId)
            {
                var clo3 =  this.next.Invoke(peerId);
                return new PeerDataOptionConsumer(clo3);
            }
        }

        /// <summary>
        /// Lazy fallback producer of PeerData built from the peer id alone. Its Invoke runs only
        /// when the fetched data is missing.
        /// </summary>
        [Serializable]
        internal sealed class PeerDataById : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Shared.Storage.Types.PeerData>
        {
            public readonly long peerId;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerDataById(long peerId) : base()
            {
                this.peerId = peerId;
            }
            
            public override Messenger.Shared.Storage.Types.PeerData Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Any id value is passed straight to PeerData.OfId; no check on the id happens
                // here.
                return Messenger.Shared.Storage.Types.PeerData.OfId(this.peerId);
            }
        }

        /// <summary>
        /// Final stage of the peer-id chain: it receives the optional PeerData and returns the
        /// async from createModelAsync.
        /// </summary>
        [Serializable]
        internal sealed class PeerDataToModelAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>>
        {
            /// <summary>
            /// The peer id and the PeerInfo are captured from PeerInfoToModelAsync, so this stage
            /// can log the id and pass the info on without re-fetching.
            /// </summary>
            public readonly long peerId;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Messenger.Shared.Storage.Types.PeerInfo peerInfo;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerDataToModelAsync(long peerId, Messenger.Shared.Storage.Types.PeerInfo peerInfo) : base()
            {
                this.peerId = peerId;
                this.peerInfo = peerInfo;
            }
            
            public override Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> Invoke(Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData> peerData)
            {
                // Builds a formatter for "%i: %A" that expects the id first and the PeerData
                // option second; %A prints the option structurally, so None is logged as such.
                var log = Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit>>>(Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, System.Tuple<long, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>>>("Got peer data for peer with id %i: %A"), Log.LogType.Verbose);
                // Applies both log arguments in a single call. The log entry is written before the
                // model is created, so it appears even if createModelAsync later fails.
                Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>>.InvokeFast<Microsoft.FSharp.Core.Unit>(new PeerIdToPeerDataConsumer(log), this.peerId, peerData);
                // DefaultWith keeps Some data as is and calls PeerDataById only for None. For
                // example, an empty result list for peer 42 becomes PeerData.OfId(42).
                return createModelAsync(this.peerInfo, Microsoft.FSharp.Core.OptionModule.DefaultWith<Messenger.Shared.Storage.Types.PeerData>(new PeerDataById(this.peerId), peerData));
            }
        }

        /// <summary>
        /// Async step that runs the PeerData-option computation and passes its result to the
        /// PeerDataToModelAsync binder, yielding a Model.
        /// </summary>
        [Serializable]
        internal sealed class PeerDataBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.Models.ChatPage.Model>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>> computation;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>> binder;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerDataBindStep(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>> binder) : base()
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// The two type arguments of Bind are the final result type, Model, and the
            /// intermediate type, the PeerData option, which links this step to the one after it.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.Models.ChatPage.Model> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.Models.ChatPage.Model, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Second stage of the chain: given the fetched PeerInfo, it logs it, starts the PeerData
        /// fetch and binds the result to the last stage.
        /// </summary>
        [Serializable]
        internal sealed class PeerInfoToModelAsync : Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>>
        {
            public readonly long peerId;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerInfoToModelAsync(long peerId) : base()
            {
                this.peerId = peerId;
            }
            
            public override Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> Invoke(Messenger.Shared.Storage.Types.PeerInfo peerInfo)
            {
                // The captured id is copied once into a local and reused for the log, the fetch
                // list and the next closure, so all three see the same value.
                var intReference = this.peerId;
                var log = Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit>>>(Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, System.Tuple<long, Messenger.Shared.Storage.Types.PeerInfo>>("Got peer with id %i: %A"), Log.LogType.Verbose);
                // Writes the "Got peer with id" Verbose entry with the id and the PeerInfo through
                // the curried adapter, before any PeerData is requested.
                Microsoft.FSharp.Core.FSharpFunc<long, Messenger.Shared.Storage.Types.PeerInfo>.InvokeFast<Microsoft.FSharp.Core.Unit>(new PeerIdToPeerInfoConsumer(log), intReference, peerInfo);
                // getAsync is given a one-element list containing only this id, and Async.map
                // applies FirstPeerData to its list result, so an empty answer turns into None
                // rather than an error.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>> arg = global::Async.map<Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.Storage.Types.PeerData>, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.Storage.Types.PeerData>>(new FirstPeerData(), Messenger.Shared.Storage.PeerData.getAsync(Microsoft.FSharp.Collections.FSharpList<long>.Cons(intReference, Microsoft.FSharp.Collections.FSharpList<long>.Empty)));
                // The next stage needs both the id, for logging and the OfId fallback, and the
                // PeerInfo, for createModelAsync, so both are captured here.
                var fun1 = new PeerDataToModelAsync(intReference, peerInfo);
                // Wraps the PeerData bind in a cold async, so the PeerData fetch begins only when
                // the returned async runs.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.Models.ChatPage.Model>(new PeerDataBindStep(arg, fun1));
            }
        }

        /// <summary>
        /// Async step that runs the PeerInfo fetch and hands the PeerInfo to PeerInfoToModelAsync,
        /// continuing with the Model async it returns.
        /// </summary>
        [Serializable]
        internal sealed class PeerInfoBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.Models.ChatPage.Model>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Control.FSharpAsync<Messenger.Shared.Storage.Types.PeerInfo> computation;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public readonly Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>> binder;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeerInfoBindStep(Microsoft.FSharp.Control.FSharpAsync<Messenger.Shared.Storage.Types.PeerInfo> computation, Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>> binder) : base()
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.Models.ChatPage.Model> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.Models.ChatPage.Model, Messenger.Shared.Storage.Types.PeerInfo>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Entry function of the peer-id chain: invoked with unit, it returns the async that runs
        /// every stage for the captured id.
        /// </summary>
        [Serializable]
        internal sealed class ModelFromPeerIdWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model>>
        {
            public readonly long peerId;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ModelFromPeerIdWorkflow(long peerId) : base()
            {
                this.peerId = peerId;
            }
            
            public override Microsoft.FSharp.Control.FSharpAsync<Messenger.Models.ChatPage.Model> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The Trace entry is written when this function is invoked, before any storage
                // access is awaited.
                Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.Unit>>(Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, long>("Creating page model by peer id %i..."), Log.LogType.Trace).Invoke(this.peerId);
                // Only the PeerInfo fetch is requested at this point; the PeerData lookup depends
                // on its result and is started later by PeerInfoToModelAsync.
                Microsoft.FSharp.Control.FSharpAsync<Messenger.Shared.Storage.Types.PeerInfo> computation = Messenger.Shared.Storage.PeerInfo.Db.getAsync(this.peerId);
                var fun1 = new PeerInfoToModelAsync(this.peerId);
                // The returned async runs three stages in order: PeerInfo fetch, then PeerData
                // fetch, then model creation. A failure in any stage propagates through the bind
                // chain and ends it.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.Models.ChatPage.Model>(new PeerInfoBindStep(computation, fun1));
            }
        }
    }
}
