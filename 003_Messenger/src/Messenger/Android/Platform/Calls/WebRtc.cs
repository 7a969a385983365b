/*
 * Adapts the Android WebRTC library (Org.Webrtc) to the platform-neutral call interfaces in
 * Messenger.Platform.Calls.WebRtc by wrapping each native object (peer connection, source, track,
 * sender, receiver, stream, capturer, sink) in a small class that holds it and unboxes sibling
 * wrappers back to native handles. SharedPeerConnectionFactory builds connections, sources and
 * tracks and keeps every connection it creates in a shared list, which each connection's Dispose
 * removes it from. SDP work (offer, answer, local and remote description) runs as F# async values:
 * each run creates a TaskCompletionSource and an SdpObserver, issues the native call, and awaits
 * the task that the observer's callbacks complete with an Ok or Error result. Connection state is
 * polled by a timer and turned into events only when it differs from the last polled state, while
 * WebRtcManager picks a camera device and wires a capturer into a video source.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Messenger.Platform.Calls;
using Org.Webrtc;
using Environment = System.Environment;

using Object = Java.Lang.Object;
using Timer = System.Timers.Timer;
using String = System.String;



#nullable enable


namespace Messenger.Android.Platform.Calls
{
    public static partial class WebRtc
    {
        public partial class SdpObserver : Java.Lang.Object, ISdpObserver
        {
            /// <summary>
            /// Completion target for set-description calls; when the option is None (null) the set
            /// callbacks do nothing. The create and set slots are separate so one observer type
            /// serves both kinds of native call: the Create*Async classes fill only onCreate, the
            /// Set*DescriptionAsync classes only onSet.
            /// </summary>
            internal Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>> onSet;
            /// <summary>
            /// Completion target for create-offer and create-answer calls; receives the SDP text on
            /// success.
            /// </summary>
            internal Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<String, System.Exception>>> onCreate;

            /// <summary>
            /// Both slots are given at construction; the caller keeps the same TaskCompletionSource
            /// and awaits its task, so the observer must exist before the native call is issued.
            /// </summary>
            internal SdpObserver(Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<String, System.Exception>>> onCreate, Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>> onSet)
            {
                this.onSet = onSet;
                this.onCreate = onCreate;
            }

            /// <summary>
            /// Native create failures arrive as a plain message string; it is wrapped in a
            /// System.Exception and delivered as an Error result, so the awaited task completes
            /// normally instead of faulting.
            /// </summary>
            void ISdpObserver.OnCreateFailure(string e)
            {
                // OptionModule.Iterate runs the lambda only when onCreate is Some; with None the
                // failure is silently dropped.
                Microsoft.FSharp.Core.OptionModule.Iterate(Microsoft.FSharp.Core.FuncConvert.FromAction<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>(f => f.SetResult(Microsoft.FSharp.Core.FSharpResult<string, System.Exception>.NewError(new System.Exception(e)))), onCreate);
            }

            /// <summary>
            /// On success only the SDP text of the description is passed on; its type is not kept,
            /// since the caller already knows whether it asked for an offer or an answer.
            /// </summary>
            void ISdpObserver.OnCreateSuccess(SessionDescription desc)
            {
                Microsoft.FSharp.Core.OptionModule.Iterate(Microsoft.FSharp.Core.FuncConvert.FromAction<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<String, System.Exception>>>(f => f.SetResult(Microsoft.FSharp.Core.FSharpResult<String, System.Exception>.NewOk(desc.Description))), onCreate);
            }
            
            /// <summary>
            /// Set failures follow the same path as create failures: the message becomes an Error
            /// result on the onSet task.
            /// </summary>
            void ISdpObserver.OnSetFailure(string e)
            {
                Microsoft.FSharp.Core.OptionModule.Iterate(Microsoft.FSharp.Core.FuncConvert.FromAction<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>(f => f.SetResult(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>.NewError(new System.Exception(e)))), onSet);
            }
            
            /// <summary>
            /// NewOk(null) is the F# Unit value, so an awaited set call resolves to Ok () on
            /// success.
            /// </summary>
            void ISdpObserver.OnSetSuccess()
            {
                Microsoft.FSharp.Core.OptionModule.Iterate(Microsoft.FSharp.Core.FuncConvert.FromAction<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>(f => f.SetResult(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>.NewOk(null))), onSet);
            }
        }


        /// <summary>
        /// Forwards to a lazy held in WebRtcLazies, so the EGL context is built on first Value and
        /// then shared, for example by the SurfaceTextureHelper made for each camera capturer.
        /// </summary>
        public static Lazy<EglBase> eglBase => WebRtcLazies.LazyEglBase;
        /// <summary>
        /// Lazy Android context passed to camera capturers at initialization; like eglBase it is
        /// resolved only on first Value.
        /// </summary>
        internal static Lazy<global::Android.Content.Context> context => WebRtcLazies.LazyContext;
        
        /// <summary>
        /// Maps the platform description type by its union tag: 0 is Answer, 1 is Offer, 2 is
        /// Pranswer. Any other tag throws an exception with the message "Rollback is not supported"
        /// while the SessionDescription is being built, so the set-description asyncs surface it as
        /// an exception rather than as an Error result. Example: tag 1 with an SDP string yields an
        /// Offer description carrying that string unchanged.
        /// </summary>
        public static SessionDescription getDescription(Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string desc) =>
            new SessionDescription(tp.Tag switch
            {
                0 => SessionDescription.Type.Answer,
                1 => SessionDescription.Type.Offer,
                2 => SessionDescription.Type.Pranswer,
                _ => Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<SessionDescription.Type, SessionDescription.Type>((Microsoft.FSharp.Core.PrintfFormat<SessionDescription.Type, Microsoft.FSharp.Core.Unit, string, SessionDescription.Type>) new Microsoft.FSharp.Core.PrintfFormat<SessionDescription.Type, Microsoft.FSharp.Core.Unit, string, SessionDescription.Type, Microsoft.FSharp.Core.Unit>("Rollback is not supported"))
            }, desc);
        
        /// <summary>
        /// Copies URI, username and password into the native builder; used by CreatePeerConnection
        /// to turn each configured server into an ICE server entry.
        /// </summary>
        internal static PeerConnection.IceServer ToIceServer(MtProto.Api.Scheme.Common.IceServer x) =>
            PeerConnection.IceServer.InvokeBuilder(x.Uri).SetUsername(x.Username).SetPassword(x.Password).CreateIceServer();
        
        /// <summary>
        /// F# function object from unit to a new EGL context.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EglBaseFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, EglBase>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal EglBaseFactory()
            {
            }
            /// <summary>
            /// Each Invoke calls EglBase.Create, so every call makes a fresh context; sharing comes
            /// only from how the result is cached by the caller.
            /// </summary>
            public override EglBase Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return EglBase.Create();
            }
        }
        
        /// <summary>
        /// F# function object from unit to the Android application context.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ApplicationContextProvider : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Android.Content.Context>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ApplicationContextProvider()
            {
            }
            /// <summary>
            /// Reads ContextUtils.ApplicationContext at call time rather than capturing it at
            /// construction.
            /// </summary>
            public override global::Android.Content.Context Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return ContextUtils.ApplicationContext;
            }
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedVideoCapturer : Messenger.Platform.Calls.WebRtc.IVideoCapturer
        {
            /// <summary>
            /// Native capturer; SwitchCamera needs it to also be an ICameraVideoCapturer, or
            /// switching does nothing.
            /// </summary>
            internal Org.Webrtc.IVideoCapturer capturer;
            /// <summary>
            /// The last requested width, height and frame rate are kept so a failed camera switch
            /// can restart capture with the same format.
            /// </summary>
            internal int lastWidth;
            internal int lastHeight;
            internal int lastFps;
            /// <summary>
            /// Helper that owns the capture texture thread; disposed together with the capturer.
            /// </summary>
            internal SurfaceTextureHelper? surfaceTextureHelper;
            /// <summary>
            /// Records the requested format before starting, so lastWidth, lastHeight and lastFps
            /// always hold the most recent StartCapture values.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IVideoCapturer.StartCapture(int w, int h, int fps)
            {
                lastWidth = w;
                lastHeight = h;
                lastFps = fps;
                capturer.StartCapture(w, h, fps);
            }

            /// <summary>
            /// Only stops the native capture; the remembered format stays, so a later switch
            /// restarts with it.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IVideoCapturer.StopCapture()
            {
                capturer.StopCapture();
            }
            
            /// <summary>
            /// Tries each camera facing the requested side in device order until one switch
            /// succeeds. Each attempt is synchronous: the calling thread blocks on a
            /// TaskCompletionSource until the native switch handler reports success or failure. On
            /// failure the previous camera name is restored, capture restarts at the remembered
            /// format and the next candidate is tried. Example: devices [front, back] with pos Back
            /// gives one candidate, back; its success ends the loop.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IVideoCapturer.SwitchCamera(Messenger.Platform.Calls.WebRtc.CameraPosition pos)
            {
                var camEnum = WebRtc.getCameraEnumerator();
                var names = camEnum.GetDeviceNames();
                // With zero or one device there is nothing to switch to, so the call returns
                // before touching the capturer.
                if (names.Length <= 1)
                {
                    return;    
                }
                    
                switch (this.capturer)
                {
                    case ICameraVideoCapturer cap:
                        // SeqModule.Filter is lazy, so the front or back facing test runs for each
                        // name only as the enumerator advances in the loop below.
                        var validCameras = Microsoft.FSharp.Collections.SeqModule.Filter(Microsoft.FSharp.Core.FuncConvert.FromFunc<string, bool>(x => pos.Equals(Messenger.Platform.Calls.WebRtc.CameraPosition.Front) ? camEnum.IsFrontFacing(x) : camEnum.IsBackFacing(x)), names);
                        var cameraIter = validCameras.GetEnumerator();
                        // Remembered so the error handler can put the capturer back on the camera
                        // that was active before this call.
                        var curCamera = cap.CameraName;

                        // These three are F# ref cells because the single handler below is shared
                        // by every attempt and must see the values of the current attempt, which
                        // the loop updates before each switch.
                        var cameraFound = new Microsoft.FSharp.Core.FSharpRef<bool>(false);
                        var newCamera = new Microsoft.FSharp.Core.FSharpRef<string>("");
                        var tcs = new Microsoft.FSharp.Core.FSharpRef<TaskCompletionSource<Microsoft.FSharp.Core.Unit>>(null);

                        // The first delegate is the success path: it marks the search finished and
                        // releases the waiting loop.
                        var handler = new CameraVideoCapturerCameraSwitchHandler(Microsoft.FSharp.Core.FuncConvert.FromAction<bool>(_arg1 =>
                        {
                            global::Log.kprintf<Microsoft.FSharp.Core.Unit>("Android/WebRtc/SharedVideoCapturer", new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("Done!"), global::Log.LogType.Trace);
                            cameraFound.contents = true;
                            tcs.contents.SetResult(null);
                        }), Microsoft.FSharp.Core.FuncConvert.FromAction<string>(e =>
                        {
                            // Logs the error and the name of the camera that was just tried, then
                            // undoes the switch before releasing the loop.
                            global::Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>>("Android/WebRtc/SharedVideoCapturer", new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Tuple<string, string>>("Can't switch camera: %A. Skipping camera %A..."), global::Log.LogType.Trace).Invoke(e).Invoke(newCamera.contents);
                            cap.CameraName = curCamera;
                            // Capture is restarted with the format saved by the last StartCapture,
                            // so a failed switch leaves video running at the same size and rate.
                            capturer.StartCapture(lastWidth, lastHeight, lastFps);
                            tcs.contents.SetResult(null);
                        }));

                        
                        // MoveNext is evaluated before the found flag, so after a success the
                        // enumerator advances once more, but the loop still exits. If no candidate
                        // succeeds, the loop ends when the filtered sequence runs out and the
                        // capturer stays on the restored camera.
                        while (cameraIter.MoveNext() && !cameraFound.contents)
                        {
                            // A fresh completion source for each attempt; the handler completes
                            // whichever one tcs holds at callback time.
                            tcs.contents = new TaskCompletionSource<Microsoft.FSharp.Core.Unit>();
                            newCamera.contents = cameraIter.Current;
                            cap.SwitchCamera(handler, newCamera.contents);
                            // Blocks until the handler completes this attempt's task, so attempts
                            // never overlap.
                            tcs.contents.Task.Wait();
                        }

                        break;
                }
            }
            
            /// <summary>
            /// Disposes the native capturer first, then the texture helper if one was set; the
            /// helper is null for instances that never got one.
            /// </summary>
            void IDisposable.Dispose()
            {
                capturer.Dispose();
                surfaceTextureHelper?.Dispose();
            }
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedVideoSink : Messenger.Platform.Calls.WebRtc.IVideoSink
        {
            /// <summary>
            /// Native sink wrapped so platform code can pass it to SharedVideoTrack.AddSink and
            /// RemoveSink, which unbox it back to this field.
            /// </summary>
            internal Org.Webrtc.IVideoSink sink;

            internal SharedVideoSink(Org.Webrtc.IVideoSink sink)
            {
                this.sink = sink;
            }
            
            /// <summary>
            /// Exposes the native sink for Android code that renders frames directly.
            /// </summary>
            public Org.Webrtc.IVideoSink Sink => sink;
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedRtpSender : Messenger.Platform.Calls.WebRtc.IRtpSender
        {
            /// <summary>
            /// Native sender returned by AddTrack; RemoveTrack unboxes the wrapper back to this
            /// field.
            /// </summary>
            internal Org.Webrtc.RtpSender rtpSender;

            internal SharedRtpSender(Org.Webrtc.RtpSender rtpSender)
            {
                this.rtpSender = rtpSender;
            }
            
            public Org.Webrtc.RtpSender RtpSender => this.rtpSender;
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedPeerConnection : Messenger.Platform.Calls.WebRtc.IPeerConnection
        {
            /// <summary>
            /// Native connection; every interface member forwards to it.
            /// </summary>
            internal Org.Webrtc.PeerConnection peer;
            /// <summary>
            /// Owning factory; Dispose uses it to remove this connection from the factory's list.
            /// </summary>
            internal SharedPeerConnectionFactory factory;
            /// <summary>
            /// Event source for all connection events, fed both by the observer callbacks and by
            /// the state poll.
            /// </summary>
            internal Microsoft.FSharp.Control.FSharpEvent<Messenger.Platform.Calls.WebRtc.PeerConnectionEvent> @event;
            /// <summary>
            /// Subscriptions registered through AutoDisposeEvent; all are disposed and the list is
            /// cleared when the connection is disposed.
            /// </summary>
            internal List<IDisposable> subs;
            /// <summary>
            /// Last state seen by CheckState; a poll raises an event only when the native state
            /// differs from it.
            /// </summary>
            internal Org.Webrtc.PeerConnection.PeerConnectionState lastState;
            /// <summary>
            /// Polling timer; Initialize2 hooks CheckState to it and Dispose stops it before the
            /// native connection is released.
            /// </summary>
            internal Timer timer;

            /// <summary>
            /// Raises the event on the calling thread; with the timer poll that is a thread-pool
            /// thread, so handlers must not assume a UI thread.
            /// </summary>
            public void Trigger(Messenger.Platform.Calls.WebRtc.PeerConnectionEvent e)
            {
                this.@event.Trigger(e);
            }
            
            /// <summary>
            /// Reads the native connection state and raises OnConnectionStateChange only on a
            /// change. Example: lastState Connecting and a poll that returns Connected gives one
            /// event with Connected; the next poll, still Connected, returns early with no event.
            /// </summary>
            public void CheckState()
            {
                var _this = this;
                var state = this.peer.ConnectionState();
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Org.Webrtc.PeerConnection.PeerConnectionState>(state, this.lastState)) 
                {
                    return;        
                }
                
                // lastState is updated before conversion, so a state that maps to no platform
                // value is still remembered and is not retried on the next poll.
                this.lastState = state;
                // Maps the six native states New, Connecting, Connected, Disconnected, Failed and
                // Closed one to one; any other value gives null (None) and no event.
                var converted = (Org.Webrtc.PeerConnection.PeerConnectionState.New.Equals(state)) 
                    ? Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.PeerConnectionState>.Some(Messenger.Platform.Calls.WebRtc.PeerConnectionState.New) 
                    : (Org.Webrtc.PeerConnection.PeerConnectionState.Connecting.Equals(state)) 
                        ? Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.PeerConnectionState>.Some(Messenger.Platform.Calls.WebRtc.PeerConnectionState.Connecting) 
                        : (Org.Webrtc.PeerConnection.PeerConnectionState.Connected.Equals(state)) 
                            ? Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.PeerConnectionState>.Some(Messenger.Platform.Calls.WebRtc.PeerConnectionState.Connected) 
                            : (Org.Webrtc.PeerConnection.PeerConnectionState.Disconnected.Equals(state)) 
                                ? Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.PeerConnectionState>.Some(Messenger.Platform.Calls.WebRtc.PeerConnectionState.Disconnected) 
                                : (Org.Webrtc.PeerConnection.PeerConnectionState.Failed.Equals(state)) 
                                    ? Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.PeerConnectionState>.Some(Messenger.Platform.Calls.WebRtc.PeerConnectionState.Failed) 
                                    : (Org.Webrtc.PeerConnection.PeerConnectionState.Closed.Equals(state)) 
                                        ? Microsoft.FSharp.Core.FSharpOption<Messenger.Platform.Calls.WebRtc.PeerConnectionState>.Some(Messenger.Platform.Calls.WebRtc.PeerConnectionState.Closed) 
                                        : null;
                
                if (converted is {} c)
                {
                    _this.Trigger(Messenger.Platform.Calls.WebRtc.PeerConnectionEvent.NewOnConnectionStateChange(c.Value));
                }
            }

            /// <summary>
            /// Subscribers attach through Publish; the subscription they get back can be handed to
            /// AutoDisposeEvent so it ends with the connection.
            /// </summary>
            Microsoft.FSharp.Control.IEvent<Microsoft.FSharp.Control.FSharpHandler<Messenger.Platform.Calls.WebRtc.PeerConnectionEvent>, Messenger.Platform.Calls.WebRtc.PeerConnectionEvent> Messenger.Platform.Calls.WebRtc.IPeerConnection.Event => this.@event.Publish;

            /// <summary>
            /// Ownership of the subscription passes to this connection, which disposes it in
            /// Dispose.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IPeerConnection.AutoDisposeEvent(IDisposable dis)
            {
                this.subs.Add(dis);
            }
            
            /// <summary>
            /// Closes the native connection but keeps the wrapper registered and the timer running;
            /// Dispose does the full teardown.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IPeerConnection.Close()
            {
                this.peer.Close();
            }

            /// <summary>
            /// Converted from the native value on every read, with no caching.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.SignalingState Messenger.Platform.Calls.WebRtc.IPeerConnection.SignalingState
            {
                get
                {
                    return Messenger.Android.Platform.Calls.WebRtc.convertSignalingState(this.peer.InvokeSignalingState());
                }
            }

            /// <summary>
            /// The track must be a SharedAudioTrack, or UnboxGeneric throws an invalid cast. The
            /// track's label is passed as the only stream id, so the remote side sees a stream
            /// named after the track.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IRtpSender Messenger.Platform.Calls.WebRtc.IPeerConnection.AddTrack(Messenger.Platform.Calls.WebRtc.IAudioTrack track)
            {
                var localTrack = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Android.Platform.Calls.WebRtc.SharedAudioTrack>(track);
                var sender = new Messenger.Android.Platform.Calls.WebRtc.SharedRtpSender(this.peer.AddTrack(localTrack.Track, new [] { track.Label }));
                return sender;
            }

            /// <summary>
            /// Same as the audio overload, but the track must be a SharedVideoTrack.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IRtpSender Messenger.Platform.Calls.WebRtc.IPeerConnection.AddTrack(Messenger.Platform.Calls.WebRtc.IVideoTrack track)
            {
                var localTrack = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Android.Platform.Calls.WebRtc.SharedVideoTrack>(track);
                var sender = new Messenger.Android.Platform.Calls.WebRtc.SharedRtpSender(this.peer.AddTrack(localTrack.Track, new [] { track.Label }));
                return sender;
            }

            /// <summary>
            /// The sender must be a SharedRtpSender from AddTrack; the native call's boolean result
            /// is discarded, so a failed removal is not reported.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IPeerConnection.RemoveTrack(Messenger.Platform.Calls.WebRtc.IRtpSender rtpSender)
            {
                var sender = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Android.Platform.Calls.WebRtc.SharedRtpSender>(rtpSender);
                var _void = this.peer.RemoveTrack(sender.rtpSender);
            }
            
            /// <summary>
            /// Returns a deferred async: nothing happens until it is run, and each run issues a new
            /// native CreateOffer with its own observer and task. Constraints, if given, are key
            /// and value pairs added as mandatory media constraints.
            /// </summary>
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> Messenger.Platform.Calls.WebRtc.IPeerConnection.CreateOffer(Microsoft.FSharp.Core.FSharpOption<System.Tuple<string, string>[]> constraints)
            {
                var _this = this;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>(new Messenger.Android.Platform.Calls.WebRtc.CreateOfferAsync(_this, constraints));
            }

            /// <summary>
            /// Deferred like CreateOffer; each run creates a new answer using empty media
            /// constraints.
            /// </summary>
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> Messenger.Platform.Calls.WebRtc.IPeerConnection.CreateAnswer()
            {
                var _this = this;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>(new Messenger.Android.Platform.Calls.WebRtc.CreateAnswerAsync(_this));
            }

            /// <summary>
            /// Each run applies the SDP as the local description; the result is Ok () or Error with
            /// the native failure message.
            /// </summary>
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Messenger.Platform.Calls.WebRtc.IPeerConnection.SetLocalDescription(Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string sdp)
            {
                var _this = this;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>(new Messenger.Android.Platform.Calls.WebRtc.SetLocalDescriptionAsync(_this, tp, sdp));
            }

            /// <summary>
            /// Each run applies the SDP as the remote description; a type tag outside 0 to 2 makes
            /// getDescription throw inside the async.
            /// </summary>
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Messenger.Platform.Calls.WebRtc.IPeerConnection.SetRemoteDescription(Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string sdp)
            {
                var _this = this;
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>(new Messenger.Android.Platform.Calls.WebRtc.SetRemoteDescriptionAsync(_this, tp, sdp));
            }
            
            /// <summary>
            /// Wraps the three candidate fields in a native IceCandidate; the native call's boolean
            /// result is discarded, so a rejected candidate is not reported.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IPeerConnection.AddIceCandidate(string sdpMId, int sdpMLineIndex, string candidate)
            {
                var b = this.peer.AddIceCandidate(new IceCandidate(sdpMId, sdpMLineIndex, candidate));
            }
            
            /// <summary>
            /// Tears down in order: leave the factory list, end subscriptions, stop polling, then
            /// close and release the native connection. Stopping the timer before peer.Dispose
            /// keeps CheckState from being started against a released connection.
            /// </summary>
            void IDisposable.Dispose()
            {
                // Removing first means the factory's own Dispose, which works on a copy of the
                // list, will not reach this connection again once it has been disposed here.
                var unit = ((Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory) factory).PeerConnections.Remove(this);
                var subs = this.subs;
                Microsoft.FSharp.Collections.SeqModule.Iterate(Microsoft.FSharp.Core.FuncConvert.FromAction<IDisposable>(x => x.Dispose()), (System.Collections.Generic.IEnumerable<IDisposable>) subs);
                subs.Clear();
                this.timer.Dispose();
                var state = this.peer.ConnectionState();
                // Close is called only when the native state is not already Closed, so a
                // connection closed through Close() is not closed a second time.
                if (!PeerConnection.PeerConnectionState.Closed.Equals(state)) 
                {
                    this.peer.Close();
                }
                this.peer.Dispose();
            }
            
            /// <summary>
            /// Starts the repeating state poll: AutoReset true makes Elapsed fire at every interval
            /// until the timer is disposed.
            /// </summary>
            internal void Initialize2()
            {
                this.timer.Elapsed += delegate (object _arg1, ElapsedEventArgs _arg2)
                {
                    var _this = this;
                    _this.CheckState();
                };
                this.timer.AutoReset = true;
                this.timer.Start();
            }
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedAudioSource : Messenger.Platform.Calls.WebRtc.IAudioSource
        {
            /// <summary>
            /// Native audio source; CreateAudioTrack unboxes the wrapper back to this field.
            /// </summary>
            internal Org.Webrtc.AudioSource source;

            internal SharedAudioSource(Org.Webrtc.AudioSource source)
            {
                this.source = source;
            }
            
            public Org.Webrtc.AudioSource Source => source;
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedVideoSource : Messenger.Platform.Calls.WebRtc.IVideoSource
        {
            /// <summary>
            /// Native video source; its CapturerObserver is what a camera capturer feeds frames
            /// into.
            /// </summary>
            internal Org.Webrtc.VideoSource source;

            internal SharedVideoSource(Org.Webrtc.VideoSource source)
            {
                this.source = source;
            }
            
            public Org.Webrtc.VideoSource Source => source;
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedVideoTrack : Messenger.Platform.Calls.WebRtc.IVideoTrack
        {
            /// <summary>
            /// Native video track; AddTrack on a connection unboxes the wrapper to reach it.
            /// </summary>
            internal Org.Webrtc.VideoTrack track;
            /// <summary>
            /// Label passed as the stream id when the track is added to a connection.
            /// </summary>
            internal string label;

            internal SharedVideoTrack(Org.Webrtc.VideoTrack track, string label)
            {
                this.track = track;
                this.label = label;
            }

            /// <summary>
            /// The sink must be a SharedVideoSink, or UnboxGeneric throws an invalid cast.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IVideoTrack.AddSink(Messenger.Platform.Calls.WebRtc.IVideoSink sink)
            {
                this.track.AddSink(Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Android.Platform.Calls.WebRtc.SharedVideoSink>(sink).sink);
            }
            
            /// <summary>
            /// Removes the same native sink object that AddSink attached, so callers must pass the
            /// same wrapper or one holding the same native sink.
            /// </summary>
            void Messenger.Platform.Calls.WebRtc.IVideoTrack.RemoveSink(Messenger.Platform.Calls.WebRtc.IVideoSink sink)
            {
                this.track.RemoveSink(Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Android.Platform.Calls.WebRtc.SharedVideoSink>(sink).sink);
            }
        }
        
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedMediaStream : Messenger.Platform.Calls.WebRtc.IMediaStream
        {
            /// <summary>
            /// Native stream; OnRemoveStream matches wrappers to removed streams by this field.
            /// </summary>
            internal Org.Webrtc.MediaStream stream;
            /// <summary>
            /// The audio and video lists are returned by reference through the interface, so
            /// callers add and remove tracks on them directly.
            /// </summary>
            internal List<Messenger.Platform.Calls.WebRtc.IAudioTrack> audioTracks;
            internal List<Messenger.Platform.Calls.WebRtc.IVideoTrack> videoTracks;
            
            public Org.Webrtc.MediaStream MediaStream => stream;
            List<Messenger.Platform.Calls.WebRtc.IAudioTrack> Messenger.Platform.Calls.WebRtc.IMediaStream.AudioTracks => this.audioTracks;

            List<Messenger.Platform.Calls.WebRtc.IVideoTrack> Messenger.Platform.Calls.WebRtc.IMediaStream.VideoTracks => this.videoTracks;
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedRtpReceiver : Messenger.Platform.Calls.WebRtc.IRtpReceiver
        {
            /// <summary>
            /// Native receiver; Track builds a new wrapper on every access, so two reads give
            /// distinct wrapper objects around the same native track.
            /// </summary>
            internal RtpReceiver rtpReceiver;
            
            /// <summary>
            /// Chooses the wrapper by the native track's runtime type and uses the track id as its
            /// label; a track that is neither audio nor video throws "Could not cast track" with
            /// the track printed.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IMediaTrack Messenger.Platform.Calls.WebRtc.IRtpReceiver.Track => 
                this.rtpReceiver.Track() switch
                {
                    AudioTrack x => new Messenger.Android.Platform.Calls.WebRtc.SharedAudioTrack(x.Id(), x),
                    VideoTrack x => new Messenger.Android.Platform.Calls.WebRtc.SharedVideoTrack(x.Id(), x),
                    var x => Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<Microsoft.FSharp.Core.FSharpFunc<global::Org.Webrtc.MediaStreamTrack, Messenger.Platform.Calls.WebRtc.IMediaTrack>, Messenger.Platform.Calls.WebRtc.IMediaTrack>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Org.Webrtc.MediaStreamTrack, Messenger.Platform.Calls.WebRtc.IMediaTrack>, Microsoft.FSharp.Core.Unit, string, Messenger.Platform.Calls.WebRtc.IMediaTrack>) new Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Org.Webrtc.MediaStreamTrack, Messenger.Platform.Calls.WebRtc.IMediaTrack>, Microsoft.FSharp.Core.Unit, string, Messenger.Platform.Calls.WebRtc.IMediaTrack, global::Org.Webrtc.MediaStreamTrack>("Could not cast track: %O")).Invoke(x)
                };
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class Observer : Java.Lang.Object, PeerConnection.IObserver
        {
            /// <summary>
            /// Wrappers for streams reported by the connection; OnRemoveStream looks removed
            /// streams up here so the event can carry the same wrapper that was seen before.
            /// </summary>
            internal List<SharedMediaStream> remoteStreams;
            /// <summary>
            /// Set by CreatePeerConnection right after the native connection is built, so callbacks
            /// arriving earlier see None.
            /// </summary>
            internal Microsoft.FSharp.Core.FSharpOption<SharedPeerConnection> sharedPeerConnection;

            /// <summary>
            /// Each removed native candidate becomes its own OnIceCandidateRemoved event, in array
            /// order; an empty array raises no events.
            /// </summary>
            void PeerConnection.IObserver.OnIceCandidatesRemoved(global::Org.Webrtc.IceCandidate[] candidates)
            {
                var _this = this;
                _this.checkState();
                for (var i = 0; i < candidates.Length; i++)
                {
                    var candidate = candidates[i];
                    var candidate2 = new Messenger.Platform.Calls.WebRtc.IceCandidate(candidate.SdpMid, candidate.SdpMLineIndex, candidate.Sdp);
                    _this.trigger(Messenger.Platform.Calls.WebRtc.PeerConnectionEvent.NewOnIceCandidateRemoved(candidate2));
                }
            }
            
            /// <summary>
            /// Finds the wrapper whose native stream equals the removed one. If found, it is taken
            /// out of remoteStreams and reported; if not, a new wrapper is made so the event always
            /// carries a stream.
            /// </summary>
            void PeerConnection.IObserver.OnRemoveStream(MediaStream stream)
            {
                var _this = this;
                _this.checkState();
                var removed = this.remoteStreams.Find((Predicate<SharedMediaStream>) (x => object.Equals(x.stream, stream)));
                if (removed != null)
                {
                    this.remoteStreams.Remove(removed);
                }
                else
                {
                    removed = new SharedMediaStream(stream);
                }
                _this.trigger(Messenger.Platform.Calls.WebRtc.PeerConnectionEvent.NewOnRemoveStream(removed));
            }
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class SharedPeerConnectionFactory : Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory
        {
            /// <summary>
            /// Native factory; every Create method goes through it.
            /// </summary>
            internal Org.Webrtc.PeerConnectionFactory factory;
            /// <summary>
            /// Every connection made by CreatePeerConnection, in creation order; exposed through
            /// the interface, and each SharedPeerConnection removes itself on Dispose.
            /// </summary>
            private readonly List<Messenger.Platform.Calls.WebRtc.IPeerConnection> peerConnections = new List<Messenger.Platform.Calls.WebRtc.IPeerConnection>();
            
            List<Messenger.Platform.Calls.WebRtc.IPeerConnection> Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.PeerConnections => this.peerConnections;
            
            /// <summary>
            /// Creates a local native stream under the given label and wraps it.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IMediaStream Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.CreateMediaStream(string label)
            {
                var mediaStream = this.factory.CreateLocalMediaStream(label);
                return new SharedMediaStream(mediaStream);
            }

            /// <summary>
            /// Builds the native configuration from the platform one. ContinualGatheringPolicy tag
            /// 1 gives GatherContinually and any other tag GatherOnce; SdpSemantics tag 0 gives
            /// UnifiedPlan and any other tag PlanB. Example: tags 1 and 0 give continual gathering
            /// with Unified Plan.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IPeerConnection Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.CreatePeerConnection(Messenger.Platform.Calls.WebRtc.PeerConfiguration config)
            {
                var x = (Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory) this;
                var servers = config.Servers.Select(WebRtc.ToIceServer).ToArray();
                var rtcConfig = new PeerConnection.RTCConfiguration(servers);
                rtcConfig.ContinualGatheringPolicy = config.ContinualGatheringPolicy.Tag == 1
                    ? PeerConnection.ContinualGatheringPolicy.GatherContinually
                    : PeerConnection.ContinualGatheringPolicy.GatherOnce;
                rtcConfig.SdpSemantics = config.SdpSemantics.Tag == 0 ? PeerConnection.SdpSemantics.UnifiedPlan : PeerConnection.SdpSemantics.PlanB;
                // The observer must exist before the native connection, because it is passed to
                // the native factory; it is linked to the wrapper afterwards.
                var observer = new Observer();
                var connection = this.factory.CreatePeerConnection(rtcConfig, observer);
                
                var sharedConnection = new SharedPeerConnection(connection, this);
                observer.sharedPeerConnection = Microsoft.FSharp.Core.FSharpOption<SharedPeerConnection>.Some(sharedConnection);
                var result = (Messenger.Platform.Calls.WebRtc.IPeerConnection) sharedConnection;
                // Registering the connection lets the factory dispose it later if the caller never
                // does.
                x.PeerConnections.Add(result); 
                return result;
            }

            /// <summary>
            /// The native audio source is created with empty media constraints.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IAudioSource Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.CreateAudioSource()
            {
                var source = this.factory.CreateAudioSource(new MediaConstraints());
                return new SharedAudioSource(source);
            }

            /// <summary>
            /// The source must be a SharedAudioSource from CreateAudioSource, or UnboxGeneric
            /// throws an invalid cast.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IAudioTrack Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.CreateAudioTrack(string label, Messenger.Platform.Calls.WebRtc.IAudioSource source)
            {
                var sourceLocal = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<SharedAudioSource>(source);
                var track = this.factory.CreateAudioTrack(label, sourceLocal.source);
                return new SharedAudioTrack(label, track);
            }

            Messenger.Platform.Calls.WebRtc.IVideoSource Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.CreateVideoSource()
            {
                // false is passed for the isScreencast flag, so the source is set up for
                // camera-style video.
                var source = this.factory.CreateVideoSource(false);
                return new SharedVideoSource(source);
            }

            /// <summary>
            /// The source must be a SharedVideoSource; the label becomes the track's label and
            /// later its stream id in AddTrack.
            /// </summary>
            Messenger.Platform.Calls.WebRtc.IVideoTrack Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory.CreateVideoTrack(string label, Messenger.Platform.Calls.WebRtc.IVideoSource source)
            {
                var sourceLocal = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<SharedVideoSource>(source);
                var track = this.factory.CreateVideoTrack(label, sourceLocal.source);
                return new SharedVideoTrack(label, track);
            }
            
            /// <summary>
            /// Disposes every registered connection and then the native factory, so no connection
            /// outlives the factory it came from.
            /// </summary>
            void IDisposable.Dispose()
            {
                var x = (Messenger.Platform.Calls.WebRtc.IPeerConnectionFactory) this;
                // A copy is iterated because each SharedPeerConnection's Dispose removes itself
                // from the live list, which would break enumeration of that list.
                foreach (var item in x.PeerConnections.ToArray())
                {
                    item.Dispose();
                }
                this.factory.Dispose();
            }
        }

        /// <summary>
        /// F# function object that adds key and value pairs to a given MediaConstraints.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ConstraintsConverter : Microsoft.FSharp.Core.FSharpFunc<Tuple<string, string>[], MediaConstraints>
        {
            /// <summary>
            /// The constraints object that Invoke fills and returns; the same instance is mutated,
            /// not copied.
            /// </summary>
            public MediaConstraints mediaConstraints;

            internal ConstraintsConverter(MediaConstraints mediaConstraints)
            {
                this.mediaConstraints = mediaConstraints;
            }

            /// <summary>
            /// Each tuple becomes a mandatory constraint with Item1 as key and Item2 as value.
            /// Example: one pair ("OfferToReceiveVideo", "true") gives one mandatory entry; an
            /// empty array returns the object unchanged.
            /// </summary>
            public override MediaConstraints Invoke(Tuple<string, string>[] constraints)
            {
                foreach (var constraint in constraints)
                {
                    mediaConstraints.Mandatory.Add(new MediaConstraints.KeyValuePair(constraint.Item1, constraint.Item2));
                }
                return mediaConstraints;
            }
        }

        /// <summary>
        /// Second stage of CreateOffer: receives the observer from Using, issues the native call
        /// and awaits the task completed by that observer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CreateOfferContinuation : Microsoft.FSharp.Core.FSharpFunc<SdpObserver, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public Microsoft.FSharp.Core.FSharpOption<Tuple<string, string>[]> constraints;
            /// <summary>
            /// The same completion source the observer was built with, so awaiting it waits for
            /// this offer's callback.
            /// </summary>
            public TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> tcs;

            internal CreateOfferContinuation(SharedPeerConnection owner, Microsoft.FSharp.Core.FSharpOption<Tuple<string, string>[]> constraints, TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> tcs)
            {
                this.Owner = owner;
                this.constraints = constraints;
                this.tcs = tcs;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> Invoke(SdpObserver observer)
            {
                var defaults = new MediaConstraints();
                // With constraints None the empty defaults are used; with Some the converter fills
                // that same defaults object, so either way one fresh MediaConstraints is passed.
                var mediaConstraints = Microsoft.FSharp.Core.OptionModule.DefaultValue(defaults, Microsoft.FSharp.Core.OptionModule.Map<Tuple<string, string>[], MediaConstraints>(new ConstraintsConverter(defaults), constraints));
                // The native call is issued before the await, and because the observer already
                // holds tcs, a callback that fires at once still completes the awaited task.
                Owner.peer.CreateOffer(observer, mediaConstraints);
                return Microsoft.FSharp.Control.FSharpAsync.AwaitTask(tcs.Task);
            }
        }

        /// <summary>
        /// First stage of CreateOffer, run when the delayed async starts; it makes the per-run
        /// state and hands it to the continuation.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CreateOfferAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public Microsoft.FSharp.Core.FSharpOption<Tuple<string, string>[]> constraints;

            internal CreateOfferAsync(SharedPeerConnection owner, Microsoft.FSharp.Core.FSharpOption<Tuple<string, string>[]> constraints)
            {
                this.Owner = owner;
                this.constraints = constraints;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                var tcs = new TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>();
                // Only the create slot is filled, since an offer reports through OnCreateSuccess
                // and OnCreateFailure.
                var observer = new SdpObserver(Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>.Some(tcs), null);
                // Using keeps the observer alive until the continuation's async finishes, then
                // disposes it.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<SdpObserver, Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>(observer, new CreateOfferContinuation(Owner, constraints, tcs));
            }
        }

        /// <summary>
        /// Second stage of CreateAnswer; like the offer continuation but always with empty
        /// constraints.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CreateAnswerContinuation : Microsoft.FSharp.Core.FSharpFunc<SdpObserver, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> tcs;

            internal CreateAnswerContinuation(SharedPeerConnection owner, TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> tcs)
            {
                this.Owner = owner;
                this.tcs = tcs;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> Invoke(SdpObserver observer)
            {
                // The answer is created from whatever remote description the connection already
                // holds, so SetRemoteDescription with an offer must have completed first.
                Owner.peer.CreateAnswer(observer, new MediaConstraints());
                return Microsoft.FSharp.Control.FSharpAsync.AwaitTask(tcs.Task);
            }
        }

        /// <summary>
        /// First stage of CreateAnswer, run when the delayed async starts.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CreateAnswerAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>
        {
            public SharedPeerConnection Owner;

            internal CreateAnswerAsync(SharedPeerConnection owner)
            {
                this.Owner = owner;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                var tcs = new TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>();
                // Only the create slot is filled; the answer SDP comes back through
                // OnCreateSuccess.
                var observer = new SdpObserver(Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>>.Some(tcs), null);
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<SdpObserver, Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>(observer, new CreateAnswerContinuation(Owner, tcs));
            }
        }

        /// <summary>
        /// Second stage of SetLocalDescription: converts the type and SDP and applies them with the
        /// given observer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SetLocalDescriptionContinuation : Microsoft.FSharp.Core.FSharpFunc<SdpObserver, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp;
            public string sdp;
            public TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> tcs;

            internal SetLocalDescriptionContinuation(SharedPeerConnection owner, Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string sdp, TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> tcs)
            {
                this.Owner = owner;
                this.tp = tp;
                this.sdp = sdp;
                this.tcs = tcs;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Invoke(SdpObserver observer)
            {
                // getDescription runs here, so an unsupported type tag throws before the native
                // call and the task is never awaited.
                Owner.peer.SetLocalDescription(observer, WebRtc.getDescription(tp, sdp));
                return Microsoft.FSharp.Control.FSharpAsync.AwaitTask(tcs.Task);
            }
        }

        /// <summary>
        /// First stage of SetLocalDescription, run when the delayed async starts.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SetLocalDescriptionAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp;
            public string sdp;

            internal SetLocalDescriptionAsync(SharedPeerConnection owner, Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string sdp)
            {
                this.Owner = owner;
                this.tp = tp;
                this.sdp = sdp;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                var tcs = new TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>();
                // Only the set slot is filled, since setting a description reports through
                // OnSetSuccess and OnSetFailure.
                var observer = new SdpObserver(null, Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>.Some(tcs));
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<SdpObserver, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>(observer, new SetLocalDescriptionContinuation(Owner, tp, sdp, tcs));
            }
        }

        /// <summary>
        /// Second stage of SetRemoteDescription; mirrors the local version but targets the remote
        /// side.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SetRemoteDescriptionContinuation : Microsoft.FSharp.Core.FSharpFunc<SdpObserver, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp;
            public string sdp;
            public TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> tcs;

            internal SetRemoteDescriptionContinuation(SharedPeerConnection owner, Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string sdp, TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> tcs)
            {
                this.Owner = owner;
                this.tp = tp;
                this.sdp = sdp;
                this.tcs = tcs;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Invoke(SdpObserver observer)
            {
                // As in the local case, an unsupported type tag throws here before the native
                // call.
                Owner.peer.SetRemoteDescription(observer, WebRtc.getDescription(tp, sdp));
                return Microsoft.FSharp.Control.FSharpAsync.AwaitTask(tcs.Task);
            }
        }

        /// <summary>
        /// First stage of SetRemoteDescription, run when the delayed async starts.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SetRemoteDescriptionAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>
        {
            public SharedPeerConnection Owner;
            public Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp;
            public string sdp;

            internal SetRemoteDescriptionAsync(SharedPeerConnection owner, Messenger.Platform.Calls.WebRtc.SessionDescriptionType tp, string sdp)
            {
                this.Owner = owner;
                this.tp = tp;
                this.sdp = sdp;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                var tcs = new TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>();
                // Only the set slot is filled; the result is Ok () or Error with the native
                // message.
                var observer = new SdpObserver(null, Microsoft.FSharp.Core.FSharpOption<TaskCompletionSource<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>>.Some(tcs));
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<SdpObserver, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>(observer, new SetRemoteDescriptionContinuation(Owner, tp, sdp, tcs));
            }
        }
    
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
        public partial class WebRtcManager : Messenger.Platform.Calls.WebRtc.IWebRtcManager
        {
            /// <summary>
            /// Picks a camera and returns a capturer already initialized to feed the given video
            /// source. The first search uses the position tag: 0 wants a front-facing camera, 1 a
            /// back-facing one, any other tag accepts the first device. If that finds nothing, the
            /// first device that is not front-facing is used instead. Example: Front requested on a
            /// device whose only camera is back-facing gives a capturer on that back camera.
            /// </summary>
            Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraCapturerError> Messenger.Platform.Calls.WebRtc.IWebRtcManager.CreateCameraCapturerForVideoSource(Messenger.Platform.Calls.WebRtc.IVideoSource videoSource, Messenger.Platform.Calls.WebRtc.CameraPosition position)
            {
                var enumerator = WebRtc.getCameraEnumerator();
                var devices = enumerator.GetDeviceNames();
                var validDevice = Microsoft.FSharp.Core.OptionModule.OrElseWith(Microsoft.FSharp.Core.FuncConvert.FromFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpOption<string>>(_arg4 => Microsoft.FSharp.Collections.SeqModule.TryFind(Microsoft.FSharp.Core.FuncConvert.FromFunc<string, bool>(x => !enumerator.IsFrontFacing(x)), devices)), Microsoft.FSharp.Collections.SeqModule.TryFind(Microsoft.FSharp.Core.FuncConvert.FromFunc<string, bool>(x => position.Tag switch
                {
                    0 => enumerator.IsFrontFacing(x),
                    1 => enumerator.IsBackFacing(x),
                    _=> true
                }), devices));
            
                // None is represented as null, so this is the case where neither search found a
                // device.
                if (validDevice is null) 
                {
                    return Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraCapturerError>.NewError(Messenger.Platform.Calls.WebRtc.CameraCapturerError.NewCameraNotFound(position));
                }
                
                try 
                {
                    var deviceLocal = validDevice.Value;
                    // No camera events handler is passed, so camera open and close events are not
                    // observed here.
                    Org.Webrtc.ICameraVideoCapturer capturer = enumerator.CreateCapturer(deviceLocal, null);
                    var videoSourceLocal = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<SharedVideoSource>(videoSource);
                    // The texture helper shares the lazily created EGL context and runs on a
                    // thread named "CaptureThread".
                    var helper = SurfaceTextureHelper.Create("CaptureThread", WebRtc.eglBase.Value.EglBaseContext);
                    // Wiring the capturer to the source's CapturerObserver is what sends captured
                    // frames into the video source and any tracks built on it.
                    capturer.Initialize(helper, WebRtc.context.Value, videoSourceLocal.source.CapturerObserver);
                    var shared = new WebRtc.SharedVideoCapturer(capturer);
                    // The helper is stored on the wrapper so SharedVideoCapturer.Dispose releases
                    // it with the capturer.
                    shared.surfaceTextureHelper = helper;
                    return Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraCapturerError>.NewOk((Messenger.Platform.Calls.WebRtc.IVideoCapturer) shared);
                } 
                catch (System.Exception e) 
                {
                    // Any exception from capturer creation or initialization is returned as an
                    // Unknown error carrying the exception, instead of being thrown.
                    return Microsoft.FSharp.Core.FSharpResult<Messenger.Platform.Calls.WebRtc.IVideoCapturer, Messenger.Platform.Calls.WebRtc.CameraCapturerError>.NewError(Messenger.Platform.Calls.WebRtc.CameraCapturerError.NewUnknown(e));
                }
            }
        }
    }
}
