/*
 * Builds the F# async workflow that runs when a message's id changes, along with small wrappers
 * for curried functions. MessageIdUpdateWorkflow logs a trace line and starts
 * Storage.Message.updateIdAsync. It then binds that to FileLinkUpdateStep, which runs
 * tryUpdateFileLinkServerIdAsync on the message media and ends with a step that returns unit. Each
 * async stage is an FSharpFunc over AsyncActivation that calls either AsyncPrimitives.Bind or
 * OnSuccess, so a stage starts only after the previous computation succeeds. The other classes
 * apply curried arguments one at a time through forwarders, and several repeat the same behaviour
 * under different names.
 */
using System;
using Messenger.Core;
using Messenger.Shared;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class Update
    {
        /// <summary>
        /// Applies the first string to CurriedFunc and wraps the partly applied result in
        /// ForwardingTitleFunc, so the second string goes through that wrapper instead of straight
        /// to the inner function.
        /// </summary>
        internal sealed class StringCurryWrapper : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> CurriedFunc;

            internal StringCurryWrapper(FSharpFunc<string, FSharpFunc<string, string>> curriedFunc)
            {
                CurriedFunc = curriedFunc;
            }

            public override FSharpFunc<string, string> Invoke(string first)
            {
                FSharpFunc<string, string> next = CurriedFunc.Invoke(first);
                return new ForwardingTitleFunc(next);
            }
        }

        /// <summary>
        /// Passes its string to Target unchanged and returns Target's result, adding no behaviour
        /// of its own.
        /// </summary>
        internal sealed class StringForwarder : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> Target;

            internal StringForwarder(FSharpFunc<string, string> target)
            {
                Target = target;
            }

            public override string Invoke(string value)
            {
                return Target.Invoke(value);
            }
        }

        /// <summary>
        /// Behaves like StringCurryWrapper but wraps the partial result in StringForwarder, so the
        /// second argument reaches the curried function's result unchanged.
        /// </summary>
        internal sealed class StringCurryRelay : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> CurriedFunc;

            internal StringCurryRelay(FSharpFunc<string, FSharpFunc<string, string>> curriedFunc)
            {
                CurriedFunc = curriedFunc;
            }

            public override FSharpFunc<string, string> Invoke(string first)
            {
                FSharpFunc<string, string> next = CurriedFunc.Invoke(first);
                return new StringForwarder(next);
            }
        }

        /// <summary>
        /// Forwards one long to Target and returns Target's Unit result as is.
        /// </summary>
        internal sealed class LongActionForwarder : FSharpFunc<long, Unit>
        {
            public FSharpFunc<long, Unit> Target;

            internal LongActionForwarder(FSharpFunc<long, Unit> target)
            {
                Target = target;
            }

            public override Unit Invoke(long value)
            {
                return Target.Invoke(value);
            }
        }

        /// <summary>
        /// Splits a two-long function into single-argument steps, with each step going through
        /// LongActionForwarder; MessageIdUpdateWorkflow uses it to feed both numbers to the log
        /// function.
        /// </summary>
        internal sealed class LongPairActionWrapper : FSharpFunc<long, FSharpFunc<long, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<long, Unit>> Target;

            internal LongPairActionWrapper(FSharpFunc<long, FSharpFunc<long, Unit>> target)
            {
                Target = target;
            }

            public override FSharpFunc<long, Unit> Invoke(long first)
            {
                FSharpFunc<long, Unit> next = Target.Invoke(first);
                return new LongActionForwarder(next);
            }
        }

        /// <summary>
        /// Finishes the async at once. null is how FSharp.Core represents the single Unit value, so
        /// OnSuccess(null) means success with no data.
        /// </summary>
        internal sealed class AsyncUnitCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal AsyncUnitCompletion()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Serves as the final binder after the file link update: it ignores its input and returns
        /// an async that succeeds immediately, so the whole chain yields unit.
        /// </summary>
        internal sealed class AsyncUnitStarterA : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal AsyncUnitStarterA()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncUnitCompletion());
            }
        }

        /// <summary>
        /// Starts computation under ctxt and calls binder with its result; binder runs only after
        /// computation succeeds, and failure or cancellation skips it.
        /// </summary>
        internal sealed class AsyncBindUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second stage of the workflow, built by MessageIdUpdateWorkflow with the same randomId
        /// and message it captured.
        /// </summary>
        internal sealed class FileLinkUpdateStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long randomId;
            public DialogMessage msg;

            internal FileLinkUpdateStep(long randomId, DialogMessage msg)
            {
                this.randomId = randomId;
                this.msg = msg;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // This only creates the async value; F# asyncs are cold, so the link update runs
                // only when the Bind in AsyncBindUnit starts it.
                FSharpAsync<Unit> updateLink = tryUpdateFileLinkServerIdAsync(randomId, msg.Media);
                // Chains the link update to AsyncUnitStarterA so this stage finishes with unit
                // after tryUpdateFileLinkServerIdAsync succeeds.
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindUnit(updateLink, new AsyncUnitStarterA()));
            }
        }

        /// <summary>
        /// Same bind logic as AsyncBindUnit. The workflow uses it to run the stored id update first
        /// and FileLinkUpdateStep second.
        /// </summary>
        internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry point of the id-change workflow: invoking it with unit builds the whole async
        /// chain from the captured randomId, new id and message.
        /// </summary>
        internal sealed class MessageIdUpdateWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public long randomId;
            public long id;
            public DialogMessage msg;

            internal MessageIdUpdateWorkflow(long randomId, long id, DialogMessage msg)
            {
                this.randomId = randomId;
                this.id = id;
                this.msg = msg;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The two %i placeholders each take a long, so the format's function type is long
                // -> long -> unit.
                var format = new PrintfFormat<FSharpFunc<long, FSharpFunc<long, Unit>>, Unit, string, Unit, Tuple<long, long>>(
                    "Updating file link for message %i (randomId = %i)");
                FSharpFunc<long, FSharpFunc<long, Unit>> log =
                    Log.kprintf<FSharpFunc<long, FSharpFunc<long, Unit>>>(Tag, format, Log.LogType.Trace);
                // InvokeFast applies both arguments in one call: id fills the first %i and
                // randomId the second. With id 42 and randomId 7 this logs "Updating file link for
                // message 42 (randomId = 7)". The log is written synchronously while the chain is
                // being built, so it appears even if a later storage step fails.
                FSharpFunc<long, long>.InvokeFast<Unit>(new LongPairActionWrapper(log), id, randomId);

                // Arguments go in the order randomId, then new id, then the message body.
                FSharpAsync<Unit> updateId = Messenger.Shared.Storage.Message.updateIdAsync(randomId, id, msg.Message);
                // Wraps the id update and the link stage in one async. If updateIdAsync fails,
                // FileLinkUpdateStep is never invoked and the file link stays unchanged.
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep(updateId, new FileLinkUpdateStep(randomId, msg)));
            }
        }

        /// <summary>
        /// Passes one long to Target and returns its result, the same behaviour as
        /// LongActionForwarder.
        /// </summary>
        internal sealed class LongActionRelay : FSharpFunc<long, Unit>
        {
            public FSharpFunc<long, Unit> Target;

            internal LongActionRelay(FSharpFunc<long, Unit> target)
            {
                Target = target;
            }

            public override Unit Invoke(long value)
            {
                return Target.Invoke(value);
            }
        }

        /// <summary>
        /// Curried two-long relay: applies the first long to Target and wraps the partial result in
        /// LongActionRelay.
        /// </summary>
        internal sealed class LongPairActionRelay : FSharpFunc<long, FSharpFunc<long, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<long, Unit>> Target;

            internal LongPairActionRelay(FSharpFunc<long, FSharpFunc<long, Unit>> target)
            {
                Target = target;
            }

            public override FSharpFunc<long, Unit> Invoke(long first)
            {
                FSharpFunc<long, Unit> next = Target.Invoke(first);
                return new LongActionRelay(next);
            }
        }

        /// <summary>
        /// Returns the second element of the pair and ignores the first; for example, (3, 9) gives
        /// 9.
        /// </summary>
        internal sealed class TupleSecondSelector : FSharpFunc<Tuple<long, long>, long>
        {
            internal TupleSecondSelector()
            {
            }

            public override long Invoke(Tuple<long, long> pair)
            {
                return pair.Item2;
            }
        }

        /// <summary>
        /// Forwards the optional id to Target as is, so both None and Some values reach it
        /// unchanged.
        /// </summary>
        internal sealed class OptionalIdForwarder : FSharpFunc<FSharpOption<long>, Unit>
        {
            public FSharpFunc<FSharpOption<long>, Unit> Target;

            internal OptionalIdForwarder(FSharpFunc<FSharpOption<long>, Unit> target)
            {
                Target = target;
            }

            public override Unit Invoke(FSharpOption<long> value)
            {
                return Target.Invoke(value);
            }
        }

        /// <summary>
        /// Applies the long first, then wraps the returned option-taking function in
        /// OptionalIdForwarder for the second argument.
        /// </summary>
        internal sealed class IdOptionalCurryWrapper : FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>> Target;

            internal IdOptionalCurryWrapper(FSharpFunc<long, FSharpFunc<FSharpOption<long>, Unit>> target)
            {
                Target = target;
            }

            public override FSharpFunc<FSharpOption<long>, Unit> Invoke(long first)
            {
                FSharpFunc<FSharpOption<long>, Unit> next = Target.Invoke(first);
                return new OptionalIdForwarder(next);
            }
        }

        /// <summary>
        /// Completes immediately with unit, the same as AsyncUnitCompletion.
        /// </summary>
        internal sealed class AsyncUnitCompletionB : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal AsyncUnitCompletionB()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Ignores its unit input and returns an async that succeeds at once via
        /// AsyncUnitCompletionB.
        /// </summary>
        internal sealed class AsyncUnitStarterB : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal AsyncUnitStarterB()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncUnitCompletionB());
            }
        }

        /// <summary>
        /// Runs computation under ctxt and then binder, with the same sequencing as AsyncBindStep.
        /// </summary>
        internal sealed class AsyncBindStepB : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindStepB(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Forwards a single long to Target unchanged.
        /// </summary>
        internal sealed class LongActionProxy : FSharpFunc<long, Unit>
        {
            public FSharpFunc<long, Unit> Target;

            internal LongActionProxy(FSharpFunc<long, Unit> target)
            {
                Target = target;
            }

            public override Unit Invoke(long value)
            {
                return Target.Invoke(value);
            }
        }

        /// <summary>
        /// Applies the first long to Target and routes the second through LongActionProxy.
        /// </summary>
        internal sealed class LongPairActionProxy : FSharpFunc<long, FSharpFunc<long, Unit>>
        {
            public FSharpFunc<long, FSharpFunc<long, Unit>> Target;

            internal LongPairActionProxy(FSharpFunc<long, FSharpFunc<long, Unit>> target)
            {
                Target = target;
            }

            public override FSharpFunc<long, Unit> Invoke(long first)
            {
                FSharpFunc<long, Unit> next = Target.Invoke(first);
                return new LongActionProxy(next);
            }
        }

        /// <summary>
        /// Reports success with the Unit value without doing any work.
        /// </summary>
        internal sealed class AsyncUnitCompletionC : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal AsyncUnitCompletionC()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Returns a new async that finishes at once through AsyncUnitCompletionC.
        /// </summary>
        internal sealed class AsyncUnitStarterC : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal AsyncUnitStarterC()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncUnitCompletionC());
            }
        }

        /// <summary>
        /// Binds computation to binder under the given activation, so binder starts only after
        /// computation succeeds.
        /// </summary>
        internal sealed class AsyncBindStepC : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncBindStepC(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed partial class LastMessageSetter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// peer and msg are stored once at construction; invoking the setter takes only unit,
            /// so these fields are its only per-call inputs.
            /// </summary>
            public long peer;
            public DialogMessage msg;

            internal LastMessageSetter(long peer, DialogMessage msg)
            {
                this.peer = peer;
                this.msg = msg;
            }
        }
    }
}
