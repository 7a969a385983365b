/*
 * Connects the shared call abstraction to Android's Telecom connection and audio services.
 * CallApiManager registers a call with TelecomApi, either blocking or as an F# async, and wraps
 * the resulting optional connection in a CallApi. Each CallApi subscribes to
 * Service.globalActionEvent, keeps only actions carrying its own internal id (CallIdMatcher), and
 * lets CallEventDispatcher handle ringtone and navigation side effects before re-raising the
 * action on its own event. CallApi then drives connection state, audio mode, microphone mute and
 * notifications until Dispose restores normal audio, drops subscriptions and destroys the
 * connection.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Telecom;
using AndroidX.AppCompat.App;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using CallApiAction = Messenger.Platform.Calls.CallsApi.CallApiAction;
using CallInfo = Messenger.Platform.Calls.CallsApi.CallInfo;
using CallType = Messenger.Platform.Calls.CallsApi.CallType;
using ICallApi = Messenger.Platform.Calls.CallsApi.ICallApi;
using ICallApiManager = Messenger.Platform.Calls.CallsApi.ICallApiManager;

namespace Messenger.Android.Platform.Calls
{
    using ConnectionResult = FSharpResult<FSharpOption<Service.Connection>, Exception>;
    using CallApiResult = FSharpResult<ICallApi, Exception>;

    public static partial class CallsApi
    {
        /// <summary>
        /// Returns Some with the event's connection result when the event is the OnAddIncoming
        /// case; for any other case it returns null, which F# reads as None.
        /// </summary>
        public static FSharpOption<FSharpResult<Service.Connection, Exception>> matchAddIncoming(Service.ConnectionEventType eventType)
        {
            // The `as` cast yields null for every other union case, which selects the None branch.
            var incoming = eventType as Service.ConnectionEventType.OnAddIncoming;
            if (incoming != null)
                return FSharpOption<FSharpResult<Service.Connection, Exception>>.Some(incoming.Item);
            return null;
        }

        /// <summary>
        /// Same shape as matchAddIncoming, but it picks out only the OnAddOutgoing case.
        /// </summary>
        public static FSharpOption<FSharpResult<Service.Connection, Exception>> matchAddOutgoing(Service.ConnectionEventType eventType)
        {
            var outgoing = eventType as Service.ConnectionEventType.OnAddOutgoing;
            if (outgoing != null)
                return FSharpOption<FSharpResult<Service.Connection, Exception>>.Some(outgoing.Item);
            return null;
        }

        /// <summary>
        /// One live call: it owns the optional Telecom connection, the global action subscription
        /// and any subscriptions handed in through AutoDispose.
        /// </summary>
        public class CallApi : ICallApi
        {
            /// <summary>
            /// Null (None) when registration produced no connection, so every use of it is guarded.
            /// </summary>
            internal FSharpOption<Service.Connection> connection;
            internal Models.InternalCall call;
            /// <summary>
            /// Kept so that setAudioMode reapplies the speaker choice each time the audio mode
            /// changes.
            /// </summary>
            internal bool speakerOn;
            /// <summary>
            /// Raised by CallEventDispatcher and exposed to callers as ICallApi.OnAction.
            /// </summary>
            internal FSharpEvent<CallApiAction> @event = new FSharpEvent<CallApiAction>();
            /// <summary>
            /// Subscription to the global action stream, set in the constructor and released in
            /// Dispose.
            /// </summary>
            internal IDisposable sub;
            /// <summary>
            /// Subscriptions registered through AutoDispose; Dispose disposes each one and then
            /// clears the list.
            /// </summary>
            internal List<IDisposable> subs = new List<IDisposable>();
            /// <summary>
            /// Guards SetActive so that its body runs only once per call.
            /// </summary>
            internal bool isActive;

            public CallApi(Models.InternalCall internalCall, bool isPushNotification, FSharpOption<Service.Connection> connection)
            {
                call = internalCall;
                this.connection = connection;
                // The filter runs before the dispatcher, so an action such as ("abc", Answer)
                // reaches only the CallApi whose internal id is "abc". The subscription exists
                // before init starts ringing or dialing.
                sub = ObservableModule.Subscribe(new CallEventDispatcher { callApi = this }, ObservableModule.Filter(new CallIdMatcher { callApi = this }, Service.globalActionEvent.Publish));
                init();
            }

            /// <summary>
            /// Does nothing when there is no current context. It also writes speakerOn, so after
            /// SetSpeaker(true) any later mode change keeps the speakerphone on.
            /// </summary>
            internal void setAudioMode(Mode mode)
            {
                FSharpOption<Context> context = Static.CurrentContext;
                if (context != null)
                {
                    var audioManager = (global::Android.Media.AudioManager)context.Value.GetSystemService(Context.AudioService);
                    audioManager.Mode = mode;
                    audioManager.SpeakerphoneOn = speakerOn;
                }
            }

            /// <summary>
            /// Inverts the flag into MicrophoneMute: setMic(true) unmutes and setMic(false) mutes.
            /// </summary>
            internal void setMic(bool on)
            {
                FSharpOption<Context> context = Static.CurrentContext;
                if (context != null)
                {
                    var audioManager = (global::Android.Media.AudioManager)context.Value.GetSystemService(Context.AudioService);
                    audioManager.MicrophoneMute = !on;
                }
            }

            /// <summary>
            /// Outgoing calls mark the connection as dialing and use in-communication audio.
            /// Incoming calls mark it as ringing, may play the ringtone and switch to ringtone
            /// audio mode. Both paths then show the call notification.
            /// </summary>
            internal void init()
            {
                if (call.call.Type.IsOutgoing)
                {
                    if (connection != null)
                        connection.Value.SetDialing();
                    setAudioMode(Mode.InCommunication);
                }
                else
                {
                    if (connection != null)
                        connection.Value.SetRinging();
                    FSharpOption<Context> context = Static.CurrentContext;
                    if (context != null)
                    {
                        var powerManager = (PowerManager)context.Value.GetSystemService(Context.PowerService);
                        // The ringtone plays only while the device is interactive, but the audio
                        // mode is still set to Ringtone either way.
                        if (powerManager.IsInteractive)
                            CallRingtone.ringtonePlay();
                    }
                    setAudioMode(Mode.Ringtone);
                }
                // The fourth argument is true only for outgoing calls; the third is false here and
                // true after answering.
                Native.showNotification2(call, "", false, call.call.Type.Equals(CallType.Outgoing));
            }

            /// <summary>
            /// Stops the ringtone and refreshes the notification in its answered form, then
            /// publishes a navigation message for this call's screen.
            /// </summary>
            internal void onAnswer()
            {
                CallRingtone.disposePlayer();
                Native.showNotification2(call, "", true, false);
                AppPage page = AppPage.NewCallScreen(call.internalId, call.call);
                AppEvents.stream.Pub(AppMessage.NewNavigation(
                    NavigationMessage.NewPushOrUpdate(
                        page,
                        FuncConvert.FromFunc<AppPage, FSharpOption<AppPage>>(x =>
                        {
                            var callScreen = x as AppPage.CallScreen;
                            if (callScreen != null && string.Equals(callScreen.internalId, call.internalId))
                                return null;
                            return FSharpOption<AppPage>.Some(page);
                        }))));
            }

            /// <summary>
            /// Applies the same audio and notification reset as SetDecline and SetEnd, but leaves
            /// the connection and the ringtone untouched.
            /// </summary>
            internal void StopCall()
            {
                setMic(true);
                setAudioMode(Mode.Normal);
                Native.hideCallNotifications();
            }

            void ICallApi.OnConnected()
            {
            }

            string ICallApi.InternalId
            {
                get { return call.internalId; }
            }

            IEvent<FSharpHandler<CallApiAction>, CallApiAction> ICallApi.OnAction
            {
                get { return @event.Publish; }
            }

            /// <summary>
            /// Ties the lifetime of the given disposable to this call; it is released in Dispose.
            /// </summary>
            void ICallApi.AutoDispose(IDisposable d)
            {
                subs.Add(d);
            }

            /// <summary>
            /// Routes the connection audio to the speaker or to wired/earpiece, stores the choice,
            /// then reapplies in-communication mode so AudioManager's speakerphone flag follows it
            /// too.
            /// </summary>
            void ICallApi.SetSpeaker(bool on)
            {
                if (on)
                {
                    if (connection != null)
                        connection.Value.SetAudioRoute(CallAudioRoute.Speaker);
                }
                else
                {
                    if (connection != null)
                        connection.Value.SetAudioRoute(CallAudioRoute.WiredOrEarpiece);
                }
                speakerOn = on;
                setAudioMode(Mode.InCommunication);
            }

            void ICallApi.SetMicrophone(bool on)
            {
                setMic(on);
            }

            /// <summary>
            /// Forwards to the current activity only when it implements ICallActivity; without such
            /// an activity nothing happens.
            /// </summary>
            void ICallApi.LocalVideoOn(bool on)
            {
                FSharpOption<AppCompatActivity> activity = Static.CurrentActivity;
                if (activity != null)
                {
                    var callActivity = activity.Value as Models.ICallActivity;
                    if (callActivity != null)
                        callActivity.LocalVideoOn();
                }
            }

            /// <summary>
            /// Only the first call has any effect. It marks the connection active, navigates to the
            /// call screen through onAnswer, stops the ringtone and switches to in-communication
            /// audio.
            /// </summary>
            void ICallApi.SetActive()
            {
                if (!isActive)
                {
                    isActive = true;
                    if (connection != null)
                        connection.Value.SetActive();
                    onAnswer();
                    CallRingtone.disposePlayer();
                    setAudioMode(Mode.InCommunication);
                }
            }

            /// <summary>
            /// Disconnects with cause Busy, whereas SetEnd uses Canceled. Both unmute the
            /// microphone, restore normal audio, hide notifications and stop the ringtone. Neither
            /// one removes subscriptions; only Dispose does that.
            /// </summary>
            void ICallApi.SetDecline()
            {
                if (connection != null)
                    connection.Value.SetDisconnected(new DisconnectCause(Causes.Busy));
                setMic(true);
                setAudioMode(Mode.Normal);
                Native.hideCallNotifications();
                CallRingtone.disposePlayer();
            }

            void ICallApi.SetEnd()
            {
                if (connection != null)
                    connection.Value.SetDisconnected(new DisconnectCause(Causes.Canceled));
                setMic(true);
                setAudioMode(Mode.Normal);
                Native.hideCallNotifications();
                CallRingtone.disposePlayer();
            }

            /// <summary>
            /// Restores audio first, then drops the global subscription so no further actions reach
            /// this instance. It then disposes the AutoDispose subscriptions and empties the list,
            /// and finally destroys and disposes the connection if there is one.
            /// </summary>
            void IDisposable.Dispose()
            {
                setMic(true);
                setAudioMode(Mode.Normal);
                Native.hideCallNotifications();
                sub.Dispose();
                List<IDisposable> subscribers = subs;
                foreach (IDisposable subscriber in subscribers)
                    subscriber.Dispose();
                subs.Clear();
                CallRingtone.disposePlayer();
                if (connection != null)
                {
                    connection.Value.Destroy();
                    connection.Value.Dispose();
                }
            }

            void ICallApi.ScheduleSound(FSharpOption<Tuple<string, int>> sound)
            {
            }

            void ICallApi.CallStarted()
            {
            }

            void ICallApi.CallEnded()
            {
            }
        }

        /// <summary>
        /// Runs for each global action that passed CallIdMatcher. Answer navigates and stops the
        /// ringtone, while Decline and End only stop the ringtone. Every action is then triggered
        /// on the call's event, so these side effects happen before OnAction subscribers see it.
        /// </summary>
        internal sealed class CallEventDispatcher : FSharpFunc<Tuple<string, CallApiAction>, Unit>
        {
            public CallApi callApi;

            public override Unit Invoke(Tuple<string, CallApiAction> tupledArg)
            {
                CallApiAction action = tupledArg.Item2;
                if (action.IsAnswer)
                {
                    callApi.onAnswer();
                    CallRingtone.disposePlayer();
                }
                else if (action.IsDecline || action.IsEnd)
                {
                    CallRingtone.disposePlayer();
                }
                callApi.@event.Trigger(action);
                // Null stands for the F# unit value.
                return null;
            }
        }

        /// <summary>
        /// Passes an action through only when the tuple's first item equals the call's internal id
        /// (ordinal string comparison).
        /// </summary>
        internal sealed class CallIdMatcher : FSharpFunc<Tuple<string, CallApiAction>, bool>
        {
            public CallApi callApi;

            public override bool Invoke(Tuple<string, CallApiAction> tupledArg)
            {
                return string.Equals(tupledArg.Item1, callApi.call.internalId);
            }
        }

        public class CallApiManager : ICallApiManager
        {
            /// <summary>
            /// Generates a fresh internal id (a Guid formatted with "N", i.e. 32 hex digits and no
            /// hyphens) and registers the call through the outgoing or incoming Telecom path. An Ok
            /// result becomes a new CallApi; an Error passes through unchanged, and no CallApi or
            /// subscription is created.
            /// </summary>
            CallApiResult ICallApiManager.CreateCall(CallInfo call, bool isPushNotification)
            {
                var internalCall = new Models.InternalCall(Guid.NewGuid().ToString("N"), call);
                if (call.Type.IsOutgoing)
                {
                    // Blocks the calling thread until registration finishes; the null arguments
                    // leave the timeout and cancellation token at their defaults.
                    ConnectionResult result = FSharpAsync.RunSynchronously(TelecomApi.registerOutgoingCall(internalCall), null, null);
                    return ResultModule.Map(
                        FuncConvert.FromFunc<FSharpOption<Service.Connection>, ICallApi>(x => new CallApi(internalCall, isPushNotification, x)),
                        result);
                }
                else
                {
                    ConnectionResult result = FSharpAsync.RunSynchronously(TelecomApi.registerIncomingCall(internalCall), null, null);
                    return ResultModule.Map(
                        FuncConvert.FromFunc<FSharpOption<Service.Connection>, ICallApi>(x => new CallApi(internalCall, isPushNotification, x)),
                        result);
                }
            }

            /// <summary>
            /// Same logic as CreateCall, wrapped in Delay so the Guid and the registration are
            /// produced each time the returned async runs rather than when it is built. Running it
            /// twice therefore registers two calls with different ids.
            /// </summary>
            FSharpAsync<CallApiResult> ICallApiManager.CreateCallAsync(CallInfo call, bool isPushNotification)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<CallApiResult>>(_ =>
                {
                    var internalCall = new Models.InternalCall(Guid.NewGuid().ToString("N"), call);
                    if (call.Type.IsOutgoing)
                    {
                        return builder.Bind(
                            TelecomApi.registerOutgoingCall(internalCall),
                            FuncConvert.FromFunc<ConnectionResult, FSharpAsync<CallApiResult>>(result =>
                                builder.Return(ResultModule.Map(
                                    FuncConvert.FromFunc<FSharpOption<Service.Connection>, ICallApi>(x => new CallApi(internalCall, isPushNotification, x)),
                                    result))));
                    }
                    else
                    {
                        return builder.Bind(
                            TelecomApi.registerIncomingCall(internalCall),
                            FuncConvert.FromFunc<ConnectionResult, FSharpAsync<CallApiResult>>(result =>
                                builder.Return(ResultModule.Map(
                                    FuncConvert.FromFunc<FSharpOption<Service.Connection>, ICallApi>(x => new CallApi(internalCall, isPushNotification, x)),
                                    result))));
                    }
                }));
            }

            /// <summary>
            /// Always calls CallRingtone.screeOn, then notifies the current activity if it
            /// implements ICallActivity.
            /// </summary>
            void ICallApiManager.CallScreenOpened()
            {
                CallRingtone.screeOn();
                FSharpOption<AppCompatActivity> activity = Static.CurrentActivity;
                if (activity != null)
                {
                    var callActivity = activity.Value as Models.ICallActivity;
                    if (callActivity != null)
                        callActivity.CallScreenOpened();
                }
            }

            /// <summary>
            /// Mirrors CallScreenOpened for closing, without any ringtone call.
            /// </summary>
            void ICallApiManager.CallScreenClosed()
            {
                FSharpOption<AppCompatActivity> activity = Static.CurrentActivity;
                if (activity != null)
                {
                    var callActivity = activity.Value as Models.ICallActivity;
                    if (callActivity != null)
                        callActivity.CallScreenClosed();
                }
            }
        }
    }
}
