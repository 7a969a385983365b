/*
 * Bridges a call to Android's telecom system. register places an outgoing call, or announces an
 * incoming one, on the app's self-managed phone account and then waits on a TaskCompletionSource.
 * A handler on Service.event completes it. CallConnectionService is the other half: telecom calls
 * it back for each request, and it publishes the new connection or the refusal as an OnAddOutgoing
 * or OnAddIncoming event. The call's internalId travels in the request's extras, which is how the
 * waiting handler tells its own call's connection from others.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Telecom;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using ConnectionResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<Messenger.Android.Platform.Calls.Service.Connection>, System.Exception>;

namespace Messenger.Android.Platform.Calls
{
    /// <summary>
    /// Registers a call with the telecom system through the app's self-managed phone account (served by
    /// CallConnectionService) and waits until the service reports the call's connection. With no context there is
    /// no telecom system to ask: the call goes on without a connection (Ok None).
    /// </summary>
    public static class TelecomApi
    {
        /// <summary>
        /// The extras key under which register stores the call's internalId and
        /// CallConnectionService.create reads it back, tying a telecom connection to its app call.
        /// </summary>
        internal const string InternalCallIdExtra = "InternalCallId";

        /// <summary>
        /// A fresh handle is built on each call, but always with the same service component and the
        /// same id, so registration and placing name one account.
        /// </summary>
        internal static PhoneAccountHandle accountHandle(Context context) =>
            new PhoneAccountHandle(new ComponentName(context, Java.Lang.Class.FromType(typeof(CallConnectionService))), "Messenger");

        public static FSharpAsync<ConnectionResult> registerOutgoingCall(Models.InternalCall call) => register(call, true);

        public static FSharpAsync<ConnectionResult> registerIncomingCall(Models.InternalCall call) => register(call, false);

        /// <summary>
        /// The body sits inside Delay, so nothing is registered until the returned async is
        /// started, and each start registers the call again.
        /// </summary>
        static FSharpAsync<ConnectionResult> register(Models.InternalCall call, bool outgoing)
        {
            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<ConnectionResult>>(_ =>
            {
                FSharpOption<Context> context = Static.CurrentContext;
                if (context == null)
                    return builder.Return(ConnectionResult.NewOk(null));
                // RunContinuationsAsynchronously keeps the awaiting code from running inline on
                // the thread that completes tcs, so the service callback that raised the event is
                // not held up by it.
                var tcs = new TaskCompletionSource<ConnectionResult>(TaskCreationOptions.RunContinuationsAsynchronously);
                // The handler is added before the call is placed, so the service's answer can't be missed; it
                // takes the first connection of this call (or the first failure) and removes itself.
                FSharpHandler<Service.ConnectionEventType> handler = null;
                handler = (sender, e) =>
                {
                    // Picks out the event kind for this call's direction; a None result means the
                    // event is of some other kind and is ignored.
                    var added = outgoing ? CallsApi.matchAddOutgoing(e) : CallsApi.matchAddIncoming(e);
                    // A successful connection with a different internalCallId is skipped, but an
                    // error of the matching direction is taken whichever call it came from, since
                    // the failure event carries no connection to compare.
                    if (added == null || (added.Value.IsOk && added.Value.ResultValue.internalCallId != call.internalId))
                        return;
                    Service.@event.Publish.RemoveHandler(handler);
                    // TrySetResult rather than SetResult: if tcs already holds a result, a second
                    // completion is ignored instead of throwing.
                    tcs.TrySetResult(added.Value.IsOk
                        ? ConnectionResult.NewOk(FSharpOption<Service.Connection>.Some(added.Value.ResultValue))
                        : ConnectionResult.NewError(added.Value.ErrorValue));
                };
                Service.@event.Publish.AddHandler(handler);
                try
                {
                    var handle = accountHandle(context.Value);
                    var telecom = (TelecomManager)context.Value.GetSystemService(Context.TelecomService);
                    // The account is registered on every call before it is used;
                    // CapabilitySelfManaged marks it as an account whose calls the app presents
                    // itself.
                    telecom.RegisterPhoneAccount(PhoneAccount.InvokeBuilder(handle, "Messenger").SetCapabilities(PhoneAccount.CapabilitySelfManaged).Build());
                    // callExtras carries the internalId. Outgoing calls pass it under
                    // ExtraOutgoingCallExtras and incoming ones under ExtraIncomingCallExtras,
                    // which telecom hands on in the ConnectionRequest's extras.
                    var callExtras = new Bundle();
                    callExtras.PutString(InternalCallIdExtra, call.internalId);
                    var extras = new Bundle();
                    if (outgoing)
                    {
                        extras.PutParcelable(TelecomManager.ExtraPhoneAccountHandle, handle);
                        extras.PutBundle(TelecomManager.ExtraOutgoingCallExtras, callExtras);
                        // The other party's UserId becomes the call address; for example, a UserId
                        // of 42 gives the URI tel:42.
                        telecom.PlaceCall(global::Android.Net.Uri.Parse("tel:" + call.call.UserId), extras);
                    }
                    else
                    {
                        extras.PutBundle(TelecomManager.ExtraIncomingCallExtras, callExtras);
                        telecom.AddNewIncomingCall(handle, extras);
                    }
                }
                catch (Exception e)
                {
                    // When registering or placing throws, no service callback can follow. The
                    // handler is removed here and the exception completes the wait at once.
                    Service.@event.Publish.RemoveHandler(handler);
                    tcs.TrySetResult(ConnectionResult.NewError(e));
                }
                // The async resumes with whichever result completed tcs first, from the handler or
                // from the catch above.
                return FSharpAsync.AwaitTask(tcs.Task);
            }));
        }
    }

    /// <summary>
    /// The app's ConnectionService: telecom asks it for each registered call's connection, and it reports the
    /// connection (or the failure) on Service.event, where TelecomApi waits for it.
    /// </summary>
    [global::Android.App.ServiceAttribute(Permission = "android.permission.BIND_TELECOM_CONNECTION_SERVICE", Exported = true)]
    [global::Android.App.IntentFilterAttribute(new[] { ConnectionService.ServiceInterface })]
    public class CallConnectionService : ConnectionService
    {
        public override void OnCreate()
        {
            base.OnCreate();
            // Publishes the running service so other code can reach it; OnDestroy sets it back to
            // None before the base teardown.
            Service.connectionServiceInstance = FSharpOption<global::Android.App.Service>.Some(this);
        }

        public override void OnDestroy()
        {
            Service.connectionServiceInstance = null;
            base.OnDestroy();
        }

        // The connection carries only the internalId read back from the request's extras. Without
        // extras it is null, and register's handler then skips the successful event because the
        // ids differ.
        static Service.Connection create(ConnectionRequest request) =>
            new Service.Connection { internalCallId = request.Extras?.GetString(TelecomApi.InternalCallIdExtra) };

        public override Connection OnCreateOutgoingConnection(PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request)
        {
            var connection = create(request);
            // The same object goes to register's handler and back to telecom, so both sides hold
            // one connection instance.
            Service.trigger.Invoke(Service.ConnectionEventType.NewOnAddOutgoing(FSharpResult<Service.Connection, Exception>.NewOk(connection)));
            return connection;
        }

        public override Connection OnCreateIncomingConnection(PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request)
        {
            var connection = create(request);
            Service.trigger.Invoke(Service.ConnectionEventType.NewOnAddIncoming(FSharpResult<Service.Connection, Exception>.NewOk(connection)));
            return connection;
        }

        // A refusal carries no internalId, so register's handler takes this error for whichever
        // outgoing registration is waiting.
        public override void OnCreateOutgoingConnectionFailed(PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request)
        {
            Service.trigger.Invoke(Service.ConnectionEventType.NewOnAddOutgoing(FSharpResult<Service.Connection, Exception>.NewError(new Exception("Telecom refused the outgoing call"))));
        }

        public override void OnCreateIncomingConnectionFailed(PhoneAccountHandle connectionManagerPhoneAccount, ConnectionRequest request)
        {
            Service.trigger.Invoke(Service.ConnectionEventType.NewOnAddIncoming(FSharpResult<Service.Connection, Exception>.NewError(new Exception("Telecom refused the incoming call"))));
        }
    }
}
