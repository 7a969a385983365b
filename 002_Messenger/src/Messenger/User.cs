/*
 * Implements an asynchronous insert-if-absent for a user entry. insertIfNotExistsAsync wraps
 * InsertIfMissingStep in a delayed async, which looks the entry up by Id in shared storage and
 * binds the optional result to StoreIfMissing. StoreIfMissing stores the entry as a one-item list
 * only when the lookup found nothing, then continues through DelayedStart, whose async just
 * completes with unit. The two Bind classes hold a computation and its continuation for
 * AsyncPrimitives.Bind, so the steps run strictly in order: lookup, decision, store, completion.
 */
using MtProto.Api.Scheme.Common;
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using Microsoft.FSharp.Control;

namespace Messenger {
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class User {
        [Serializable]
        internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SuccessContinuation() {
            }

            /// <summary>
            /// Completes the activation at once with the unit value, represented as null, so the
            /// async built on it does no work.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class DelayedStart : FSharpFunc<Unit, FSharpAsync<Unit>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DelayedStart() {
            }

            /// <summary>
            /// Ignores its unit argument and yields an immediately finishing async, which ends the
            /// workflow after the store.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg2) {
                return AsyncPrimitives.MakeAsync<Unit>(new Messenger.User.SuccessContinuation());
            }
        }

        [Serializable]
        internal sealed class BindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindComputation(
                FSharpAsync<Unit> computation,
                FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation and passes its unit result to binder in the same activation, so the
            /// store finishes before the final step starts.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        [Serializable]
        internal sealed class StoreIfMissing : FSharpFunc<FSharpOption<UserEntry>, FSharpAsync<Unit>> {
            /// <summary>
            /// Captured so the continuation still has the entry once the lookup returns.
            /// </summary>
            public UserEntry user;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StoreIfMissing(UserEntry user) {
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(FSharpOption<UserEntry> _arg1) {
                // F# represents None as null, so null here means getAsync found no entry with this
                // Id.
                if (_arg1 == null) {
                    // storeAsync takes a list, so the single entry is consed onto the empty list,
                    // giving [user].
                    FSharpAsync<Unit> computation = Messenger.Shared.Storage.User.storeAsync(FSharpList<UserEntry>.Cons(this.user, FSharpList<UserEntry>.Empty));
                    FSharpFunc<Unit, FSharpAsync<Unit>> binder = new Messenger.User.DelayedStart();
                    return AsyncPrimitives.MakeAsync<Unit>(new Messenger.User.BindComputation(computation, binder));
                }
                // The entry already exists: Zero completes without touching storage, so a repeated
                // call for the same Id skips the store.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class BindLookup : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpOption<UserEntry>> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<UserEntry>, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindLookup(
                FSharpAsync<FSharpOption<UserEntry>> computation,
                FSharpFunc<FSharpOption<UserEntry>, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Feeds the lookup's option result to binder, which decides whether a store is
                // needed.
                return AsyncPrimitives.Bind<Unit, FSharpOption<UserEntry>>(ctxt, this.computation, this.binder);
            }
        }

        [Serializable]
        internal sealed class InsertIfMissingStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public UserEntry user;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InsertIfMissingStep(UserEntry user) {
                this.user = user;
            }

            /// <summary>
            /// Runs each time the delayed async is started, so every run does a fresh lookup
            /// instead of one made when insertIfNotExistsAsync was called.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) {
                FSharpAsync<FSharpOption<UserEntry>> computation = Messenger.Shared.Storage.User.getAsync(this.user.Id);
                FSharpFunc<FSharpOption<UserEntry>, FSharpAsync<Unit>> binder = new Messenger.User.StoreIfMissing(this.user);
                return AsyncPrimitives.MakeAsync<Unit>(new Messenger.User.BindLookup(computation, binder));
            }
        }

        /// <summary>
        /// Storage is not touched until the returned async is run.
        /// </summary>
        public static FSharpAsync<Unit> insertIfNotExistsAsync(UserEntry user) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Messenger.User.InsertIfMissingStep(user));
        }
    }
}
