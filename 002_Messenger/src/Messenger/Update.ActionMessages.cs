/*
 * Builds F# asynchronous computations of type FSharpAsync<Unit> out of small function objects, and
 * adapts curried chat-action handlers. The async types play three roles. Activation bodies call
 * ctxt.OnSuccess with unit. Starters wrap such a body, or another callback, in
 * AsyncPrimitives.MakeAsync. Bind steps hold a computation and a binder and call
 * AsyncPrimitives.Bind, so the binder's async runs only after the computation succeeds.
 * HandleMessageStep is the branch point: a MessageService message goes to abxz, and any other
 * message gets fprocessMsg followed by a DeferredMessageStep. The handler classes store a Next
 * function in a public field set by their constructor and forward every call to it.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public static partial class Update
    {
        internal sealed partial class DeferredMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Invoke ignores its unit argument and returns an async that does nothing until
            /// started; then it hands its activation to a new CompletedSuccessCallback, so each
            /// call yields a fresh async.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompletedSuccessCallback());
            }
        }

        /// <summary>
        /// Async body that runs fprocessMsg and then the async produced by binder;
        /// HandleMessageStep creates it with a DeferredMessageStep as the binder.
        /// </summary>
        [Serializable]
        internal sealed class BindProcessMessage : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> fprocessMsg;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindProcessMessage(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.fprocessMsg = fprocessMsg;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind starts fprocessMsg in the caller's activation context; when it succeeds
                // with unit, binder is invoked with that unit and its async continues in the same
                // context, while an exception or cancellation goes straight to ctxt's handlers and
                // binder never runs.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, fprocessMsg, binder);
            }
        }

        /// <summary>
        /// Step that captures a message and its processing computation and, when invoked with unit,
        /// chooses how to sequence them.
        /// </summary>
        [Serializable]
        internal sealed class HandleMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Message msg;
            public FSharpAsync<Unit> fprocessMsg;

            internal HandleMessageStep(Message msg, FSharpAsync<Unit> fprocessMsg)
            {
                this.msg = msg;
                this.fprocessMsg = fprocessMsg;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Only a Message.MessageService value takes this branch; any other case, and a
                // null msg (which fails the is test), falls through to the default chain.
                if (msg is Message.MessageService)
                {
                    // The service message goes to abxz together with fprocessMsg and a null third
                    // argument, and the async abxz returns is passed back unchanged.
                    return abxz(msg, fprocessMsg, null);
                }
                // For every non-service case the result is
                // MakeAsync(BindProcessMessage(fprocessMsg, DeferredMessageStep)), which runs
                // fprocessMsg first and only then the deferred step.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new DeferredMessageStep();
                return AsyncPrimitives.MakeAsync<Unit>(new BindProcessMessage(fprocessMsg, binder));
            }
        }

        /// <summary>
        /// Async body that completes at once, reporting success with unit through the activation
        /// without running anything else.
        /// </summary>
        [Serializable]
        internal sealed class UnitSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal UnitSuccessActivation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // F# represents unit as null, so passing null here is the unit result, not a
                // missing value.
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Binder that ignores its unit input and returns a fresh async which succeeds immediately;
        /// placed after a Bind, it makes the chain end with unit.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new UnitSuccessActivation());
            }
        }

        /// <summary>
        /// Same Bind shape as BindProcessMessage: fprocessMsg runs first, then whatever async
        /// binder returns, and a failure skips binder.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> fprocessMsg;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitContinuation(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.fprocessMsg = fprocessMsg;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, fprocessMsg, binder);
            }
        }

        /// <summary>
        /// Wraps a MessageService handler; Invoke forwards the message to Next and returns its unit
        /// result unchanged, so it behaves exactly like Next.
        /// </summary>
        [Serializable]
        internal sealed class MessageServiceHandler : FSharpFunc<MessageService, Unit>
        {
            public FSharpFunc<MessageService, Unit> Next;

            internal MessageServiceHandler(FSharpFunc<MessageService, Unit> next)
            {
                this.Next = next;
            }

            public override Unit Invoke(MessageService message)
            {
                // A null Next is not rejected by the constructor, so it throws
                // NullReferenceException here, on first use.
                return Next.Invoke(message);
            }
        }

        /// <summary>
        /// Curried adapter for a chat delete-user action: it applies Next to get the per-message
        /// handler and wraps that in a MessageServiceHandler, so f.Invoke(action).Invoke(message)
        /// ends in Next.Invoke(action).Invoke(message).
        /// </summary>
        [Serializable]
        internal sealed class ChatDeleteUserHandler : FSharpFunc<MessageActionChatDeleteUser, FSharpFunc<MessageService, Unit>>
        {
            public FSharpFunc<MessageActionChatDeleteUser, FSharpFunc<MessageService, Unit>> Next;

            internal ChatDeleteUserHandler(FSharpFunc<MessageActionChatDeleteUser, FSharpFunc<MessageService, Unit>> next)
            {
                this.Next = next;
            }

            public override FSharpFunc<MessageService, Unit> Invoke(MessageActionChatDeleteUser action)
            {
                // Next is applied once per action, so any work done in Next's first stage happens
                // when the action is supplied, before any message is passed.
                FSharpFunc<MessageService, Unit> handler = Next.Invoke(action);
                return new MessageServiceHandler(handler);
            }
        }

        /// <summary>
        /// Immediate-success body with the same effect as UnitSuccessActivation.
        /// </summary>
        [Serializable]
        internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal UnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Starter for UnitSuccessContinuation; each call builds a new async.
        /// </summary>
        [Serializable]
        internal sealed class StartUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StartUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new UnitSuccessContinuation());
            }
        }

        /// <summary>
        /// Bind step with the same ordering and failure rules as BindProcessMessage.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> fprocessMsg;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindUnitStep(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.fprocessMsg = fprocessMsg;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, fprocessMsg, binder);
            }
        }

        /// <summary>
        /// Forwarder with the same behavior as MessageServiceHandler; ChatDeleteUserForwarder wraps
        /// its handler in this type.
        /// </summary>
        [Serializable]
        internal sealed class ServiceMessageHandler : FSharpFunc<MessageService, Unit>
        {
            public FSharpFunc<MessageService, Unit> Next;

            internal ServiceMessageHandler(FSharpFunc<MessageService, Unit> next)
            {
                this.Next = next;
            }

            public override Unit Invoke(MessageService message)
            {
                return Next.Invoke(message);
            }
        }

        /// <summary>
        /// Same currying as ChatDeleteUserHandler, but the resulting handler is wrapped in a
        /// ServiceMessageHandler.
        /// </summary>
        [Serializable]
        internal sealed class ChatDeleteUserForwarder : FSharpFunc<MessageActionChatDeleteUser, FSharpFunc<MessageService, Unit>>
        {
            public FSharpFunc<MessageActionChatDeleteUser, FSharpFunc<MessageService, Unit>> Next;

            internal ChatDeleteUserForwarder(FSharpFunc<MessageActionChatDeleteUser, FSharpFunc<MessageService, Unit>> next)
            {
                this.Next = next;
            }

            public override FSharpFunc<MessageService, Unit> Invoke(MessageActionChatDeleteUser action)
            {
                FSharpFunc<MessageService, Unit> handler = Next.Invoke(action);
                return new ServiceMessageHandler(handler);
            }
        }

        /// <summary>
        /// Forwarder that ChatAddUserHandler wraps its handler in; it calls Next with the same
        /// message.
        /// </summary>
        [Serializable]
        internal sealed class MessageServiceForwarder : FSharpFunc<MessageService, Unit>
        {
            public FSharpFunc<MessageService, Unit> Next;

            internal MessageServiceForwarder(FSharpFunc<MessageService, Unit> next)
            {
                this.Next = next;
            }

            public override Unit Invoke(MessageService message)
            {
                return Next.Invoke(message);
            }
        }

        /// <summary>
        /// Add-user counterpart of ChatDeleteUserHandler: it applies Next to the
        /// MessageActionChatAddUser action, then wraps the returned handler in a
        /// MessageServiceForwarder.
        /// </summary>
        [Serializable]
        internal sealed class ChatAddUserHandler : FSharpFunc<MessageActionChatAddUser, FSharpFunc<MessageService, Unit>>
        {
            public FSharpFunc<MessageActionChatAddUser, FSharpFunc<MessageService, Unit>> Next;

            internal ChatAddUserHandler(FSharpFunc<MessageActionChatAddUser, FSharpFunc<MessageService, Unit>> next)
            {
                this.Next = next;
            }

            public override FSharpFunc<MessageService, Unit> Invoke(MessageActionChatAddUser action)
            {
                FSharpFunc<MessageService, Unit> handler = Next.Invoke(action);
                return new MessageServiceForwarder(handler);
            }
        }

        /// <summary>
        /// Immediate-success body that StartSuccessAsync wraps.
        /// </summary>
        [Serializable]
        internal sealed class SuccessUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal SuccessUnitActivation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Starter that returns a new async around a SuccessUnitActivation on each call.
        /// </summary>
        [Serializable]
        internal sealed class StartSuccessAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StartSuccessAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new SuccessUnitActivation());
            }
        }

        /// <summary>
        /// Bind step: fprocessMsg first, then binder's async, with failures bypassing binder.
        /// </summary>
        [Serializable]
        internal sealed class BindSuccessStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> fprocessMsg;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindSuccessStep(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.fprocessMsg = fprocessMsg;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, fprocessMsg, binder);
            }
        }

        /// <summary>
        /// Immediate-success body that StartSuccessContinuation wraps.
        /// </summary>
        [Serializable]
        internal sealed class SuccessUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal SuccessUnitContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess((Unit)null);
            }
        }

        /// <summary>
        /// Binder that ProcessMessageStep places after fprocessMsg so that the chain ends with a
        /// unit success.
        /// </summary>
        [Serializable]
        internal sealed class StartSuccessContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal StartSuccessContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new SuccessUnitContinuation());
            }
        }

        [Serializable]
        internal sealed class BindStartStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> fprocessMsg;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindStartStep(FSharpAsync<Unit> fprocessMsg, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.fprocessMsg = fprocessMsg;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, fprocessMsg, binder);
            }
        }

        /// <summary>
        /// Each time it is invoked, builds the async "run fprocessMsg, then succeed with unit".
        /// </summary>
        [Serializable]
        internal sealed class ProcessMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> fprocessMsg;

            internal ProcessMessageStep(FSharpAsync<Unit> fprocessMsg)
            {
                this.fprocessMsg = fprocessMsg;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Traced: Invoke(unit) returns MakeAsync(BindStartStep(fprocessMsg,
                // StartSuccessContinuation)). When started, fprocessMsg runs and its unit result
                // goes to StartSuccessContinuation, whose async calls OnSuccess(null). If
                // fprocessMsg throws, the continuation is skipped and the error reaches the
                // caller's handlers.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new StartSuccessContinuation();
                return AsyncPrimitives.MakeAsync<Unit>(new BindStartStep(fprocessMsg, binder));
            }
        }

        /// <summary>
        /// General Bind step over any unit computation and binder, with the same ordering as the
        /// fprocessMsg steps.
        /// </summary>
        [Serializable]
        internal sealed class ComputationBinder2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal ComputationBinder2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // A computation that never completes leaves binder uncalled and the activation
                // pending.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class EmptyActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Has no fields to set; the constructor only creates the instance.
            /// </summary>
            internal EmptyActivation()
            {
            }
        }
    }
}
