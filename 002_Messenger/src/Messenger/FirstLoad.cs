/*
 * Builds the login step that fetches the signed-in account's full profile and saves it locally,
 * together with small function objects for peers and dialogs. FetchSelfFullUser sends the
 * full-user request and hands the result to HandleUserFullResult, which does nothing on an error.
 * On success, when the profile holds a user entry, the steps run in a fixed order: store the user,
 * store its peer data, load notification settings, then copy the phone number into the shared
 * config. The full profile is upserted after that part in every success case. Each step's Invoke
 * builds the next async only when it runs, and each binder class runs one computation and then
 * hands its result to a continuation.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static MtProto.Client.Api;
using static MtProto.Client.Client;
using static Messenger.Shared.SystemTypes;

namespace Messenger
{
    /// <summary>
    /// Functions that are performed when
    /// logging in.
    /// </summary>
    public static partial class FirstLoad
    {
        /// <summary>
        /// Writes a phone number into the process-wide current config and returns null, which is
        /// how F# represents the unit value at runtime.
        /// </summary>
        [Serializable]
        internal sealed class PhoneNumberSetter : FSharpFunc<string, Unit>
        {
            internal PhoneNumberSetter()
            {
            }

            public override Unit Invoke(string phoneNumber)
            {
                Messenger.Shared.Config.Current.PhoneNumber = phoneNumber;
                return null;
            }
        }

        [Serializable]
        internal sealed class PhoneNumberApplier : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UserEntry item;

            internal PhoneNumberApplier(UserEntry item)
            {
                this.item = item;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Option.iter calls the setter only when item.Phone is Some, so a user entry
                // without a phone leaves the configured number unchanged.
                OptionModule.Iterate<string>(new PhoneNumberSetter(), item.Phone);
                // Zero completes at once with unit, which makes this the last step of the user
                // chain.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Runs the notification-settings load and, once it succeeds, continues in the same async
        /// context with the phone-number step.
        /// </summary>
        [Serializable]
        internal sealed class PhoneNumberBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal PhoneNumberBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind starts the computation and passes its result to the binder, then continues
                // with the async the binder returns. If the computation fails, the binder is never
                // called.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Third step of the user chain: loads notification settings through the client, then
        /// applies the phone number from the stored user.
        /// </summary>
        [Serializable]
        internal sealed class NotificationSettingsLoader : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProtoClient client;
            public UserEntry item;

            internal NotificationSettingsLoader(MtProtoClient client, UserEntry item)
            {
                this.client = client;
                this.item = item;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> loadSettings = Messenger.Shared.Storage.NotificationSettings.loadAsync(client);
                FSharpFunc<Unit, FSharpAsync<Unit>> applyPhoneNumber = new PhoneNumberApplier(item);
                // MakeAsync only wraps the binder, so neither the load nor the phone update starts
                // until the returned async is run.
                return AsyncPrimitives.MakeAsync<Unit>(new PhoneNumberBinder(loadSettings, applyPhoneNumber));
            }
        }

        /// <summary>
        /// Orders the peer-data store before the notification-settings loader.
        /// </summary>
        [Serializable]
        internal sealed class NotificationSettingsBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal NotificationSettingsBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Second step of the user chain: stores the user as peer data, then moves on to the
        /// settings load.
        /// </summary>
        [Serializable]
        internal sealed class StoreUserPeer : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProtoClient client;
            public UserEntry item;

            internal StoreUserPeer(MtProtoClient client, UserEntry item)
            {
                this.client = client;
                this.item = item;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Builds a one-element F# list by consing onto Empty, so the store receives only
                // this user's peer record.
                FSharpAsync<Unit> storePeer = Messenger.Shared.Storage.PeerData.storeAsync(
                    FSharpList<Messenger.Shared.Storage.Types.PeerData>.Cons(
                        Messenger.Shared.Storage.Types.PeerData.OfUserEntry(item),
                        FSharpList<Messenger.Shared.Storage.Types.PeerData>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> loadSettings = new NotificationSettingsLoader(client, item);
                // The settings loader is passed as a continuation, so it is created and run only
                // after the peer store succeeds.
                return AsyncPrimitives.MakeAsync<Unit>(new NotificationSettingsBinder(storePeer, loadSettings));
            }
        }

        /// <summary>
        /// Runs the user-record store first and the peer-data step after it.
        /// </summary>
        [Serializable]
        internal sealed class StoreUserPeerBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal StoreUserPeerBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Ends an async at once by calling the success continuation with unit, which is null at
        /// runtime.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal CompleteUnit()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Continuation that ignores its unit argument and returns an already-finished async,
        /// closing the upsert step.
        /// </summary>
        [Serializable]
        internal sealed class EmptyAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal EmptyAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteUnit());
            }
        }

        /// <summary>
        /// Runs the full-user upsert and then EmptyAsync, so the step yields unit once the upsert
        /// finishes.
        /// </summary>
        [Serializable]
        internal sealed class UserFullUpsertBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal UserFullUpsertBinder(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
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
        /// Saves the full profile through the UsersFull upsert, wrapped in a one-element array.
        /// </summary>
        [Serializable]
        internal sealed class UpsertUserFull : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public UserFull user;

            internal UpsertUserFull(UserFull user)
            {
                this.user = user;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> upsert = Messenger.Shared.Storage.UsersFull.upsertAsync(new UserFull[] { user });
                FSharpFunc<Unit, FSharpAsync<Unit>> done = new EmptyAsync();
                return AsyncPrimitives.MakeAsync<Unit>(new UserFullUpsertBinder(upsert, done));
            }
        }

        /// <summary>
        /// Ignores the unit from the previous step and returns a prebuilt computation, so a ready
        /// async can serve as the second half of a Bind.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ContinueWithComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Joins the user chain, or its empty replacement, with the full-profile upsert. The upsert
        /// starts only after the first part completes, and a failure in the first part stops it.
        /// </summary>
        [Serializable]
        internal sealed class ChainedPartsBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal ChainedPartsBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class HandleUserFullResult : FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>>
        {
            public MtProtoClient client;

            internal HandleUserFullResult(MtProtoClient client)
            {
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(FSharpResult<UserFull, RequestError> result)
            {
                // A request error ends the step quietly with unit: nothing is stored and no
                // exception is raised here.
                if (result.IsError)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                UserFull userFull = result.ResultValue;
                FSharpAsync<Unit> storeUser;
                // Only the UserEntry case is stored as a user and a peer. For any other case the
                // user part becomes an empty async, but the full profile is still upserted below.
                if (userFull.User is MtProto.Api.Scheme.Common.User.UserEntry entry)
                {
                    UserEntry item = entry.Item;
                    FSharpAsync<Unit> store = Messenger.Shared.Storage.User.storeAsync(new UserEntry[] { item });
                    FSharpFunc<Unit, FSharpAsync<Unit>> storePeer = new StoreUserPeer(client, item);
                    // The store and the later steps are chained as user store, peer store,
                    // settings load, then phone number. Each starts only when the previous one
                    // succeeds.
                    storeUser = AsyncPrimitives.MakeAsync<Unit>(new StoreUserPeerBinder(store, storePeer));
                }
                else
                {
                    storeUser = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Delay postpones building the upsert until the first part has finished, so
                // UpsertUserFull.Invoke does not run earlier.
                FSharpAsync<Unit> upsert = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new UpsertUserFull(userFull));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinueWithComputation(upsert);
                return AsyncPrimitives.MakeAsync<Unit>(new ChainedPartsBinder(storeUser, next));
            }
        }

        /// <summary>
        /// Waits for the request's Result and passes it to the handler. Unlike the other binders,
        /// the value it binds is a Result rather than unit.
        /// </summary>
        [Serializable]
        internal sealed class AwaitUserFullRequest : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<UserFull, RequestError>> computation;
            public FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>> binder;

            internal AwaitUserFullRequest(FSharpAsync<FSharpResult<UserFull, RequestError>> computation, FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, FSharpResult<UserFull, RequestError>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry step for loading the signed-in user's full profile; the caller must run the
        /// returned async for anything to happen.
        /// </summary>
        [Serializable]
        internal sealed class FetchSelfFullUser : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public MtProtoClient client;

            internal FetchSelfFullUser(MtProtoClient client)
            {
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // InputUserSelf asks for the account the client is signed in as, so no user id is
                // needed.
                FSharpAsync<FSharpResult<UserFull, RequestError>> userSelf = Request.executeAsync<UserFull, RequestError>(client, Users.getFullUser(InputUser.InputUserSelf));
                FSharpFunc<FSharpResult<UserFull, RequestError>, FSharpAsync<Unit>> handleResult = new HandleUserFullResult(client);
                // The handler receives the client so the later settings load can use the same
                // connection.
                return AsyncPrimitives.MakeAsync<Unit>(new AwaitUserFullRequest(userSelf, handleResult));
            }
        }

        /// <summary>
        /// Passes a dialogs result through filterGetDialogs; the input and output share the same
        /// Result type.
        /// </summary>
        [Serializable]
        internal sealed class FilterDialogsResult : FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, RequestError>, FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, RequestError>>
        {
            internal FilterDialogsResult()
            {
            }

            public override FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, RequestError> Invoke(FSharpResult<MtProto.Api.Scheme.Messages.Dialogs, RequestError> result)
            {
                return filterGetDialogs<RequestError>(result);
            }
        }

        /// <summary>
        /// Converts a user entry into the peer-data record used by the peer store, the same
        /// conversion StoreUserPeer applies to a single user.
        /// </summary>
        [Serializable]
        internal sealed class ToPeerData : FSharpFunc<UserEntry, Messenger.Shared.Storage.Types.PeerData>
        {
            internal ToPeerData()
            {
            }

            public override Messenger.Shared.Storage.Types.PeerData Invoke(UserEntry entry)
            {
                return Messenger.Shared.Storage.Types.PeerData.OfUserEntry(entry);
            }
        }

        /// <summary>
        /// Yields Some user id when the peer's id identifies a user, and None otherwise.
        /// </summary>
        [Serializable]
        internal sealed class ResolveUserPeerId : FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, FSharpOption<int>>
        {
            internal ResolveUserPeerId()
            {
            }

            public override FSharpOption<int> Invoke(Messenger.Shared.Storage.Types.PeerInfo peer)
            {
                FSharpOption<int> userId = Messenger.Shared.SystemTypes.Peer.TryGetUserId(peer.Id);
                // F# represents None as null, so a null check is how an absent id is detected.
                if (userId != null)
                {
                    // Wraps the id again in a new Some. For a peer whose id maps to no user, the
                    // null below is None.
                    return FSharpOption<int>.Some(userId.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Yields Some chat id when the peer's id identifies a chat, and None otherwise, using the
        /// same null-as-None check.
        /// </summary>
        [Serializable]
        internal sealed class ResolveChatPeerId : FSharpFunc<Messenger.Shared.Storage.Types.PeerInfo, FSharpOption<int>>
        {
            internal ResolveChatPeerId()
            {
            }

            public override FSharpOption<int> Invoke(Messenger.Shared.Storage.Types.PeerInfo peer)
            {
                FSharpOption<int> chatId = Messenger.Shared.SystemTypes.Peer.TryGetChatId(peer.Id);
                if (chatId != null)
                {
                    return FSharpOption<int>.Some(chatId.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Turns getFullUser into a function value that takes an id and returns its async step.
        /// </summary>
        [Serializable]
        internal sealed class FullUserGetter : FSharpFunc<int, FSharpAsync<Unit>>
        {
            internal FullUserGetter()
            {
            }

            public override FSharpAsync<Unit> Invoke(int id)
            {
                return getFullUser(id);
            }
        }

        /// <summary>
        /// Turns getFullChat into a function value that takes an id and returns its async step.
        /// </summary>
        [Serializable]
        internal sealed class FullChatGetter : FSharpFunc<int, FSharpAsync<Unit>>
        {
            internal FullChatGetter()
            {
            }

            public override FSharpAsync<Unit> Invoke(int id)
            {
                return getFullChat(id);
            }
        }
    }
}
