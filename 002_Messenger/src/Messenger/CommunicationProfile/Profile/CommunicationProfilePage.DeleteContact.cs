/*
 * Implements the contact-delete flow of the communication profile page as F# async closure
 * objects, along with handling for a fetched full-user result. ShowDeleteConfirmation shows a
 * yes/no alert, and ConfirmDeleteHandler turns a yes into a deleteContacts request on the current
 * client. DeleteContactContinuation reads the reply: when the server confirms, it stores an
 * updated user entry and then continues with DeleteAddressBookContact. Each *BindStep and
 * SequenceAsyncStep class holds one computation and the function that receives its result, and
 * AsyncPrimitives.Bind runs them in that order on the caller's activation. Failures are logged
 * under the page's Tag, and the flow then ends with a completed unit async instead of throwing.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        internal sealed partial class DeleteContactContinuation : FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Called with the outcome of deleteContacts, which has three branches. A request error
            /// is logged and the flow ends. A server true updates local storage and then continues.
            /// A server false is logged together with the input user, and the flow ends. No branch
            /// rethrows the request error.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<Bool, RequestError> result)
            {
                if (result.IsError)
                {
                    RequestError error = result.ErrorValue;
                    // kprintf builds a curried logger from the format string; %A prints the error
                    // with F# structured formatting, and Invoke supplies the one argument.
                    Log.kprintf<FSharpFunc<RequestError, Unit>>(CommunicationProfilePage.Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("Can't delete contact: %A"), Log.LogType.Error).Invoke(error);
                    // Zero is an async that finishes at once with unit, so a failed request ends
                    // the chain without an exception.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                Bool deleted = result.ResultValue;
                // toBoolean maps the API's Bool to a .NET bool; only true counts as the server
                // having removed the contact.
                if (MtProto.Api.Scheme.Common.Bool.toBoolean(deleted))
                {
                    // The stored copy keeps every field of user unchanged except the second
                    // constructor argument, which is forced to false. It is wrapped in a
                    // one-element list because storeAsync takes a list.
                    FSharpAsync<Unit> storing = Messenger.Shared.Storage.User.storeAsync(FSharpList<UserEntry>.Cons(new UserEntry(user.Self, false, user.MutualContact, user.Deleted, user.Bot, user.BotChatHistory, user.BotNochats, user.Verified, user.Restricted, user.Min, user.BotInlineGeo, user.Support, user.Scam, user.Id, user.AccessHash, user.FirstName, user.LastName, user.Username, user.Phone, user.Photo, user.Status, user.BotInfoVersion, user.RestrictionReason, user.BotInlinePlaceholder, user.LangCode), FSharpList<UserEntry>.Empty));
                    // Storage must finish before DeleteAddressBookContact runs: UnitBindStep binds
                    // the storing async and hands its unit result to next.
                    FSharpFunc<Unit, FSharpAsync<Unit>> next = new DeleteAddressBookContact(user);
                    return AsyncPrimitives.MakeAsync<Unit>(new UnitBindStep(storing, next));
                }
                // Reached when the request itself succeeded but the server answered false;
                // inputUser is logged so the id and access hash that were sent can be checked.
                Log.kprintf<FSharpFunc<InputUser, Unit>>(CommunicationProfilePage.Tag, new PrintfFormat<FSharpFunc<InputUser, Unit>, Unit, string, Unit, InputUser>("Server returned false for deleteContacts, inputUser = %A"), Log.LogType.Error).Invoke(inputUser);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class AsyncBindStep2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<Bool, RequestError>> computation;
            public FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<Unit>> binder;

            internal AsyncBindStep2(FSharpAsync<FSharpResult<Bool, RequestError>> computation, FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpResult<Bool, RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Receives the answer to the confirmation alert; user is the contact the request will
        /// target.
        /// </summary>
        [Serializable]
        internal sealed class ConfirmDeleteHandler : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public UserEntry user;

            internal ConfirmDeleteHandler(UserEntry user)
            {
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(bool confirmed)
            {
                // A no answer skips the request entirely and completes with unit.
                if (confirmed)
                {
                    // The API takes an id plus an access hash; DefaultValue falls back to 0 when
                    // user.AccessHash is None, so Some 42L gives 42 and None gives 0.
                    InputUser inputUser = InputUser.NewInputUserEntry(new InputUserEntry(user.Id, OptionModule.DefaultValue<long>(0L, user.AccessHash)));
                    FSharpAsync<FSharpResult<Bool, RequestError>> execution;
                    MtProto.Client.Client.Request<Bool, RequestError> request = MtProto.Client.Api.Contacts.deleteContacts(new InputUser[] { inputUser });
                    // The client is read from Messenger.Shared.Client.current at confirmation
                    // time, not when the handler object was built.
                    Messenger.Shared.Client.MessengerClient client = Messenger.Shared.Client.current;
                    execution = MtProto.Client.Client.Request.executeAsync<Bool, RequestError>(client, request);
                    FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<Unit>> continuation = new DeleteContactContinuation(user, inputUser);
                    // The reply is routed through AsyncBindStep2 into DeleteContactContinuation,
                    // which gets both the stored entry and the exact inputUser that was sent.
                    return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep2(execution, continuation));
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Await step for the alert: runs the bool-producing computation and feeds its answer to
        /// binder, which is a ConfirmDeleteHandler in ShowDeleteConfirmation.
        /// </summary>
        [Serializable]
        internal sealed class ConfirmBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal ConfirmBindStep(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry point of the delete flow: invoked with unit, it returns the whole chain of alert,
        /// then optional request, then storage update.
        /// </summary>
        [Serializable]
        internal sealed class ShowDeleteConfirmation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UserEntry user;

            internal ShowDeleteConfirmation(UserEntry user)
            {
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The localized texts are passed as header, title, yes label and no label.
                FSharpAsync<bool> confirmation = UI.Alert.confirm(global::Localization.Resources.CommunicationProfilePage_DeleteHeader, global::Localization.Resources.CommunicationProfilePage_DeleteTitle, global::Localization.Resources.CommunicationProfilePage_Yes, global::Localization.Resources.CommunicationProfilePage_No);
                FSharpFunc<bool, FSharpAsync<Unit>> handler = new ConfirmDeleteHandler(user);
                // Nothing is shown until the returned async is run; ConfirmBindStep then awaits
                // the alert before the handler sees the answer.
                return AsyncPrimitives.MakeAsync<Unit>(new ConfirmBindStep(confirmation, handler));
            }
        }

        [Serializable]
        internal sealed class RequestErrorForwarder : FSharpFunc<RequestError, Unit>
        {
            public FSharpFunc<RequestError, Unit> continuation;

            internal RequestErrorForwarder(FSharpFunc<RequestError, Unit> continuation)
            {
                this.continuation = continuation;
            }

            public override Unit Invoke(RequestError error)
            {
                return continuation.Invoke(error);
            }
        }

        [Serializable]
        internal sealed class UserFullErrorHandlerFactory : FSharpFunc<int, FSharpFunc<RequestError, Unit>>
        {
            public FSharpFunc<int, FSharpFunc<RequestError, Unit>> continuation;

            internal UserFullErrorHandlerFactory(FSharpFunc<int, FSharpFunc<RequestError, Unit>> continuation)
            {
                this.continuation = continuation;
            }

            public override FSharpFunc<RequestError, Unit> Invoke(int userId)
            {
                FSharpFunc<RequestError, Unit> next = continuation.Invoke(userId);
                return new RequestErrorForwarder(next);
            }
        }

        [Serializable]
        internal sealed class CompleteAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteAsyncStep()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        [Serializable]
        internal sealed class CompleteAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompleteAsyncFactory()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsyncStep());
            }
        }

        [Serializable]
        internal sealed class SequenceAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal SequenceAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class UserFullResultHandler : FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>>
        {
            public UserEntry user;

            internal UserFullResultHandler(UserEntry user)
            {
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(FSharpResult<UserFull, RequestError> result)
            {
                RequestError error;
                FSharpFunc<int, FSharpFunc<RequestError, Unit>> log;
                if (result.IsError)
                {
                    error = result.ErrorValue;
                    // Logged at Trace level rather than Error, with two arguments: %i for the user
                    // id and %A for the error.
                    log = Log.kprintf<FSharpFunc<int, FSharpFunc<RequestError, Unit>>>(CommunicationProfilePage.Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<RequestError, Unit>>, Unit, string, Unit, Tuple<int, RequestError>>("Could not get full user %i. Error %A"), Log.LogType.Trace);
                    // InvokeFast applies both arguments in one call; the factory adapts the
                    // curried logger, which takes the id first and then the error.
                    FSharpFunc<int, RequestError>.InvokeFast<Unit>(new UserFullErrorHandlerFactory(log), user.Id, error);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                UserFull userFull = result.ResultValue;
                // A single UserFull goes to upsertAsync as a one-element list, and the flow ends
                // after the upsert through CompleteAsyncFactory.
                FSharpAsync<Unit> upserting = Messenger.Shared.Storage.UsersFull.upsertAsync(FSharpList<UserFull>.Cons(userFull, FSharpList<UserFull>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new CompleteAsyncFactory();
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsyncStep(upserting, next));
            }
        }

        [Serializable]
        internal sealed class UserFullBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<UserFull, RequestError>> computation;
            public FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>> binder;

            internal UserFullBindStep(FSharpAsync<FSharpResult<UserFull, RequestError>> computation, FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpResult<UserFull, RequestError>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class BoolResultForwarder : FSharpFunc<FSharpResult<Bool, RequestError>, Unit>
        {
            public FSharpFunc<FSharpResult<Bool, RequestError>, Unit> continuation;

            internal BoolResultForwarder(FSharpFunc<FSharpResult<Bool, RequestError>, Unit> continuation)
            {
                this.continuation = continuation;
            }

            public override Unit Invoke(FSharpResult<Bool, RequestError> result)
            {
                return continuation.Invoke(result);
            }
        }

        [Serializable]
        internal sealed class BoolResultForwarderFactory : FSharpFunc<int, FSharpFunc<FSharpResult<Bool, RequestError>, Unit>>
        {
            public FSharpFunc<int, FSharpFunc<FSharpResult<Bool, RequestError>, Unit>> continuation;

            internal BoolResultForwarderFactory(FSharpFunc<int, FSharpFunc<FSharpResult<Bool, RequestError>, Unit>> continuation)
            {
                this.continuation = continuation;
            }

            public override FSharpFunc<FSharpResult<Bool, RequestError>, Unit> Invoke(int userId)
            {
                FSharpFunc<FSharpResult<Bool, RequestError>, Unit> next = continuation.Invoke(userId);
                return new BoolResultForwarder(next);
            }
        }

        [Serializable]
        internal abstract partial class DeleteContactState : FSharpFunc<FSharpResult<Bool, RequestError>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Shared delete state: user is the stored entry being changed, and inputUser is the id
            /// and access hash sent to deleteContacts.
            /// </summary>
            public UserEntry user;
            public InputUser inputUser;

            internal DeleteContactState(UserEntry user, InputUser inputUser)
            {
                this.user = user;
                this.inputUser = inputUser;
            }
        }
    }
}
